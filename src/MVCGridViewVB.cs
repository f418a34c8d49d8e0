/*
 * Writes a VB Razor list view (.vbhtml) for one table, and does all of it inside the constructor.
 * The constructor collects the spaced column headers, then runs one of three generators.
 * GenerateForeach writes a server-rendered table with paging links. GenerateGroupedBy writes one
 * file per qualifying foreign-key column for grouped and master-detail views. Generate writes a
 * single jqGrid page, emitting sections in a fixed order and calling the Write...Part method for
 * the view type at each one, so colNames, colModel entries and options from separate methods must
 * join into one valid script.
 */
using System;
using System.Text;
using System.IO;
using Enum = CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// The constructor is the only public member. Creating an instance is what generates and writes
    /// the view files, and the private fields carry state between the generator methods during that
    /// one call.
    /// </summary>
    public class MVCGridViewVB
    {
        private const Enum.Language _language = Enum.Language.VB;
        private const string _fileExtension = ".vb";

        /// <summary>
        /// Fixed for the instance. Nearly every branch in the class tests it to choose which
        /// section text and which Write...Part method apply.
        /// </summary>
        private MVCGridViewType _viewType;
        /// <summary>
        /// Table whose grid is being written. For master-detail views Generate points it at the
        /// foreign-key table during the first pass and back at the original table during the
        /// second. Part methods called inside that loop therefore read whichever table the current
        /// grid shows.
        /// </summary>
        private Table _table;
        /// <summary>
        /// Only passed on to the add/edit form builder used by the CRUD body.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Folder that every generated file is created in; the constructor shows how it is
        /// composed.
        /// </summary>
        private string _directory;
        private string _websiteName;
        /// <summary>
        /// Supplies the action names used in links: UpdateRecord and AddRecord for Redirect views,
        /// and RecordDetails for the read-only foreign-key link formatters.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// Base file name of the view. GetViewName appends the current foreign-key column name to
        /// it for grouped and master-detail views.
        /// </summary>
        private string _viewName;
        private ApplicationVersion _appVersion;
        private ApplicationType _appType;
        /// <summary>
        /// Used as ViewBag.Title and as the grid caption. GenerateGroupedBy overwrites it for each
        /// qualifying foreign-key column and never restores it.
        /// </summary>
        private string _pageTitle;
        /// <summary>
        /// jqGrid header list built once in the constructor. Every entry, including the last, ends
        /// with a comma, so each ColNames writer either strips the last comma or appends the
        /// headers of its extra columns.
        /// </summary>
        private StringBuilder _commaDelimitedColNames;
        /// <summary>
        /// Comma-terminated list of this table's column names. The ToolTip ColNames part fills it
        /// and the ToolTip AdditionalColumns part searches it, so those two calls must come in that
        /// order.
        /// </summary>
        private StringBuilder _colModelNames;
        /// <summary>
        /// Foreign-key table of the column GenerateGroupedBy is processing; the grouped-by parts
        /// group on its DataTextField.
        /// </summary>
        private Table _currentFktable;
        /// <summary>
        /// Foreign-key column GenerateGroupedBy is processing. GetActionName, GetViewName and the
        /// master-detail filter URLs append or filter on its name, so those paths need
        /// GenerateGroupedBy to have set it first.
        /// </summary>
        private Column _currentColumn;
        /// <summary>
        /// When true, grid data URLs have the form base address +
        /// api/&lt;Table&gt;Api/&lt;action&gt;/ and use Web API action names, instead of
        /// /&lt;Table&gt;/&lt;action&gt;/.
        /// </summary>
        private bool _isUseWebApi;
        private string _webApiBaseAddress;
        /// <summary>
        /// Theme name that GenerateForeach turns into header and footer colors.
        /// </summary>
        private string _jqueryUITheme;

        /// <summary>
        /// Does all the work: once the fields are set, the matching generator writes the .vbhtml
        /// file or files before the constructor returns. Errors from creating or writing a file
        /// come out of this constructor as exceptions.
        /// </summary>
        public MVCGridViewVB(MVCGridViewType listViewType, Table table, Tables selectedTables, string path, string websiteName,
            ViewNames viewNames, string viewName, string jqueryUITheme, ApplicationVersion appVersion = ApplicationVersion.ProfessionalPlus, ApplicationType appType = ApplicationType.ASPNETMVC5,
            bool isUseWebApi = false, string webApiBaseAddress = "")
        {
            _viewType = listViewType;
            _table = table;
            _selectedTables = selectedTables;
            // Built from path, then the views-folder constant, then the table name and a trailing
            // backslash, so file names can be appended directly. Nothing here creates the folder,
            // and StreamWriter fails if it does not exist.
            _directory = path + MyConstants.DirectoryView +
                _table.Name + "\\";
            // Trimmed because it becomes the namespace prefix of the generated @ModelType lines.
            _websiteName = websiteName.Trim();
            _viewNames = viewNames;
            _viewName = viewName.Trim();
            _appVersion = appVersion;
            _appType = appType;
            // Default title. GenerateGroupedBy replaces it for each foreign-key column of grouped
            // and master-detail views.
            _pageTitle = "List of " + Functions.GetNameWithSpaces(_table.Name);
            _commaDelimitedColNames = new StringBuilder();
            _colModelNames = new StringBuilder();
            _isUseWebApi = isUseWebApi;
            _webApiBaseAddress = webApiBaseAddress;
            _jqueryUITheme = jqueryUITheme;

            // Builds the header list in column order. In a ToolTip view, a column passing
            // IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK gets two headers: an empty one for its
            // hidden raw-value column, then its name for the tooltip column that Generate writes
            // after it. Example: spaced names Id and Category, where Category qualifies, give
            // 'Id','','Category',.
            foreach (Column c in _table.Columns)
            {
                if (_viewType == MVCGridViewType.ToolTip && c.IsForeignKey)
                {
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        _commaDelimitedColNames.Append("'','" + c.NameWithSpaces + "',");
                    else
                        _commaDelimitedColNames.Append("'" + c.NameWithSpaces + "',");
                }
                else
                    _commaDelimitedColNames.Append("'" + c.NameWithSpaces + "',");
            }

            // Grouped and master-detail views go through GenerateGroupedBy, which calls Generate
            // once per qualifying column, possibly never. Foreach has its own writer. Every other
            // type writes one file through Generate.
            if (_viewType == MVCGridViewType.GroupedBy || _viewType == MVCGridViewType.GroupedByWithTotals ||
                _viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid)
                GenerateGroupedBy();
            else if (_viewType == MVCGridViewType.Foreach)
                GenerateForeach();
            else
                Generate();
        }

        /// <summary>
        /// Writes one jqGrid view file. The two tables are passed only for master-detail views:
        /// currentMasterTable is the view's own table and foreignKeyDetailTable is the table its
        /// current foreign key refers to. The grid script is built inside a loop that runs once, or
        /// twice for master-detail, and the view type's part writer is called at each fixed point.
        /// </summary>
        private void Generate(Table currentMasterTable = null, Table foreignKeyDetailTable = null)
        {
            // ctr counts the columns written so far and is compared with the column count only for
            // view types that run a single pass. masterDetailPassCtr is 1 for the upper grid and 2
            // for the detail grid.
            int ctr = 0, masterDetailPassCtr = 0;
            // Both names are computed once, before any master-detail swap of _table. For grouped
            // and master-detail types the view name carries _currentColumn's name. For
            // master-detail the action name, taken without a table argument, is the plain paged
            // grid action.
            string gridDataActionName = GetActionName(), viewName = GetViewName();

            // Creates or overwrites the view file. The whole page is built in a StringBuilder and
            // written in one call at the end.
            using (StreamWriter writer = new StreamWriter(_directory + viewName + ".vbhtml"))
            {
                StringBuilder sb = new StringBuilder();

                // The inline Code part emits a call to Regex.Replace, which needs this namespace
                // in the view.
                if (_viewType == MVCGridViewType.Inline)
                    sb.AppendLine("@Imports System.Text.RegularExpressions");

                // Search and Inline read Model drop-down data in their @Code parts. CRUD also
                // declares the table's view-model type.
                if (_viewType == MVCGridViewType.CRUD || _viewType == MVCGridViewType.Search ||
                    _viewType == MVCGridViewType.Inline)
                    sb.AppendLine("@ModelType " + _websiteName + "." + MyConstants.WordViewModels +
                        "." + _table.Name + MyConstants.WordViewModel);

                // Everything from here to End Code is VB that Razor runs. The Search and Inline
                // parts add their select-value variables inside it so the later script can print
                // them.
                sb.AppendLine("@Code");
                sb.AppendLine("    ViewBag.Title = \"" + _pageTitle + "\"");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");

                if (_viewType == MVCGridViewType.Search)
                    WriteSearchPart(sb, MVCGridViewPart.Code);
                else if (_viewType == MVCGridViewType.Inline)
                    WriteInlinePart(sb, MVCGridViewPart.Code);

                sb.AppendLine("End Code");
                sb.AppendLine("");

                // MVC5 sites load jqGrid through bundles and the Styles/Scripts helpers; other
                // application types get plain link and script tags. Both branches open the
                // AdditionalJavaScript section, which stays open until the End Section written
                // after the script block.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("@Section AdditionalCss");
                    sb.AppendLine("    @Styles.Render(\"~/Content/Styles/ui.jqgrid.min.css\")");
                    sb.AppendLine("End Section");
                    sb.AppendLine("");
                    sb.AppendLine("@Section AdditionalJavaScript");
                    sb.AppendLine("    @Scripts.Render(\"~/bundles/jqgrid\")");
                }
                else
                {
                    sb.AppendLine("@Section AdditionalCss");
                    sb.AppendLine("    <link href=\"@Url.Content(\"~/Content/Styles/ui.jqgrid.css\")\" rel=\"stylesheet\" type=\"text/css\" />");
                    sb.AppendLine("End Section");
                    sb.AppendLine("");
                    sb.AppendLine("@Section AdditionalJavaScript");
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/js/i18n/grid.locale-en.js\")\" type=\"text/javascript\"></script>");
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/jquery.jqGrid.min.js\")\" type=\"text/javascript\"></script>");
                }

                // Per-type script includes come after the jqGrid scripts and are still inside the
                // AdditionalJavaScript section.
                if (_viewType == MVCGridViewType.Redirect)
                    WriteRedirectPart(sb, MVCGridViewPart.JavaScript);
                else if (_viewType == MVCGridViewType.CRUD)
                    WriteCrudPart(sb, MVCGridViewPart.JavaScript);
                else if (_viewType == MVCGridViewType.Search)
                    WriteSearchPart(sb, MVCGridViewPart.JavaScript);
                else if (_viewType == MVCGridViewType.Inline)
                    WriteInlinePart(sb, MVCGridViewPart.JavaScript);

                sb.AppendLine("");
                // One script block holds the helper functions and every grid set-up written below.
                sb.AppendLine("    <script type=\"text/javascript\">");

                // Helpers written here sit outside the $(function) wrappers. They therefore exist
                // before any grid is built and can be named as formatters or handlers in colModel
                // and the grid options.
                if (_viewType == MVCGridViewType.Redirect)
                    WriteRedirectPart(sb, MVCGridViewPart.JavaScriptVariablesAndScript);
                else if (_viewType == MVCGridViewType.CRUD)
                    WriteCrudPart(sb, MVCGridViewPart.JavaScriptVariablesAndScript);
                else if (_viewType == MVCGridViewType.ReadOnly || _viewType == MVCGridViewType.ScrollLoad)
                    WriteReadOnlyPart(sb, MVCGridViewPart.JavaScriptVariablesAndScript);
                else if (_viewType == MVCGridViewType.Inline)
                    WriteInlinePart(sb, MVCGridViewPart.JavaScriptVariablesAndScript);

                // Runs a single pass for most view types. Master-detail views loop twice, writing
                // the upper grid first and the detail grid second. The break at the end of the
                // body is the only exit.
                while (true)
                {
                    if (_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid)
                    {
                        // Pass 1 writes the grid of the referenced foreign-key table and pass 2
                        // writes the grid of the view's own table. After pass 2 _table points at
                        // currentMasterTable again, which is the table GenerateGroupedBy passed in
                        // as its own _table.
                        masterDetailPassCtr++;

                        if (masterDetailPassCtr == 1)
                            _table = foreignKeyDetailTable;
                        else if (masterDetailPassCtr == 2)
                            _table = currentMasterTable;
                    }

                    // A sub-grid detail is not built at page load. Pass 2 becomes a function named
                    // SubGridDetail that creates a table and pager inside the expanded row's
                    // container and builds the grid there. Pass 1 names this function as
                    // subGridRowExpanded.
                    if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 2)
                    {
                        sb.AppendLine("        function SubGridDetail(subgrid_id, row_id) {");
                        sb.AppendLine("            var subgrid_table_id, pager_id;");
                        sb.AppendLine("            subgrid_table_id = subgrid_id + '_t';");
                        sb.AppendLine("            pager_id = 'p_' + subgrid_table_id;");
                        sb.AppendLine("");
                        sb.AppendLine("            $('#' + subgrid_id).html(\"<div style='padding: 20px;'><table id='\" + subgrid_table_id + \"'></table><div id='\" + pager_id + \"'></div></div>\");");
                        sb.AppendLine("");
                    }
                    else
                        sb.AppendLine("        $(function () {");

                    // Emits code that must run at document ready before the grid is created, such
                    // as dialog set-up and the select-value variables.
                    if (_viewType == MVCGridViewType.CRUD)
                        WriteCrudPart(sb, MVCGridViewPart.JavaScriptInsideDollarFunctionHeader);
                    else if (_viewType == MVCGridViewType.Search)
                        WriteSearchPart(sb, MVCGridViewPart.JavaScriptInsideDollarFunctionHeader);
                    else if (_viewType == MVCGridViewType.Inline)
                        WriteInlinePart(sb, MVCGridViewPart.JavaScriptInsideDollarFunctionHeader);

                    // Chooses the element the grid attaches to: the detail table for pass 2 of
                    // MasterDetailGrid, the per-row table for pass 2 of a sub-grid, and list-grid
                    // otherwise. The page body below supplies list-grid and list-grid-detail.
                    if (_viewType == MVCGridViewType.MasterDetailGrid && masterDetailPassCtr == 2)
                        sb.AppendLine("            $('#list-grid-detail').jqGrid({");
                    else if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 2)
                        sb.AppendLine("            $('#' + subgrid_table_id).jqGrid({");
                    else
                        sb.AppendLine("            $('#list-grid').jqGrid({");

                    // For master-detail, pass 1 loads the referenced table's grid data and a
                    // sub-grid's pass 2 filters by the expanded row id. MasterDetailGrid pass 2
                    // gets no url here at all; the upper grid's onSelectRow sets it when a row is
                    // picked.
                    if (_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid)
                    {
                        if (masterDetailPassCtr == 1)
                        {
                            if (_isUseWebApi)
                                sb.AppendLine("                url: '" + _webApiBaseAddress + "api/" + _table.Name + "Api/" + gridDataActionName + "/',");
                            else
                                sb.AppendLine("                url: '/" + _table.Name + "/" + gridDataActionName + "/',");
                        }
                        else if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 2)
                        {
                            // With Web API the row id goes in as ?id=. Example: master table
                            // Products and column CategoryId give
                            // ...api/ProductsApi/SelectProductsCollectionByCategoryId/?id=
                            // followed by the expanded row's id.
                            if (_isUseWebApi)
                                sb.AppendLine("                url: \"" + _webApiBaseAddress + "api/" + currentMasterTable.Name + "Api/" + GetActionName(currentMasterTable) + "/?id=\" + row_id,");
                            else
                                sb.AppendLine("                url: \"/" + currentMasterTable.Name + "/GridDataWithFilters/?filters={\\\"groupOp\\\":\\\"AND\\\",\\\"rules\\\":[{\\\"field\\\":\\\"" + _currentColumn.Name + "\\\",\\\"op\\\":\\\"eq\\\",\\\"data\\\":\\\"\" + row_id + \"\\\"}]}\",");
                        }
                    }
                    else if (_isUseWebApi)
                        sb.AppendLine("                url: '" + _webApiBaseAddress + "api/" + _table.Name + "Api/" + gridDataActionName + "/',");
                    else
                        sb.AppendLine("                url: '/" + _table.Name + "/" + gridDataActionName + "/',");

                    // Data is requested with GET and parsed as JSON.
                    sb.AppendLine("                datatype: 'json',");
                    sb.AppendLine("                mtype: 'GET',");

                    // Each branch writes the colNames line and opens the colModel array. jqGrid
                    // requires the header count to equal the number of colModel entries written by
                    // the loop below plus those from the AdditionalColumns part.
                    if (_viewType == MVCGridViewType.ReadOnly || _viewType == MVCGridViewType.ScrollLoad)
                        WriteReadOnlyPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.Redirect)
                        WriteRedirectPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.CRUD)
                        WriteCrudPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.Totals)
                        WriteTotalsPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.Search)
                        WriteSearchPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.Inline)
                        WriteInlinePart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.ToolTip)
                        WriteToolTipPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.GroupedBy || _viewType == MVCGridViewType.GroupedByWithTotals)
                        WriteGroupedByPart(sb, MVCGridViewPart.ColNames);
                    else if (_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid)
                        WriteMasterDetailPart(sb, MVCGridViewPart.ColNames, masterDetailPassCtr, currentMasterTable, foreignKeyDetailTable);

                    // Per-column fragments appended to a colModel entry. Each non-empty fragment
                    // starts with a comma, so they can be concatenated directly after align.
                    string align, formatterProperties, sortTypeProperties, editableProperties, summaryProperties, searchProperties;

                    foreach (Column c in _table.Columns)
                    {
                        // Reset for each column so no fragment carries over from the previous one.
                        align = "left";
                        formatterProperties = string.Empty;
                        sortTypeProperties = string.Empty;
                        editableProperties = string.Empty;
                        summaryProperties = string.Empty;
                        searchProperties = string.Empty;

                        // Counts columns across the loop; the last-column check below compares it
                        // with the column count.
                        ctr++;

                        // Unique (database-assigned) primary keys stay read-only in inline
                        // editing; every other column is marked editable.
                        if (_viewType == MVCGridViewType.Inline)
                        {
                            // Only inline grids reach this, and a unique key gets no editable
                            // flag, which is why the inline serializer later reads that key from
                            // the row data instead of from an editor.
                            if (!c.IsPrimaryKeyUnique)
                                editableProperties = ", editable: true";
                        }
                        else if (_viewType == MVCGridViewType.Search)
                        {
                            // Binary and spatial columns are left out of the search toolbar. For
                            // the plain ASP.NET MVC application type, other columns are limited to
                            // the equals operator, which a later branch replaces for string
                            // columns.
                            if (c.IsBinaryOrSpatialDataType)
                                searchProperties = ", search: false ";
                            else if (_appType == ApplicationType.ASPNETMVC)
                                searchProperties = ", searchoptions: { sopt: ['eq']}";
                        }

                        // Numeric key columns are right-aligned but get no number formatter, so
                        // key values show unformatted. In read-only and scroll-load grids, a
                        // foreign key to a selected table uses the <camelName>Link function
                        // written by the read-only part.
                        if (c.IsPrimaryKey || (c.IsForeignKey))
                        {
                            if (c.SQLDataType == SQLType.integer || c.SQLDataType == SQLType.bigint || c.SQLDataType == SQLType.smallint ||
                                c.SQLDataType == SQLType.floatnumber || c.SQLDataType == SQLType.real ||
                                c.SQLDataType == SQLType.decimalnumber || c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney)
                            {
                                align = "right";
                            }

                            if ((_viewType == MVCGridViewType.ReadOnly || _viewType == MVCGridViewType.ScrollLoad) && c.IsForeignKeyAndFKTableIsSelected)
                                formatterProperties = ", formatter: " + c.NameCamelStyle + "Link";
                        }
                        else if (c.SQLDataType == SQLType.bit)
                        {
                            // Bit columns are centered. Search views show them as a select built
                            // from checkBoxSelectValues, inline views edit them as a True:False
                            // checkbox, and other views use jqGrid's checkbox formatter.
                            align = "center";

                            if (_viewType == MVCGridViewType.Search)
                                formatterProperties = ", formatter: 'select', stype: 'select', edittype: 'select', editoptions: { value: checkBoxSelectValues }";
                            else if (_viewType == MVCGridViewType.Inline)
                                formatterProperties = ", stype: 'select', edittype: 'checkbox', editoptions: { value: 'True:False' }";
                            else
                                formatterProperties = ", formatter: 'checkbox'";
                        }
                        else if (c.SystemTypeNative == "DateTime")
                        {
                            // Matched on the native type name, so every column whose native type
                            // is DateTime sorts as a date. Inline editing also attaches a
                            // datepicker using the m/d/yy format.
                            if (_viewType == MVCGridViewType.Inline)
                                sortTypeProperties = ", sorttype: \"date\", editoptions: { size: 20,  dataInit: function (el) { $(el).datepicker({ dateFormat: 'm/d/yy' }); }}";
                            else
                                sortTypeProperties = ", sorttype: \"date\"";
                        }
                        else if (c.SQLDataType == SQLType.integer || c.SQLDataType == SQLType.bigint || c.SQLDataType == SQLType.smallint)
                        {
                            // Integer types are right-aligned and shown with the integer
                            // formatter.
                            align = "right";
                            formatterProperties = ", formatter: 'integer'";
                        }
                        else if (c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney)
                        {
                            // Money types show two decimals with a dollar prefix. In
                            // GroupedByWithTotals they also carry a sum summary, which the group
                            // summary row displays.
                            align = "right";
                            formatterProperties = ", formatter: 'currency', formatoptions: { decimalPlaces: 2, prefix: \"$\"}";

                            if (_viewType == MVCGridViewType.GroupedByWithTotals)
                                summaryProperties = ", summaryType: 'sum', summaryTpl: '<b>Total: {0}</b>'";
                        }
                        else if (c.SQLDataType == SQLType.floatnumber || c.SQLDataType == SQLType.real ||
                            c.SQLDataType == SQLType.decimalnumber)
                        {
                            // Float, real and decimal columns get two decimals without a currency
                            // prefix and keep left alignment.
                            formatterProperties = ", formatter: 'currency', formatoptions: { decimalPlaces: 2 }";
                        }
                        else if (c.SystemType.ToLower() == "string" && _viewType == MVCGridViewType.Search)
                        {
                            // Reached only by string columns in Search views that no branch above
                            // matched. Non-binary strings search with 'cn' (contains), which
                            // replaces the equals option set earlier.
                            if (c.IsBinaryOrSpatialDataType)
                                searchProperties = ", search: false ";
                            else
                                searchProperties = ", searchoptions: { sopt: ['cn']}";
                        }

                        // Runs after the type rules, so in Search and Inline views a selected
                        // foreign key always becomes a left-aligned select fed by
                        // <camelName>SelectValues, even if the key branch set right alignment. The
                        // Search or Inline part declares that variable inside $(function).
                        if (_viewType == MVCGridViewType.Search || _viewType == MVCGridViewType.Inline)
                        {
                            if (c.IsForeignKeyAndFKTableIsSelected)
                            {
                                align = "left";
                                formatterProperties = ", formatter: 'select', stype: 'select', edittype: 'select', editoptions: { value: " + c.NameCamelStyle + "SelectValues }";
                            }
                        }

                        // These types add no columns after the table's own, so the last entry must
                        // end without a comma. Example: with three columns ctr reaches 3 on the
                        // third, and that entry ends in } instead of },. Other types keep the
                        // trailing comma on every entry because more columns follow, and only the
                        // final catch-all branch adds summaryProperties.
                        if (_viewType == MVCGridViewType.ReadOnly || _viewType == MVCGridViewType.Totals ||
                            _viewType == MVCGridViewType.Search || _viewType == MVCGridViewType.ScrollLoad)
                        {
                            if (ctr == _table.Columns.Count)
                                sb.AppendLine("                    { name: '" + c.Name + "', index: '" + c.Name + "', align: '" + align + "'" + editableProperties + formatterProperties + sortTypeProperties + searchProperties + " }");
                            else
                                sb.AppendLine("                    { name: '" + c.Name + "', index: '" + c.Name + "', align: '" + align + "'" + editableProperties + formatterProperties + sortTypeProperties + searchProperties + " },");
                        }
                        else if (_viewType == MVCGridViewType.ToolTip && c.IsForeignKey)
                        {
                            // A qualifying foreign key becomes a hidden column holding the raw
                            // value, followed by a tooltipOperationFor<Name> column that
                            // gridComplete fills with the tooltip link. This matches the two
                            // headers the constructor wrote for that column.
                            if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                sb.AppendLine("                    { name: '" + c.Name + "', index: '" + c.Name + "', hidden: true },");
                                sb.AppendLine("                    { name: 'tooltipOperationFor" + c.Name + "', index: '" + c.Name + "', align: '" + align + "'" + editableProperties + formatterProperties + sortTypeProperties + " },");
                            }
                            else
                                sb.AppendLine("                    { name: '" + c.Name + "', index: '" + c.Name + "', align: '" + align + "'" + editableProperties + formatterProperties + sortTypeProperties + " },");
                        }
                        else
                            sb.AppendLine("                    { name: '" + c.Name + "', index: '" + c.Name + "', align: '" + align + "'" + editableProperties + formatterProperties + sortTypeProperties + summaryProperties + " },");
                    }

                    // Appends the extra colModel entries. Each writer ends its last entry without
                    // a comma, since that entry closes the array.
                    if (_viewType == MVCGridViewType.Redirect)
                        WriteRedirectPart(sb, MVCGridViewPart.AdditionalColumns);
                    else if (_viewType == MVCGridViewType.CRUD)
                        WriteCrudPart(sb, MVCGridViewPart.AdditionalColumns);
                    else if (_viewType == MVCGridViewType.ToolTip)
                        WriteToolTipPart(sb, MVCGridViewPart.AdditionalColumns);
                    else if (_viewType == MVCGridViewType.GroupedBy || _viewType == MVCGridViewType.GroupedByWithTotals)
                        WriteGroupedByPart(sb, MVCGridViewPart.AdditionalColumns);
                    else if (_viewType == MVCGridViewType.Inline)
                        WriteInlinePart(sb, MVCGridViewPart.AdditionalColumns);

                    // ScrollLoad replaces paging with jqGrid's scroll: 1 mode, which fetches rows
                    // as the user scrolls. It also shows row numbers and uses a fixed 250-pixel
                    // height so the grid has a scroll area.
                    if (_viewType == MVCGridViewType.ScrollLoad)
                    {
                        sb.AppendLine("                ],");
                        sb.AppendLine("                pager: $('#list-pager'),");
                        sb.AppendLine("                scroll: 1,");
                        sb.AppendLine("                gridview: true,");
                        sb.AppendLine("                rownumbers: true,");
                        sb.AppendLine("                rownumWidth: 20,");
                        sb.AppendLine("                rowNum: 20,");
                        sb.AppendLine("                sortname: '" + _table.FirstPrimaryKeyName + "',");
                        sb.AppendLine("                sortorder: \"asc\",");
                        sb.AppendLine("                viewrecords: true,");
                        sb.AppendLine("                caption: '" + _pageTitle + "',");
                        sb.AppendLine("                height: '250',");
                    }
                    else
                    {
                        sb.AppendLine("                ],");

                        // Chooses the pager that matches the grid: list-pager-detail for
                        // MasterDetailGrid pass 2, the generated pager_id for a sub-grid, and
                        // list-pager otherwise.
                        if (_viewType == MVCGridViewType.MasterDetailGrid && masterDetailPassCtr == 2)
                            sb.AppendLine("                pager: $('#list-pager-detail'),");
                        else if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 2)
                            sb.AppendLine("                pager: pager_id,");
                        else
                            sb.AppendLine("                pager: $('#list-pager'),");

                        // The upper grid of a master-detail page shows 5 rows; every other grid,
                        // detail grids included, shows 10.
                        if (!(_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid) || masterDetailPassCtr != 1)
                            sb.AppendLine("                rowNum: 10,");
                        else
                            sb.AppendLine("                rowNum: 5,");

                        sb.AppendLine("                rowList: [5, 10, 20, 50],");
                        // Initial sort is ascending on the first primary-key column of the grid's
                        // current table.
                        sb.AppendLine("                sortname: '" + _table.FirstPrimaryKeyName + "',");
                        sb.AppendLine("                sortorder: \"asc\",");
                        sb.AppendLine("                viewrecords: true,");

                        // Only a single grid or the upper master-detail grid gets a caption here.
                        // For MasterDetailGrid, onSelectRow sets the detail grid's caption when a
                        // row is chosen.
                        if (!(_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid))
                            sb.AppendLine("                caption: '" + _pageTitle + "',");
                        else if ((_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid) &&
                            masterDetailPassCtr == 1)
                            sb.AppendLine("                caption: '" + _pageTitle + "',");

                        sb.AppendLine("                height: '100%',");
                    }

                    // Writes the last properties of the options object. Every writer ends its
                    // final property without a comma, since the object is closed right after.
                    if (_viewType == MVCGridViewType.ReadOnly || _viewType == MVCGridViewType.ScrollLoad)
                        WriteReadOnlyPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.Redirect)
                        WriteRedirectPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.CRUD)
                        WriteCrudPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.Totals)
                        WriteTotalsPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.Search)
                        WriteSearchPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.Inline)
                        WriteInlinePart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.ToolTip)
                        WriteToolTipPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.GroupedBy || _viewType == MVCGridViewType.GroupedByWithTotals)
                        WriteGroupedByPart(sb, MVCGridViewPart.AdditionalProperties);
                    else if (_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid)
                        WriteMasterDetailPart(sb, MVCGridViewPart.AdditionalProperties, masterDetailPassCtr, currentMasterTable, foreignKeyDetailTable);

                    // Closes the options object and the jqGrid call. For Search, the part above
                    // has already closed the grid call and opened filterToolbar, so this line
                    // closes the filterToolbar call instead.
                    sb.AppendLine("            });");

                    // Closes SubGridDetail for a sub-grid's pass 2, or the $(function) wrapper
                    // otherwise.
                    if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 2)
                        sb.AppendLine("        }");
                    else
                        sb.AppendLine("        });");

                    // Stops after one pass unless this is pass 1 of a master-detail view; in that
                    // case a blank line separates the two grid scripts.
                    if ((_viewType != MVCGridViewType.MasterDetailGrid && _viewType != MVCGridViewType.MasterDetailSubGrid) ||
                        masterDetailPassCtr != 1)
                        break;
                    else
                        sb.AppendLine("");
                }

                // Closes the script block and the AdditionalJavaScript section opened before the
                // includes.
                sb.AppendLine("    </script> ");
                sb.AppendLine("End Section");
                sb.AppendLine("");
                sb.AppendLine("<h2>@ViewBag.Title</h2>");
                sb.AppendLine("<br /><br />");

                // Emits markup that must come before the grid, such as error dialog containers,
                // add links and the CRUD add/edit dialog.
                if (_viewType == MVCGridViewType.Redirect)
                    WriteRedirectPart(sb, MVCGridViewPart.BodyBeforeGrid);
                else if (_viewType == MVCGridViewType.CRUD)
                    WriteCrudPart(sb, MVCGridViewPart.BodyBeforeGrid);
                else if (_viewType == MVCGridViewType.Inline)
                    WriteInlinePart(sb, MVCGridViewPart.BodyBeforeGrid);

                // Every grid view has list-grid and list-pager; the script above refers to them by
                // these ids.
                sb.AppendLine("<table id=\"list-grid\"></table>");
                sb.AppendLine("<div id=\"list-pager\"></div>");

                // Only the two-grid master-detail layout needs a second table and pager. Sub-grids
                // create theirs inside the expanded row at run time.
                if (_viewType == MVCGridViewType.MasterDetailGrid)
                {
                    sb.AppendLine("<br /><br />");
                    sb.AppendLine("<table id=\"list-grid-detail\"></table>");
                    sb.AppendLine("<div id=\"list-pager-detail\"></div>");
                }

                writer.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes one view per column passing IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK. It sets
        /// _currentFktable, _currentColumn and _pageTitle first, because Generate, GetActionName
        /// and GetViewName read them. A table with no such column gets no file; two qualifying
        /// columns give two files, each named by GetViewName with its column name added.
        /// </summary>
        private void GenerateGroupedBy()
        {
            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    _currentFktable = c.ForeignKeyTable;
                    _currentColumn = c;
                    // The title becomes List of <table> By <referenced table>, both with spaces
                    // added, and stays set for all later steps.
                    _pageTitle = "List of " + Functions.GetNameWithSpaces(_table.Name) + " By " + Functions.GetNameWithSpaces(_currentFktable.Name);

                    // Master-detail views pass this table as the detail side and the referenced
                    // table as the upper grid. Grouped views rely on the fields alone.
                    if (_viewType == MVCGridViewType.MasterDetailGrid || _viewType == MVCGridViewType.MasterDetailSubGrid)
                        Generate(_table, c.ForeignKeyTable);
                    else
                        Generate();
                }
            }
        }

        /// <summary>
        /// Writes a list view without jqGrid: Razor loops over the Model data to render the rows,
        /// header sort links and numbered pager links, with edit and delete links on each row.
        /// Column cells are prepared first in sbTableFields and then dropped into the row template.
        /// </summary>
        private void GenerateForeach()
        {
            using (StreamWriter writer = new StreamWriter(_directory + _viewName + ".vbhtml"))
            {
                int columnCtr;
                string colorOfHeaderAndFooterRows, colorOfHeaderAndFooterLinks;
                StringBuilder sb = new StringBuilder();
                StringBuilder sbTableFields = new StringBuilder();
                string updateLink = string.Empty, deleteLink = string.Empty, formatting;

                // Used only as the colspan of the pager row, so that row spans every cell of a
                // data row.
                columnCtr = _table.Columns.Count + 2;
                // + 2 represents 2 extra columns: Edit and Delete

                JQueryUITheme jqueryUITheme = Functions.GetJQueryUITheme(_jqueryUITheme);
                // Header and footer colors come from the jQuery UI theme; body rows use fixed
                // colors.
                colorOfHeaderAndFooterRows = Functions.GetHeaderFooterTableBgColorByJQueryUITheme(jqueryUITheme);
                colorOfHeaderAndFooterLinks = Functions.GetHeaderFooterFontColorByJQueryUITheme(jqueryUITheme);

                // Builds one td per column for the row template, each reading Item.<Name>. VB
                // identifiers are not case sensitive, so Item here binds to the item variable of
                // the For Each written later.
                foreach (Column c in _table.Columns)
                {
                    formatting = string.Empty;

                    // Numeric types are right-aligned and bit columns are centered; all other
                    // columns get no align attribute.
                    if (c.SQLDataType == SQLType.integer || c.SQLDataType == SQLType.bigint || c.SQLDataType == SQLType.smallint ||
                        c.SQLDataType == SQLType.floatnumber || c.SQLDataType == SQLType.real || c.SQLDataType == SQLType.decimalnumber ||
                        c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney)
                        formatting = " align=\"right\"";
                    else if (c.SQLDataType == SQLType.bit)
                        formatting = " align=\"center\"";

                    // A foreign key to a selected table links to that table's Details action, e.g.
                    // /Categories/Details/3 for value 3. Money is converted to Double and printed
                    // with the C format of the current culture. Bit shows a disabled checkbox
                    // whose checked="checked" attribute is emitted only when the value is true;
                    // the doubled quotes are VB string escapes.
                    if (c.IsForeignKeyAndFKTableIsSelected)
                        sbTableFields.AppendLine("            <td" + formatting + "><a href=\"/" + c.ForeignKeyTable.Name + "/Details/@Item." + c.Name + "\">@Item." + c.Name + "</a></td>");
                    else if (c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney)
                        sbTableFields.AppendLine("            <td" + formatting + ">@Convert.ToDouble(Item." + c.Name + ").ToString(\"C\")</td>");
                    else if (c.SQLDataType == SQLType.bit)
                        sbTableFields.AppendLine("            <td" + formatting + "><span><input type=\"checkbox\" @(If(Item." + c.Name + ", \"checked=\"\"checked\"\"\", \"\")) disabled=\"disabled\" /></span></td>");
                    else if ((c.SQLDataType == SQLType.date || c.SQLDataType == SQLType.datetime || c.SQLDataType == SQLType.datetime2))
                    {
                        // Nullable dates print an empty cell when there is no value; non-nullable
                        // ones call ToShortDateString directly.
                        if (c.IsNullable)
                            sbTableFields.AppendLine("            <td" + formatting + ">@(If(Item." + c.Name + ".HasValue, Item." + c.Name + ".Value.ToShortDateString(), \"\"))</td>");
                        else
                            sbTableFields.AppendLine("            <td" + formatting + ">@Item." + c.Name + ".ToShortDateString()</td>");
                    }
                    else
                        sbTableFields.AppendLine("            <td" + formatting + ">@Item." + c.Name + "</td>");
                }

                // Composite keys are joined with "/" so that the edit URL and the delete argument
                // carry every key value.
                if (_table.PrimaryKeyCount > 1)
                {
                    int pkCtr;
                    string pkList, pkItem;

                    pkCtr = 0;
                    pkList = string.Empty;
                    pkItem = string.Empty;

                    // For keys OrderId and ProductId, both strings become item.OrderId + "/" +
                    // item.ProductId. Values 5 and 7 then give Update/5/7 and deleteItem('5/7');
                    // no separator follows the last key.
                    foreach (Column c in _table.PrimaryKeyColumns)
                    {
                        pkItem += "item." + c.Name;
                        pkList += "item." + c.Name;

                        if (pkCtr + 1 < _table.PrimaryKeyCount)
                        {
                            pkList += " + \"/\" + ";
                            pkItem += " + \"/\" + ";
                        }

                        pkCtr++;
                    }

                    // The joined expression sits inside @( ) so Razor evaluates it as one value.
                    // The delete input passes the same joined key to deleteItem.
                    updateLink = "                <a href=\"Update/@(" + pkList + ")\" title=\"Click to edit\"><img src=\"@Url.Content(\"~/Content/Images/Edit.gif\")\" alt=\"\" style=\"border:none;\" /></a>";
                    deleteLink = "                <input type=\"image\" id=\"imgDelete1\" title=\"Click to delete\" src=\"@Url.Content(\"~/Content/Images/Delete.png\")\" onclick=\"deleteItem('@(" + pkItem + ")');\" style=\"border-style:none;\" />";
                }
                else
                {
                    // With a single key, the first primary-key value goes straight into the Update
                    // URL and into the deleteItem argument.
                    updateLink = "                <a href=\"Update/@item." + _table.FirstPrimaryKeyName + "\" title=\"Click to edit\"><img src=\"@Url.Content(\"~/Content/Images/Edit.gif\")\" alt=\"\" style=\"border:none;\" /></a>";
                    deleteLink = "                <input type=\"image\" id=\"imgDelete1\" title=\"Click to delete\" src=\"@Url.Content(\"~/Content/Images/Delete.png\")\" onclick=\"deleteItem('@item." + _table.FirstPrimaryKeyName + "');\" style=\"border-style:none;\" />";
                }

                // The page expects a <Table>ForeachViewModel that supplies field names, row data,
                // and sort and paging values.
                sb.AppendLine("@ModelType " + _websiteName + ".ViewModels." + _table.Name + "ForeachViewModel");
                sb.AppendLine("@Code");
                sb.AppendLine("    ViewBag.Title = \"List of " + _table.Name + "\"");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                sb.AppendLine("");
                // Row color variable, toggled after each row to stripe the table.
                sb.AppendLine("    Dim bgColor As String = \"#F7F6F3\"");
                sb.AppendLine("End Code");
                sb.AppendLine("");
                sb.AppendLine("@Section AdditionalJavaScript");
                // Includes listforeach.js and sets the page variable urlAndMethod to the table's
                // Delete action.
                sb.AppendLine("    @Scripts.Render(\"~/Scripts/listforeach.js\")");
                sb.AppendLine("");
                sb.AppendLine("    <script type=\"text/javascript\">");
                sb.AppendLine("        var urlAndMethod = '/" + _table.Name + "/Delete/';");
                sb.AppendLine("    </script>");
                sb.AppendLine("End Section");
                sb.AppendLine("");
                sb.AppendLine("<h2>@ViewBag.Title</h2>");
                sb.AppendLine("<br /><br />");
                sb.AppendLine("<div id=\"errorConfirmationDialog\"></div>");
                sb.AppendLine("<div id=\"errorDialog\"></div>");
                sb.AppendLine("");
                sb.AppendLine("<a href=\"@Url.Action(\"Add\", \"" + _table.Name + "\")\"><img src=\"@Url.Content(\"~/Content/Images/Add.gif\")\" alt=\"Add New " + _table.Name + "\" style=\"border: none;\" /></a>&nbsp;@Html.ActionLink(\"Add New " + _table.Name + "\", \"Add\", \"" + _table.Name + "\")");
                sb.AppendLine("<br /><br />");
                sb.AppendLine("");
                sb.AppendLine("<table class=\"gridviewGridLines\" cellspacing =\"0\" cellpadding=\"8\" style=\"width:100%;border-collapse:collapse;\">");
                // Header row: one cell per entry of the model's two-column FieldNames array, where
                // column 0 is the field name and column 1 its title. Two empty cells follow, above
                // the edit and delete columns.
                sb.AppendLine("    <tr style=\"color:" + colorOfHeaderAndFooterLinks + ";background-color:" + colorOfHeaderAndFooterRows + ";font-weight:bold;\">");
                sb.AppendLine("        @For i As Integer = 0 To Model." + _table.Name + "FieldNames.GetLength(0) - 1");
                sb.AppendLine("            Dim fieldName As String = Model." + _table.Name + "FieldNames(i, 0)");
                sb.AppendLine("            Dim title As String = Model." + _table.Name + "FieldNames(i, 1)");
                sb.AppendLine("");
                // Sort toggle. If the current sort mentions this field and asc, the link asks for
                // desc and an up arrow marks an exact "<field> asc" match. Otherwise the link asks
                // for asc and a down arrow marks an exact "<field> desc" match.
                sb.AppendLine("            If Model.FieldToSortWithOrder.Contains(fieldName) AndAlso Model.FieldToSortWithOrder.Contains(\"asc\") Then");
                sb.AppendLine("                @<td>");
                sb.AppendLine("                    <a href=\"?sidx=@fieldName&sord=desc\" style=\"color:" + colorOfHeaderAndFooterLinks + ";\">@title</a>");
                sb.AppendLine("                    @If Model.FieldToSortWithOrder = fieldName & \" asc\" Then");
                sb.AppendLine("                        @<text><img src=\"@Url.Content(\"~/Content/Images/ArrowUp.png\")\" alt=\"\" /></text>");
                sb.AppendLine("                    End If");
                sb.AppendLine("                </td>");
                sb.AppendLine("            Else");
                sb.AppendLine("                @<td> ");
                sb.AppendLine("                    <a href=\"?sidx=@fieldName&sord=asc\" style=\"color:" + colorOfHeaderAndFooterLinks + ";\">@title</a>");
                sb.AppendLine("                    @If Model.FieldToSortWithOrder = fieldName & \" desc\" Then");
                sb.AppendLine("                        @<text><img src=\"@Url.Content(\"~/Content/Images/ArrowDown.png\")\" alt=\"\" /></text>");
                sb.AppendLine("                    End If");
                sb.AppendLine("                </td>");
                sb.AppendLine("            End If");
                sb.AppendLine("        Next");
                sb.AppendLine("        <td>&nbsp;</td>");
                sb.AppendLine("        <td>&nbsp;</td>");
                sb.AppendLine("    </tr>");
                sb.AppendLine("");
                // One row per item: the prepared cells, then the edit and delete cells.
                sb.AppendLine("    @For Each item In Model." + _table.Name + "Data");
                sb.AppendLine("        @<tr style=\"color:#333333; background-color:@bgColor;\">");
                sb.Append(sbTableFields.ToString());
                sb.AppendLine("            <td align=\"center\" style=\"width:30px;\">");
                sb.AppendLine(updateLink);
                sb.AppendLine("            </td>");
                sb.AppendLine("            <td align=\"center\" style=\"width:30px;\">");
                sb.AppendLine(deleteLink);
                sb.AppendLine("            </td>");
                sb.AppendLine("        </tr>");
                sb.AppendLine("");
                // VB If swaps #F7F6F3 and White after every row.
                sb.AppendLine("        bgColor = If(bgColor = \"#F7F6F3\", \"White\", \"#F7F6F3\")");
                sb.AppendLine("    Next");
                sb.AppendLine("");
                // Pager row spanning all columns. Every link keeps the current sidx and sord, so
                // paging preserves the sort.
                sb.AppendLine("    <tr class=\"gridviewPagerStyle\" align=\"center\" style=\"background-color:" + colorOfHeaderAndFooterRows + ";\">");
                sb.AppendLine("        <td colspan=\"" + columnCtr + "\">");
                sb.AppendLine("            <table>");
                sb.AppendLine("                <tr>");
                // The First link and a ... link to the page before StartPage appear only when
                // CurrentPage is past NumberOfPagesToShow.
                sb.AppendLine("                    @If Model.CurrentPage > Model.NumberOfPagesToShow Then");
                sb.AppendLine("                        @<td><a href=\"?sidx=@Model.FieldToSort&sord=@Model.FieldSortOrder&page=1\" style=\"color:#000000;\">< First</a></td>");
                sb.AppendLine("                        @<td><a href=\"?sidx=@Model.FieldToSort&sord=@Model.FieldSortOrder&page=@(Model.StartPage - 1)\" style=\"color:#000000;\">...</a></td>");
                sb.AppendLine("                    End If");
                sb.AppendLine("");
                // Lists pages StartPage to EndPage; the current page is plain text and the others
                // are links.
                sb.AppendLine("                    @For pageNumber As Integer = Model.StartPage To Model.EndPage");
                sb.AppendLine("                        If pageNumber = Model.CurrentPage Then");
                sb.AppendLine("                            @<td><span style=\"font-size:12px;\">@pageNumber</span></td>");
                sb.AppendLine("                        Else");
                sb.AppendLine("                            @<td><a href=\"?sidx=@Model.FieldToSort&sord=@Model.FieldSortOrder&page=@pageNumber\" style=\"color:#000000;\">@pageNumber</a></td>");
                sb.AppendLine("                        End If");
                sb.AppendLine("                    Next");
                sb.AppendLine("");
                // A ... link to EndPage + 1 and a Last link appear only when more pages exist
                // beyond EndPage.
                sb.AppendLine("                    @If Model.EndPage < Model.TotalPages Then");
                sb.AppendLine("                        @<td><a href=\"?sidx=@Model.FieldToSort&sord=@Model.FieldSortOrder&page=@(Model.EndPage + 1)\" style=\"color:#000000;\">...</a></td>");
                sb.AppendLine("                        @<td><a href=\"?sidx=@Model.FieldToSort&sord=@Model.FieldSortOrder&page=@Model.TotalPages\" style=\"color:#000000;\">Last ></a></td>");
                sb.AppendLine("                    End If");
                sb.AppendLine("                </tr>");
                sb.AppendLine("            </table>");
                sb.AppendLine("        </td>");
                sb.AppendLine("    </tr>");
                sb.AppendLine("</table>");

                writer.Write(sb.ToString());
            }
        }

        #region write parts

        /// <summary>
        /// Parts for a grid whose edit links navigate to a separate update page. Adding also goes
        /// through a separate page; only deletion starts from the list page.
        /// </summary>
        private void WriteRedirectPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.JavaScript)
            {
                if (_appType == ApplicationType.ASPNETMVC5)
                    sb.AppendLine("    @Scripts.Render(\"~/Scripts/jqgrid-listcrudredirect.js\")");
                else
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/jqgrid-listcrudredirect.js\")\" type=\"text/javascript\"></script>");
            }
            else if (part == MVCGridViewPart.JavaScriptVariablesAndScript)
            {
                // Page-level variable holding the table's Delete URL, written before the grid
                // script.
                sb.AppendLine("        var urlAndMethod = '/" + _table.Name + "/Delete/';");
                sb.AppendLine("");
            }
            else if (part == MVCGridViewPart.ColNames)
            {
                // Adds two empty headers for the edit and delete columns; _commaDelimitedColNames
                // already ends with a comma.
                sb.AppendLine("                colNames: [" + _commaDelimitedColNames.ToString() + " '', ''],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalColumns)
            {
                // Unsortable action columns that gridComplete fills for each row. The delete entry
                // has no trailing comma because it closes colModel.
                sb.AppendLine("                    { name: 'editoperation', index: 'editoperation', align: 'center', width: 40, sortable: false },");
                sb.AppendLine("                    { name: 'deleteoperation', index: 'deleteoperation', align: 'center', width: 40, sortable: false }");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                // gridComplete runs after each data load and writes edit and delete links into
                // every row's action cells.
                sb.AppendLine("                width: '1200',");
                sb.AppendLine("                gridComplete: function () {");
                sb.AppendLine("                    var ids = jQuery(\"#list-grid\").jqGrid('getDataIDs');");
                sb.AppendLine("                    for (var i = 0; i < ids.length; i++) {");
                sb.AppendLine("                        var currentid = ids[i];");

                // Composite keys are read from the row's key cells into id0, id1, ... and joined
                // with "/". A single key uses the row id that getDataIDs returns.
                if (_table.PrimaryKeyCount > 1)
                {
                    int pkCtr;
                    string recordId, pkConcatenated;

                    pkCtr = 0;
                    recordId = string.Empty;
                    pkConcatenated = string.Empty;

                    foreach (Column c in _table.PrimaryKeyColumns)
                    {
                        sb.AppendLine("                        var id" + pkCtr + " = jQuery(\"#list-grid\").jqGrid('getCell', ids[i], '" + c.Name + "');");

                        // For two keys, pkConcatenated becomes  + id0 + "/" + id1 + , which is
                        // spliced into the deleteItem string. recordId becomes /" + id0 + "/" +
                        // id1 + ", adding one URL segment per key.
                        pkConcatenated = pkConcatenated + " + id" + pkCtr + " + ";

                        if (pkCtr < _table.PrimaryKeyCount)
                            recordId = recordId + "/\" + id" + pkCtr + " + \"";

                        if (pkCtr + 1 < _table.PrimaryKeyCount)
                            pkConcatenated = pkConcatenated + "\"/\"";

                        pkCtr++;
                    }

                    // At run time the link for keys 5 and 7 points at /<Table>/<UpdateRecord>/5/7,
                    // and the delete link passes '5/7'.
                    sb.AppendLine("                        editLink = \"<a href='/" + _table.Name + "/" + _viewNames.UpdateRecord + recordId + "'><img src='/Content/Images/Edit.gif' style='border:none;' /></a>\";");
                    sb.AppendLine("                        deleteLink = \"<a href='#' onclick=\\\"deleteItem('\"" + pkConcatenated + "\"')\\\"><img src='/Content/Images/Delete.png' style='border:none;' /></a>\";");
                }
                else
                {
                    // With a single key, the row id is appended as one URL segment and passed to
                    // deleteItem.
                    sb.AppendLine("                        editLink = \"<a href='/" + _table.Name + "/" + _viewNames.UpdateRecord + "/\" + currentid + \"'><img src='/Content/Images/Edit.gif' style='border:none;' /></a>\";");
                    sb.AppendLine("                        deleteLink = \"<a href='#' onclick=\\\"deleteItem('\" + currentid + \"')\\\"><img src='/Content/Images/Delete.png' style='border:none;' /></a>\";");
                }

                // Each link is written into its own action column with a separate setRowData call.
                sb.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { editoperation: editLink });");
                sb.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { deleteoperation: deleteLink });");
                sb.AppendLine("                    }");
                sb.AppendLine("                }");
            }
            else if (part == MVCGridViewPart.BodyBeforeGrid)
            {
                // Dialog containers and an Add link to the AddRecord action, placed above the
                // grid.
                sb.AppendLine("<div id=\"errorConfirmationDialog\"></div>");
                sb.AppendLine("<div id=\"errorDialog\"></div>");
                sb.AppendLine("");
                sb.AppendLine("<a href=\"@Url.Action(\"" + _viewNames.AddRecord + "\", \"" + _table.Name + "\")\"><img src=\"@Url.Content(\"~/Content/Images/Add.gif\")\" alt=\"Add New " + _table.Name + "\" style=\"border: none;\" /></a>&nbsp;@Html.ActionLink(\"Add New " + _table.Name + "\", \"" + _viewNames.AddRecord + "\", \"" + _table.Name + "\")");
                sb.AppendLine("<br /><br />");
                sb.AppendLine("");
            }
        }

        /// <summary>
        /// Parts for a grid edited in a dialog on the same page. gridComplete builds per-row links
        /// that pass every cell value to editItem, which fills the dialog fields; addItem clears
        /// them. String values travel through an onclick attribute, so they are encoded on the way
        /// in and decoded in editItem.
        /// </summary>
        private void WriteCrudPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.JavaScript)
            {
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("    @Scripts.Render(\"~/bundles/jqueryval\")");
                    sb.AppendLine("    @Scripts.Render(\"~/Scripts/jqgrid-listcrud.js\")");
                }
                else
                {
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/jquery.validate.min.js\")\" type=\"text/javascript\"></script>");
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/jquery.validate.unobtrusive.min.js\")\" type=\"text/javascript\"></script>");
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/jqgrid-listcrud.js\")\" type=\"text/javascript\"></script>");
                }
            }
            else if (part == MVCGridViewPart.JavaScriptVariablesAndScript)
            {
                sb.AppendLine("        var addEditTitle = \"" + _table.Name + "\";");
                sb.AppendLine("        var urlAndMethod = \"/" + _table.Name + "/Delete/\";");
                sb.AppendLine("");
                // addItem empties the form and clears validation messages. A unique
                // (database-assigned) key that is not a foreign key is disabled, and any other
                // non-foreign key is made writable for the user to fill in.
                sb.AppendLine("        function addItem() {");
                sb.AppendLine("            clearFields();");
                sb.AppendLine("            resetValidationErrors();");
                sb.AppendLine("            showHideItem(null);");

                foreach (Column c in _table.PrimaryKeyColumns)
                {
                    if (!c.IsForeignKey && c.IsPrimaryKeyUnique)
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").attr('disabled', true);");
                    else if (!c.IsForeignKey && !c.IsPrimaryKeyUnique)
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").attr('readonly', false);");
                }

                sb.AppendLine("        }");
                sb.AppendLine("");
                // editItem takes every column value in table order, matching the argument list
                // that gridComplete builds in editItemValues.
                sb.AppendLine("        function editItem(" + Functions.GetCommaDelimitedAllColumnParameters(_table, Enum.Language.CSharp) + ") {");
                sb.AppendLine("            clearFields();");
                sb.AppendLine("            resetValidationErrors();");
                sb.AppendLine("            showHideItem(" + Functions.GetCommaDelimitedPrimaryKeyParameters(_table, Enum.Language.CSharp, false) + ");");
                sb.AppendLine("");

                // When editing, a unique key field is re-enabled after addItem disabled it, and
                // every other key field is made read-only.
                foreach (Column c in _table.PrimaryKeyColumns)
                {
                    if (c.IsPrimaryKeyUnique)
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").attr('disabled', false);");
                    else
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").attr('readonly', true);");
                }

                string back2Quote;

                foreach (Column c in _table.Columns)
                {
                    back2Quote = string.Empty;

                    // gridComplete encodes apostrophes, double quotes and newlines as ~APOS, ~QUOT
                    // and ~NEWL; these replace calls decode them before the value goes into the
                    // field.
                    if ((c.SystemType).ToLower() == "string")
                        back2Quote = ".replace(/~APOS/g, \"'\").replace(/~QUOT/g, '\"').replace(/~NEWL/g, '\\n')";

                    // A bit field is checked only when the passed text equals "yes" in any letter
                    // case; any other text unchecks it.
                    if (c.SQLDataType == SQLType.bit)
                    {
                        sb.AppendLine("");
                        sb.AppendLine("            if (" + c.NameCamelStyle + ".toLowerCase() == \"yes\")");
                        sb.AppendLine("                $(\"#" + c.NameCamelStyle + "\").attr('checked', 'checked');");
                        sb.AppendLine("            else");
                        sb.AppendLine("                $(\"#" + c.NameCamelStyle + "\").removeAttr('checked');");
                    }
                    else
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").val(" + c.NameCamelStyle + back2Quote + ");");
                }

                sb.AppendLine(" ");
                sb.AppendLine("            return false;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // clearFields resets every column's input and unchecks bit fields.
                sb.AppendLine("        function clearFields() {");

                foreach (Column c in _table.Columns)
                {
                    if (c.SQLDataType == SQLType.bit)
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").removeAttr('checked');");
                    else
                        sb.AppendLine("            $(\"#" + c.NameCamelStyle + "\").val('');");
                }

                sb.AppendLine("        }");
                sb.AppendLine("");
            }
            else if (part == MVCGridViewPart.JavaScriptInsideDollarFunctionHeader)
            {
                // At document ready this initialises the add/update dialog and attaches a
                // datepicker to every .datetextbox.
                sb.AppendLine("            InitializeAddUpdateRecordDialog();");
                sb.AppendLine("            $('.datetextbox').datepicker({ dateFormat: \"m/d/yy\" });");
                sb.AppendLine("");
            }
            else if (part == MVCGridViewPart.ColNames)
            {
                sb.AppendLine("                colNames: [" + _commaDelimitedColNames.ToString() + " '', ''],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalColumns)
            {
                sb.AppendLine("                    { name: 'editoperation', index: 'editoperation', align: 'center', width: 40, sortable: false },");
                sb.AppendLine("                    { name: 'deleteoperation', index: 'deleteoperation', align: 'center', width: 40, sortable: false }");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                sb.AppendLine("                width: '1200',");
                sb.AppendLine("                gridComplete: function () {");
                sb.AppendLine("                    var ids = jQuery(\"#list-grid\").jqGrid('getDataIDs');");
                sb.AppendLine("                    for (var i = 0; i < ids.length; i++) {");
                sb.AppendLine("                        var currentid = ids[i];");

                string back2Quote, editItemValues = string.Empty;

                foreach (Column c in _table.Columns)
                {
                    back2Quote = string.Empty;

                    if ((c.SystemType).ToLower() == "string")
                        back2Quote = ".replace(/'/g, '~APOS').replace(/\"/g, '~QUOT').replace(/\\n/g, '~NEWL')";

                    sb.AppendLine("                        var " + c.NameCamelStyle + " = jQuery(\"#list-grid\").jqGrid('getCell', ids[i], '" + c.Name + "')" + back2Quote + ";");

                    // Adds one quoted value per column. For columns id and name, the text after
                    // RemoveLastComma is '" + id + "','" + name + "'. Inside the link string this
                    // yields editItem('5','Tea') for values 5 and Tea.
                    editItemValues = editItemValues + "'\" + " + c.NameCamelStyle + " + \"',";
                }

                editItemValues = Functions.RemoveLastComma(editItemValues);

                if (_table.PrimaryKeyCount > 1)
                {
                    int pkCtr;
                    string recordIds;

                    pkCtr = 0;
                    recordIds = string.Empty;

                    // For two keys, recordIds becomes  + id0 + "/" + id1 + , so deleteItem
                    // receives '5/7' for key values 5 and 7.
                    foreach (Column c in _table.PrimaryKeyColumns)
                    {
                        sb.AppendLine("                        var id" + pkCtr + " = jQuery(\"#list-grid\").jqGrid('getCell', ids[i], '" + c.Name + "');");

                        recordIds = recordIds + " + id" + pkCtr + " + ";

                        if (pkCtr + 1 < _table.PrimaryKeyCount)
                            recordIds = recordIds + "\"/\"";

                        pkCtr++;
                    }

                    sb.AppendLine("");
                    sb.AppendLine("                        editLink = \"<a href='#' onclick=\\\"editItem(" + editItemValues + ")\\\"><img src='/Content/images/Edit.gif' style='border:none;' /></a>\";");
                    sb.AppendLine("                        deleteLink = \"<a href='#' onclick=\\\"deleteItem('\"" + recordIds + "\"')\\\"><img src='/Content/Images/Delete.png' style='border:none;' /></a>\";");
                }
                else
                {
                    sb.AppendLine("");
                    sb.AppendLine("                        editLink = \"<a href='#' onclick=\\\"editItem(" + editItemValues + ")\\\"><img src='/Content/images/Edit.gif' style='border:none;' /></a>\";");
                    sb.AppendLine("                        deleteLink = \"<a href='#' onclick=\\\"deleteItem('\" + currentid + \"')\\\"><img src='/Content/Images/Delete.png' style='border:none;' /></a>\";");
                }

                sb.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { editoperation: editLink });");
                sb.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { deleteoperation: deleteLink });");
                sb.AppendLine("                    }");
                sb.AppendLine("                }");
            }
            else if (part == MVCGridViewPart.BodyBeforeGrid)
            {
                // The add/edit form markup comes from AppendAddEditRecordMVC_VB, placed inside the
                // addUpdateRecordDialog container.
                sb.AppendLine("<div id=\"addUpdateRecordDialog\" title=\"Add New " + _table.Name + "\">");
                Functions.AppendAddEditRecordMVC_VB(sb, _table, _selectedTables, AppendAddEditRecordType.GridView, AppendAddEditRecordContentType.AddEditGridView, _appVersion, _appType);
                sb.AppendLine("</div>");
                sb.AppendLine("");
                sb.AppendLine("<div id=\"errorConfirmationDialog\"></div>");
                sb.AppendLine("<div id=\"errorDialog\"></div>");
                sb.AppendLine("");
                // Both the icon and the text call addItem instead of navigating to another page.
                sb.AppendLine("<a href=\"#\" onclick=\"addItem()\"><img src=\"@Url.Content(\"~/Content/Images/Add.gif\")\" alt=\"Add New " + _table.Name + "\" style=\"border: none;\" /></a>&nbsp;<a href=\"#\" onclick=\"addItem()\">Add New " + _table.Name + "</a>");
                sb.AppendLine("<br /><br />");
                sb.AppendLine("");
            }
        }

        /// <summary>
        /// Read-only grids add only link formatters for foreign keys, headers without action
        /// columns, and a width.
        /// </summary>
        private void WriteReadOnlyPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.JavaScriptVariablesAndScript)
            {
                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelected)
                    {
                        // One formatter per selected foreign key, named <camelName>Link to match
                        // the colModel formatter. It wraps the cell value in a link to the
                        // referenced table's RecordDetails action, e.g.
                        // /Categories/<RecordDetails>/3 for value 3.
                        sb.AppendLine("        function " + c.NameCamelStyle + "Link(cellvalue, options, rowObject) {");
                        sb.AppendLine("            return \"<a href='/" + c.ForeignKeyTable.Name + "/" + _viewNames.RecordDetails + "/\" + cellvalue + \"'>\" + cellvalue + \"</a>\";");
                        sb.AppendLine("        }");
                        sb.AppendLine("");
                    }
                }
            }
            else if (part == MVCGridViewPart.ColNames)
            {
                // There are no action columns, so the header list only loses its trailing comma.
                sb.AppendLine("                colNames: [" + Functions.RemoveLastComma(_commaDelimitedColNames.ToString()) + "],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
                sb.AppendLine("                width: '1200'");
        }

        /// <summary>
        /// Parts for a grid with a filter toolbar. VB code builds select lists for foreign keys,
        /// the script validates typed search values before filtering, and the grid call is chained
        /// to navGrid and filterToolbar.
        /// </summary>
        private void WriteSearchPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.Code)
            {
                // The blank line separates the Title and Layout lines from the declarations when
                // the table has foreign keys.
                if (_table.ForeignKeyCount > 0)
                    sb.AppendLine("");

                foreach (Column c in _table.Columns)
                {
                    // Each select string starts as ":", an empty value with an empty label, so the
                    // list opens with an empty entry.
                    if (c.IsForeignKeyAndFKTableIsSelected)
                        sb.AppendLine("    Dim " + c.NameCamelStyle + "SelectValues As String = \":\"");
                }

                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelected)
                    {
                        sb.AppendLine("");
                        // Appends ";value:value" for each referenced row, ordered by key, in
                        // jqGrid's value:label;value:label format. For keys 1 and 2 the string
                        // becomes :;1:1;2:2.
                        sb.AppendLine("    For Each item In Model." + c.ForeignKeyTable.Name + "DropDownListData.OrderBy(Function(" + c.ForeignKeyTable.LinqFromVariable + ") " + c.ForeignKeyTable.LinqFromVariable + "." + c.ForeignKeyTable.FirstPrimaryKeyName + ")");
                        sb.AppendLine("        " + c.NameCamelStyle + "SelectValues += \";\" & item." + c.ForeignKeyTable.FirstPrimaryKeyName + " & \":\" & item." + c.ForeignKeyTable.FirstPrimaryKeyName);
                        sb.AppendLine("    Next");
                    }
                }
            }
            else if (part == MVCGridViewPart.JavaScript)
            {
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("    @Scripts.Render(\"~/Scripts/jqgrid-listsearch.js\")");
                    sb.AppendLine("    @Scripts.Render(\"~/Scripts/jquery.searchFilter.min.js\")");
                }
                else
                {
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/jqgrid-listsearch.js\")\" type=\"text/javascript\"></script>");
                    sb.AppendLine("    <script src=\"@Url.Content(\"~/Scripts/js/jquery.searchFilter.min.js\")\" type=\"text/javascript\"></script>");
                }
            }
            else if (part == MVCGridViewPart.JavaScriptInsideDollarFunctionHeader)
            {
                // Toolbar options for bit columns: empty, True or False, each label shown with a
                // disabled checkbox.
                if (_viewType == MVCGridViewType.Search)
                    sb.AppendLine("            var checkBoxSelectValues = \":;True:<input type='checkbox' checked disabled /> True;False:<input type='checkbox' disabled /> False\";");

                foreach (Column c in _table.Columns)
                {
                    // Razor prints the VB string built in @Code into a JavaScript variable of the
                    // same name, which the colModel editoptions reference.
                    if (c.IsForeignKeyAndFKTableIsSelected)
                        sb.AppendLine("            var " + c.NameCamelStyle + "SelectValues = \"@" + c.NameCamelStyle + "SelectValues\";");
                }

                sb.AppendLine("");
            }
            else if (part == MVCGridViewPart.ColNames)
            {
                sb.AppendLine("                colNames: [" + Functions.RemoveLastComma(_commaDelimitedColNames.ToString()) + "],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                // ignoreCase is the last grid option. The grid call is closed here and chained to
                // navGrid with every button turned off. filterToolbar is then opened with a
                // beforeSearch handler, which Generate's closing line finishes.
                sb.AppendLine("                width: '1200',");
                sb.AppendLine("                ignoreCase: true");
                sb.AppendLine("            }).jqGrid('navGrid', '#list-pager', { edit: false, add: false, del: false, search: false, refresh: false });");
                sb.AppendLine("");
                // searchOnEnter: false filters as the user types or picks. stringResult: true
                // posts the rules as a JSON filters string, which beforeSearch parses back.
                sb.AppendLine("            $('#list-grid').jqGrid('filterToolbar', { stringResult: true, searchOnEnter: false, beforeSearch: function () {");

                // Validation code is emitted only when the table has date or numeric fields;
                // otherwise beforeSearch simply returns false.
                if (_table.IsContainsDateFields || _table.IsContainsNumericFields)
                {
                    sb.AppendLine("                // verify entered data before searching");
                    sb.AppendLine("                var postData = $('#list-grid').jqGrid('getGridParam', 'postData');");
                    sb.AppendLine("                var searchData = $.parseJSON(postData.filters);");
                    sb.AppendLine("                var isThereValidationErrors = false;");
                    sb.AppendLine("                var validationErrors = \"\";");
                    sb.AppendLine("");
                    sb.AppendLine("                for (var iRule = 0; iRule < searchData.rules.length; iRule++) {");
                    sb.AppendLine("                    var enteredValue = searchData.rules[iRule].data;");
                    sb.AppendLine("");

                    foreach (Column c in _table.Columns)
                    {
                        // Checks only columns that are not foreign keys, not bit and not strings,
                        // each against the rule whose field matches its name. Example: typing abc
                        // into a money column adds "<spaced name> must be a valid decimal number."
                        // to the message.
                        if (!c.IsForeignKey && c.SQLDataType != SQLType.bit && (c.SystemType).ToLower() != "string")
                        {
                            if (c.SQLDataType == SQLType.decimalnumber || c.SQLDataType == SQLType.money ||
                                c.SQLDataType == SQLType.smallmoney || c.SQLDataType == SQLType.floatnumber || 
                                c.SQLDataType == SQLType.real)
                            {
                                sb.AppendLine("                    if (searchData.rules[iRule].field == \"" + c.Name + "\" && !isDecimal(enteredValue)) {");
                                sb.AppendLine("                        validationErrors += \"  " + c.NameWithSpaces + " must be a valid decimal number.\";");
                                sb.AppendLine("                        isThereValidationErrors = true;");
                                sb.AppendLine("                    }");
                            }
                            else if (c.SQLDataType == SQLType.numeric || c.SQLDataType == SQLType.integer || c.SQLDataType == SQLType.smallint ||
                                c.SQLDataType == SQLType.bigint)
                            {
                                sb.AppendLine("                    if (searchData.rules[iRule].field == \"" + c.Name + "\" && !isNumeric(enteredValue)) {");
                                sb.AppendLine("                        validationErrors += \"  " + c.NameWithSpaces + " must be a valid number.\";");
                                sb.AppendLine("                        isThereValidationErrors = true;");
                                sb.AppendLine("                    }");
                            }
                            else if (c.SQLDataType == SQLType.datetime || c.SQLDataType == SQLType.smalldatetime ||
                                c.SQLDataType == SQLType.date || c.SQLDataType == SQLType.datetime2)
                            {
                                sb.AppendLine("                    if (searchData.rules[iRule].field == \"" + c.Name + "\" && !isDate(enteredValue)) {");
                                sb.AppendLine("                        validationErrors += \"  " + c.NameWithSpaces + " must be a valid date.\";");
                                sb.AppendLine("                        isThereValidationErrors = true;");
                                sb.AppendLine("                    }");
                            }
                        }
                    }

                    sb.AppendLine("                }");
                    sb.AppendLine("");
                    // Shows all messages in one alert. beforeSearch returns true exactly when some
                    // rule failed, and that flag is what filterToolbar gets back.
                    sb.AppendLine("                if(isThereValidationErrors)");
                    sb.AppendLine("                    alert($.trim(validationErrors));");
                    sb.AppendLine("");
                    sb.AppendLine("                return isThereValidationErrors;");
                }
                else
                {
                    sb.AppendLine("                // no entered data to verify before searching");
                    sb.AppendLine("                return false;");
                }

                sb.AppendLine("            }");
            }
        }

        /// <summary>
        /// Parts for a grid edited in place. Selects are built on the server, getSerializedData
        /// collects an edited row as one key:value string, isDataValid checks it, and gridComplete
        /// adds edit/save and delete/cancel links to each row.
        /// </summary>
        private void WriteInlinePart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.Code)
            {
                StringBuilder varsSB = new StringBuilder();
                StringBuilder vbSB = new StringBuilder();

                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelected)
                    {
                        string toStringFunctionType = "";

                        // Non-string referenced keys get .ToString(), so the + in the generated
                        // line joins two strings.
                        if (c.ForeignKeyTable.FirstPrimaryKeySystemType.ToLower() != "string")
                            toStringFunctionType = ".ToString()";

                        varsSB.AppendLine("    Dim " + c.NameCamelStyle + "SelectValues As String = \":\"");
                        vbSB.AppendLine("");
                        vbSB.AppendLine("    For Each item In Model." + c.ForeignKeyTable.Name + "DropDownListData.OrderBy(Function(" + c.ForeignKeyTable.LinqFromVariable + ") " + c.ForeignKeyTable.LinqFromVariable + "." + c.ForeignKeyTable.FirstPrimaryKeyName + ")");
                        // Each option is key:key - text. The referenced DataTextField is stripped
                        // of every character other than letters, digits, spaces and hyphens, which
                        // removes the : and ; that would split the list, and Nothing becomes empty
                        // text. Key 3 with text "Dairy; Eggs" gives ;3:3 - Dairy Eggs.
                        vbSB.AppendLine("        " + c.NameCamelStyle + "SelectValues += \";\" + item." + c.ForeignKeyTable.FirstPrimaryKeyName + toStringFunctionType + " & \":\" & item." + c.ForeignKeyTable.FirstPrimaryKeyName + toStringFunctionType + " & \" - \" & Regex.Replace(If(item." + c.ForeignKeyTable.DataTextField + " Is Nothing, \"\", item." + c.ForeignKeyTable.DataTextField + "), \"[^a-zA-Z0-9 -]\", \"\")");
                        vbSB.AppendLine("    Next");
                    }
                }

                if (_table.ForeignKeyCount > 0)
                    sb.AppendLine("");

                // All Dim declarations are written before the For Each loops that append to them.
                sb.Append(varsSB.ToString());
                sb.Append(vbSB.ToString());
            }
            else if (part == MVCGridViewPart.JavaScript)
                sb.AppendLine("    @Scripts.Render(\"~/Scripts/jqgrid-listinline.js\")");
            else if (part == MVCGridViewPart.JavaScriptVariablesAndScript)
            {
                // columnCtrStop is the number of non-key columns, so the counter reaches it at the
                // last non-key column, whose entry ends the serialized string.
                int columnCtr = 0,
                    columnCtrStop = _table.Columns.Count - _table.PrimaryKeyCount;

                StringBuilder appendPrimaryKeyTemp = new StringBuilder();
                StringBuilder appendNonPKValuesTemp = new StringBuilder();
                StringBuilder appendPrimaryKeyValues = new StringBuilder();
                StringBuilder appendNonPKValues = new StringBuilder();
                // Names of the columns isDataValid reads into variables, each followed by ", ". It
                // is built with the same tests as the validation rules below, so every column a
                // rule mentions gets a variable. A column can appear more than once.
                StringBuilder conditionToDisplayPKValues = new StringBuilder();
                StringBuilder conditionsToValidateValues = new StringBuilder();

                // Mirrors the three groups of validation rules: the required check, the type
                // check, and the length check for character types.
                foreach (Column c in _table.Columns)
                {
                    if (c.IsPrimaryKey && !c.IsPrimaryKeyUnique && c.SQLDataType != SQLType.bit)
                        conditionToDisplayPKValues.Append(c.Name + ", ");
                    else if (!c.IsPrimaryKey || !c.IsPrimaryKeyUnique)
                    {
                        if (!c.IsNullable && !c.IsPrimaryKeyUnique && c.SQLDataType != SQLType.bit)
                            conditionToDisplayPKValues.Append(c.Name + ", ");
                    }

                    if (c.SystemTypeNative == "DateTime")
                        conditionToDisplayPKValues.Append(c.Name + ", ");
                    else if (((c.SQLDataType == SQLType.integer || c.SQLDataType == SQLType.bigint || c.SQLDataType == SQLType.smallint) &&
                        !c.IsPrimaryKey && !c.IsForeignKey) ||
                        c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney ||
                        c.SQLDataType == SQLType.floatnumber || c.SQLDataType == SQLType.real ||
                        c.SQLDataType == SQLType.decimalnumber)
                    {
                        conditionToDisplayPKValues.Append(c.Name + ", ");
                    }

                    if (c.SQLDataType == SQLType.character || c.SQLDataType == SQLType.nchar || c.SQLDataType == SQLType.nvarchar ||
                        c.SQLDataType == SQLType.nvarcharmax || c.SQLDataType == SQLType.varchar || c.SQLDataType == SQLType.varcharmax)
                    {
                        conditionToDisplayPKValues.Append(c.Name + ", ");
                    }
                }

                // Key columns come first in the serialized string. A user-entered key is read from
                // its inline editor, whose id is <rowid>_<Name>. A unique key is not editable in
                // this grid, so it is read from the row data instead.
                foreach (Column c in _table.PrimaryKeyColumns)
                {
                    if (!c.IsPrimaryKeyUnique)
                    {
                        appendPrimaryKeyTemp.AppendLine("                \"'" + c.Name + "':'\" + $('#' + currentId + '_" + c.Name + "').val() + \"',\" +");

                        if (conditionToDisplayPKValues.ToString().Contains(c.Name + ", "))
                            appendPrimaryKeyValues.AppendLine("            var " + c.NameCamelStyle + " = $('#' + currentId + '_" + c.Name + "').val();");
                    }
                    else
                    {
                        appendPrimaryKeyTemp.AppendLine("                \"'" + c.Name + "':'\" + rowData." + c.Name + " + \"',\" +");

                        if (conditionToDisplayPKValues.ToString().Contains(c.Name + ", "))
                            appendPrimaryKeyValues.AppendLine("            var " + c.NameCamelStyle + " = rowData." + c.Name + ";");
                    }
                }

                // Non-key columns follow the keys. Bit columns send the checkbox state, true or
                // false; the rest send the input value.
                foreach (Column c in _table.Columns)
                {
                    if (!c.IsPrimaryKey)
                    {
                        columnCtr++;

                        // The last non-key entry closes the expression with "'"; the others end
                        // with "'," and a + to continue. Example with unique key Id and columns
                        // Name and Price: 'Id':'5','Name':'Tea','Price':'3'.
                        if (columnCtr == columnCtrStop)
                        {
                            if (c.SQLDataType == SQLType.bit)
                                appendNonPKValuesTemp.AppendLine("                \"'" + c.Name + "':'\" + $('#' + currentId + '_" + c.Name + "').is(':checked') + \"'\";");
                            else
                                appendNonPKValuesTemp.AppendLine("                \"'" + c.Name + "':'\" + $('#' + currentId + '_" + c.Name + "').val() + \"'\";");
                        }
                        else if (c.SQLDataType == SQLType.bit)
                            appendNonPKValuesTemp.AppendLine("                \"'" + c.Name + "':'\" + $('#' + currentId + '_" + c.Name + "').is(':checked') + \"',\" +");
                        else
                            appendNonPKValuesTemp.AppendLine("                \"'" + c.Name + "':'\" + $('#' + currentId + '_" + c.Name + "').val() + \"',\" +");

                        // Declares a variable for this column in isDataValid only if a validation
                        // rule will mention it.
                        if (conditionToDisplayPKValues.ToString().Contains(c.Name + ", "))
                            appendNonPKValues.AppendLine("            var " + c.NameCamelStyle + " = $('#' + currentId + '_" + c.Name + "').val();");
                    }

                    // Required check: user-entered keys that are not bit, plus non-nullable
                    // non-bit columns other than unique keys.
                    if (c.IsPrimaryKey && !c.IsPrimaryKeyUnique && c.SQLDataType != SQLType.bit)
                        conditionsToValidateValues.AppendLine("            if (" + c.NameCamelStyle + " == '') errorMessage += '- " + c.NameWithSpaces + " is required.<br/>';");
                    else if (!c.IsPrimaryKey || !c.IsPrimaryKeyUnique)
                    {
                        if (!c.IsNullable && !c.IsPrimaryKeyUnique && c.SQLDataType != SQLType.bit)
                            conditionsToValidateValues.AppendLine("            if (" + c.NameCamelStyle + " == '') errorMessage += '- " + c.NameWithSpaces + " is required.<br/>';");
                    }

                    // Type checks run only on non-empty values: dates with isDate, non-key
                    // non-foreign integers with isNumeric, and money and floating types with
                    // isDecimal.
                    if (c.SystemTypeNative == "DateTime")
                        conditionsToValidateValues.AppendLine("            if (" + c.NameCamelStyle + " != '' && !isDate(" + c.NameCamelStyle + ")) errorMessage += '- " + c.NameWithSpaces + " must be a valid date.<br/>';");
                    else if (((c.SQLDataType == SQLType.integer || c.SQLDataType == SQLType.bigint || c.SQLDataType == SQLType.smallint) &&
                        !c.IsPrimaryKey && !c.IsForeignKey) && c.SQLDataType != SQLType.bit)
                    {
                        conditionsToValidateValues.AppendLine("            if (" + c.NameCamelStyle + " != '' && !isNumeric(" + c.NameCamelStyle + ")) errorMessage += '- " + c.NameWithSpaces + " must be an integer.<br/>';");
                    }
                    else if (c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney ||
                        c.SQLDataType == SQLType.floatnumber || c.SQLDataType == SQLType.real ||
                        c.SQLDataType == SQLType.decimalnumber)
                    {
                        conditionsToValidateValues.AppendLine("            if (" + c.NameCamelStyle + " != '' && !isDecimal(" + c.NameCamelStyle + ")) errorMessage += '- " + c.NameWithSpaces + " must be a decimal.<br/>';");
                    }

                    if (c.SQLDataType == SQLType.character || c.SQLDataType == SQLType.nchar || c.SQLDataType == SQLType.nvarchar ||
                        c.SQLDataType == SQLType.nvarcharmax || c.SQLDataType == SQLType.varchar || c.SQLDataType == SQLType.varcharmax)
                    {
                        // Length check against the column's defined length. For a length of 50,
                        // the value's length is compared with 50 and the message says 50
                        // characters or less.
                        conditionsToValidateValues.AppendLine("            if (" + c.NameCamelStyle + ".length > " + c.Length + ") errorMessage += '- " + c.NameWithSpaces + " must be " + c.Length + " characters or less.<br/>';");
                    }
                }

                // Page-level state: the Delete URL, and an errorMessage string that isDataValid
                // appends to.
                sb.AppendLine("        var urlAndMethod = '/" + _table.Name + "/Delete/';");
                sb.AppendLine("        var errorMessage = '';");
                sb.AppendLine("");
                // Returns the edited row as a single string of 'Name':'value' pairs, keys first.
                sb.AppendLine("        function getSerializedData(currentId) {");
                sb.AppendLine("            var rowData = $('#list-grid').jqGrid('getRowData', currentId);");
                sb.AppendLine("");
                sb.AppendLine("            var serializedData =");
                sb.Append(appendPrimaryKeyTemp.ToString());
                sb.Append(appendNonPKValuesTemp.ToString());
                sb.AppendLine("");
                sb.AppendLine("            return serializedData;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // Loads each needed value into a variable, appends one message per failed rule to
                // errorMessage, and returns true only if errorMessage is empty.
                sb.AppendLine("        function isDataValid(currentId) {");
                sb.AppendLine("            var rowData = $('#list-grid').jqGrid('getRowData', currentId);");
                sb.AppendLine("        ");
                sb.Append(appendPrimaryKeyValues.ToString());
                sb.Append(appendNonPKValues);
                sb.AppendLine("");
                sb.AppendLine("            // validation");
                sb.Append(conditionsToValidateValues.ToString());
                sb.AppendLine("");
                sb.AppendLine("            if (errorMessage == '')");
                sb.AppendLine("                return true;");
                sb.AppendLine("            else");
                sb.AppendLine("                return false;");
                sb.AppendLine("        }");
                sb.AppendLine("");
            }
            else if (part == MVCGridViewPart.JavaScriptInsideDollarFunctionHeader)
            {
                // Same as in Search: each selected foreign key's VB select string is printed into
                // a JavaScript variable used by its colModel select.
                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelected)
                        sb.AppendLine("            var " + c.NameCamelStyle + "SelectValues = \"@" + c.NameCamelStyle + "SelectValues\";");
                }

                sb.AppendLine("");
            }
            else if (part == MVCGridViewPart.ColNames)
            {
                // The table's headers plus two empty ones for the action columns. The last comma
                // is removed first and then added back before the empty headers.
                sb.AppendLine("                colNames: [" + Functions.RemoveLastComma(_commaDelimitedColNames.ToString()) + ", '', ''],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalColumns)
            {
                sb.AppendLine("                    { name: 'editoperation', index: 'editoperation', align: 'center', width: 40, sortable: false },");
                sb.AppendLine("                    { name: 'deleteoperation', index: 'deleteoperation', align: 'center', width: 40, sortable: false }");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                sb.AppendLine("                width: '1200',");
                sb.AppendLine("                gridComplete: function () {");
                sb.AppendLine("                    var ids = jQuery(\"#list-grid\").jqGrid('getDataIDs');");
                sb.AppendLine("                    for (var i = 0; i < ids.length; i++) {");
                sb.AppendLine("                        var currentid = ids[i];");

                // For composite keys each key cell is read into id0, id1, ...; in both branches
                // the links themselves use the row id.
                if (_table.PrimaryKeyCount > 1)
                {
                    int pkCtr;

                    pkCtr = 0;

                    foreach (Column c in _table.PrimaryKeyColumns)
                    {
                        sb.AppendLine("                        var id" + pkCtr + " = jQuery(\"#list-grid\").jqGrid('getCell', ids[i], '" + c.Name + "');");

                        pkCtr++;
                    }

                    // Edit and save links share one cell, and delete and cancel links share
                    // another. Save and cancel start hidden, and every link id carries the row id,
                    // e.g. editLink5 and saveLink5 for row 5, so row-level scripts can switch
                    // which pair is shown.
                    sb.AppendLine("                        editLink = \"<a id='editLink\" + currentid + \"' href='#' onclick=\\\"editRow('\" + currentid + \"');\\\"><img src='/Content/Images/Edit.gif' style='border:none;' /></a>\" +");
                    sb.AppendLine("                                \"<a id='saveLink\" + currentid + \"' style='display:none;' href='#' onclick=\\\"saveRow('\" + currentid + \"', '" + _table.Name + "');\\\"><img src='/Content/Images/Checked.gif' style='border:none;' /></a>\";");
                    sb.AppendLine("");
                    sb.AppendLine("                        deleteLink = \"<a href='#' id='deleteLink\" + currentid + \"' onclick=\\\"deleteItem('\" + currentid + \"')\\\"><img src='/Content/Images/Delete.png' style='border:none;' /></a>\" +");
                    sb.AppendLine("                            \"<a id='cancelLink\" + currentid + \"' style='display:none;' href='#' onclick=\\\"cancelRow('\" + currentid + \"');\\\"><img src='/Content/Images/Unchecked.gif' style='border:none;' /></a>\";");
                }
                else
                {
                    sb.AppendLine("                        editLink = \"<a id='editLink\" + currentid + \"' href='#' onclick=\\\"editRow('\" + currentid + \"');\\\"><img src='/Content/Images/Edit.gif' style='border:none;' /></a>\" +");
                    sb.AppendLine("                                \"<a id='saveLink\" + currentid + \"' style='display:none;' href='#' onclick=\\\"saveRow('\" + currentid + \"', '" + _table.Name + "');\\\"><img src='/Content/Images/Checked.gif' style='border:none;' /></a>\";");
                    sb.AppendLine("");
                    sb.AppendLine("                        deleteLink = \"<a href='#' id='deleteLink\" + currentid + \"' onclick=\\\"deleteItem('\" + currentid + \"')\\\"><img src='/Content/Images/Delete.png' style='border:none;' /></a>\" +");
                    sb.AppendLine("                            \"<a id='cancelLink\" + currentid + \"' style='display:none;' href='#' onclick=\\\"cancelRow('\" + currentid + \"');\\\"><img src='/Content/Images/Unchecked.gif' style='border:none;' /></a>\";");
                }

                sb.AppendLine("");
                sb.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { editoperation: editLink });");
                sb.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { deleteoperation: deleteLink });");
                sb.AppendLine("                    }");
                sb.AppendLine("                }");
            }
            else if (part == MVCGridViewPart.BodyBeforeGrid)
            {
                sb.AppendLine("<div id=\"errorConfirmationDialog\"></div>");
                sb.AppendLine("<div id=\"errorDialog\"></div>");
                sb.AppendLine("");
                // Both add links call addRow and carry the ids addLink1 and addLink2.
                sb.AppendLine("<a href=\"#\" id=\"addLink1\" onclick=\"addRow()\"><img src=\"@Url.Content(\"~/Content/Images/Add.gif\")\" alt=\"Add New " + _table.Name + "\" style=\"border: none;\" /></a>&nbsp;<a href=\"#\" id=\"addLink2\" onclick=\"addRow()\">Add New " + _table.Name + "</a>");
                sb.AppendLine("<br /><br />");
                sb.AppendLine("");
            }
        }

        /// <summary>
        /// Totals grids show the table columns plus a footer row.
        /// </summary>
        private void WriteTotalsPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.ColNames)
            {
                sb.AppendLine("                colNames: [" + Functions.RemoveLastComma(_commaDelimitedColNames.ToString()) + "],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                sb.AppendLine("                width: '1200',");
                // footerrow adds the footer, and userDataOnFooter fills it from the userdata
                // object in the server's JSON response.
                sb.AppendLine("                footerrow : true,");
                sb.AppendLine("                userDataOnFooter : true");
            }
        }

        /// <summary>
        /// Parts for a grid where each qualifying foreign key shows as a link carrying a hidden
        /// block with the referenced row's fields. Referenced columns missing from this table are
        /// added as hidden colModel entries, so gridComplete can read them with getCell.
        /// </summary>
        private void WriteToolTipPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.ColNames)
            {
                int ctr = 0;
                bool firstEmpty = true;
                StringBuilder sbEmpty = new StringBuilder();

                // Records this table's column names, each followed by a comma, for the membership
                // tests here and in AdditionalColumns.
                foreach (Column c in _table.Columns)
                {
                    _colModelNames.Append(c.Name + ",");
                }

                // Counts the referenced columns missing from this table, using a substring test on
                // the name list. Each one gets a hidden column and needs an empty header.
                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        foreach (Column c2 in c.ForeignKeyTable.Columns)
                        {
                            if (!_colModelNames.ToString().Contains(c2.Name + ","))
                                ctr++;
                        }
                    }
                }

                // Joins the empty headers with commas: a count of 3 gives '','',''. They follow
                // _commaDelimitedColNames directly because it already ends with a comma.
                for (int i = 0; i < ctr; i++)
                {
                    if (firstEmpty)
                    {
                        sbEmpty.Append("''");
                        firstEmpty = false;
                    }
                    else
                        sbEmpty.Append(",''");
                }

                sb.AppendLine("                colNames: [" + _commaDelimitedColNames.ToString() + sbEmpty.ToString() + "],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                StringBuilder appendSB = new StringBuilder();
                StringBuilder colNameSB = new StringBuilder();

                sb.AppendLine("                width: '1200',");
                sb.AppendLine("                gridComplete: function () {");
                sb.AppendLine("                    var ids = jQuery(\"#list-grid\").jqGrid('getDataIDs');");
                sb.AppendLine("                    for (var i = 0; i < ids.length; i++) {");
                sb.AppendLine("                        var currentid = ids[i];");

                // For each qualifying foreign key, every referenced column is read from the row
                // into a variable named after that column.
                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        foreach (Column c2 in c.ForeignKeyTable.Columns)
                        {
                            sb.AppendLine("                        var " + c2.NameCamelStyle + " = jQuery(\"#list-grid\").jqGrid('getCell', ids[i], '" + c2.Name + "');");
                        }

                        // Declarations and setRowData calls are collected separately, so they can
                        // go before and after the link-building code.
                        colNameSB.AppendLine("                        var tooltipLinkFor" + c.Name + " = \"\";");
                        appendSB.AppendLine("                        jQuery(\"#list-grid\").jqGrid('setRowData', ids[i], { tooltipOperationFor" + c.Name + " : tooltipLinkFor" + c.Name + " });");
                    }
                }

                sb.Append(colNameSB.ToString());
                sb.AppendLine("");

                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        // The link is built only when the referenced key cell is non-empty. Its
                        // text is the key, and the hidden div lists a Name: value line for every
                        // referenced column.
                        sb.AppendLine("                        if (" + Functions.ConvertToCamel(c.ForeignKeyTable.FirstPrimaryKeyName) + " != \"\") {");
                        sb.AppendLine("                            tooltipLinkFor" + c.Name + " += \"<a href='#'>\" + " + Functions.ConvertToCamel(c.ForeignKeyTable.FirstPrimaryKeyName) + " + \"</a>\";");
                        sb.AppendLine("                            tooltipLinkFor" + c.Name + " += \"<div style='display: none;'>\";");

                        foreach (Column c2 in c.ForeignKeyTable.Columns)
                        {
                            sb.AppendLine("                            tooltipLinkFor" + c.Name + " += \"\\r\\n" + c2.NameWithSpaces + ": \" + " + c2.NameCamelStyle + ";");
                        }

                        sb.AppendLine("                            tooltipLinkFor" + c.Name + " += \"</div>\";");
                        sb.AppendLine("                        }");
                        sb.AppendLine("");
                    }
                }

                // Writes each tooltip string into its tooltipOperationFor<Name> cell.
                sb.Append(appendSB.ToString());
                sb.AppendLine("                    }");
                sb.AppendLine("                }");
            }
            else if (part == MVCGridViewPart.AdditionalColumns)
            {
                StringBuilder appendSB = new StringBuilder();

                foreach (Column c in _table.Columns)
                {
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        foreach (Column c2 in c.ForeignKeyTable.Columns)
                        {
                            // Uses the same substring test as the ColNames count, so the number of
                            // hidden entries equals the number of empty headers.
                            if (!_colModelNames.ToString().Contains(c2.Name + ","))
                                appendSB.AppendLine("                    { name: '" + c2.Name + "', index: '" + c2.Name + "', hidden: true },");
                        }
                    }
                }

                // The last hidden entry loses its comma because it closes colModel.
                sb.AppendLine(Functions.RemoveLastComma(appendSB.ToString()));
            }
        }

        /// <summary>
        /// Parts for a grid grouped by the text of the current foreign key's referenced table. One
        /// extra column holds that text, and grouping uses it.
        /// </summary>
        private void WriteGroupedByPart(StringBuilder sb, MVCGridViewPart part)
        {
            if (part == MVCGridViewPart.ColNames)
            {
                // Adds one empty header for the grouping column.
                sb.AppendLine("                colNames: [" + _commaDelimitedColNames.ToString() + " ''],");
                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalColumns)
                sb.AppendLine("                    { name: '" + _currentFktable.DataTextField + "', index: '" + _currentFktable.DataTextField + "' }");
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                // Groups on the referenced DataTextField column, hides that column, and shows
                // group headers like "<b>text (n items)</b>".
                sb.AppendLine("                width: '1200',");
                sb.AppendLine("                grouping: true,");
                sb.AppendLine("                groupingView: {");
                sb.AppendLine("                    groupField: ['" + _currentFktable.DataTextField + "'],");
                sb.AppendLine("                    groupColumnShow: [false],");
                sb.AppendLine("                    groupText: ['<b>{0} ({1} items)</b>'],");

                // With totals, groupSummary turns on the per-group summary row, which shows the
                // sum summaries set on money columns.
                if (_viewType == MVCGridViewType.GroupedByWithTotals)
                {
                    sb.AppendLine("                    groupDataSorted: true,");
                    sb.AppendLine("                    groupSummary : [true]");
                }
                else
                    sb.AppendLine("                    groupDataSorted: true");

                sb.AppendLine("                }");
            }
        }

        /// <summary>
        /// Writes the master-detail pieces that differ by pass. masterDetailPassCtr is 1 for the
        /// upper grid of the referenced table and 2 for the detail grid of currentMasterTable.
        /// </summary>
        private void WriteMasterDetailPart(StringBuilder sb, MVCGridViewPart part, int masterDetailPassCtr,
            Table currentMasterTable, Table foreignKeyDetailTable)
        {
            if (part == MVCGridViewPart.ColNames)
            {
                // Pass 1 needs the referenced table's headers, built here without the last comma.
                // _commaDelimitedColNames holds the view table's headers, which pass 2 uses.
                if (masterDetailPassCtr == 1)
                {
                    StringBuilder colNames = new StringBuilder();

                    foreach (Column c in foreignKeyDetailTable.Columns)
                        colNames.Append("'" + c.NameWithSpaces + "',");

                    sb.AppendLine("                colNames: [" + Functions.RemoveLastComma(colNames.ToString()) + "],");
                }
                else
                    sb.AppendLine("                colNames: [" + Functions.RemoveLastComma(_commaDelimitedColNames.ToString()) + "],");

                sb.AppendLine("                colModel: [");
            }
            else if (part == MVCGridViewPart.AdditionalProperties)
            {
                // The upper grid drives the detail grid. Selecting a row points the detail grid's
                // url at rows of currentMasterTable whose foreign-key column equals the selected
                // id, resets it to page 1, sets its caption and reloads it.
                if (_viewType == MVCGridViewType.MasterDetailGrid && masterDetailPassCtr == 1)
                {
                    sb.AppendLine("                width: '1200',");
                    sb.AppendLine("                multiselect: false,");
                    sb.AppendLine("                onSelectRow: function (ids) {");
                    sb.AppendLine("                    if (ids != null) {");

                    if (_isUseWebApi)
                        sb.AppendLine("                        jQuery(\"#list-grid-detail\").jqGrid('setGridParam', { url: \"" + _webApiBaseAddress + "api/" + currentMasterTable.Name + "Api/" + GetActionName(currentMasterTable) + "/?id=\"  + ids, page: 1 });");
                    else
                        sb.AppendLine("                        jQuery(\"#list-grid-detail\").jqGrid('setGridParam', { url: \"/" + currentMasterTable.Name + "/GridDataWithFilters/?filters={\\\"groupOp\\\":\\\"AND\\\",\\\"rules\\\":[{\\\"field\\\":\\\"" + _currentColumn.Name + "\\\",\\\"op\\\":\\\"eq\\\",\\\"data\\\":\\\"\" + ids + \"\\\"}]}\", page: 1 });");

                    // Caption example: selecting id 3 gives List of <spaced table> By <spaced
                    // column>: 3.
                    sb.AppendLine("                        jQuery(\"#list-grid-detail\").jqGrid('setCaption', \"List of " + Functions.GetNameWithSpaces(currentMasterTable.Name) + " By " + _currentColumn.NameWithSpaces + ": \" + ids)");
                    sb.AppendLine("                        .trigger('reloadGrid');");
                    sb.AppendLine("                    }");
                    sb.AppendLine("                }");
                }
                else if (_viewType == MVCGridViewType.MasterDetailGrid && masterDetailPassCtr == 2)
                {
                    sb.AppendLine("                width: '1200'");
                }
                else if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 1)
                {
                    // A sub-grid's upper grid expands rows through the SubGridDetail function
                    // written in pass 2.
                    sb.AppendLine("                width: '1200',");
                    sb.AppendLine("                multiselect: false,");
                    sb.AppendLine("                subGrid: true,");
                    sb.AppendLine("                subGridRowExpanded: SubGridDetail");
                }
                else if (_viewType == MVCGridViewType.MasterDetailSubGrid && masterDetailPassCtr == 2)
                {
                    // Sub-grid detail grids use a width of 1130 instead of the 1200 used by other
                    // grids.
                    sb.AppendLine("                width: '1130'");
                }
            }
        }
        #endregion

        #region determine class and/or view names

        /// <summary>
        /// Picks the server action that returns grid data. Grouped names, and master-detail names
        /// when a table is given, append _currentColumn's name, so they need GenerateGroupedBy to
        /// have set it. Without Web API, master-detail falls to GridData, and its detail url is
        /// built elsewhere with GridDataWithFilters.
        /// </summary>
        private string GetActionName(Table currentMasterTable = null)
        {
            if (_isUseWebApi)
            {
                switch (_viewType)
                {
                    case MVCGridViewType.Totals:
                        return "SelectSkipTakeWithTotals";
                    case MVCGridViewType.Search:
                        return "SelectSkipTakeWithFilters";
                    case MVCGridViewType.GroupedBy:
                        return "SelectSkipTakeGroupedBy" + _currentColumn.Name;
                    case MVCGridViewType.GroupedByWithTotals:
                        return "SelectSkipTakeTotalsGroupedBy" + _currentColumn.Name;
                    case MVCGridViewType.MasterDetailGrid:
                        // Without a table this is the upper grid's plain paged select. With one,
                        // it names that table's collection action for the foreign-key column, e.g.
                        // SelectProductsCollectionByCategoryId for Products and CategoryId.
                        if (currentMasterTable == null)
                            return "SelectSkipTake";
                        else
                            return "Select" + currentMasterTable.Name + "CollectionBy" + _currentColumn.Name;
                    case MVCGridViewType.MasterDetailSubGrid:
                        if (currentMasterTable == null)
                            return "SelectSkipTake";
                        else
                            return "Select" + currentMasterTable.Name + "CollectionBy" + _currentColumn.Name;
                    default:
                        return "SelectSkipTake";
                }
            }
            else
            {
                // Non-Web-API names mirror the Web API ones with a GridData prefix; master-detail
                // has no case here, so it takes the default.
                switch (_viewType)
                {
                    case MVCGridViewType.Totals:
                        return "GridDataWithTotals";
                    case MVCGridViewType.Search:
                        return "GridDataWithFilters";
                    case MVCGridViewType.GroupedBy:
                        return "GridDataGroupedBy" + _currentColumn.Name;
                    case MVCGridViewType.GroupedByWithTotals:
                        return "GridDataTotalsGroupedBy" + _currentColumn.Name;
                    default:
                        return "GridData";
                }
            }
        }

        /// <summary>
        /// Grouped and master-detail views write one file per foreign-key column, so the column
        /// name is appended: GridView plus CategoryId gives GridViewCategoryId.vbhtml.
        /// </summary>
        private string GetViewName()
        {
            switch (_viewType)
            {
                case MVCGridViewType.GroupedBy:
                    return _viewName + _currentColumn.Name;
                case MVCGridViewType.GroupedByWithTotals:
                    return _viewName + _currentColumn.Name;
                case MVCGridViewType.MasterDetailGrid:
                    return _viewName + _currentColumn.Name;
                case MVCGridViewType.MasterDetailSubGrid:
                    return _viewName + _currentColumn.Name;
                default:
                    return _viewName;
            }
        }
        #endregion
    }
}
