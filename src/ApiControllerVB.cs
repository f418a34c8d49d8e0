/*
 * Writes a Visual Basic API controller class for one table. The class is thin: it only inherits a
 * matching base class and is meant to hold hand-written code. The constructor stores the table,
 * directory and website name, then calls Generate at once, so creating an instance is what
 * produces the file. Generate writes only when no file exists at the target path, so an existing
 * file, possibly edited by hand, is left unchanged.
 */
namespace CodeGenAPI451
{
    using System.IO;
    using System.Text;

    public class ApiControllerVB
    {
        private const string _fileExtension = ".vb";
        private Table _table;
        private string _directory;
        private string _websiteName;

        public ApiControllerVB(Table table, string path, string websiteName)
        {
            _table = table;
            // The path and the constant are joined as plain strings with no separator added, so
            // any needed separator has to come from the path or the constant.
            _directory = path + MyConstants.DirectoryApiController;
            _websiteName = websiteName;
            Generate();
        }

        private void Generate()
        {
            string filepath = _directory + _table.Name + MyConstants.WordApi + MyConstants.WordController + _fileExtension;

            // This existence check is what keeps the promise in the generated summary comment,
            // since a StreamWriter opened on an existing path would replace the file.
            if (!File.Exists(filepath))
            {
                using (StreamWriter sw = new StreamWriter(filepath))
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("Imports System");                    
                    // The website name is used here exactly as passed, without trimming, unlike
                    // the other generators.
                    sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordApi + MyConstants.WordControllersDotBase);
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + MyConstants.WordControllers);
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " " + MyConstants.WordApi + "Controller code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordApi + MyConstants.WordController);
                    sb.AppendLine("         Inherits " + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    sw.Write(sb.ToString());
                }
            }
        }
    }
}
