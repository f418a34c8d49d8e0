/*
 * Writes a Razor details page for one table as a .cshtml file. The constructor trims the site and
 * view names, builds the folder path and calls Generate. Generate writes a header typed to the
 * table's view model and the shared layout. Functions.AppendAddEditRecordMVC then fills in the
 * record markup, using the Details content type and the given selected tables and version.
 */
using CodeGenAPI451.Enum;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class DetailsView
    {
        private const Language _language = Language.CSharp;
        private const string _fileExtension = ".cs";
        private Table _table;
        private Tables _selectedTables;
        private string _directory, _websiteName, _viewName;
        private ApplicationVersion _appVersion;

        public DetailsView(Table table, Tables selectedTables, string path, string websiteName, string viewName, ApplicationVersion appVersion)
        {
            _table = table;
            _selectedTables = selectedTables;
            _websiteName = websiteName.Trim();
            _viewName = viewName.Trim();
            _appVersion = appVersion;
            // The same folder layout as the add-or-edit page is used, so both views for a table
            // end up side by side.
            _directory = path + MyConstants.DirectoryView + _table.Name + "\\";
            Generate();
        }

        private void Generate()
        {
            string newFilename;
            newFilename = newFilename = _directory + _viewName + ".cshtml";

            // StreamWriter replaces any existing file of this name, and throws if the folder is
            // missing.
            using (StreamWriter sw = new StreamWriter(newFilename))
            {
                StringBuilder sb = new StringBuilder();
                // With websiteName "Shop" and table "Order", this line becomes @model
                // Shop.ViewModels.OrderViewModel.
                sb.AppendLine("@model " + _websiteName + ".ViewModels." + _table.Name + "ViewModel");
                sb.AppendLine("@{");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.cshtml\";");
                sb.AppendLine("}");
                sb.AppendLine("");
                sb.AppendLine("<h2>Record Details</h2>");
                sb.AppendLine("<div>");
                Functions.AppendAddEditRecordMVC(sb, _table, _selectedTables, AppendAddEditRecordType.AddEdit, AppendAddEditRecordContentType.Details, _appVersion, ApplicationType.ASPNETMVC);
                sb.AppendLine("</div>");
                sw.Write(sb.ToString());
            }
        }
    }
}
