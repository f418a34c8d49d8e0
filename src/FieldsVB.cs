/*
 * Writes a Visual Basic class for each table that inherits the generated fields-base class, but
 * only when the target file does not already exist, so hand edits placed in it survive later runs.
 * The constructor calls Generate immediately. The emitted file imports the fields-base namespace
 * prefixed with the website name.
 */
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class FieldsVB
    {
        const string _fileExtension = ".vb";

        Table _table;
        string _directory;
        string _websiteName;

        public FieldsVB(Table table, string path, string websiteName)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryFields;
            _websiteName = websiteName;

            Generate();
        }

        void Generate()
        {
            string path = _directory + _table.Name + MyConstants.WordFields + _fileExtension;

            // An existing file is never opened or compared, so it keeps its old content even if
            // the table has changed.
            if (!File.Exists(path))
            {
                using (StreamWriter writer =
                    new StreamWriter(path))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordFieldsDotBase);
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + MyConstants.WordModels);
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " Fields code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordFields);
                    sb.AppendLine("         Inherits " + _table.Name + MyConstants.WordFieldsBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    writer.Write(sb.ToString());
                }
            }
        }
    }
}
