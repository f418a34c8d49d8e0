/*
 * Writes a Visual Basic collection class for one table: a class that inherits a generic List of
 * the table's type and adds only an empty constructor. The full constructor stores its inputs and
 * calls Generate, while the parameterless constructor sets nothing and writes nothing. Generate
 * builds the whole text in a StringBuilder, choosing the namespace layout from the application
 * type. WriteConstructor then appends the constructor, and the text is written in one call. Unlike
 * the other generators here, this one has no existence check, so every run replaces the file.
 */
namespace CodeGenAPI451
{
    using System;
    using System.Collections.Generic;
    using System.IO;    
    using System.Linq;
    using System.Text;

    public class BusinessObjectCollectionVB
    {
        private const string _fileExtension = ".vb";
        private Table _table;
        private string _nameSpace;
        private string _directory;
        private ApplicationType _appType;
        private string _websiteName;

        public BusinessObjectCollectionVB() {}

        public BusinessObjectCollectionVB(Table table, string nameSpace, string path, ApplicationType appType = ApplicationType.ASPNET45, string websiteName = "")
        {
            _table = table;
            _nameSpace = nameSpace;
            _directory = path + MyConstants.DirectoryBusinessObjectCollection;
            _appType = appType;
            // Trim is called on the argument, so passing null throws a NullReferenceException; the
            // default is an empty string.
            _websiteName = websiteName.Trim();
            Generate();
        }

        private void Generate()
        {
            // For a table named Customer, the file is Customer plus the collection word constant
            // plus ".vb", placed in the collection directory.
            string filepath = _directory + _table.Name + MyConstants.WordCollection + _fileExtension;
            
            // Opening a StreamWriter on a path creates the file or truncates an existing one, so
            // edits made to this file by hand are lost on regeneration.
            using (StreamWriter sw = new StreamWriter(filepath))
            {
                StringBuilder sb = new StringBuilder();
                
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Collections.Generic");
                
                // MVC 5 and WinForms get a bare BusinessObject namespace with no extra import. Any
                // other type, including the ASPNET45 default, gets the namespace prefixed with
                // _nameSpace plus an Imports of that same namespace.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("");
                    sb.AppendLine("Namespace BusinessObject");
                }
                else
                {                    
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + _nameSpace + ".BusinessObject");
                }
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' This class inherits from the Generic List of " + _table.Name + ".");
                sb.AppendLine("     ''' It's used so that you can iterate through the list or collection of the");
                sb.AppendLine("     ''' " + _table.Name + " class.  You don't need to add any code to this helper class.");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordCollection);
                sb.AppendLine("         Inherits List(Of " + _table.Name + ")");
                
                WriteConstructor(sb);
                
                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");
               
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Appended after the Inherits line and before End Class, so it must be called at exactly
        /// this point in Generate.
        /// </summary>
        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Public Sub New()");
            sb.AppendLine("         End Sub");
        }
    }
}
