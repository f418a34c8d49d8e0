/*
 * Writes one Razor index page into the Home folder under the views directory, listing the views,
 * partial views, models, view models, controllers and, optionally, Web API controllers generated
 * for the selected tables. The constructor stores the settings, derives the output folder and file
 * extension, and then calls Generate at once, so creating an instance is what writes the file.
 * Generate passes a separate StringBuilder to each List method, and each method fills it by
 * reading the private fields. Generate then places those fragments into the cells of a single-row
 * HTML table and writes the finished page in one call.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Generates Html file Index page listing files generated.
    /// Generates Index.cshtml/Index.vbhtml
    /// </summary>
    public class HomeIndexView
    {
        #region Fields
        /// <summary>
        /// Every List method enumerates these tables. Each item supplies Name, Columns and the
        /// flags that decide whether it is listed, such as
        /// IsContainsPrimaryAndForeignKeyColumnsOnly and IsContainsMoneyOrDecimalField.
        /// </summary>
        private Tables _selectedTables;
        private string _path;
        /// <summary>
        /// Starts as ".cs" and becomes ".vb" only for VB. Model and controller entries use it as it
        /// stands, while page names append "html" to it, giving ".cshtml" or ".vbhtml".
        /// </summary>
        private string _fileExtension = ".cs";
        private Language _language;
        private string _websiteName;
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Holds one flag per view kind. Each flag decides whether that section's heading and links
        /// appear, and AddRecord or UpdateRecord also turn on the partial-view section.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// Holds the action or page names that are joined to table names to build the link targets
        /// and display text in ListViews.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// When true, ListWebApi runs and its output is appended inside the controllers cell, not
        /// in a column of its own.
        /// </summary>
        private Boolean _isUseWebApi;
        /// <summary>
        /// Tables enables the full set of view links and the view-models column. Views yields only
        /// read-only list links and no view-models column.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Demo suppresses every view and partial-view entry except the unbound links added at the
        /// end of the ListViews loop. Models, view models, controllers and Web API entries are
        /// unaffected.
        /// </summary>
        private ApplicationVersion _appVersion;
        #endregion
        #region Constructor
        /// <summary>
        /// Prevents a default instance of the <see cref="HomeIndexView"/> class from being created.
        /// </summary>
        private HomeIndexView()
        {
            // declares a private constructor
            // to prevent other classes from
            // instantiating it directly
        }//end of constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="HomeIndexView"/> class.
        /// </summary>
        /// <param name="selectedTables">The selected tables.</param>
        /// <param name="path">The path.</param>
        /// <param name="language">The language.</param>
        /// <param name="websiteName">Name of the website.</param>
        /// <param name="generateFrom">The database object to generate from.</param>
        /// <param name="appVersion">The application version.</param>
        /// <param name="isUseStoredProcedure">if set to <c>true</c> [is use stored procedure].</param>
        /// <param name="isCheckedView">The is checked view.</param>
        /// <param name="viewNames">The view names.</param>
        /// <param name="isUseWebApi">if set to <c>true</c> [is use web API].</param>
        public HomeIndexView(Tables selectedTables, string path, Language language, string websiteName, DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, bool isUseStoredProcedure, IsCheckedView isCheckedView, ViewNames viewNames, Boolean isUseWebApi)
        {
            _selectedTables = selectedTables;
            // Built by plain concatenation, which inserts no separator of its own, so the
            // separators must come from path and MyConstants.DirectoryView. The result ends in
            // "Home\" so that the file name can be appended directly in Generate.
            _path = path + MyConstants.DirectoryView + "Home\\";
            _language = language;
            // Trim is called on websiteName, so a null value throws here before any file is
            // written.
            _websiteName = websiteName.Trim();
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _isUseStoredProcedure = isUseStoredProcedure;
            _isCheckedView = isCheckedView;
            _viewNames = viewNames;
            _isUseWebApi = isUseWebApi;
            // Only VB switches the extension. Every other Language value keeps the ".cs" default
            // set on the field.
            if (language == Language.VB)
            {
                _fileExtension = ".vb";
            }

            // Must run last, after every field is assigned, because the List methods read all of
            // them. Any I/O exception from writing the file propagates out of the constructor.
            Generate();
        }//end of constructor
        #endregion

        /// <summary>
        /// Generates this instance.
        /// </summary>
        private void Generate()
        {
            // The name is MyConstants.WordIndex, then the extension, then "html", so C# gives a
            // name ending ".cshtml". StreamWriter creates or overwrites the file, and it throws if
            // the Home folder does not exist. The using block flushes and closes the file even if
            // building the page fails.
            using (StreamWriter sw = new StreamWriter(_path + MyConstants.WordIndex + _fileExtension + "html"))
            {
                // sb holds the whole page. Each of the other builders holds one column's fragment
                // and is filled before assembly starts.
                StringBuilder sb = new StringBuilder();
                StringBuilder models = new StringBuilder();
                StringBuilder views = new StringBuilder();
                StringBuilder partialViews = new StringBuilder();                
                StringBuilder viewModels = new StringBuilder();
                StringBuilder controllers = new StringBuilder();
                StringBuilder webApi = new StringBuilder();
                
                ListViews(views);
                ListPartialViewsList(partialViews);
                ListModels(models);
                ListControllers(controllers);
                if (_isUseWebApi)
                {
                    ListWebApi(webApi);
                }
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    ListViewModels(viewModels);
                }

                // The header sets the page title and the shared layout. The layout file's
                // extension matches the language so that Razor can resolve it.
                if (_language == Language.CSharp)
                {
                    sb.AppendLine("@{");
                    sb.AppendLine("    ViewBag.Title = \"Generated MVC Front End Code\";");
                    sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.cshtml\";");
                    sb.AppendLine("}");
                }
                else
                {
                    sb.AppendLine("@Code");
                    sb.AppendLine("    ViewBag.Title = \"Generated MVC Front End Code\"");
                    sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                    sb.AppendLine("End Code");
                }

                sb.AppendLine("");
                sb.AppendLine("<b>Thank You for using AspxFormsGen MVC 5 Professional+. Listed below are the ASP.NET MVC 5 Models, Views, Controllers, and View Models generated by AspxFormsGen MVC 5 Professional+.</b><br/><br/>");
                // A fixed relative link to another Home page, emitted for every configuration.
                sb.AppendLine("<b>Please <a href='Home/BusinessAndDataObjects'>click here</a> to see the list of generated Middle-Tier (Business Objects) and Data-Tier code, and Stored Procedures or Dynamic SQL.</b><br/><br/>");                
                sb.AppendLine("<br/><br/>");

                // The table has one row. Content cells are separated by 1px spacer cells, giving
                // up to four content columns: views, models, view models and controllers.
                sb.AppendLine("<table>");

                sb.AppendLine("    <tr>");
                sb.AppendLine("        <td style=\"background-color: White; vertical-align:top;\">");
                // The views list and the partial views list share the first cell, with partial
                // views placed after the final unbound section.
                sb.Append(views.ToString());                
                sb.Append(partialViews.ToString());
                sb.AppendLine("        </td>");
                sb.AppendLine("        <td style=\"width:1px;\"></td>");
                sb.AppendLine("        <td style=\"background-color: White; vertical-align:top;\">");
                sb.Append(models.ToString());
                sb.AppendLine("        </td>");
                sb.AppendLine("        <td style=\"width:1px;\"></td>");
                // With Views as the source this whole cell and its spacer are omitted, leaving
                // three content columns.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine("        <td style=\"background-color: White; vertical-align:top;\">");
                    sb.Append(viewModels.ToString());
                    sb.AppendLine("        </td>");
                    sb.AppendLine("        <td style=\"width:1px;\"></td>");
                }
                sb.AppendLine("        <td style=\"background-color: White; vertical-align:top;\">");
                sb.Append(controllers.ToString());
                if (_isUseWebApi)
                {
                    sb.Append(webApi.ToString());
                }
                sb.AppendLine("        </td>");
                sb.AppendLine("    </tr>");

                sb.AppendLine("</table>");
                
                // The page exists only in memory until this single write. Nothing reaches the file
                // if an earlier step throws, though StreamWriter has already created it empty.
                sw.Write(sb.ToString());
            }
        }//end of method

        #region Lists
        /// <summary>
        /// Lists the views.
        /// </summary>
        /// <param name="views">The views.</param>
        private void ListViews(StringBuilder views)
        {
            // Uses one builder per view kind so that the tables can be looped once while each
            // kind's links still end up grouped under its own heading. The order of the sections
            // is fixed by the Append calls at the end of the method.
            StringBuilder sbListCrudRedirect = new StringBuilder();
            StringBuilder sbAddRecord = new StringBuilder();
            StringBuilder sbUpdateRecord = new StringBuilder();
            StringBuilder sbRecordDetails = new StringBuilder();
            StringBuilder sbListReadOnly = new StringBuilder();
            StringBuilder sbListCrud = new StringBuilder();
            StringBuilder sbListGroupedBy = new StringBuilder();
            StringBuilder sbListTotals = new StringBuilder();
            StringBuilder sbListTotalsGroupedBy = new StringBuilder();
            StringBuilder sbListSearch = new StringBuilder();
            StringBuilder sbListScrollLoad = new StringBuilder();
            StringBuilder sbListInline = new StringBuilder();
            StringBuilder sbListForeach = new StringBuilder();
            StringBuilder sbListMasterDetailGrid = new StringBuilder();
            StringBuilder sbListMasterDetailSubGrid = new StringBuilder();
            StringBuilder sbUnbound = new StringBuilder();
            
            // Each heading is added whenever its flag is checked, whether or not any table later
            // adds a link. With Views as the source or in Demo, most checked headings therefore
            // appear with nothing under them.
            if (_isCheckedView.ListCrudRedirect)
            {
                sbListCrudRedirect.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH ADD, EDIT REDIRECT, & DELETE VIEWS</div>");
            }
            if (_isCheckedView.AddRecord)
            {
                sbAddRecord.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">ADD NEW RECORD VIEWS</div>");
            }
            if (_isCheckedView.UpdateRecord)
            {
                sbUpdateRecord.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">UPDATE RECORD VIEWS</div>");
            }
            if (_isCheckedView.RecordDetails)
            {
                sbRecordDetails.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">RECORD DETAILS (READ-ONLY) VIEWS</div>");
            }
            if (_isCheckedView.ListReadOnly)
            {
                sbListReadOnly.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST (READ-ONLY) VIEWS</div>");
            }
            if (_isCheckedView.ListCrud)
            {
                sbListCrud.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH ADD, EDIT, & DELETE (SAME PAGE) VIEWS</div>");
            }
            if (_isCheckedView.ListGroupedBy)
            {
                sbListGroupedBy.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH GROUPING VIEWS</div>");
            }
            if (_isCheckedView.ListTotals)
            {
                sbListTotals.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH TOTALS VIEWS</div>");
            }
            if (_isCheckedView.ListTotalsGroupedBy)
            {
                sbListTotalsGroupedBy.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH TOTALS AND GROUPING VIEWS</div>");
            }
            if (_isCheckedView.ListSearch)
            {
                sbListSearch.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH SEARCH VIEWS</div>");
            }
            if (_isCheckedView.ListScrollLoad)
            {
                sbListScrollLoad.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST SCROLL-LOAD DATA VIEWS</div>");
            }
            if (_isCheckedView.ListInline)
            {
                sbListInline.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH INLINE ADD & EDIT</div>");
            }
            
            if (_isCheckedView.ListForeach)
            {
                sbListForeach.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH MANUAL FOREACH</div>");
            }
            if (_isCheckedView.ListMasterDetailGrid)
            {
                sbListMasterDetailGrid.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH MASTER DETAIL GRID</div>");
            }
            if (_isCheckedView.ListMasterDetailSubGrid)
            {
                sbListMasterDetailSubGrid.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">LIST WITH MASTER DETAIL SUB GRID</div>");
            }
            if (_isCheckedView.Unbound)
            {
                sbUnbound.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">UNBOUND VIEWS</div>");
            }
            // With no selected tables, only the checked headings and the top banner are produced.
            foreach (var table in _selectedTables)
            {
                // Full links are added only when all three conditions hold: the source is Tables,
                // the table has columns other than its keys, and the version is not Demo. A table
                // made only of primary and foreign key columns contributes no views at all.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && table.IsContainsPrimaryAndForeignKeyColumnsOnly == false && _appVersion != ApplicationVersion.Demo)
                {
                    if (_isCheckedView.ListCrudRedirect)
                    {                        
                        // Each link is rooted at "/Table/Name", and its text repeats that path
                        // without the leading slash.
                        sbListCrudRedirect.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListCrudRedirect + "\">" + table.Name + "/" + _viewNames.ListCrudRedirect + "</a><br/>");
                    }
                    if (_isCheckedView.AddRecord)
                    {                        
                        sbAddRecord.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.AddRecord + "\">" + table.Name + "/" + _viewNames.AddRecord + "</a><br/>");
                    }
                    // Update and details entries are written as plain Views\Table\Name path text,
                    // not as anchors, unlike the other kinds.
                    if (_isCheckedView.UpdateRecord)
                    {
                        sbUpdateRecord.AppendLine("            Views\\" + table.Name + "\\" + _viewNames.UpdateRecord + "<br/>");
                    }
                    if (_isCheckedView.RecordDetails)
                    {
                        sbRecordDetails.AppendLine("            Views\\" + table.Name + "\\" + _viewNames.RecordDetails + "<br/>");
                    }
                    if (_isCheckedView.ListReadOnly)
                    {
                        sbListReadOnly.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListReadOnly + "\">" + table.Name + "/" + _viewNames.ListReadOnly + "</a><br/>");
                    }
                    if (_isCheckedView.ListCrud)
                    {
                        sbListCrud.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListCrud + "\">" + table.Name + "/" + _viewNames.ListCrud + "</a><br/>");
                    }
                    
                    // Totals links require the table to have a money or decimal column, so a
                    // checked totals section may list only some of the tables.
                    if (_isCheckedView.ListTotals && table.IsContainsMoneyOrDecimalField)
                    {
                        sbListTotals.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListTotals + "\">" + table.Name + "/" + _viewNames.ListTotals + "</a><br/>");
                    }
                    if (_isCheckedView.ListSearch)
                    {
                        sbListSearch.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListSearch + "\">" + table.Name + "/" + _viewNames.ListSearch + "</a><br/>");
                    }
                    if (_isCheckedView.ListScrollLoad)
                    {
                        sbListScrollLoad.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListScrollLoad + "\">" + table.Name + "/" + _viewNames.ListScrollLoad + "</a><br/>");
                    }
                    if (_isCheckedView.ListInline)
                    {
                        sbListInline.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListInline + "\">" + table.Name + "/" + _viewNames.ListInline + "</a><br/>");
                    }
                    if (_isCheckedView.ListForeach)
                    {
                        sbListForeach.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListForeach + "\">" + table.Name + "/" + _viewNames.ListForeach + "</a><br/>");
                    }
                    if (_isCheckedView.Unbound)
                    {
                        sbUnbound.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.Unbound + "\">" + table.Name + "/" + _viewNames.Unbound + "</a><br/>");
                    }

                    // Grouping, totals-by-group and master-detail views produce one entry per
                    // qualifying foreign key column rather than one per table. For example, with a
                    // ListGroupedBy name of "GroupedBy", table Orders and FK column CustomerID,
                    // the entry is /Orders/GroupedByCustomerID.
                    foreach (var columnFk in table.Columns)
                    {
                        if (columnFk.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            if (_isCheckedView.ListGroupedBy)
                            {
                                sbListGroupedBy.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListGroupedBy + columnFk.Name + "\">" + table.Name + "/" + _viewNames.ListGroupedBy + columnFk.Name + "</a><br/>");
                            }
                            if (_isCheckedView.ListTotalsGroupedBy && table.IsContainsMoneyOrDecimalField)
                            {
                                sbListTotalsGroupedBy.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListTotalsGroupedBy + columnFk.Name + "\">" + table.Name + "/" + _viewNames.ListTotalsGroupedBy + columnFk.Name + "</a><br/>");
                            }
                            if (_isCheckedView.ListMasterDetailGrid)
                            {
                                sbListMasterDetailGrid.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListMasterDetailGrid + columnFk.Name + "\">" + table.Name + "/" + _viewNames.ListMasterDetailGrid + columnFk.Name + "</a><br/>");
                            }
                            if (_isCheckedView.ListMasterDetailSubGrid)
                            {
                                sbListMasterDetailSubGrid.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListMasterDetailSubGrid + columnFk.Name + "\">" + table.Name + "/" + _viewNames.ListMasterDetailSubGrid + columnFk.Name + "</a><br/>");
                            }
                        }
                    }
                }
                // When generating from database views, each table that is not key-only gets only a
                // read-only list link. The link goes into sbListReadOnly whether or not ListReadOnly
                // was checked.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Views && table.IsContainsPrimaryAndForeignKeyColumnsOnly == false && _appVersion != ApplicationVersion.Demo)
                {
                    sbListReadOnly.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.ListReadOnly + "\">" + table.Name + "/" + _viewNames.ListReadOnly + "</a><br/>");
                }

                // In Demo, unbound links are the only view links. They are added for every table
                // that is not key-only even when Unbound is unchecked, although the heading is
                // present only when Unbound was checked.
                if (_appVersion == ApplicationVersion.Demo && table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    sbUnbound.AppendLine("            <a href=\"/" + table.Name + "/" + _viewNames.Unbound + "\">" + table.Name + "/" + _viewNames.Unbound + "</a><br/>");
                }
            }

            // The banner comes before all sections, and the Append calls below set the sections'
            // display order regardless of the order in which their flags were tested.
            views.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">VIEWS - <i>Views Folder</i></div>");
            views.Append(sbListCrudRedirect);
            views.Append(sbAddRecord);
            views.Append(sbUpdateRecord);
            views.Append(sbRecordDetails);
            views.Append(sbListReadOnly);
            views.Append(sbListCrud);
            views.Append(sbListGroupedBy);
            views.Append(sbListTotals);
            views.Append(sbListTotalsGroupedBy);
            views.Append(sbListSearch);
            views.Append(sbListScrollLoad);
            views.Append(sbListInline);
            views.Append(sbListForeach);
            views.Append(sbListMasterDetailGrid);
            views.Append(sbListMasterDetailSubGrid);
            views.Append(sbUnbound);
        }//end of method

        /// <summary>
        /// Lists the partial views list.
        /// </summary>
        /// <param name="partialViews">The partial views.</param>
        private void ListPartialViewsList(StringBuilder partialViews)
        {
            // One heading covers both add and update, since each table has a single add/edit
            // partial. The heading appears even when no table passes the filter below, for example
            // with Views as the source or in Demo.
            if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord)
            {
                partialViews.AppendLine("            <div style=\"font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;\">PARTIAL VIEWS - <i>Views\\Shared Folder</i></div>");
                foreach (var table in _selectedTables)
                {
                    // Uses the same three-part filter as the full view links in ListViews, so
                    // partials are listed exactly for the tables that got add or update entries.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && table.IsContainsPrimaryAndForeignKeyColumnsOnly == false && _appVersion != ApplicationVersion.Demo)
                    {
                        // For table Customers with C#, this lists _AddEditCustomersPartial.cshtml.
                        partialViews.AppendLine("            _AddEdit" + table.Name + "Partial" + _fileExtension + "html<br/>");
                    }
                }
            }
        }//end of method

        /// <summary>
        /// Lists the models.
        /// </summary>
        /// <param name="models">The models.</param>
        private void ListModels(StringBuilder models)
        {
            // Models is the only list that includes every selected table, key-only tables too, and
            // it ignores the source type and the Demo setting.
            models.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">MODELS - <i>Models Folder</i></div>");
            models.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                // The entry is the table name, MyConstants.WordModel and the code extension, with
                // no "html", because these are class files rather than pages.
                models.AppendLine("            " + table.Name + MyConstants.WordModel + _fileExtension + "<br/>");
            }

            models.AppendLine("            <br/><br/>");

            // The base-class section repeats the same tables in the same order, so each model has
            // a matching base entry.
            models.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">MODELS (Base Class) - <i>Models\\Base Folder</i></div>");
            models.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                models.AppendLine("            " + table.Name + MyConstants.WordModelBase + _fileExtension + "<br/>");
            }

            models.AppendLine("            <br/><br/>");
        }//end of method

        /// <summary>
        /// Lists the view models.
        /// </summary>
        /// <param name="viewModels">The view models.</param>
        private void ListViewModels(StringBuilder viewModels)
        {
            // Called only when the source is Tables. Key-only tables are skipped in both sections
            // here, unlike in ListModels.
            viewModels.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">VIEW MODELS - <i>ViewModels Folder</i></div>");
            viewModels.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    viewModels.AppendLine("            " + table.Name + MyConstants.WordViewModel + _fileExtension + "<br/>");
                }
            }

            viewModels.AppendLine("            <br/><br/>");

            // The base section applies the same filter as the first section, so the two lists
            // always have the same length.
            viewModels.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">VIEW MODELS (Base Class) - <i>ViewModels\\Base Folder</i></div>");
            viewModels.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    viewModels.AppendLine("            " + table.Name + MyConstants.WordViewModelBase + _fileExtension + "<br/>");
                }
            }

             viewModels.AppendLine("            <br/><br/>");
        }//end of method

        /// <summary>
        /// Lists the controllers.
        /// </summary>
        /// <param name="controllers">The controllers.</param>
        private void ListControllers(StringBuilder controllers)
        {            
            // Skips key-only tables but, unlike the view lists, does not check the source type or
            // Demo, so controllers are listed in every mode.
            controllers.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">CONTROLLERS - <i>Controllers Folder</i></div>");
            controllers.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    controllers.AppendLine("            " + table.Name + MyConstants.WordController + _fileExtension + "<br/>");
                }
            }

            controllers.AppendLine("            <br/><br/>");

            // The base controller names use MyConstants.WordControllerBase with the same filter,
            // pairing each controller with its base entry.
            controllers.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">CONTROLLERS (Base Class) - <i>Controllers\\Base Folder</i></div>");
            controllers.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    controllers.AppendLine("            " + table.Name + MyConstants.WordControllerBase + _fileExtension + "<br/>");
                }
            }

            controllers.AppendLine("            <br/><br/>");
        }//end of method

        /// <summary>
        /// Lists the web API.
        /// </summary>
        /// <param name="webApi">The web API.</param>
        private void ListWebApi(StringBuilder webApi)
        {
            // Uses the same table filter as ListControllers. Its output is appended after the
            // controllers in the same table cell.
            webApi.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">WEB API - <i>WebApi Folder</i></div>");
            webApi.AppendLine("            <br/>");
            
            foreach (var table in _selectedTables)
            {
                if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    // The name joins the table name, MyConstants.WordApi and
                    // MyConstants.WordController, so each Web API entry differs from the MVC
                    // controller entry only by the WordApi part.
                    webApi.AppendLine("            " + table.Name + MyConstants.WordApi + MyConstants.WordController + _fileExtension + "<br/>");
                }
            }

            webApi.AppendLine("            <br/><br/>");

            webApi.AppendLine("            <div style=\"color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;\">WEB API (Base Class) - <i>WebApi\\Base Folder</i></div>");
            webApi.AppendLine("            <br/>");

            foreach (var table in _selectedTables)
            {
                if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    // The base Web API names join WordApi with WordControllerBase, mirroring the
                    // base controller entries.
                    webApi.AppendLine("            " + table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + _fileExtension + "<br/>");
                }
            }

            webApi.AppendLine("            <br/><br/>");
        }//end of method
        #endregion
    }//end of class
}//end of namespace
