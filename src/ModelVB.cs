/*
 * Writes a Visual Basic model class for each table that inherits the generated model base class,
 * and only when the file does not exist yet, so hand-written additions survive. For ASPNET45, both
 * the import of the base namespace and the class namespace are prefixed with the given namespace,
 * matching how ModelBaseVB names its namespace for that type. Other types import the base
 * namespace under the website name and use the unprefixed models namespace. The constructor calls
 * Generate immediately.
 */
using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class ModelVB
    {
        const string _fileExtension = ".vb";

        Table _table;
        string _directory;
        string _websiteName;
        string _nameSpace;
        ApplicationType _appType;

        /// <summary>
        /// appType defaults to MVC5, the same default as ModelBaseVB, so callers that omit it in
        /// both places get matching namespaces.
        /// </summary>
        public ModelVB(Table table, string path, string websiteName, string nameSpace, 
            ApplicationType appType = ApplicationType.ASPNETMVC5)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryModel;
            _websiteName = websiteName.Trim();
            _nameSpace = nameSpace;
            _appType = appType;

            Generate();
        }

        void Generate()
        {
            string path = _directory + _table.Name + MyConstants.WordModel + _fileExtension;

            // Writing is skipped entirely when the file exists, so a later run with a different
            // application type does not change its imports or namespace.
            if (!File.Exists(path))
            {
                using (StreamWriter writer =
                    new StreamWriter(path))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("Imports " + _nameSpace + "." + MyConstants.WordModelsDotBase);
                    }
                    else
                    {
                        sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModelsDotBase);
                    }
                    sb.AppendLine("");
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("Namespace " + _nameSpace + "." + MyConstants.WordModels);
                    }
                    else
                    {
                        sb.AppendLine("Namespace " + MyConstants.WordModels);
                    }
                    sb.AppendLine("");
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " Model code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordModel);
                    sb.AppendLine("         Inherits " + _table.Name + MyConstants.WordModelBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    writer.Write(sb.ToString());
                }
            }
        }
    }
}
