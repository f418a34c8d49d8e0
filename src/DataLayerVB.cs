/*
 * Writes a Visual Basic data-layer class for one table, and only creates the file when none exists
 * at the target path, so hand edits survive later runs. The parameterised constructor stores its
 * settings and calls Generate at once. Generate builds the whole file text in a StringBuilder,
 * lets WriteConstructor add the constructor, and writes the text in one call.
 */
using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    /// <summary>
    /// This class is for setting other code that you don't want overwritten,
    /// like the constructor and logic layers
    /// </summary>
    public class DataLayerVB
    {
        private const string _fileExtension = ".vb";
        private Table _table;
        private string _nameSpace;
        private string _directory;
        private ApplicationType _appType;
        private string _websiteName;

        /// <summary>
        /// Leaves every field unset and writes no file.
        /// </summary>
        public DataLayerVB()
        {
        }

        public DataLayerVB(Table table, string nameSpace, string path, ApplicationType appType = ApplicationType.ASPNET, string websiteName="")
        {
            _table = table;
            _nameSpace = nameSpace;
            // No separator is inserted between path and the constant, so the two are joined
            // exactly as given.
            _directory = path + MyConstants.DirectoryDataLayer;
            _appType = appType;
            // Trimmed because it is placed straight into the Imports line for MVC5 and WinForms
            // output.
            _websiteName = websiteName.Trim();
            Generate();
        }

        /// <summary>
        /// Generate the file
        /// </summary>
        private void Generate()
        {
            String fileName = _directory + _table.Name + MyConstants.WordDataLayer + _fileExtension;
            // An existing file is never opened or changed, so regenerating keeps any code added to
            // it.
            if (!File.Exists(fileName))
            {

                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("Imports System");

                    // MVC5 and WinForms output imports from the website name and uses the bare
                    // DataLayer namespace; every other application type uses the supplied
                    // namespace for both.
                    if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                    {
                        sb.AppendLine("Imports " + _websiteName + ".DataLayer.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace DataLayer");
                    }
                    else
                    {
                        sb.AppendLine("Imports " + _nameSpace + ".DataLayer.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace " + _nameSpace + ".DataLayer"); 
                    }


                    sb.AppendLine("");
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " DataLayer code in this class");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordDataLayer);
                    // The parent name is built from the table name, so a class named this way must
                    // exist in the imported Base namespace for the output to compile.
                    sb.AppendLine("         Inherits " + _table.Name + "DataLayerBase");

                    WriteConstructor(sb);

                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");
                    sw.Write(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Appends a parameterless Public Sub New with an empty body.
        /// </summary>
        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Public Sub New()");

            sb.AppendLine("         End Sub");
        }
    }
}
