/*
 * Writes a Visual Basic business object class for one table. The class inherits a base class named
 * after the table with "Base" added, and it is kept for hand-written code. As in the other
 * generators, the full constructor stores its inputs and calls Generate, and the parameterless
 * constructor writes nothing. Generate writes only when no file exists at the path. It then
 * chooses imports and namespace from the application type and lets WriteConstructor append an
 * empty constructor before closing the class.
 */
namespace CodeGenAPI451
{
    using System;
    using System.IO;
    using System.Text;

    public class BusinessObjectVB
    {
        private const string _fileExtension = ".vb";
        private Table _table;
        private string _nameSpace;
        private string _directory;
        private ApplicationType _appType;
        private string _websiteName;

        public BusinessObjectVB() {}

        public BusinessObjectVB(Table table, string nameSpace, string path, ApplicationType appType = ApplicationType.ASPNET45, string websiteName = "")
        {
            _table = table;
            _nameSpace = nameSpace;
            _directory = path + MyConstants.DirectoryBusinessObject;
            _appType = appType;
            _websiteName = websiteName.Trim();
            Generate();
        }

        private void Generate() 
        {
            // The file name is the bare table name plus ".vb"; for example, a table named Customer
            // gives Customer.vb in the business object directory.
            string filepath = _directory + _table.Name + _fileExtension;

            if (!File.Exists(filepath))
            {
                using (StreamWriter sw = new StreamWriter(filepath))
                {
                    StringBuilder sb = new StringBuilder();
                    
                    sb.AppendLine("Imports System");
                    
                    // For MVC 5 and WinForms, the base namespace is imported through the trimmed
                    // website name. For other types, _nameSpace is used for both the import and
                    // the namespace; for example, _nameSpace "Shop" yields Imports
                    // Shop.BusinessObject.Base and Namespace Shop.BusinessObject.
                    if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                    {
                        sb.AppendLine("Imports " + _websiteName + ".BusinessObject.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace BusinessObject");
                    }
                    else
                    {
                        sb.AppendLine("Imports " + _nameSpace + ".BusinessObject.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace " + _nameSpace + ".BusinessObject");
                    }
                    sb.AppendLine("");
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " Business Layer code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name);
                    // The base class name is built only by joining strings, so a class with
                    // exactly this name must exist in the imported namespace for the output to
                    // compile.
                    sb.AppendLine("         Inherits " + _table.Name + "Base");               
                    
                    WriteConstructor(sb);                
               
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    sw.Write(sb.ToString());
                }
            }
        }

        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Public Sub New()");
            sb.AppendLine("         End Sub");
        }
    }
}
