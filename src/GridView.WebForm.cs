/*
 * Generates the .aspx markup for one ASP.NET Web Forms page that lists a table's rows in a
 * GridView. The markup depends on the grid view type, the target application type, and several
 * naming options. GenerateWebForm first works out the output path and the page name. It then
 * builds the whole page in a StringBuilder: a head content block with styles, scripts and inline
 * JavaScript, and a main content block with hidden literals, dialogs, add links, an UpdatePanel
 * around the GridView and its columns, an UpdateProgress and, where needed, data source markup. It
 * reads many instance fields of the partial class and passes the builder to helper Append methods
 * for type-specific sections.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;


namespace CodeGenAPI451
{
    public partial class GridView
    {
        /// <summary>
        /// Preconditions: _table, _directory and _organizeWebForm must be set, and for FilterBy so
        /// must _fkColumn and _fkTable. Path parts are joined without a separator, so _directory
        /// must already end with one. Running it again for the same table and type writes to the
        /// same path.
        /// </summary>
        private void GenerateWebForm()
        {
            // In organized mode the page name is the table name plus MyConstants.WordWeb, with no
            // prefix. For example, table Orders and directory D gives D + "Orders" + WordWeb +
            // WordDotAspx. _fileNameOnly is the same name without directory or extension, and it
            // is used later for the code-behind file name and the class name.
            if (_isOrganizeGeneratedWebForms)
            {
                this._fileName = this._directory + this._table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                this._fileNameOnly = this._table.Name + MyConstants.WordWeb;

                // FilterBy pages put "By" and the foreign key column name into the name, so one
                // table can have several filter pages. For example, Orders filtered by CustomerID
                // gives "OrdersByCustomerID" + WordWeb.
                if (this._gridViewType == GridViewType.FilterBy)
                {
                    this._fileName = this._directory + this._table.Name + "By" + this._fkColumn.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                    this._fileNameOnly = this._table.Name + "By" + this._fkColumn.Name + MyConstants.WordWeb;
                }
            }
            else
            {
                // In flat mode the name gets a prefix instead of a suffix, and Functions picks
                // that prefix from the grid view type and the organize settings. Different grid
                // types for the same table therefore get different file names in the same
                // directory.
                string webFormFileNamePrefix = Functions.GetWebFormFileNamePrefix(this._gridViewType, this._organizeWebForm);

                this._fileName = this._directory + webFormFileNamePrefix + this._table.Name + MyConstants.WordDotAspx;
                this._fileNameOnly = webFormFileNamePrefix + this._table.Name;
                // Only the flat mode clears _dotDotSlash. In organized mode it keeps the value
                // assigned elsewhere, and it is put in front of every relative Styles, Scripts and
                // Images path written below.
                this._dotDotSlash = string.Empty;

                if (this._gridViewType == GridViewType.FilterBy)
                {
                    // Same "By" + foreign key column rule as in organized mode, but with the
                    // prefix in front. For example, prefix P, Orders and CustomerID give P +
                    // "OrdersByCustomerID".
                    this._fileName = this._directory + webFormFileNamePrefix + this._table.Name + "By" + this._fkColumn.Name + MyConstants.WordDotAspx;
                    this._fileNameOnly = webFormFileNamePrefix + this._table.Name + "By" + this._fkColumn.Name;
                }
            }

            // The StreamWriter creates or truncates the file as soon as it is constructed, but
            // nothing is written until the end of the block. The using block disposes the writer,
            // which flushes the single Write below.
            using (StreamWriter stwWriter = new StreamWriter(_fileName))
            {
                // The whole page is built in memory first. Each AppendLine adds one line of the
                // generated file, and the indentation inside the string literals becomes the
                // layout of the output markup.
                StringBuilder stbContent = new StringBuilder();

                // The page directive ties the page to its code-behind. CodeFile is _fileNameOnly +
                // WordDotAspx + _fileExtension, and Inherits is _nameSpace + "." + _fileNameOnly.
                // So the generated code-behind class must have exactly the page name inside that
                // namespace. FilterBy pages get a title like "Orders By CustomerID".
                if (this._gridViewType == GridViewType.FilterBy)
                {
                    stbContent.AppendLine("<%@ Page Title=\"" + this._table.Name + " By " + this._fkColumn.Name + "\" Language=\"" + this._languageAbbreviation + "\" MasterPageFile=\"~/" + this._masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + this._fileNameOnly + MyConstants.WordDotAspx + this._fileExtension + "\" Inherits=\"" + this._nameSpace + "." + this._fileNameOnly + "\" %>");
                }
                else if (this._gridViewType == GridViewType.Search)
                {
                    // Search is the only variant whose page directive sets EnableEventValidation
                    // to false. Apart from that it is the same as the default directive.
                    stbContent.AppendLine("<%@ Page Title=\"" + this._table.Name + "\" Language=\"" + this._languageAbbreviation + "\" EnableEventValidation=\"false\" MasterPageFile=\"~/" + this._masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + this._fileNameOnly + MyConstants.WordDotAspx + this._fileExtension + "\" Inherits=\"" + this._nameSpace + "." + this._fileNameOnly + "\" %>");
                }
                else
                {
                    stbContent.AppendLine("<%@ Page Title=\"" + this._table.Name + "\" Language=\"" + this._languageAbbreviation + "\" MasterPageFile=\"~/" + this._masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + this._fileNameOnly + MyConstants.WordDotAspx + this._fileExtension + "\" Inherits=\"" + this._nameSpace + "." + this._fileNameOnly + "\" %>");
                }

                stbContent.AppendLine("");

                // Content1 fills the master page's head placeholder, whose id comes from
                // _headContentPlaceHolderName. Everything until the matching close tag is head
                // content: styles, script includes and inline JavaScript.
                stbContent.AppendLine("<asp:Content ID=\"Content1\" ContentPlaceHolderID=\"" + this._headContentPlaceHolderName + "\" Runat=\"Server\">");

                // The tooltip stylesheet is included for these five grid types. ASP.NET 4.5
                // projects generated from tables get both the style and the tooltip script through
                // Styles.Render and Scripts.Render. Every other case, including 4.5 generated from
                // views, gets only a plain link tag whose path starts with _dotDotSlash.
                if (this._gridViewType == GridViewType.AddEdit || this._gridViewType == GridViewType.ReadOnly || this._gridViewType == GridViewType.MoreInfoOnly || this._gridViewType == GridViewType.Totals || this._gridViewType == GridViewType.FilterBy)
                {
                    if (this._appType == ApplicationType.ASPNET45 && this._generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        stbContent.AppendLine("    <%: Styles.Render(\"~/Styles/jquery.tooltip.css\") %>");
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.tooltip.min.js\") %>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <link rel=\"stylesheet\" type=\"text/css\" href=\"" + this._dotDotSlash + "Styles/jquery.tooltip.css\" />");
                    }
                }

                // Each grid type gets its own client script. ASP.NET 4.5 uses Scripts.Render with
                // app-root paths ("~/Scripts/..."). Other app types use script tags with paths
                // relative to the page, which start with _dotDotSlash.
                if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table)
                {
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-script.js\") %>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <script src=\"" + this._dotDotSlash + "Scripts/gridview-script.js\" type=\"text/javascript\"></script>");
                    }
                }
                else if(this._gridViewType == GridViewType.AddEdit)
                {
                    // On ASP.NET 4.5, AddEdit also loads the jQuery validate and metadata plugins
                    // before its own script. The other app types load only
                    // gridview-addrecord-script.js.
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-addrecord-script.js\") %>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <script src=\"" + this._dotDotSlash + "Scripts/gridview-addrecord-script.js\" type=\"text/javascript\"></script>");
                    }
                }
                else if (this._gridViewType == GridViewType.ReadOnly)
                {
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-readonly-script.js\") %>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <script src=\"" + this._dotDotSlash + "Scripts/gridview-readonly-script.js\" type=\"text/javascript\"></script>");
                    }
                }
                else if (this._gridViewType == GridViewType.MoreInfoOnly)
                {
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-moreinfo-script.js\") %>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <script src=\"" + this._dotDotSlash + "Scripts/gridview-moreinfo-script.js\" type=\"text/javascript\"></script>");
                    }
                }
                else if (this._gridViewType == GridViewType.Totals || this._gridViewType == GridViewType.FilterBy)
                {
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-totals-script.js\") %>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <script src=\"" + this._dotDotSlash + "Scripts/gridview-totals-script.js\" type=\"text/javascript\"></script>");
                    }
                }
                else if(this._gridViewType == GridViewType.Inline)
                {
                    stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                    stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");
                    stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-inline-script.js\") %>");
                }
                else if(this._gridViewType == GridViewType.Search)
                {
                    stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                    stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");
                    stbContent.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-search-script.js\") %>");
                }

                // This adds inline JavaScript to the head through type-specific helpers that write
                // into the same builder. Inline and Search get no inline script here. The order
                // matters: these lines come after the script includes above, inside the head
                // content.
                if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table)
                {
                    AppendJavaScriptForAdminOnly(stbContent);
                }
                else if (this._gridViewType == GridViewType.AddEdit)
                {
                    AppendJavaScriptForAddEdit(stbContent);
                }
                else if (this._gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendJavaScriptForMoreInfo(stbContent);
                }
                else if (this._gridViewType == GridViewType.ReadOnly)
                {
                    AppendJavaScriptForReadOnly(stbContent);
                }
                else if (this._gridViewType == GridViewType.Totals || this._gridViewType == GridViewType.FilterBy)
                {
                    AppendJavaScriptForTotalsAndFilterBy(stbContent);
                }

                // This closes the head content and opens Content2 in the master page's main
                // placeholder, whose id comes from _mainContentPlaceHolderName.
                stbContent.AppendLine("</asp:Content>");
                stbContent.AppendLine("");
                stbContent.AppendLine("<asp:Content ID=\"Content2\" ContentPlaceHolderID=\"" + this._mainContentPlaceHolderName + "\" Runat=\"Server\">");

                // The UpdatePanel written below needs a ScriptManager on the page. This method
                // adds one only for app types other than ASP.NET 4.5.
                if (this._appType != ApplicationType.ASPNET45)
                {
                    stbContent.AppendLine("    <asp:ScriptManager ID=\"ScriptManager1\" runat=\"server\" />");
                    stbContent.AppendLine("");
                }

                // Inline and Search pages get invisible Literal controls. They render nothing, but
                // their Text persists across postbacks through view state. Search also gets
                // LitCurrentPage, which starts at "1", and ListLastParam.
                if (this._gridViewType == GridViewType.Inline || this._gridViewType == GridViewType.Search)
                {
                    stbContent.AppendLine("    <asp:Literal ID=\"LitSortExpression\" Visible=\"false\" runat=\"server\" />");
                    stbContent.AppendLine("    <asp:Literal ID=\"LitSortDirection\" Visible=\"false\" runat=\"server\" />");

                    if (this._gridViewType == GridViewType.Search)
                    {
                        stbContent.AppendLine("    <asp:Literal ID=\"LitCurrentPage\" Text=\"1\" Visible=\"false\" runat=\"server\" />");
                        stbContent.AppendLine("    <asp:Literal ID=\"ListLastParam\" Visible=\"false\" runat=\"server\" />");
                    }

                    stbContent.AppendLine("");
                }

                // Types that can delete rows get empty div placeholders for the delete
                // confirmation and the error dialog. The error dialog id is errorDialog on ASP.NET
                // 4.5 and deleteErrorDialog otherwise, so any script looking for it must use the
                // id that matches the app type.
                if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.AddEdit || this._gridViewType == GridViewType.Inline || this._gridViewType == GridViewType.Search)
                {
                    stbContent.AppendLine("    <div id=\"deleteConfirmationDialog\"></div>");

                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <div id=\"errorDialog\" title=\"An error occured during item deletion!\"></div>");
                    }
                    else
                    {
                        stbContent.AppendLine("    <div id=\"deleteErrorDialog\" title=\"An error occured during item deletion!\"></div>");
                    }

                    stbContent.AppendLine("");
                }

                // CRUD and Search pages link to a separate add/edit page for the table. Its name
                // is the AddEdit prefix + table name + WordDotAspx. In organized mode it is
                // instead the AddEdit folder + "/" + table name + WordWeb + WordDotAspx. When
                // friendly URLs are on, ".aspx" is removed from the name.
                if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.Search)
                {
                    string webFormNameAddEdit = this._organizeWebForm.PrefixForCheckedWebFormAddEdit + this._table.Name + MyConstants.WordDotAspx;

                    if (this._isOrganizeGeneratedWebForms)
                    {
                        webFormNameAddEdit = this._organizeWebForm.FolderForCheckedWebFormAddEdit + "/" + this._table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                    }

                    if (this._isUseFriendlyUrls)
                    {
                        webFormNameAddEdit = webFormNameAddEdit.Replace(".aspx", "");
                    }

                    // On ASP.NET 4.5 the operation goes into the URL path ("~/Name/add") when
                    // friendly URLs are on, and into the query string
                    // ("~/Name.aspx?operation=add") when they are off. Both an image link and a
                    // text link are written, each labelled "Add New" plus the table name.
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        if (this._isUseFriendlyUrls)
                        {
                            stbContent.AppendLine("    <asp:HyperLink ID=\"HlnkAdd\" NavigateUrl=\"~/" + webFormNameAddEdit + "/add\" ImageUrl=\"~/Images/Add.gif\" ToolTip=\"Add New " + this._table.Name + "\" runat=\"server\" />");
                            stbContent.AppendLine("    <asp:HyperLink ID=\"HlnkAddNewRecord\" Text=\"Add New " + this._table.Name + "\" NavigateUrl=\"~/" + webFormNameAddEdit + "/add\" runat=\"server\" />");
                        }
                        else
                        {
                            stbContent.AppendLine("    <asp:HyperLink ID=\"HlnkAdd\" NavigateUrl=\"~/" + webFormNameAddEdit + "?operation=add\" ImageUrl=\"~/Images/Add.gif\" ToolTip=\"Add New " + this._table.Name + "\" runat=\"server\" />");
                            stbContent.AppendLine("    <asp:HyperLink ID=\"HlnkAddNewRecord\" Text=\"Add New " + this._table.Name + "\" NavigateUrl=\"~/" + webFormNameAddEdit + "?operation=add\" runat=\"server\" />");
                        }
                    }
                    else
                    {
                        // Other app types always append "?operation=add". They write a plain
                        // anchor around the Add.gif image, whose src starts with _dotDotSlash,
                        // followed by a server HyperLink with the fixed text "Add New Record".
                        stbContent.AppendLine("    <a href=\"" + this._dotDotSlash + webFormNameAddEdit + "?operation=add\"><img src=\"" + this._dotDotSlash + "Images/Add.gif\" alt=\"Add New " + this._table.Name + "\" style=\"border: none;\" /></a>&nbsp;<asp:HyperLink runat=\"server\" ID=\"hlAddNewRecord\" Text=\"Add New Record\" NavigateUrl=\"~/" + webFormNameAddEdit + "?operation=add\" />");
                    }

                    stbContent.AppendLine("    <br /><br />");
                }
                else if (this._gridViewType == GridViewType.AddEdit)
                {
                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        stbContent.AppendLine("    <asp:HyperLink ID=\"showAddNewRecord1\" ClientIDMode=\"Static\" NavigateUrl=\"#\" ImageUrl=\"~/Images/Add.gif\" ToolTip=\"Add New " + this._table.Name + "\" runat=\"server\" />");
                        stbContent.AppendLine("    <asp:HyperLink ID=\"showAddNewRecord2\" ClientIDMode=\"Static\" Text=\"Add New " + this._table.Name + "\" NavigateUrl=\"#\" runat=\"server\" /> ");
                    }
                    else
                    {
                        stbContent.AppendLine("    <a id=\"showAddNewRecord1\" href=\"#\"><img src=\"" + this._dotDotSlash + "Images/Add.gif\" alt=\"Add New " + this._table.Name + "\" style=\"border: none;\" /></a>&nbsp;<a id=\"showAddNewRecord2\" href=\"#\">Add New " + this._table.Name + "</a>");
                    }

                    stbContent.AppendLine("    <br /><br />");
                }
                
                // This writes the type-specific section between the add links and the grid.
                // AddEdit gets the shared add/edit record form from Functions, called with
                // AppendAddEditRecordType.GridView and the current language, table, selected
                // tables and organize settings.
                if (this._gridViewType == GridViewType.AddEdit)
                {
                    Functions.AppendAddEditRecord(stbContent, _language, this._table, _selectedTables, AppendAddEditRecordType.GridView, _isUseJQueryValidation, _isOrganizeGeneratedWebForms, _organizeWebForm, _appVersion, false, _appType, false);
                }
                else if (this._gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendMoreInfoOnRecord(stbContent);
                }
                else if(this._gridViewType == GridViewType.Totals)
                {
                    // The Totals page shows a record count in LblNumberOfRecords. The label is
                    // written empty, so its value has to be set at run time.
                    stbContent.AppendLine("    <b>Number of Records: <asp:Label ID=\"LblNumberOfRecords\" runat=\"server\" /></b><br /><br />");
                }
                else if (this._gridViewType == GridViewType.FilterBy)
                {
                    // The FilterBy dropdown is bound by DataSourceID to a control named "Ods" + FK
                    // table name + "DropDownListData". For example, a Customers FK table gives
                    // "OdsCustomersDropDownListData". On ASP.NET 4.5 the attribute is left out, so
                    // the markup gives the list no data source.
                    string dataSourceId = " DataSourceID=\"Ods" + this._fkTable.Name + "DropDownListData\"";

                    if (this._appType == ApplicationType.ASPNET45)
                    {
                        dataSourceId = string.Empty;
                    }

                    stbContent.AppendLine("    <b>" + this._fkColumn.Name + ":</b>");
                    // The DropDownList tag spans three output lines: the id and data source, the
                    // value and text fields, and then AutoPostBack with the closing "/>".
                    // AutoPostBack makes every change of selection post the page back.
                    stbContent.AppendLine("    <asp:DropDownList ID=\"Ddl" + this._fkTable.Name + "\"" + dataSourceId);
                    // The list values are the referenced key column (ForeignKeyColumnName), and
                    // the shown text comes from the FK table's DataTextField.
                    stbContent.AppendLine("        DataValueField=\"" + this._fkColumn.ForeignKeyColumnName + "\" DataTextField=\"" + this._fkTable.DataTextField + "\"");
                    
                    stbContent.AppendLine("        AutoPostBack=\"true\" runat=\"server\" />");

                    stbContent.AppendLine("    <br /><br />");
                    stbContent.AppendLine("");
                }

                // The grid goes inside an UpdatePanel, so sorting, paging and row commands refresh
                // only this region through partial postbacks.
                stbContent.AppendLine("    <asp:UpdatePanel ID=\"UpdatePanel1\" runat=\"server\">");
                stbContent.AppendLine("        <ContentTemplate>");

                // On ASP.NET 4.5 the grid uses model binding (ItemType with SelectMethod,
                // DeleteMethod and UpdateMethod) instead of an ObjectDataSource. The exceptions
                // are ReadOnly grids generated from views, which still use ObjectDataSource1, and
                // Search, which sets neither.
                if (this._appType == ApplicationType.ASPNET45)
                {
                    if (this._gridViewType == GridViewType.Inline)
                    {
                        AppendAddButtonsAndTablePanel(stbContent);
                    }

                    if (this._gridViewType == GridViewType.Search)
                    {
                        AppendSearchOrInlineAddControls(stbContent);
                    }

                    // These start empty so that, when they do not apply, concatenating them into
                    // the attribute line adds nothing.
                    string deleteMethodText = string.Empty;
                    string updateMethodText = string.Empty;

                    // DeleteGridItem is wired only for CRUD, AddEdit and Inline. Search handles
                    // deletion through its OnRowDeleting event instead, and UpdateItem is wired
                    // only for Inline, which edits rows in place.
                    if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.AddEdit || this._gridViewType == GridViewType.Inline)
                    {
                        deleteMethodText = " DeleteMethod=\"DeleteGridItem\"";
                    }

                    if (this._gridViewType == GridViewType.Inline)
                    {
                        updateMethodText = " UpdateMethod=\"UpdateItem\"";
                    }

                    // ReadOnly grids generated from views are bound to ObjectDataSource1 and get
                    // no DataKeyNames. All other 4.5 grids get DataKeyNames from the table and no
                    // DataSourceID.
                    if (this._gridViewType == GridViewType.ReadOnly && this._generateFrom == DatabaseObjectToGenerateFrom.Views)
                    {
                        stbContent.AppendLine("\t        <asp:GridView ID=\"GridView1\" runat=\"server\" DataSourceID=\"ObjectDataSource1\"");
                    }
                    else
                    {
                        stbContent.AppendLine("\t        <asp:GridView ID=\"GridView1\" runat=\"server\" DataKeyNames=\"" + this._table.DataKeyNames + "\"");
                    }

                    // The GridView opening tag is built over several AppendLine calls, and the
                    // line written at the next branch closes it with ">". Search gets sorting and
                    // row-deleting handlers, a hidden header, and no ItemType or SelectMethod.
                    if (this._gridViewType == GridViewType.Search)
                    {
                        stbContent.AppendLine("                onsorting=\"GridView1_Sorting\" OnRowDeleting=\"GridView1_RowDeleting\" ShowHeader=\"false\"");
                    }
                    else if (this._gridViewType != GridViewType.ReadOnly || this._generateFrom != DatabaseObjectToGenerateFrom.Views)
                    {
                        // ItemType is the business object class: namespace + "." +
                        // WordBusinessObject + "." + table name. For example, namespace App and
                        // table Orders give "App." + WordBusinessObject + ".Orders". The optional
                        // DeleteMethod and UpdateMethod attributes go on the same line.
                        stbContent.AppendLine("             ItemType=\"" + this._nameSpace + "." + MyConstants.WordBusinessObject + "." + this._table.Name + "\" SelectMethod=\"GetGridData\"" + deleteMethodText + updateMethodText);
                    }

                    
                    // Inline grids also handle RowUpdated and turn on model validation for
                    // in-place edits.
                    if (this._gridViewType == GridViewType.Inline)
                    {
                        stbContent.AppendLine("                OnRowUpdated=\"GridView1_RowUpdated\" EnableModelValidation=\"true\"");
                    }
                }
                else
                {
                    // All other app types use DataKeyNames together with ObjectDataSource1. One of
                    // the AppendObjectDataSource helpers near the end writes that data source for
                    // the types it covers.
                    stbContent.AppendLine("\t        <asp:GridView ID=\"GridView1\" runat=\"server\" DataKeyNames=\"" + this._table.DataKeyNames + "\" DataSourceID=\"ObjectDataSource1\"");
                }
                

                // This finishes the opening tag. Totals gets ShowFooter. Search gets the skin id
                // plus "FixedNoPaging" and a fixed width, and it is the only variant without
                // onrowcreated. Inline gets the skin id plus "Fixed" and a fixed width. For
                // example, skin id "Grid" becomes "GridFixed" for Inline.
                if(this._gridViewType == GridViewType.Totals)
                {
                    stbContent.AppendLine("\t\t        onrowdatabound=\"GridView1_RowDataBound\" onrowcreated=\"GridView1_RowCreated\" SkinID=\"" + this._gridViewSkinId + "\" ShowFooter=\"true\">");
                }
                else if(this._gridViewType == GridViewType.Search)
                {
                    stbContent.AppendLine("\t\t        onrowdatabound=\"GridView1_RowDataBound\" SkinID=\"" + this._gridViewSkinId + "FixedNoPaging\" Width=\"" + this._fixedGridWidth + "\">");
                }
                else if(this._gridViewType == GridViewType.Inline)
                {
                    stbContent.AppendLine("\t\t        onrowdatabound=\"GridView1_RowDataBound\" onrowcreated=\"GridView1_RowCreated\" SkinID=\"" + this._gridViewSkinId + "Fixed\" Width=\"" + this._fixedGridWidth + "\">");
                }
                else
                {
                    stbContent.AppendLine("\t\t        onrowdatabound=\"GridView1_RowDataBound\" onrowcreated=\"GridView1_RowCreated\" SkinID=\"" + this._gridViewSkinId + "\">");
                }
                
                stbContent.AppendLine("\t\t        <Columns>");

                // The foreign key name list and its counter are instance state shared with the
                // foreign key helpers. They are reset here so the primary key loop starts from an
                // empty list and a zero count.
                this._delimitedForeignKeyTableNames.Clear();
                this._delimitedForeignKeyCtr = 0;

                // Search and Inline columns get an extra CSS class attribute. Every column written
                // below gets it appended, and the last occurrence is removed after both loops.
                string inlineTemplateField = string.Empty;

                if(this._gridViewType == GridViewType.Search || this._gridViewType == GridViewType.Inline)
                {
                    inlineTemplateField = " ItemStyle-CssClass=\"inlineGridViewItemStyle\"";
                }

                // Primary key columns are written first, so they appear to the left of all other
                // columns. The second loop skips them, so each column is written exactly once.
                foreach (Column column in this._table.PrimaryKeyColumns)
                {
                    // Binary and spatial columns get no SortExpression, so the grid cannot sort on
                    // them.
                    string sortExpression = " SortExpression=\"" + column.Name + "\"";

                    if(column.IsBinaryOrSpatialDataType)
                    {
                        sortExpression = string.Empty;
                    }

                    // For CRUD and Search, a key column that is a foreign key to a table that was
                    // not selected is skipped with continue, so it gets no grid column at all.
                    // Otherwise it becomes a hyperlink to the parent table's record details page.
                    if (column.IsForeignKey)
                    {
                        if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.Search)
                        {
                            if (!column.IsForeignKeyAndFKTableIsSelected)
                            {
                                continue;
                            }

                            // The details page name follows the same rules as the add link: prefix
                            // + FK table + WordDotAspx, or folder + "/" + FK table + WordWeb +
                            // WordDotAspx in organized mode. Friendly URLs remove ".aspx".
                            string webFormNameRecordDetails = this._organizeWebForm.PrefixForCheckedWebFormRecordDetails + column.ForeignKeyTableName + MyConstants.WordDotAspx;

                            if (this._isOrganizeGeneratedWebForms)
                            {
                                webFormNameRecordDetails = this._organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + column.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                            }

                            if (this._isUseFriendlyUrls)
                            {
                                webFormNameRecordDetails = webFormNameRecordDetails.Replace(".aspx", "");
                            }

                            if (this._isUseFriendlyUrls)
                            {
                                // With friendly URLs the key value goes into the path
                                // ("~/Name/{0}"). Without them it goes into the query string under
                                // the lower-cased FK column name without spaces. For example,
                                // CustomerID gives "?customerid={0}". {0} is filled from
                                // DataNavigateUrlFields.
                                stbContent.AppendLine("\t\t\t        <asp:HyperLinkField DataTextField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" DataNavigateUrlFields=\"" + column.Name + "\" DataNavigateUrlFormatString=\"~/" + webFormNameRecordDetails + "/{0}\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                            }
                            else
                            {
                                stbContent.AppendLine("\t\t\t        <asp:HyperLinkField DataTextField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" DataNavigateUrlFields=\"" + column.Name + "\" DataNavigateUrlFormatString=\"~/" + webFormNameRecordDetails + "?" + column.ForeignKeyColumnNameNoSpaces.ToLower() + "={0}\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                            }
                        }
                        else if (column.IsForeignKey && this._gridViewType == GridViewType.Inline)
                        {
                            if (column.IsForeignKeyAndFKTableIsSelected)
                            {
                                string webFormName = this._organizeWebForm.PrefixForCheckedWebFormRecordDetails + column.ForeignKeyTableName + MyConstants.WordDotAspx;

                                if (this._isOrganizeGeneratedWebForms)
                                {
                                    webFormName = this._organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + column.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                                }

                                if (this._isUseFriendlyUrls)
                                {
                                    webFormName = webFormName.Replace(".aspx", "");
                                }

                                if (this._isUseFriendlyUrls)
                                {
                                    stbContent.AppendLine("\t\t\t        <asp:HyperLinkField DataTextField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" DataNavigateUrlFields=\"" + column.Name + "\" DataNavigateUrlFormatString=\"~/" + webFormName + "/{0}\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                                }
                                else
                                {
                                    stbContent.AppendLine("\t\t\t        <asp:HyperLinkField DataTextField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" DataNavigateUrlFields=\"" + column.Name + "\" DataNavigateUrlFormatString=\"~/" + webFormName + "?" + column.ForeignKeyColumnNameNoSpaces.ToLower() + "={0}\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                                }
                            }
                            else
                            {
                                stbContent.AppendLine("\t\t\t        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                            }
                        }
                        else
                        {
                            // Other grid types build their foreign key columns through
                            // AppendForeignKeyTemplateFields, which works with the shared state
                            // reset above.
                            AppendForeignKeyTemplateFields(stbContent, column);
                        }
                    }
                    else if (this._gridViewType == GridViewType.Inline)
                    {
                        if(column.IsPrimaryKeyUnique)
                        {
                            stbContent.AppendLine("\t\t\t        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                        }
                        else
                        {
                            string inlineSortExpression = " SortExpression=\"" + column.Name + "\"";

                            if (column.IsBinaryOrSpatialDataType)
                            {
                                sortExpression = string.Empty;
                            }

                            // This TemplateField uses inlineSortExpression. In edit mode a TextBox
                            // uses BindItem for two-way model binding. In view mode a Label uses
                            // Item with "<%#:", which HTML-encodes the value.
                            stbContent.AppendLine("\t\t\t        <asp:TemplateField HeaderText=\"" + column.NameWithSpaces + "\"" + inlineSortExpression + inlineTemplateField + ">");
                            stbContent.AppendLine("\t\t\t            <EditItemTemplate>");
                            stbContent.AppendLine("\t\t\t                <asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" Text='<%# BindItem." + column.Name + " %>' runat=\"server\" />");
                            stbContent.AppendLine("\t\t\t            </EditItemTemplate>");
                            stbContent.AppendLine("\t\t\t            <ItemTemplate>");
                            stbContent.AppendLine("\t\t\t                <asp:Label ID=\"Lbl" + column.Name + "\" Text='<%#: Item." + column.Name + " %>' runat=\"server\" />");
                            stbContent.AppendLine("\t\t\t            </ItemTemplate>");
                            stbContent.AppendLine("\t\t\t        </asp:TemplateField>");
                        }
                    }
                    else
                    {
                        // For the remaining grid types, non-foreign-key key columns are plain
                        // read-only BoundFields with the optional sort expression, alignment and
                        // CSS class.
                        stbContent.AppendLine("\t\t\t        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                    }
                }

                // The shared foreign key state is reset again, so the non-key loop does not see
                // names counted during the key loop.
                this._delimitedForeignKeyTableNames.Clear();
                this._delimitedForeignKeyCtr = 0;

                // Non-key columns are written in the order of _table.Columns. Key columns were
                // already written above and are skipped here.
                foreach (Column column in this._table.Columns)
                {
                    if (!column.IsPrimaryKey)
                    {
                        if (this._gridViewType == GridViewType.Inline)
                        {
                            string horzAlignment = string.Empty;
                            string inlineSortExpression = " SortExpression=\"" + column.Name + "\"";

                            // Inline right-aligns only the listed date, integer, money, float and
                            // decimal types and centers bit columns. Every other type gets no
                            // alignment attribute.
                            if (column.SQLDataType == SQLType.smalldatetime || column.SQLDataType == SQLType.datetime || column.SQLDataType == SQLType.date || column.SQLDataType == SQLType.smallint || column.SQLDataType == SQLType.integer || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney || column.SQLDataType == SQLType.floatnumber || column.SQLDataType == SQLType.decimalnumber)
                            {
                                horzAlignment = " ItemStyle-HorizontalAlign=\"Right\"";
                            }
                            else if (column.SQLDataType == SQLType.bit)
                            {
                                horzAlignment = " ItemStyle-HorizontalAlign=\"Center\"";
                            }

                            // As with key columns, binary and spatial columns lose their sort
                            // expression, so their header cannot be clicked to sort.
                            if (column.IsBinaryOrSpatialDataType)
                            {
                                inlineSortExpression = string.Empty;
                            }

                            stbContent.AppendLine("\t\t\t        <asp:TemplateField HeaderText=\"" + column.NameWithSpaces + "\"" + inlineSortExpression + inlineTemplateField + horzAlignment + ">");

                            // In Inline edit mode, bit columns are shown as an ImageButton instead
                            // of a checkbox. Clicking it raises "IBtn" + column name + "_Click".
                            // AlternateText carries the row's primary key values, in the form
                            // produced by Functions.GetDelimitedItemPrimaryKeys.
                            if (column.SQLDataType == SQLType.bit)
                            {
                                string delimitedPrimaryKeyValues = Functions.GetDelimitedItemPrimaryKeys(this._table, _language);

                                stbContent.AppendLine("\t\t\t            <EditItemTemplate>");
                                stbContent.AppendLine("\t\t\t                <asp:ImageButton ID=\"IBtn" + column.Name + "\" runat=\"server\"");

                                // The image expression is written in the page language. In C# a
                                // nullable bit uses HasValue with a false fallback, so null shows
                                // CheckBoxFalse.png, while true shows CheckBoxTrue.png.
                                if (this._language == Enum.Language.CSharp)
                                {
                                    if (column.IsNullable)
                                    {
                                        stbContent.AppendLine("\t\t\t                    ImageUrl='<%#: (Item." + column.Name + ".HasValue ? Item." + column.Name + ".Value : false) ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>'");
                                    }
                                    else
                                    {
                                        stbContent.AppendLine("\t\t\t                    ImageUrl='<%#: Item." + column.Name + " ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>'");
                                    }
                                }
                                else
                                {
                                    // The VB.NET output uses the If(condition, a, b) operator in
                                    // place of the C# ternary, and a nested If for the nullable
                                    // fallback. A null value again resolves to False and shows the
                                    // false image.
                                    if (column.IsNullable)
                                    {
                                        stbContent.AppendLine("\t\t\t                    ImageUrl='<%#: If(If(Item." + column.Name + ".HasValue, Item." + column.Name + ".Value, False), \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>'");
                                    }
                                    else
                                    {
                                        stbContent.AppendLine("\t\t\t                    ImageUrl='<%#: If(Item." + column.Name + ", \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>'");
                                    }
                                }

                                stbContent.AppendLine("\t\t\t                    BorderStyle=\"None\" BackColor=\"Transparent\" ");
                                stbContent.AppendLine("\t\t\t                    AlternateText='<%#: " + delimitedPrimaryKeyValues + " %>' ");
                                stbContent.AppendLine("\t\t\t                    Width=\"16\" Height=\"16\" OnClick=\"IBtn" + column.Name + "_Click\" />");

                                stbContent.AppendLine("\t\t\t            </EditItemTemplate>");
                                stbContent.AppendLine("\t\t\t            <ItemTemplate>");

                                // View mode shows the same true or false image as a plain Image
                                // that cannot be clicked. It uses the same C# and VB.NET
                                // expressions and the same null-as-false rule as the edit
                                // template.
                                if (this._language == Enum.Language.CSharp)
                                {
                                    if (column.IsNullable)
                                    {
                                        stbContent.AppendLine("\t\t\t                <asp:Image ID=\"Img" + column.Name + "\" ImageUrl='<%#: (Item." + column.Name + ".HasValue ? Item." + column.Name + ".Value : false) ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>' runat=\"server\" />");
                                    }
                                    else
                                    {
                                        stbContent.AppendLine("\t\t\t                <asp:Image ID=\"Img" + column.Name + "\" ImageUrl='<%#: Item." + column.Name + " ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>' runat=\"server\" />");
                                    }
                                }
                                else
                                {
                                    if (column.IsNullable)
                                    {
                                        stbContent.AppendLine("\t\t\t                <asp:Image ID=\"Img" + column.Name + "\" ImageUrl='<%#: If(If(Item." + column.Name + ".HasValue, Item." + column.Name + ".Value, false), \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>' runat=\"server\" />");
                                    }
                                    else
                                    {
                                        stbContent.AppendLine("\t\t\t                <asp:Image ID=\"Img" + column.Name + "\" ImageUrl='<%#: If(Item." + column.Name + ", \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>' runat=\"server\" />");
                                    }
                                }
                                
                                stbContent.AppendLine("\t\t\t            </ItemTemplate>");
                            }
                            else if (column.IsForeignKeyAndFKTableIsSelected)
                            {
                                // For a foreign key to a selected table, view mode is a plain
                                // anchor to the parent details page. Its query string key is the
                                // column's NameCamelStyle, not the lower-cased name used by the
                                // HyperLinkFields. In organized mode the path starts with "../"
                                // because a plain href is relative to the page, not to the app
                                // root.
                                string parentTableWebFormName = this._organizeWebForm.PrefixForCheckedWebFormRecordDetails + column.ForeignKeyTableName + MyConstants.WordDotAspx;

                                string parentFormQueryString = "?" + column.NameCamelStyle + "=";

                                if (this._isOrganizeGeneratedWebForms)
                                {
                                    parentTableWebFormName = "../" + this._organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + column.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                                }

                                // With friendly URLs the value is appended as a path segment:
                                // ".aspx" is removed and "/" replaces the query string. The anchor
                                // text and href both come from Item, HTML-encoded.
                                if (this._isUseFriendlyUrls)
                                {
                                    parentTableWebFormName = parentTableWebFormName.Replace(".aspx", "");
                                    parentFormQueryString = "/";
                                }

                                stbContent.AppendLine("\t\t\t            <EditItemTemplate>");
                                // In edit mode the dropdown loads through the model binding method
                                // "Get" + FK table + "DropDownListData" and two-way binds
                                // SelectedValue. AppendDataBoundItems keeps the static "Select
                                // One" item, whose value is empty, at the top of the list.
                                stbContent.AppendLine("\t\t\t                <asp:DropDownList ID=\"Ddl" + column.Name + "\" SkinID=\"DropDownInline\" SelectMethod=\"Get" + column.ForeignKeyTableName + "DropDownListData\" DataValueField=\"" + column.ForeignKeyColumnName + "\" DataTextField=\"" + column.ForeignKeyTable.DataTextField + "\" SelectedValue='<%# BindItem." + column.Name + " %>' AppendDataBoundItems=\"true\" runat=\"server\">");
                                stbContent.AppendLine("\t\t\t                    <asp:ListItem Value=\"\">Select One</asp:ListItem>");
                                stbContent.AppendLine("\t\t\t                </asp:DropDownList>");
                                stbContent.AppendLine("\t\t\t            </EditItemTemplate>");
                                stbContent.AppendLine("\t\t\t            <ItemTemplate>");
                                stbContent.AppendLine("\t\t\t                <a href=\"" + parentTableWebFormName + parentFormQueryString + "<%#: Item." + column.Name + " %>\"><%#: Item." + column.Name + " %></a>");
                                stbContent.AppendLine("\t\t\t            </ItemTemplate>");
                            }
                            else
                            {
                                // All other Inline columns use the same TextBox and Label pair as
                                // the composite key parts: BindItem in edit mode and encoded Item
                                // in view mode.
                                stbContent.AppendLine("\t\t\t            <EditItemTemplate>");
                                stbContent.AppendLine("\t\t\t                <asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" Text='<%# BindItem." + column.Name + " %>' runat=\"server\" />");
                                stbContent.AppendLine("\t\t\t            </EditItemTemplate>");
                                stbContent.AppendLine("\t\t\t            <ItemTemplate>");
                                stbContent.AppendLine("\t\t\t                <asp:Label ID=\"Lbl" + column.Name + "\" Text='<%#: Item." + column.Name + " %>' runat=\"server\" />");
                                stbContent.AppendLine("\t\t\t            </ItemTemplate>");
                            }

                            stbContent.AppendLine("\t\t\t        </asp:TemplateField>");
                        }
                        else
                        {
                            // Other grid types use the column's prebuilt field markup. Binary and
                            // spatial columns use the variant without sorting or hyperlink.
                            // Replace inserts the optional CSS class before each " />" in that
                            // markup.
                            if (!column.IsForeignKey)
                            {
                                if (column.IsBinaryOrSpatialDataType)
                                {
                                    string replacedString = column.GridViewColumnFieldNoSortNoHyperLink.Replace(" />", inlineTemplateField + " />");

                                    stbContent.AppendLine("\t\t\t        " + replacedString);
                                }
                                else
                                {
                                    string replacedString = column.GridViewColumnField.Replace(" />", inlineTemplateField + " />");

                                    stbContent.AppendLine("\t\t\t        " + replacedString);
                                }
                            }
                            else
                            {
                                // For CRUD and Search, foreign key columns become a hyperlink to
                                // the parent details page when the FK table is selected, and
                                // otherwise a read-only BoundField. Unlike foreign key primary key
                                // columns, they are never dropped.
                                if (column.IsForeignKey)
                                {
                                    if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.Search)
                                    {
                                        string inlineSortExpression = " SortExpression=\"" + column.Name + "\"";

                                        if (column.IsBinaryOrSpatialDataType)
                                        {
                                            inlineSortExpression = string.Empty;
                                        }

                                        if (column.IsForeignKeyAndFKTableIsSelected)
                                        {
                                            string webFormName = this._organizeWebForm.PrefixForCheckedWebFormRecordDetails + column.ForeignKeyTableName + MyConstants.WordDotAspx;

                                            if (this._isOrganizeGeneratedWebForms)
                                            {
                                                webFormName = this._organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + column.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                                            }

                                            if (this._isUseFriendlyUrls)
                                            {
                                                webFormName = webFormName.Replace(".aspx", "");
                                            }

                                            if (this._isUseFriendlyUrls)
                                            {
                                                stbContent.AppendLine("\t\t\t        <asp:HyperLinkField DataTextField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" DataNavigateUrlFields=\"" + column.Name + "\" DataNavigateUrlFormatString=\"~/" + webFormName + "/{0}\"" + inlineSortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                                            }
                                            else
                                            {
                                                stbContent.AppendLine("\t\t\t        <asp:HyperLinkField DataTextField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" DataNavigateUrlFields=\"" + column.Name + "\" DataNavigateUrlFormatString=\"~/" + webFormName + "?" + column.ForeignKeyColumnNameNoSpaces.ToLower() + "={0}\"" + inlineSortExpression + " " + column.GridViewItemStyleHorizontalAlign + inlineTemplateField + " />");
                                            }
                                        }
                                        else
                                        {
                                            stbContent.AppendLine("\t\t\t        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\"" + inlineSortExpression + inlineTemplateField + " />");
                                        }
                                    }
                                    else
                                    {
                                        // Grid types other than CRUD, Search and Inline delegate
                                        // their non-key foreign key columns to
                                        // AppendForeignKeyTemplateFields, just as in the key loop.
                                        if (column.IsForeignKey)
                                        {
                                            AppendForeignKeyTemplateFields(stbContent, column);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Only the last occurrence of the CSS class attribute in the whole page is
                // removed, so the right-most data column lacks it. For example, with three columns
                // the first two keep the class. Replace is limited to that index and length, so
                // earlier occurrences are untouched.
                if (_gridViewType == GridViewType.Search || this._gridViewType == GridViewType.Inline)
                {
                    string replaceThis = " ItemStyle-CssClass=\"inlineGridViewItemStyle\"";
                    int lastIndexOfText = stbContent.ToString().LastIndexOf(replaceThis);

                    stbContent.Replace(replaceThis, "", lastIndexOfText, replaceThis.Length);
                }

                // Action columns go after all data columns. CRUD, AddEdit and Search share the
                // add/edit/delete template fields. MoreInfoOnly gets a slide template, and Inline
                // gets edit, update, cancel and delete buttons.
                if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.AddEdit || this._gridViewType == GridViewType.Search)
                {
                    AppendAddEditDeleteTemplateFields(stbContent);
                }
                else if (this._gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendMoreInfoSlideTemplateField(stbContent);
                }
                else if (this._gridViewType == GridViewType.Inline)
                {
                    AppendAddGridViewInlineEditUpdateCancelDeleteTemplateFields(stbContent);
                }

                stbContent.AppendLine("\t\t        </Columns>");

                // Only ASP.NET 4.5 grids get an EmptyDataTemplate. Other app types render nothing
                // when there are no rows.
                if (this._appType == ApplicationType.ASPNET45)
                {
                    stbContent.AppendLine("\t\t        <EmptyDataTemplate>No records found!</EmptyDataTemplate>");
                }

                stbContent.AppendLine("\t        </asp:GridView>");

                // Search pages use their own pager, written right after the grid and still inside
                // the UpdatePanel, since the Search skin has no built-in paging.
                if(this._gridViewType == GridViewType.Search)
                {
                    AppendSearchPager(stbContent);
                }
                
                stbContent.AppendLine("        </ContentTemplate>");
                stbContent.AppendLine("    </asp:UpdatePanel>");
                stbContent.AppendLine("");
                // DisplayAfter of 0 shows the progress template as soon as a partial postback from
                // UpdatePanel1 starts. The indicator image path starts with _dotDotSlash.
                stbContent.AppendLine("    <asp:UpdateProgress ID=\"UpdateProgress1\" AssociatedUpdatePanelID=\"UpdatePanel1\" runat=\"server\" DisplayAfter=\"0\">");
                stbContent.AppendLine("        <ProgressTemplate>");
                stbContent.AppendLine("\t        <br />");

                stbContent.AppendLine("\t        <img src=\"" + this._dotDotSlash + "Images/ActivityIndicator.gif\" alt=\"\" /> Processing your request.  Please wait....");

                stbContent.AppendLine("        </ProgressTemplate>");
                stbContent.AppendLine("    </asp:UpdateProgress>");
                stbContent.AppendLine("");

                // On ASP.NET 4.5, only ReadOnly grids generated from views need a data source
                // control: the ObjectDataSource1 that their GridView references by DataSourceID.
                if (this._appType == ApplicationType.ASPNET45)
                {
                    if (this._gridViewType == GridViewType.ReadOnly && this._generateFrom == DatabaseObjectToGenerateFrom.Views)
                    {
                        AppendObjectDataSourceNoDelete(stbContent);
                    }
                }

                // Other app types get the ObjectDataSource that fits the grid type: with delete
                // for CRUD and AddEdit, without delete for ReadOnly and MoreInfoOnly, with an
                // OnSelected handler for Totals, and with select parameters for FilterBy.
                if (this._appType != ApplicationType.ASPNET45)
                {
                    if (this._gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || this._gridViewType == GridViewType.AddEdit)
                    {
                        AppendObjectDataSourceWithDelete(stbContent);
                    }
                    else if (this._gridViewType == GridViewType.ReadOnly || this._gridViewType == GridViewType.MoreInfoOnly)
                    {
                        AppendObjectDataSourceNoDelete(stbContent);
                    }
                    else if (this._gridViewType == GridViewType.Totals)
                    {
                        AppendObjectDataSourceWithOnSelected(stbContent);
                    }
                    else if (this._gridViewType == GridViewType.FilterBy)
                    {
                        AppendObjectDataSourceWithOnSelectParameters(stbContent);
                    }

                    // AddEdit needs data sources for the dropdowns in its add/edit form. FilterBy
                    // needs the data source behind the filter dropdown written above the grid.
                    if (this._gridViewType == GridViewType.AddEdit)
                    {
                        AppendDropDownListDataSource(stbContent);
                    }
                    else if (this._gridViewType == GridViewType.FilterBy)
                    {
                        AppendDropDownListDataSourceForFilterBy(stbContent);
                    }
                }

                // This closes the main content block, which is the last line of the generated
                // page.
                stbContent.AppendLine("</asp:Content>");

                // The finished page is written in one call. Disposing the writer at the end of the
                // using block flushes and closes the file.
                stwWriter.Write(stbContent.ToString());
            }
        }
    }
}
