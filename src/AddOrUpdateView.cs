/*
 * Writes a Razor add-or-edit page for one table as a .cshtml file. The constructor builds the
 * target folder and then calls Generate at once, so building an instance is what writes the file.
 * The page uses the shared layout, shows a heading made from the view name, and renders a partial
 * named after the table.
 */
using CodeGenAPI451.Enum;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class AddOrUpdateView
    {
        private const Language _language = Language.CSharp;
        private const string _fileExtension = ".cs";
        private Table _table;
        private string _directory, _viewName;

        public AddOrUpdateView(Table table, string path, string viewName)
        {
            _table = table;
            // The folder path ends in a backslash so that Generate can append the file name
            // directly; the folder must already exist.
            _directory = path + MyConstants.DirectoryView + _table.Name + "\\";
            _viewName = viewName.Trim();
            Generate();
        }

        private void Generate()
        {
            string newFilename = _directory + _viewName + ".cshtml";

            using (StreamWriter sw = new StreamWriter(newFilename))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("@{");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.cshtml\";");
                sb.AppendLine("}");
                sb.AppendLine("");
                sb.AppendLine("<h2>" + _viewName + " Record</h2>");
                sb.AppendLine("");
                sb.AppendLine("<div>");
                // For a table named Customer this writes @Html.Partial("_AddEditCustomerPartial").
                sb.AppendLine("    @Html.Partial(\"_AddEdit" + _table.Name + "Partial\")");
                sb.AppendLine("</div>");
                sw.Write(sb.ToString());
            }
        }
    }
}
