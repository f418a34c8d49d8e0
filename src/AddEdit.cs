/*
 * Generates an add/edit ASP.NET Web Forms page for one database table: a markup file plus a C# or
 * VB code-behind file, both written to disk as soon as the object is constructed. The constructor
 * copies its settings into fields. GenerateWebForm then sets the output file name and page class
 * name in _fileName and _fileNameOnly, and the code-behind generators reuse both, so the markup
 * must be written first. Each file's text is built in a StringBuilder and written in one go. The
 * unbound, friendly-URL and application-type flags decide which script tags, data sources, import
 * lines and handler bodies are emitted.
 */
using CodeGenAPI451.Enum;
using System;
using System.Data;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    /// <summary>
    /// The class has no public members beyond its constructors, and all generation happens inside
    /// the parameterized constructor as a side effect. The parameterless constructor leaves every
    /// field unset and writes nothing.
    /// </summary>
    public class AddEdit
    {
        /// <summary>
        /// The table whose name, columns, primary keys and business-object names drive every
        /// generated line.
        /// </summary>
        private Table _table;
        /// <summary>
        /// Passed to the Functions helpers so they can resolve web control IDs and value
        /// assignments for foreign-key columns against the set of tables chosen for generation.
        /// </summary>
        private Tables _selectedTables;
        private DataTable _referencedTables;
        /// <summary>
        /// _fileExtension is appended to the .aspx file name to form both the code-behind file name
        /// and the CodeFile attribute. _directory always ends with a backslash because the
        /// constructor appends one to the given path.
        /// </summary>
        private string _fileExtension, _nameSpace, _directory, _languageAbbreviation;
        /// <summary>
        /// _isOrganizeGeneratedWebForms selects the table name plus WordWeb naming scheme and the
        /// folder-based redirect target; when it is false, the prefixes from OrganizeWebForm are
        /// used instead.
        /// </summary>
        private bool _isUseJQueryValidation, _isOrganizeGeneratedWebForms;
        /// <summary>
        /// GenerateWebForm sets _fileName and _fileNameOnly, and both code-behind generators read
        /// them. _dotDotSlash is used only in the plain script tag for non-ASP.NET 4.5 apps. It
        /// keeps "../" for organized forms and is emptied for the others.
        /// </summary>
        private string _fileName, _fileNameOnly, _dotDotSlash = "../";
        private Language _language;
        private bool _isUnboundWebForm;
        /// <summary>
        /// Supplies the file-name prefixes for add/edit, unbound and grid-view pages, plus the
        /// grid-view folder name used to build the redirect target after a save.
        /// </summary>
        private OrganizeWebForm _organizeWebForm;
        private ApplicationVersion _appVersion;
        /// <summary>
        /// When it is ASPNET45, the code switches to the master page and placeholder names, renders
        /// scripts through Scripts.Render and binds drop-downs in code-behind instead of
        /// ObjectDataSource tags. It also wraps the save in try/catch.
        /// </summary>
        private ApplicationType _appType;
        /// <summary>
        /// These defaults are set in the constructor and replaced for ASPNET45 apps.
        /// </summary>
        private string _masterPageName;
        private string _headContentPlaceHolderName;
        private string _mainContentPlaceHolderName;
        /// <summary>
        /// When set, the generated page reads the operation and the keys from URL segments instead
        /// of request parameters, and it redirects to the grid page without the .aspx extension.
        /// </summary>
        private bool _isUseFriendlyUrls;

        public AddEdit(){}

        /// <summary>
        /// Stores the settings and generates both files at once. StreamWriter exceptions for a bad
        /// or locked path propagate to the caller, and if the code-behind fails, the markup may
        /// already exist. The optional flags default to a bound form with query-string URLs.
        /// </summary>
        public AddEdit(Table table, Tables selectedTables, DataTable referencedTables, string fileExtension,
                       string nameSpace, Language language, string languageAbbreviation, bool isUseJQueryValidation,
                       string path, bool isOrganizeGeneratedWebForms, OrganizeWebForm organizeWebForm,
                       ApplicationVersion appVersion, ApplicationType appType, bool isUnboundWebForm = false,
                       bool isUseFriendlyUrls = false)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            // The trailing backslash lets file names be concatenated directly. A path that already
            // ends in a backslash gets a second one.
            _directory = path + "\\";
            _language = language;
            _languageAbbreviation = languageAbbreviation;
            _isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            _isUseJQueryValidation = isUseJQueryValidation;
            _isUnboundWebForm = isUnboundWebForm;
            _organizeWebForm = organizeWebForm;
            _appVersion = appVersion;
            _appType = appType;
            _masterPageName = "MasterPage";
            _headContentPlaceHolderName = "head";
            _mainContentPlaceHolderName = "ContentPlaceHolder1";
            _isUseFriendlyUrls = isUseFriendlyUrls;

            // For ASP.NET 4.5 apps, the master page and ContentPlaceHolder IDs become Site,
            // HeadContent and MainContent. The IDs written into the Content controls must match
            // the placeholders of the target project's master page, or ASP.NET rejects the page.
            if (_appType == ApplicationType.ASPNET45)
            {
                _masterPageName = "Site";
                _headContentPlaceHolderName = "HeadContent";
                _mainContentPlaceHolderName = "MainContent";
            }

            // Must run before the code-behind generator, because it assigns _fileName and
            // _fileNameOnly, which become the code-behind file name and the partial class name.
            GenerateWebForm();

            // Any language value other than CSharp produces the VB code-behind.
            if (_language == Language.CSharp)
                GenerateCodeCS();
            else
                GenerateCodeVB();
        }

        /// <summary>
        /// Chooses the output names, then writes the .aspx markup. For an organized form of table
        /// Orders, the file is _directory + "Orders" + WordWeb + WordDotAspx and the class is
        /// "Orders" + WordWeb. Otherwise, with add/edit prefix P, the file is _directory + P +
        /// "Orders" + WordDotAspx and the class is P + "Orders". An unbound form swaps in the
        /// unbound prefix.
        /// </summary>
        private void GenerateWebForm()
        {
            if (_isOrganizeGeneratedWebForms)
            {
                _fileName = _directory + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                _fileNameOnly = _table.Name + MyConstants.WordWeb;
            }
            else
            {
                string prefix = _organizeWebForm.PrefixForCheckedWebFormAddEdit;
         
                if (_isUnboundWebForm)
                    prefix = _organizeWebForm.PrefixForCheckedWebFormUnbound;

                _fileName = _directory + prefix + _table.Name + MyConstants.WordDotAspx;
                _fileNameOnly = prefix + _table.Name;
                // Non-organized pages reference Scripts/addrecord-script.js with no
                // parent-directory prefix.
                _dotDotSlash = string.Empty;
            }

            // StreamWriter(path) creates the file or overwrites an existing one, so regenerating
            // replaces any edits made to a previously generated page.
            using (StreamWriter sw = new StreamWriter(_fileName))
            {
                StringBuilder sb = new StringBuilder();

                // The Import directive lets the markup call FriendlyUrl.Href, which the
                // date-picker script below emits for bound forms.
                if (_isUseFriendlyUrls)
                    sb.AppendLine("<%@ Import Namespace=\"Microsoft.AspNet.FriendlyUrls\" %>");

                // CodeFile names the code-behind written later (_fileNameOnly + WordDotAspx +
                // _fileExtension), and Inherits names namespace.class. The class emitted by
                // GenerateCodeCS/GenerateCodeVB uses the same _nameSpace and _fileNameOnly, so the
                // two files stay in step.
                sb.AppendLine("<%@ Page Title=\"" + _table.Name + "\" Language=\"" + _languageAbbreviation + "\"" +
                              " MasterPageFile=\"~/" + _masterPageName + ".master\"" +
                              " AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\"" +
                              " Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
                sb.AppendLine("");
                sb.AppendLine("<asp:Content ID=\"Content1\" ContentPlaceHolderID=\"" +
                              _headContentPlaceHolderName + "\" Runat=\"Server\">");
                // Fills the head placeholder with the validation and date-picker script block, or
                // leaves it empty when neither applies.
                AppendJavaScriptForAddEdit(sb);
                sb.AppendLine("</asp:Content>");
                sb.AppendLine("");
                sb.AppendLine("<asp:Content ID=\"Content2\" ContentPlaceHolderID=\"" +
                              _mainContentPlaceHolderName + "\" Runat=\"Server\">");
                // The form fields themselves come from the shared helper, called with the AddEdit
                // record type and the same flags this class received.
                Functions.AppendAddEditRecord(sb, _language, _table, _selectedTables, AppendAddEditRecordType.AddEdit, _isUseJQueryValidation,
                                _isOrganizeGeneratedWebForms, _organizeWebForm, _appVersion, _isUnboundWebForm, _appType, _isUseFriendlyUrls);

                // ObjectDataSource tags are emitted only for bound forms in non-4.5 apps. ASP.NET
                // 4.5 pages bind their drop-downs in Page_Load instead, and unbound forms get
                // neither.
                if (!_isUnboundWebForm && _appType != ApplicationType.ASPNET45)
                    AppendDropDownListDataSource(sb);

                sb.AppendLine("</asp:Content>");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the C# code-behind as a partial class deriving from System.Web.UI.Page, with the
        /// same name and namespace as the Inherits attribute. Its file name is the .aspx name plus
        /// the extension; with extension ".cs", for example, X.aspx gets X.aspx.cs. Unbound forms
        /// get only "using System;" and empty handlers.
        /// </summary>
        private void GenerateCodeCS()
        {
            string fileName = _fileName + _fileExtension;
            string className = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");

                // The BusinessObject and related imports are emitted only for bound forms, because
                // only the bound handlers call the generated business classes.
                if (!_isUnboundWebForm)
                {
                    sb.AppendLine("using System.Web.UI;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    sb.AppendLine("using System.Web.Services;");

                    // IList and GetFriendlyUrlSegments are used by the friendly-URL Page_Load
                    // emitted by AppendAddEditOperations.
                    if(_isUseFriendlyUrls)
                    {
                        sb.AppendLine("using System.Collections.Generic;");
                        sb.AppendLine("using Microsoft.AspNet.FriendlyUrls;");
                    }
                }
                 
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace);
                sb.AppendLine("{");
                sb.AppendLine("    public partial class " + className + " : System.Web.UI.Page");
                sb.AppendLine("    {");

                if (_isUnboundWebForm)
                    AppendUnboundWebFormOperations(sb);
                else
                    AppendAddEditOperations(sb);

                sb.AppendLine("    }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// The VB counterpart of GenerateCodeCS, with the same file name, class name and
        /// unbound/bound split. VB declares the base class with an Inherits line inside the class
        /// instead of after a colon.
        /// </summary>
        private void GenerateCodeVB()
        {
            string fileName = _fileName + _fileExtension;
            string className = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");

                if (!_isUnboundWebForm)
                {
                    sb.AppendLine("Imports System.Web.UI");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("Imports System.Web.Services");

                    if (_isUseFriendlyUrls)
                    {
                        sb.AppendLine("Imports System.Collections.Generic");
                        sb.AppendLine("Imports Microsoft.AspNet.FriendlyUrls");
                    }
                }
                    
                sb.AppendLine("");
                sb.AppendLine("Namespace " + _nameSpace);
                sb.AppendLine("    Partial Public Class " + className);
                sb.AppendLine("        Inherits System.Web.UI.Page");
                sb.AppendLine("");

                if (_isUnboundWebForm)
                    AppendUnboundWebFormOperationsVB(sb);
                else
                    AppendAddEditOperationsVB(sb);

                sb.AppendLine("    End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            } 
        }

        /// <summary>
        /// Emits the head script block when jQuery validation is on, or when it is off and any
        /// column's native type equals "datetime" ignoring case. For example, with validation off
        /// and columns Id (int) and OrderDate (DateTime), the block holds one InitializeDatePicker
        /// call and no InitializeValidation call. With validation off and no date column, nothing
        /// is emitted.
        /// </summary>
        private void AppendJavaScriptForAddEdit(StringBuilder sb)
        {
            bool isDateTimeExist = false;

            // The scan is needed only when validation is off, because with validation on the block
            // is emitted regardless. The break stops at the first date column found.
            if(!_isUseJQueryValidation)
            {
                foreach (Column column in _table.Columns)
                {
                    if (column.SystemTypeNative.ToLower() == "datetime")
                    {
                        isDateTimeExist = true;
                        break;
                    } 
                }
            }

            if ((!_isUseJQueryValidation && isDateTimeExist) || _isUseJQueryValidation)
            {
                // ASP.NET 4.5 apps render the validation, metadata and page scripts through
                // Scripts.Render, choosing the unbound or bound page script. Other apps get only
                // addrecord-script.js in a plain script tag prefixed with _dotDotSlash.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                    sb.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");

                    if (_isUnboundWebForm)
                        sb.AppendLine("    <%: Scripts.Render(\"~/Scripts/unbound-addrecord-script.js\") %>");
                    else
                        sb.AppendLine("    <%: Scripts.Render(\"~/Scripts/addrecord-script.js\") %>");
                }
                else
                    sb.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/addrecord-script.js\" type=\"text/javascript\"></script>");

                sb.AppendLine("    <script type=\"text/javascript\">");
                sb.AppendLine("        $(function () {");

                // The calendarImage variable is declared only for bound forms with friendly URLs.
                // The per-column call below passes it under exactly the same condition, so the two
                // conditions must change together.
                if(_isUseFriendlyUrls && !_isUnboundWebForm)
                    sb.AppendLine("            var calendarImage = '<%: FriendlyUrl.Href(\"~/Images/Calendar.png\", \"\") %>';");

                // This per-column test compares against "DateTime" case-sensitively, whereas the
                // scan above ignores case. The id$= selector matches inputs whose id ends with the
                // WebControlID, so it also finds controls whose client IDs carry container
                // prefixes.
                foreach (Column column in _table.Columns)
                {
                    if (column.SystemTypeNative == "DateTime")
                    {
                        if (_isUseFriendlyUrls && !_isUnboundWebForm)
                            sb.AppendLine("            InitializeDatePicker(\"input[id$=" + column.WebControlID + "]\", calendarImage);");
                        else
                            sb.AppendLine("            InitializeDatePicker(\"input[id$=" + column.WebControlID + "]\");");
                    }
                }

                if (_isUseJQueryValidation)
                    sb.AppendLine("            InitializeValidation();");
 
                sb.AppendLine("        });");
                sb.AppendLine("    </script>");
            }
        }

        /// <summary>
        /// Emits one ObjectDataSource per distinct foreign table. sbOds accumulates each emitted ID
        /// followed by a comma, and the Contains(id + ",") test skips repeats. For example,
        /// BillingCustomerId and ShippingCustomerId both referencing Customer yield a single
        /// "OdsCustomer" + WordDropDownListData tag, which calls SelectCustomerDropDownListData on
        /// the Customer business object.
        /// </summary>
        private void AppendDropDownListDataSource(StringBuilder sb)
        {
            StringBuilder sbOds = new StringBuilder();

            foreach(Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string objectDataSource = "Ods" + column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    if (!sbOds.ToString().Contains(objectDataSource + ","))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("    <asp:ObjectDataSource ID=\"" + objectDataSource + "\" runat=\"server\"");
                        sb.AppendLine("        SelectMethod=\"Select" + column.ForeignKeyTableName + "DropDownListData\"");
                        sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + column.ForeignKeyTableName + "\"");
                        sb.AppendLine("        OldValuesParameterFormatString=\"original_{0}\" />");

                        //add table name to processed list
                        sbOds.Append(objectDataSource + ",");
                    }
                }
            }
        }

        /// <summary>
        /// Emits the C# Page_Load, the two button handlers and AddOrUpdateRecord. On first load,
        /// the operation "update" fetches the record by its keys, disables the key controls and
        /// fills the fields; any other operation shows add mode. On save, AddOrUpdateRecord loads
        /// or creates the object, copies the control values, calls Update or Insert, then redirects
        /// to the grid page.
        /// </summary>
        private void AppendAddEditOperations(StringBuilder sb)
        {
            // prIndex first counts key columns, giving the URL segment index and the separator
            // decision. It is later reset and reused to count the non-nullable assignments.
            int prIndex = 0;
            string prValidationCheck = string.Empty;

            sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (!IsPostBack)");
            sb.AppendLine("            {");
            
            // The friendly branch opens "if (queryStrings.Count == N) {" and the other branch
            // opens "if (!String.IsNullOrEmpty(operation)) {". The brace appended after the add
            // branch closes either one, so the update/add block below is shared text.
            if (_isUseFriendlyUrls)
            {
                // ASP.NET 4.5 pages bind each drop-down of a selected, single-key foreign table in
                // code. In the friendly branch this happens on every first load; in the
                // query-string branch, only when an operation is present.
                if (_appType == ApplicationType.ASPNET45)
                {
                    foreach (var column in _table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("                Ddl" + column.Name + ".DataSource = " +
                                          column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" +
                                          column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "();");
                            sb.AppendLine("                Ddl" + column.Name + ".DataBind();");
                            sb.AppendLine("");
                        }
                    }
                }

                sb.AppendLine("                IList<string> queryStrings = Request.GetFriendlyUrlSegments();");
                sb.AppendLine("");
                // The segment count must equal the key count plus one: segment 0 is the operation,
                // and the rest are keys in PrimaryKeyColumns order. With one key, a URL ending in
                // update/7 has 2 segments; a two-column key needs 3. Any other count falls to the
                // add-mode else emitted further down.
                sb.AppendLine("                if (queryStrings.Count == " + (_table.PrimaryKeyCount + 1) + ")");
                sb.AppendLine("                {");
                sb.AppendLine("                    string operation = queryStrings[0];");
                sb.AppendLine("");
            }
            else
            {
                // The HttpRequest indexer looks the name up across the query string, form fields,
                // cookies and server variables, returning null when it is absent.
                sb.AppendLine("                string operation = (string)Request[\"operation\"];");
                sb.AppendLine("");
                sb.AppendLine("                if (!String.IsNullOrEmpty(operation))");
                sb.AppendLine("                {");

                if (_appType == ApplicationType.ASPNET45)
                {
                    foreach (var column in _table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("                    Ddl" + column.Name + ".DataSource = " +
                                          column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" +
                                          column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "();");
                            sb.AppendLine("                    Ddl" + column.Name + ".DataBind();");
                            sb.AppendLine("");
                        }
                    }
                }
            }

            sb.AppendLine("                    if (operation == \"update\")");
            sb.AppendLine("                    {");
            sb.AppendLine("                        LblTitle.Text = \"Edit " + _table.Name + "\";");
            sb.AppendLine("                        BtnUpdateRecord.Visible = true;");
            sb.AppendLine("                        BtnAddRecord.Visible = false;");
            sb.AppendLine("");
            sb.AppendLine("                        // retrieve id(s) to be updated");

            // Reads each key as a string. With friendly URLs, prIndex is incremented before use,
            // so keys come from segments 1..N after the operation at 0. Otherwise each key comes
            // from a request parameter named by the lower-cased column name, for example OrderID
            // read from "orderid".
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                prIndex++;

                if (_isUseFriendlyUrls)
                    sb.AppendLine("                        string " + column.NameCamelStyle + " = queryStrings[" + prIndex + "];");
                else
                    sb.AppendLine("                        string " + column.NameCamelStyle + " = (string)Request[\"" + column.Name.ToLower() + "\"];");

                // Builds the emptiness guard for the key variables. A single key assigns it
                // outright; composite keys are joined with &&. For two keys named orderId and
                // lineNo, it becomes "!String.IsNullOrEmpty(orderId) &&
                // !String.IsNullOrEmpty(lineNo)".
                if (_table.PrimaryKeyCount == 1)
                    prValidationCheck = "!String.IsNullOrEmpty(" + column.NameCamelStyle + ")";
                else
                {
                    if (prIndex > 1)
                        prValidationCheck += " && ";

                    prValidationCheck += "!String.IsNullOrEmpty(" + column.NameCamelStyle + ")";
                }
            }

            sb.AppendLine("");
            sb.AppendLine("                        if (" + prValidationCheck + ")");
            sb.AppendLine("                        {");
            sb.AppendLine("                            // retrieve record to be updated");

            // The helper turns the key strings into typed arguments for SelectByPrimaryKey. If no
            // record matches, the null check that follows leaves every control untouched.
            sb.AppendLine("                            " + _table.Name + " " + _table.VariableObjName + " = " +
                                                        _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" +
                                                        Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + 
                                                        ");");
            sb.AppendLine("");
            sb.AppendLine("                            if (" + _table.VariableObjName + " != null)");
            sb.AppendLine("                            {");

            // In the fill loop, each key control is disabled so the key cannot be edited.
            // Foreign-key columns get the helper's reverse assignment; non-nullable or string
            // columns are assigned directly. Non-key columns flagged IsIdentity, IsComputed,
            // IsUniqueIdWithNewId or IsDateWithGetDate are skipped.
            string webControlID, fieldAssignment;
            //add fields
            foreach (Column column in _table.Columns)
            {
                if (column.IsPrimaryKey)
                {
                    webControlID = Functions.GetWebControlID(_table, column, _selectedTables, false);
                    sb.AppendLine("                                " + webControlID + ".Enabled = false;");
                }

                if (column.IsForeignKey)
                {
                    fieldAssignment = Functions.GetWebControlFieldAssignmentReverse(_table, column, _selectedTables, _language);
                    sb.AppendLine("                                " + fieldAssignment);
                }
                else if (!column.IsNullable || column.IsStringField)
                {
                    if (column.IsPrimaryKey)
                        sb.AppendLine("                                " + column.WebControlFieldAssignmentReverse);
                    else if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                        sb.AppendLine("                                " + column.WebControlFieldAssignmentReverse);
                }
            }

            //add nullable fields at the very bottom
            foreach (Column column in _table.Columns)
            {
                // Covers exactly the columns the first loop skipped: nullable, non-string, non-key
                // and non-foreign-key. Each assignment sits behind a null check, so a null
                // property leaves the control alone. Since the two conditions are disjoint, no
                // column is assigned twice.
                if (!column.IsPrimaryKey && !column.IsForeignKey && column.IsNullable
                    && !column.IsStringField && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId
                    && !column.IsDateWithGetDate)
                {
                    sb.AppendLine("");
                    sb.AppendLine("                                if(" + _table.VariableObjName + "." + column.Name + " != null)");
                    sb.AppendLine("                                    " + column.WebControlFieldAssignmentReverse);
                }
            }

            sb.AppendLine("                            }");
            sb.AppendLine("                        }");
            sb.AppendLine("                    }");
            sb.AppendLine("                    else");
            sb.AppendLine("                    {");
            sb.AppendLine("                        // add a record");

            // In add mode, the key panel is hidden once if any key column is flagged
            // IsPrimaryKeyUnique, and the break keeps it to a single line.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (column.IsPrimaryKeyUnique)
                {
                    sb.AppendLine("                        PnlPrimaryKey.Visible = false;");
                    break;
                }
            }

            sb.AppendLine("                        BtnUpdateRecord.Visible = false;");
            sb.AppendLine("                    }");
            sb.AppendLine("                }");

            // Only friendly URLs get this else. It catches any segment count other than keys plus
            // one, such as no segments or just "new", and opens add mode. The query-string branch
            // emits nothing when the operation is empty.
            if (_isUseFriendlyUrls)
            {
                //if no querystring exists or first segment is "new" like "MyTable/new"
                sb.AppendLine("                else");
                sb.AppendLine("                {");
                sb.AppendLine("                    // no query strings, add a record");

                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    if (column.IsPrimaryKeyUnique)
                    {
                        sb.AppendLine("                    PnlPrimaryKey.Visible = false;");
                        break;
                    }
                }

                sb.AppendLine("                    BtnUpdateRecord.Visible = false;");
                sb.AppendLine("                }");
            }

            sb.AppendLine("            }");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnAddRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            AddOrUpdateRecord(\"add\");");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnUpdateRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            AddOrUpdateRecord(\"update\");");
            sb.AppendLine("        }");
            sb.AppendLine("");
            // AddOrUpdateRecord acts only when the page validators have passed.
            sb.AppendLine("        private void AddOrUpdateRecord(string operation)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (IsValid)");
            sb.AppendLine("            {");

            sb.AppendLine("                " + _table.Name + " " + _table.VariableObjName + ";");
            sb.AppendLine("");
            sb.AppendLine("                if (operation == \"update\")");
            // For an update, the record is reloaded using the values currently in the key
            // controls, converted by the helper. For an add, a new object is created instead.
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _selectedTables, _language) +

                             ");");
            sb.AppendLine("                else");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.VariableObjName + " = new " + _table.Name + "();");

            // Only key columns not flagged IsPrimaryKeyUnique are filled from their controls on
            // add; the flagged ones are left as the new object has them.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    if (column.IsForeignKey)
                    {
                        fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                    " + fieldAssignment);
                    }
                    else
                        sb.AppendLine("                    " + column.WebControlFieldAssignment);
                }
            }

            sb.AppendLine("                }");
            sb.AppendLine("");

            //assignment without nullable fields
            prIndex = 0;
            // The first assignment group covers non-nullable columns, plus bit columns even when
            // nullable, excluding keys and the
            // IsIdentity/IsComputed/IsUniqueIdWithNewId/IsDateWithGetDate columns. prIndex counts
            // them only to decide whether a blank separator line follows.
            foreach (Column column in _table.Columns)
            {
                if ((!column.IsNullable || column.SQLDataType == SQLType.bit) && 
                    (!column.IsPrimaryKey && !column.IsIdentity 
                    && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate))
                {
                    if (column.IsForeignKey)
                    {
                        fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                " + fieldAssignment);
                    }
                    else
                        sb.AppendLine("                " + column.WebControlFieldAssignment);

                    prIndex++;
                }
            }

            if (prIndex > 0)
                sb.AppendLine("");

            //assignment containing nullable fields
            foreach (Column column in _table.Columns)
            {
                // For nullable non-bit columns, empty control text sets the property to null;
                // otherwise the normal assignment runs. For example, a nullable int Quantity with
                // an empty text box becomes null, and "5" goes through the usual conversion.
                if (column.IsNullable && column.SQLDataType != SQLType.bit && !column.IsIdentity && !column.IsComputed && 
                    !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    string webControl_value = Functions.GetWebControllValue(_table, column, _selectedTables);
               
                    sb.AppendLine("                if (String.IsNullOrEmpty(" + webControl_value + "))");
                    sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = null;");
                    sb.AppendLine("                else");

                    if (column.IsForeignKey)
                    {
                        fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                    " + fieldAssignment);
                    }
                    else
                        sb.AppendLine("                    " + column.WebControlFieldAssignment);

                    sb.AppendLine("");
                }
            }

            //PK
            if (_table.PrimaryKeyCount == 1)
            {
                // A single-key table gets a variable of the first key's system type to receive
                // Insert's return value. Composite-key tables call Insert and ignore its result.
                sb.AppendLine("                // the insert method returns the newly created primary key");
                sb.AppendLine("                " + _table.FirstPrimaryKeySystemType + " newlyCreatedPrimaryKey;");
                sb.AppendLine("");
            }

            //try catch / redirect
            string redirectPage;

            // In ASP.NET 4.5 apps, the save runs inside try/catch. A failure shows a modal error
            // through the generated project's Functions.ShowModalError, clears isNoErrors and
            // stays on the page. The redirect happens only after a save without errors.
            if (_appType == ApplicationType.ASPNET45)
            {
                // The redirect target is the grid-view prefix + table + WordDotAspx, or, for
                // organized forms, the grid-view folder + "/" + table + WordWeb + WordDotAspx.
                // With friendly URLs, every ".aspx" is stripped, so folder F and table Orders give
                // "~/F/Orders" + WordWeb.
                redirectPage = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;
             
                if (_isOrganizeGeneratedWebForms)
                    redirectPage = _organizeWebForm.FolderForCheckedWebFormGridView + "/" +
                                   _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                sb.AppendLine("                bool isNoErrors = true;");
                sb.AppendLine("");
                sb.AppendLine("                try");
                sb.AppendLine("                {");
                sb.AppendLine("                    if (operation == \"update\")");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                    else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
                else
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert();");

                sb.AppendLine("");
                sb.AppendLine("                }");
                sb.AppendLine("                catch (Exception ex)");
                sb.AppendLine("                {");
                sb.AppendLine("                    if (operation == \"update\")");
                sb.AppendLine("                        Functions.ShowModalError(ex, this, \"An error occured on item update!\");");
                sb.AppendLine("                    else");
                sb.AppendLine("                        Functions.ShowModalError(ex, this, \"An error occured on item insertion!\");");
                sb.AppendLine("");
                sb.AppendLine("                    isNoErrors = false;");
                sb.AppendLine("                }");
                sb.AppendLine("");
                sb.AppendLine("                if(isNoErrors)");

                if (_isUseFriendlyUrls)
                    sb.AppendLine("                    Response.Redirect(\"~/" + redirectPage.Replace(".aspx", "") + "\");");
                else
                    sb.AppendLine("                    Response.Redirect(\"~/" + redirectPage + "\");");
            }
            else
            {
                // In non-4.5 apps the save is not wrapped, so an exception from Update or Insert
                // propagates out of the handler and the redirect after it never runs.
                sb.AppendLine("                if (operation == \"update\")");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
                else
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert();");

                sb.AppendLine("");

                redirectPage = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;
             
                if (_isOrganizeGeneratedWebForms)
                    redirectPage = _organizeWebForm.FolderForCheckedWebFormGridView + "/" +
                                   _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                sb.AppendLine("                Response.Redirect(\"~/" + redirectPage + "\");");
            }

            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// The VB counterpart of AppendAddEditOperations, producing the same control flow. Key
        /// variable names come from GetVariableNameForVB, composite guards use And, and the
        /// nullable fill uses If...End If blocks. Page_Load ends with three End If lines and has no
        /// add-mode Else for the friendly segment check.
        /// </summary>
        private void AppendAddEditOperationsVB(StringBuilder sb)
        {
            int prIndex = 0;
            string prValidationCheck = string.Empty;
            sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
            sb.AppendLine("            If Not IsPostBack Then");
            sb.AppendLine("");

            if (_isUseFriendlyUrls)
            {
                if (_appType == ApplicationType.ASPNET45)
                {
                    foreach (var column in _table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("                Ddl" + column.Name + ".DataSource = " +
                                          column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" +
                                          column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "()");
                            sb.AppendLine("                Ddl" + column.Name + ".DataBind()");
                            sb.AppendLine("");
                        }
                    }
                }

                sb.AppendLine("                Dim queryStrings As IList(Of String) = Request.GetFriendlyUrlSegments()");
                sb.AppendLine("");
                // Same rule as the C# version: the segment count must be the key count plus one,
                // with the operation in segment 0.
                sb.AppendLine("                If queryStrings.Count = " + (_table.PrimaryKeyCount + 1) + " Then");
                sb.AppendLine("                    Dim operation As String = queryStrings(0)");
                sb.AppendLine("");
            }
            else
            {
                sb.AppendLine("                Dim operation As String = DirectCast(Request(\"operation\"), String)");
                sb.AppendLine("");
                sb.AppendLine("                If Not [String].IsNullOrEmpty(operation) Then");

                if (_appType == ApplicationType.ASPNET45)
                {
                    foreach (var column in _table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("                    Ddl" + column.Name + ".DataSource = " +
                                          column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" +
                                          column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "()");
                            sb.AppendLine("                    Ddl" + column.Name + ".DataBind()");
                            sb.AppendLine("");
                        }
                    }
                }
            }

            sb.AppendLine("                    If operation = \"update\" Then");
            sb.AppendLine("                        LblTitle.Text = \"Edit " + _table.Name + "\"");
            sb.AppendLine("                        BtnUpdateRecord.Visible = True");
            sb.AppendLine("                        BtnAddRecord.Visible = False");
            sb.AppendLine("");
            sb.AppendLine("                        ' retrieve id(s) to be updated");
            string variableName;

            foreach (Column column in _table.PrimaryKeyColumns)
            {
                prIndex++;
                // The helper derives the VB variable name from the camel-style column name and the
                // table name. The same variableName feeds both the Dim and the guard, so the two
                // always agree.
                variableName = Functions.GetVariableNameForVB(column.NameCamelStyle, _table.Name);

                if (_isUseFriendlyUrls)
                    sb.AppendLine("                        Dim " + variableName + " As String = queryStrings(" + prIndex + ")");
                else
                    sb.AppendLine("                        Dim " + variableName + " As String = DirectCast(Request(\"" + column.Name.ToLower() + "\"), String)");

                // Same guard construction as in C#: a single key assigns it, while composite keys
                // append " And " before every key after the first.
                if (_table.PrimaryKeyCount == 1)
                    prValidationCheck = "Not String.IsNullOrEmpty(" + variableName + ")";
                else
                {
                    if (prIndex > 1)
                        prValidationCheck += " And ";

                    prValidationCheck += "Not [String].IsNullOrEmpty(" + variableName + ")";
                }
            }

            sb.AppendLine("");
            sb.AppendLine("                        If " + prValidationCheck + " Then");
            sb.AppendLine("                            ' retrieve record to be updated");
            // The record is fetched by keys converted by the helper. If it is Nothing, the If
            // below leaves every control untouched.
            sb.AppendLine("                            Dim " + _table.VariableObjName + " As " + _table.Name + " = " +
                                                        _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" +
                                                        Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) +
                                                        ")");
            sb.AppendLine("");
            sb.AppendLine("                            If " + _table.VariableObjName + " IsNot Nothing Then");

            string webControlID, fieldAssignment;

            //add fields
            foreach (Column column in _table.Columns)
            {
                // Same fill rules as the C# loop: key controls are disabled, foreign keys use the
                // helper, and non-nullable or string columns are assigned unless flagged as
                // auto-valued.
                if (column.IsPrimaryKey)
                {
                    webControlID = Functions.GetWebControlID(_table, column, _selectedTables, false);
                    sb.AppendLine("                                " + webControlID + ".Enabled = False");
                }

                if (column.IsForeignKey)
                {
                    fieldAssignment = Functions.GetWebControlFieldAssignmentReverse(_table, column, _selectedTables, _language);
                    sb.AppendLine("                                " + fieldAssignment);
                }
                else if (!column.IsNullable || column.IsStringField)
                {
                    if (column.IsPrimaryKey)
                        sb.AppendLine("                                " + column.WebControlFieldAssignmentReverse);
                    else if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                        sb.AppendLine("                                " + column.WebControlFieldAssignmentReverse);
                }
            }

            //add nullable fields at the very bottom
            foreach (Column column in _table.Columns)
            {
                // Nullable non-string columns get a multi-line If...End If block around the
                // assignment, so a Nothing value leaves its control alone.
                if (!column.IsPrimaryKey && !column.IsForeignKey && column.IsNullable
                    && !column.IsStringField && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId
                    && !column.IsDateWithGetDate)
                {
                    sb.AppendLine("");
                    sb.AppendLine("                                If " + _table.VariableObjName + "." + column.Name + " IsNot Nothing Then ");
                    sb.AppendLine("                                    " + column.WebControlFieldAssignmentReverse);
                    sb.AppendLine("                                End If ");
                }
            }

            sb.AppendLine("                            End If");
            sb.AppendLine("                        End If");
            sb.AppendLine("                    Else");
            sb.AppendLine("                        ' add a record");

            // Hides the key panel once in add mode if any key column is flagged
            // IsPrimaryKeyUnique.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (column.IsPrimaryKeyUnique)
                {
                    sb.AppendLine("                        PnlPrimaryKey.Visible = False");
                    break;
                }
            }

            sb.AppendLine("                        BtnUpdateRecord.Visible = False");
            // The three End If lines close, in order, the operation test, the segment-count or
            // operation-present test, and the IsPostBack test.
            sb.AppendLine("                    End If");
            sb.AppendLine("                End If");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnAddRecord_Click(sender As Object, e As EventArgs) Handles BtnAddRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"add\")");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnUpdateRecord_Click(sender As Object, e As EventArgs) Handles BtnUpdateRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"update\")");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            // Proceeds only when the page validators have passed.
            sb.AppendLine("        Private Sub AddOrUpdateRecord(operation As String)");
            sb.AppendLine("            If IsValid Then");

            sb.AppendLine("                Dim " + _table.VariableObjName + " As " + _table.Name);
            sb.AppendLine("");
            sb.AppendLine("                If operation = \"update\" Then");
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _selectedTables, _language) +
                          ")");
            sb.AppendLine("                Else");
            sb.AppendLine("                    " + _table.VariableObjName + " = New " + _table.Name + "()");

            // In add mode, fills only the key columns not flagged IsPrimaryKeyUnique from their
            // controls, as in the C# version.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    if (column.IsForeignKey)
                    {
                        fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                    " + fieldAssignment);
                    }
                    else
                        sb.AppendLine("                    " + column.WebControlFieldAssignment);
                }
            }

            sb.AppendLine("                End If");
            sb.AppendLine("");

            //assignment without nullable fields
            prIndex = 0;
            // Covers non-nullable columns, plus bit columns even when nullable, minus keys and
            // auto-valued columns. prIndex counts them only to decide whether a blank line
            // follows.
            foreach (Column column in _table.Columns)
            {
                if ((!column.IsNullable || column.SQLDataType == SQLType.bit) &&
                    (!column.IsPrimaryKey && !column.IsIdentity
                    && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate))
                {
                    if (column.IsForeignKey)
                    {
                        fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                " + fieldAssignment);
                    }
                    else
                        sb.AppendLine("                " + column.WebControlFieldAssignment);

                    prIndex++;
                }
            }

            if (prIndex > 0)
                sb.AppendLine("");


            //assignment containing nullable fields
            foreach (Column column in _table.Columns)
            {
                // For nullable non-bit columns, empty control text assigns Nothing; otherwise the
                // normal assignment runs.
                if (column.IsNullable && column.SQLDataType != SQLType.bit && !column.IsIdentity && !column.IsComputed && 
                    !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    string webControl_value = Functions.GetWebControllValue(_table, column, _selectedTables);
                    sb.AppendLine("                If String.IsNullOrEmpty(" + webControl_value + ") Then");
                    sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = Nothing");
                    sb.AppendLine("                Else");

                    if (column.IsForeignKey)
                    {
                        fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                    " + fieldAssignment);
                    }
                    else
                        sb.AppendLine("                    " + column.WebControlFieldAssignment);

                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                }
            }

            //PK
            if (_table.PrimaryKeyCount == 1)
            {
                // Only single-key tables capture Insert's return value, in a variable of the first
                // key's system type.
                sb.AppendLine("                ' the insert method returns the newly created primary key");
                sb.AppendLine("                Dim newlyCreatedPrimaryKey As " + _table.FirstPrimaryKeySystemType);
                sb.AppendLine("");
            }

            //try catch / redirect
            string redirectPage;

            // ASP.NET 4.5 apps wrap the save in Try/Catch, show a modal error on failure, and
            // redirect only when isNoErrors stays True.
            if (_appType == ApplicationType.ASPNET45)
            {
                redirectPage = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;

                if (_isOrganizeGeneratedWebForms)
                    redirectPage = _organizeWebForm.FolderForCheckedWebFormGridView + "/" +
                                   _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                sb.AppendLine("                Dim isNoErrors As Boolean = True");
                sb.AppendLine("");
                sb.AppendLine("                Try");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                    Else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                else
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert()");

                sb.AppendLine("                    End If");
                sb.AppendLine("");
                sb.AppendLine("                Catch ex As Exception");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An rror occured on item update!\")");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An error occured on item insertion!\")");
                sb.AppendLine("                    End If");
                sb.AppendLine("");
                sb.AppendLine("                    isNoErrors = False");
                sb.AppendLine("                End Try");
                sb.AppendLine("");
                sb.AppendLine("                If isNoErrors Then");

                if (_isUseFriendlyUrls)
                    sb.AppendLine("                    Response.Redirect(\"~/" + redirectPage.Replace(".aspx", "") + "\")");
                else
                    sb.AppendLine("                    Response.Redirect(\"~/" + redirectPage + "\")");

                sb.AppendLine("                End If");
            }
            else
            {
                // Other apps save without a handler, so an exception skips the redirect and
                // propagates out of the click handler.
                sb.AppendLine("                If operation = \"update\" Then");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                Else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                else
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");

                sb.AppendLine("                End If");
                sb.AppendLine("");

                redirectPage = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;

                if (_isOrganizeGeneratedWebForms)
                    redirectPage = _organizeWebForm.FolderForCheckedWebFormGridView + "/" +
                                   _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                sb.AppendLine("                Response.Redirect(\"~/" + redirectPage + "\")");
            }

            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Bound-form alternative for unbound pages: writes empty Page_Load and click handlers with
        /// the same signatures, so the code-behind does no data access.
        /// </summary>
        private void AppendUnboundWebFormOperations(StringBuilder sb)
        {
            sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnAddRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnUpdateRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// The Handles clauses tie the stubs to BtnAddRecord and BtnUpdateRecord, so those controls
        /// must exist in the page for the VB code-behind to compile.
        /// </summary>
        private void AppendUnboundWebFormOperationsVB(StringBuilder sb)
        {
            sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnAddRecord_Click(sender As Object, e As EventArgs) Handles BtnAddRecord.Click");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnUpdateRecord_Click(sender As Object, e As EventArgs) Handles BtnUpdateRecord.Click");
            sb.AppendLine("        End Sub");
        }
    }
}
