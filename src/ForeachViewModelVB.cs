/*
 * Writes a Visual Basic view-model class for each table that only inherits the generated Foreach
 * base view model. It skips writing when the file already exists, so code added to it by hand is
 * kept. Creating an instance runs Generate immediately.
 */
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class ForeachViewModelVB
    {
        const string _fileExtension = ".vb";

        Table _table;
        string _directory;
        string _websiteName;

        public ForeachViewModelVB(Table table, string path, string websiteName)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryViewModel;
            _websiteName = websiteName;
            Generate();
        }

        void Generate()
        {
            // The name mirrors the base file's pattern with the view-model word in place of the
            // base word. The class and the type it inherits therefore differ only in that suffix.
            string path = _directory + _table.Name + "Foreach" + MyConstants.WordViewModel + _fileExtension;

            // An existing file is not opened at all, so nothing in it is refreshed.
            if (!File.Exists(path))
            {
                using (StreamWriter writer =
                    new StreamWriter(path))
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("Imports System");
                    sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordViewModelsDotBase);
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + MyConstants.WordViewModels);
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + "ForeachViewModel code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + "Foreach" + MyConstants.WordViewModel);
                    sb.AppendLine("         Inherits " + _table.Name + "Foreach" + MyConstants.WordViewModelBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    writer.Write(sb.ToString());
                }
            }
        }
    }
}
