using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    /// <summary>
    /// Writes the editable Visual Basic controller stub that inherits the generated base controller
    /// for one table.
    /// </summary>
    public class ControllerVB
    {
        private const string _fileExtension = ".vb";
        private Table _table = null;
        private string _directory;
        private string _websiteName;

        public ControllerVB(Table table, string path, string websiteName)
        {
            _table = table;
            // Plain concatenation, so the path must already end with a separator and the constant
            // must supply its own.
            _directory = path + MyConstants.DirectoryController;
            _websiteName = websiteName.Trim();

            // The constructor does the work; building an instance writes the file.
            Generate();
        }

        private void Generate()
        {
            string strPath = _directory + _table.Name + MyConstants.WordController + _fileExtension;
            // Existence check is the only guard against overwriting: once the stub exists, later
            // runs leave it and any hand-written code untouched. Between this check and opening
            // the writer, another process could still create the file.
            if (!File.Exists(strPath))
            {
                using (StreamWriter stream = new StreamWriter(strPath))
                {
                    var file = new StringBuilder();
                    file.AppendLine(@"Imports System");
                    file.AppendLine(@"Imports " + _websiteName + "." + MyConstants.WordControllersDotBase);
                    file.AppendLine(@"");
                    file.AppendLine(@"Namespace " + MyConstants.WordControllers);
                    file.AppendLine(@"     ''' <summary>");
                    file.AppendLine(@"     ''' This file will not be overwritten.  You can put");
                    file.AppendLine(@"     ''' additional " + _table.Name + " Controller code in this class.");
                    file.AppendLine(@"     ''' </summary>");
                    file.AppendLine(@"     Public Class " + _table.Name + MyConstants.WordController);
                    file.AppendLine(@"         Inherits " + _table.Name + MyConstants.WordControllerBase);
                    file.AppendLine(@"     End Class");
                    file.AppendLine(@"End Namespace");
                    stream.Write(file.ToString());
                }
            }
        }
    }
}
