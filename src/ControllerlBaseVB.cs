/*
 * Generates the Visual Basic source for one table's controller base class and writes it to a .vb
 * file, all during construction. The class is either an MVC controller base or a Web API
 * controller base. The constructor stores its settings, chooses the output directory by controller
 * base type, and calls Generate or GenerateApiControllerBase. Each of those appends the whole
 * class to one StringBuilder through the Write* helpers and writes the text out at the end. Which
 * actions appear depends on the IsCheckedView flags, the application version, the application
 * type, the generation source and whether the MVC side calls a Web API over HTTP. Grouped-by grid
 * output relies on shared fields that WriteGridDataForGroupedBy sets for each foreign key column
 * before it calls WriteGridData.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using CodeGenAPI451.Enum;


namespace CodeGenAPI451
{
    /// <summary>
    /// A single-use generator: the constructor is the only public member and does all the work, so
    /// each table and each controller kind needs a new instance.
    /// </summary>
    public class ControllerlBaseVB
    {
        private const Language _language = CodeGenAPI451.Enum.Language.VB;
        /// <summary>
        /// Appended to every output file name in both generation paths.
        /// </summary>
        private const string _fileExtension = ".vb";

        /// <summary>
        /// The fields from here to the constructor hold the constructor arguments unchanged; every
        /// Write* helper reads them instead of taking parameters.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        private string _nameSpace;
        private string _path;
        private string _directory;
        private string _websiteName;
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Flags for the views chosen for this table; almost every action and helper below is
        /// emitted only when its flag, or a combination of flags, is set.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// Supplies the action names used for the emitted functions and their route comments, e.g.
        /// the add, update, details and list view names.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// Generating from a table enables the ViewModels import, row ids in grid JSON, the search
        /// and totals API actions, GetWhereValue and the Web API model and drop-down fetch
        /// functions.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        private ApplicationVersion _appVersion;

        /// <summary>
        /// The fully qualified business object type name is resolved once in the constructor. It is
        /// spliced into every emitted static call such as SelectByPrimaryKey, Delete,
        /// GetRecordCount and SelectSkipAndTake, and into typed variable declarations.
        /// </summary>
        private string _businessObjectName;
        private ApplicationType _appType;
        /// <summary>
        /// Holds column names, each followed by a comma. BuildDataForToolTip appends every column
        /// and then tests for "Name," to skip foreign table columns already present. It is created
        /// once per instance and is not cleared between calls.
        /// </summary>
        private StringBuilder _colModelNames;
        /// <summary>
        /// Per-column state that WriteGridDataForGroupedBy writes just before it calls
        /// WriteGridData with "groupedby" or "totalsgroupedby". WriteGridData reads the foreign
        /// table's DataTextField and its type from here, so those two actions are only valid when
        /// reached through that loop.
        /// </summary>
        private Table _currentFkTable;
        /// <summary>
        /// The foreign key column currently grouped on; its name is the suffix of the emitted
        /// grouped list and GridData action names.
        /// </summary>
        private Column _currentColumn;
        /// <summary>
        /// The property name on the business object that leads to the current foreign table,
        /// including any numeric or self-reference suffix; grouped cells read the display field
        /// through it.
        /// </summary>
        private string _currentFkTableName;
        /// <summary>
        /// ApiControllerBase sends the constructor to GenerateApiControllerBase. It also switches
        /// shared helpers such as WriteAddPost, WriteUpdatePost, WriteDeletePost, WriteAddEdit and
        /// WriteGridData to Web API signatures and HttpResponseMessage or Object returns.
        /// </summary>
        private ControllerBaseType _controllerBaseType;
        /// <summary>
        /// When true for the MVC controller base, the emitted actions reach data through HttpClient
        /// calls to the Web API and not through the business object.
        /// </summary>
        private bool _isUseWebApi;
        /// <summary>
        /// Only passed on to BusinessObjectBaseVB when the API controller base is generated.
        /// </summary>
        private DataTable _referencedTables;
        /// <summary>
        /// Fully qualified model type used in emitted model parameters, New expressions and
        /// GetModelByPrimaryKey's return type.
        /// </summary>
        private string _modelName;
        private bool _isSqlVersion2012OrHigher;

        /// <summary>
        /// The file is created or overwritten inside this constructor, so StreamWriter exceptions
        /// such as a missing directory reach the caller of New. The directory is built by plain
        /// concatenation of path and a directory constant, and the file name is appended the same
        /// way. Any path separators therefore have to be part of those strings.
        /// </summary>
        public ControllerlBaseVB(Table table, Tables selectedTables, string nameSpace, string path, string websiteName, bool isUseStoredProcedure, 
            bool isSqlVersion2012OrHigher, IsCheckedView isCheckedView, ViewNames viewName, DatabaseObjectToGenerateFrom generateFrom, 
            ApplicationVersion appVersion, ApplicationType appType = ApplicationType.ASPNETMVC5, ControllerBaseType controllerBaseType = ControllerBaseType.ControllerBase,
            bool isUseWebApi = false, DataTable referencedTables = null)
        {
            _table = table;
            _selectedTables = selectedTables;
            _nameSpace = nameSpace;
            _path = path;
            _websiteName = websiteName;
            _isUseStoredProcedure = isUseStoredProcedure;
            _isCheckedView = isCheckedView;
            _viewNames = viewName;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _appType = appType;
            _referencedTables = referencedTables;
            _colModelNames = new StringBuilder();
            _controllerBaseType = controllerBaseType;
            _isUseWebApi = isUseWebApi;
            // Both names are resolved before the branch below because both generation paths read
            // them in almost every emitted call.
            _modelName = Functions.GetFullyQualifiedModelName(table, selectedTables);
            _businessObjectName = Functions.GetFullyQualifiedTableName(_table, _selectedTables, Language.VB, _table.NameFullyQualifiedBusinessObject);
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;

            // ApiControllerBase produces "<Table><Api><ControllerBase>.vb" in the API directory.
            // Every other value produces "<Table><ControllerBase>.vb" in the MVC directory.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                _directory = path + MyConstants.DirectoryApiControllerBase;
                GenerateApiControllerBase();
            }
            else
            {
                _directory = path + MyConstants.DirectoryControllerBase;
                Generate();
            }
        }


        /// <summary>
        /// Writes the MVC controller base: imports, namespace, a class inheriting
        /// System.Web.Mvc.Controller, and then WriteMethods for the body. The StreamWriter is
        /// opened before any text is built, so an exception while building leaves a created but
        /// empty file.
        /// </summary>
        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordControllerBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Text");
                sb.AppendLine("Imports System.Linq");
                sb.AppendLine("Imports System.Web.Mvc");
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordBusinessObject);
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModels);

                // The imports follow the same switches that later decide which actions exist.
                // ViewModels is imported for table generation, Domain for the ProfessionalPlus and
                // Subscription versions, and Newtonsoft.Json with System.Net.Http only when the
                // MVC base calls the Web API.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    sb.AppendLine("Imports " + _websiteName + ".ViewModels");
                }

                if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
                {
                    sb.AppendLine("Imports " + _websiteName + ".Domain");
                }

                if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
                {
                    sb.AppendLine("Imports Newtonsoft.Json");
                    sb.AppendLine("Imports System.Net.Http");
                }

                sb.AppendLine("Imports System.Collections.Generic");
                sb.AppendLine("Imports System.Configuration");
                sb.AppendLine("Imports System.Text.RegularExpressions");
                sb.AppendLine("Imports System.Runtime.InteropServices");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + MyConstants.WordControllersDotBase);
                sb.AppendLine("");
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordController + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordController + " class ");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordControllerBase);
                sb.AppendLine("         Inherits System.Web.Mvc.Controller");

                // Everything WriteMethods appends lands between the class header and End Class, so
                // each helper must emit complete class-level members.
                WriteMethods(sb);

                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }


        /// <summary>
        /// Writes the Web API controller base, which inherits ApiController. After the imports and
        /// header it emits the CRUD actions selected by the IsCheckedView flags, then the jqGrid
        /// data actions and the grouped-by data actions for foreign keys. Last come the member
        /// texts that BusinessObjectBaseVB produces, and the whole class is written once at the
        /// end.
        /// </summary>
        private void GenerateApiControllerBase()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Text");
                sb.AppendLine("Imports System.Linq");
                sb.AppendLine("Imports System.Web.Http");
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordBusinessObject);
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModels);

                if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    sb.AppendLine("Imports " + _websiteName + ".ViewModels");
                }

                if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
                {
                    sb.AppendLine("Imports " + _websiteName + ".Domain");
                }

                sb.AppendLine("Imports System.Collections.Generic");
                sb.AppendLine("Imports System.Text.RegularExpressions");

                if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
                {
                    sb.AppendLine("Imports System.Net");
                    sb.AppendLine("Imports System.Net.Http");
                    sb.AppendLine("Imports Newtonsoft.Json");
                    sb.AppendLine("Imports System.Runtime.InteropServices");
                }

                sb.AppendLine("");
                sb.AppendLine("Namespace " + MyConstants.WordApi + MyConstants.WordControllersDotBase);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordApi + MyConstants.WordController + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordApi + MyConstants.WordController + " class");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase);
                sb.AppendLine("         Inherits ApiController");

                // Insert, Update and Delete here are the targets of the MVC base's Web API calls:
                // WriteAddEdit posts to ".../Insert" and ".../Update", and WriteDeletePost sends
                // DELETE to ".../Delete/".
                if (_isCheckedView.AddRecord)
                {
                    WriteAddPost(sb);
                }

                if (_isCheckedView.UpdateRecord)
                {
                    WriteUpdatePost(sb);
                }

                // Only the two CRUD list kinds trigger Delete here. The MVC base also emits Delete
                // for the inline and foreach lists.
                if (_isCheckedView.ListCrudRedirect || _isCheckedView.ListCrud)
                {
                    WriteDeletePost(sb);
                }

                // Insert and Update both delegate to the private AddEdit function. The flags here
                // therefore have to cover every flag that emits either of them; AddRecord and
                // UpdateRecord do.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord || _isCheckedView.ListCrud)
                {
                    WriteAddEdit(sb);
                }

                // The "search" data action below is written for every table generation and calls
                // GetFilteredData. The table condition here keeps that call resolvable even when
                // ListSearch is off.
                if (_isCheckedView.ListSearch || _generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    WriteGetFilteredData(sb);
                }

                // GetWhereValue exists only for table generation without stored procedures; with
                // stored procedures or another source, the class has no such helper.
                if (!_isUseStoredProcedure)
                {
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                    {
                        WriteGetWhereValue(sb);
                    }
                }

                // The plain SelectSkipTake action is always written. Table generation adds
                // WithFilters and WithTotals. If the table has no decimal or money column,
                // WriteColumnTotals adds no userdata, and WithTotals returns the same shape as the
                // plain action.
                WriteGridData(sb);

                if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    WriteGridData(sb, "search");
                    WriteGridData(sb, "totals");
                }

                // One grouped data action is written per qualifying foreign key, and the totals
                // variant also needs a money or decimal column. The list GETs inside
                // WriteGridDataForGroupedBy are skipped because this path is always
                // ApiControllerBase.
                if (_table.ForeignKeyCount > 0)
                {
                    WriteGridDataForGroupedBy(sb);
                }

                if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField)
                {
                    WriteGridDataForGroupedBy(sb, "totalsgroupedby");
                }

                // The business object generator is given the MethodsForApiControllerBase type, the
                // path plus "\Infrastructure" and a fixed DotNetFramework4 target. The text it
                // returns is appended as is before End Class.
                BusinessObjectBaseVB boBase = new BusinessObjectBaseVB(_table, _selectedTables, _referencedTables, _nameSpace, _path + "\\Infrastructure", TargetFramework.DotNetFramework4, _generateFrom, _isUseStoredProcedure, _appVersion, _appType, _websiteName, BusinessObjectBaseType.MethodsForApiControllerBase);
                String methods = boBase.WriteMethodsForControllerBase();
                sb.Append(methods);

                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Builds the MVC controller body under two independent version checks. ProfessionalPlus
        /// and Subscription get the flag-driven set, Trial gets only Index plus the unbound view,
        /// and any other version leaves the class empty. The private helpers GetAddViewModel,
        /// GetUpdateViewModel, AddEdit, GetViewModel, GetUnboundViewModel and GetFilteredData are
        /// emitted under conditions that cover every emitted action calling them.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
            {
                // Index is always the first member for these versions and returns a bare View().
                WriteListGet(sb, "Index", MVCGridViewType.None);

                if (_isCheckedView.AddRecord)
                {
                    WriteAddGet(sb);
                    WriteAddPost(sb);
                    WriteGetAddViewModel(sb);
                }

                if (_isCheckedView.UpdateRecord)
                {
                    WriteUpdateGet(sb);
                    WriteUpdatePost(sb);
                    WriteGetUpdateViewModel(sb);
                }

                // Delete serves four list kinds. A single call writes it once even when several of
                // those kinds are checked, so the class never gets duplicate Delete members.
                if (_isCheckedView.ListCrudRedirect || _isCheckedView.ListCrud || _isCheckedView.ListInline || _isCheckedView.ListForeach)
                {
                    WriteDeletePost(sb);
                }

                if (_isCheckedView.RecordDetails)
                {
                    WriteDetailsGet(sb);
                }

                // Each checked list kind gets a GET action named from _viewNames. Only CRUD,
                // Search and Inline pass GetViewModel() to their view; the others load their rows
                // later through GridData.
                if (_isCheckedView.ListCrudRedirect)
                {
                    WriteListGet(sb, _viewNames.ListCrudRedirect, MVCGridViewType.Redirect);
                }

                if (_isCheckedView.ListReadOnly)
                {
                    WriteListGet(sb, _viewNames.ListReadOnly, MVCGridViewType.ReadOnly);
                }

                if (_isCheckedView.ListCrud)
                {
                    WriteListGet(sb, _viewNames.ListCrud, MVCGridViewType.CRUD);
                    WriteListCrudPost(sb, _viewNames.ListCrud);
                }

                // The totals list needs both the flag and a money or decimal column. The same pair
                // gates the WithTotals GridData action below, so the view and its data source
                // appear together.
                if (_table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                {
                    WriteListGet(sb, _viewNames.ListTotals, MVCGridViewType.Totals);
                }

                if (_isCheckedView.ListSearch)
                {
                    WriteListGet(sb, _viewNames.ListSearch, MVCGridViewType.Search);
                }

                if (_isCheckedView.ListScrollLoad)
                {
                    WriteListGet(sb, _viewNames.ListScrollLoad, MVCGridViewType.ScrollLoad);
                }

                // The inline grid needs its list GET plus separate add and update POST actions,
                // which all funnel into AddEdit.
                if (_isCheckedView.ListInline)
                {
                    WriteListGet(sb, _viewNames.ListInline, MVCGridViewType.Inline);
                    WriteListInlineAddPost(sb);
                    WriteListInlineUpdatePost(sb);
                }

                if (_isCheckedView.ListForeach)
                {
                    WriteListForeach(sb);
                }

                // The master/detail kinds produce one list GET per qualifying foreign key column,
                // not one per view.
                if (_isCheckedView.ListMasterDetailGrid)
                {
                    WriteListMasteDetailOrSub(sb, MVCGridViewType.MasterDetailGrid);
                }

                if (_isCheckedView.ListMasterDetailSubGrid)
                {
                    WriteListMasteDetailOrSub(sb, MVCGridViewType.MasterDetailSubGrid);
                }

                // The unbound view has no table data: a GET, a POST and a view model factory that
                // never touches the business object.
                if (_isCheckedView.Unbound)
                {
                    WriteUnboundGet(sb);
                    WriteUnboundPost(sb);
                    WriteGetUnboundViewModel(sb);
                }

                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord || _isCheckedView.ListCrud || _isCheckedView.ListInline)
                {
                    WriteAddEdit(sb);
                }

                if (_isCheckedView.ListCrud || _isCheckedView.ListSearch || _isCheckedView.ListInline)
                {
                    WriteGetViewModel(sb);
                }

                // the master/detail views filter the detail grid through the search grid data
                bool isSearchGridData = _isCheckedView.ListSearch || _isCheckedView.ListMasterDetailGrid || _isCheckedView.ListMasterDetailSubGrid;

                // When the Web API is used, this class gets neither GetFilteredData nor any
                // GridData action.
                if (!_isUseWebApi && isSearchGridData)
                {
                    WriteGetFilteredData(sb);
                }

                if (!_isUseStoredProcedure)
                {
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                    {
                        WriteGetWhereValue(sb);
                    }
                }

                // GridData Methods

                if (!_isUseWebApi)
                {
                    // The plain GridData action backs every list kind that loads rows by Ajax.
                    // ListForeach is absent because its action pages on the server and passes the
                    // rows in its view model.
                    if (_isCheckedView.ListCrud || _isCheckedView.ListCrudRedirect || 
                        _isCheckedView.ListReadOnly || _isCheckedView.ListInline || _isCheckedView.ListScrollLoad || isSearchGridData)
                    {
                        WriteGridData(sb);
                    }

                    if (isSearchGridData)
                    {
                        WriteGridData(sb, "search");
                    }

                    if (_table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                    {
                        WriteGridData(sb, "totals");
                    }

                    // The grouped kinds need at least one foreign key. WriteGridDataForGroupedBy
                    // writes both the list GET and the GridData action for each qualifying column.
                    if (_table.ForeignKeyCount > 0 && _isCheckedView.ListGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb);
                    }

                    if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "totalsgroupedby");
                    }
                }
                else
                {
                    // With the Web API on, the grouped list GETs are still written, but
                    // isWriteGridData false suppresses their local GridData actions.
                    if (_table.ForeignKeyCount > 0 && _isCheckedView.ListGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "", false);
                    }

                    if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "totalsgroupedby", false);
                    }

                    // Table generation with the Web API adds GetModelByPrimaryKey and one
                    // drop-down fetch function per foreign table; both call the API through
                    // HttpClient.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                    {
                        WriteGetModelByPrimaryKeyWebApiCall(sb);
                        WriteGetDropDownListWebApiHttpClientCallsForFks(sb);
                    }
                }
            }

            // This check runs independently of the block above. The versions are distinct enum
            // values, so at most one of the two blocks runs.
            if (_appVersion == ApplicationVersion.Trial)
            {
                WriteListGet(sb, "Index", MVCGridViewType.None);
                WriteUnboundGet(sb);
                WriteUnboundPost(sb);
                WriteGetUnboundViewModel(sb);
            }
        }


        /// <summary>
        /// Emits a parameterless GET action named by action. The route comment reads "/Table/" for
        /// Index and "/Table/action" otherwise. Search, CRUD and Inline views receive
        /// GetViewModel(), which carries the foreign-key drop-down lists; every other kind returns
        /// a bare View().
        /// </summary>
        private void WriteListGet(StringBuilder sb, string action, MVCGridViewType mvcGridViewType)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");

            if (action == "Index")
            {
                sb.AppendLine("        ''' GET: /" + _table.Name + "/");
            }
            else
            {
                sb.AppendLine("        ''' GET: /" + _table.Name + "/" + action);
            }

            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        Public Function " + action + "() As ActionResult");

            if (mvcGridViewType == MVCGridViewType.Search || mvcGridViewType == MVCGridViewType.CRUD || mvcGridViewType == MVCGridViewType.Inline)
            {
                sb.AppendLine("            Return View(GetViewModel())");
            }
            else
            {
                sb.AppendLine("            Return View()");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Emits a server-paged list action taking sidx, sord and page. Rows per page and pages to
        /// show come from the GridNumberOfRows and GridNumberOfPagesToShow app settings, and a page
        /// of Nothing means 1. startRowIndex is one-based: page 3 with 10 rows gives ((3*10)-10)+1
        /// = 21. Total pages round up, so 95 records at 10 rows give 10 pages.
        /// </summary>
        private void WriteListForeach(StringBuilder sb)
        {
            StringBuilder sbFieldNames = new StringBuilder();

            // Builds one {Name, NameWithSpaces} pair per column for a two-dimensional String array
            // literal. Each line ends with a comma and the VB line continuation, so the last comma
            // has to go before the closing brace.
            foreach (Column col in _table.Columns)
            {
                sbFieldNames.AppendLine("                 {\"" + col.Name + "\", \"" + col.NameWithSpaces + "\"}, _");
            }

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' GET: /" + _table.Name + "/" + _viewNames.ListForeach);
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Function " + _viewNames.ListForeach + "(sidx As String, sord As String, page As Integer?) As ActionResult");
            sb.AppendLine("             Dim rows As Integer = Convert.ToInt32(ConfigurationManager.AppSettings(\"GridNumberOfRows\"))");
            sb.AppendLine("             Dim numberOfPagesToShow As Integer = Convert.ToInt32(ConfigurationManager.AppSettings(\"GridNumberOfPagesToShow\"))");
            sb.AppendLine("             Dim currentPage As Integer = If(page Is Nothing, 1, Convert.ToInt32(page))");
            sb.AppendLine("             Dim startRowIndex As Integer = ((currentPage * rows) - rows) + 1");

            // The Web API path makes two sequential blocking GETs: GetRecordCount, then
            // SelectSkipAndTake with rows, startRowIndex and "sidx sord" as query values. A
            // non-success status on either throws with the status code, reason phrase and request
            // text.
            if (_isUseWebApi)
            {
                sb.AppendLine("             Dim totalRecords As Integer = 0");
                sb.AppendLine("");
                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");

                sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + _table.Name + "Api/GetRecordCount/\").Result");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 Else");
                sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
                sb.AppendLine("                     totalRecords = JsonConvert.DeserializeObject(Of Integer)(responseBody)");
                sb.AppendLine("                 End If");
                sb.AppendLine("             End Using");
                sb.AppendLine("");
                sb.AppendLine("             Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(rows)))");

                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = Nothing");
                sb.AppendLine("");
                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + _table.Name + "Api/SelectSkipAndTake/?rows=\" & rows & \"&startRowIndex=\" & startRowIndex & \"&sortByExpression=\" & sidx & \" \" & sord).Result");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase + \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 Else");
                sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
                sb.AppendLine("                     " + _table.VariableObjCollectionName + " = JsonConvert.DeserializeObject(Of " + _table.Name + "Collection)(responseBody)");
                sb.AppendLine("                 End If");
                sb.AppendLine("             End Using");
            }
            else
            {
                // The direct path calls the business object's GetRecordCount and SelectSkipAndTake
                // with the same paging arguments the Web API path sends.
                sb.AppendLine("             Dim totalRecords As Integer = " + _businessObjectName + ".GetRecordCount()");
                sb.AppendLine("             Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(rows)))");
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sidx & \" \" & sord)");
            }

            sb.AppendLine("");
            sb.AppendLine("             ' fields and titles");
            sb.AppendLine("             Dim fieldNames As String(,) = New String(,) { _");
            // The collected pairs pass through RemoveTheVeryLastComma before the closing brace,
            // because each line, including the last, was written with a trailing comma.
            sb.Append(Functions.RemoveTheVeryLastComma(sbFieldNames.ToString()));
            sb.AppendLine("");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             ' view model");
            sb.AppendLine("             Dim viewModel As " + _table.Name + "ForeachViewModel = New " + _table.Name + "ForeachViewModel()");
            sb.AppendLine("             viewModel." + _table.Name + "Data = " + _table.VariableObjCollectionName);
            sb.AppendLine("             viewModel." + _table.Name + "FieldNames = fieldNames");
            sb.AppendLine("             viewModel.TotalPages = totalPages");
            sb.AppendLine("             viewModel.CurrentPage = currentPage");
            // An empty sidx falls back to the first primary key and an empty sord to "asc".
            // FieldToSortWithOrder trims, so sidx "Name" with an empty sord becomes "Name", not
            // "Name ".
            sb.AppendLine("             viewModel.FieldToSort = If([String].IsNullOrEmpty(sidx), \"" + _table.FirstPrimaryKeyName + "\", sidx)");
            sb.AppendLine("             viewModel.FieldSortOrder = If([String].IsNullOrEmpty(sord), \"asc\", sord)");
            sb.AppendLine("             viewModel.FieldToSortWithOrder = If([String].IsNullOrEmpty(sidx), \"" + _table.FirstPrimaryKeyName + "\", (sidx & \" \" & sord).Trim())");
            sb.AppendLine("             viewModel.NumberOfPagesToShow = numberOfPagesToShow");
            sb.AppendLine("             viewModel.StartPage = Functions.GetPagerStartPage(currentPage, numberOfPagesToShow, totalPages)");
            sb.AppendLine("             viewModel.EndPage = Functions.GetPagerEndPage(viewModel.StartPage, currentPage, numberOfPagesToShow, totalPages)");
            sb.AppendLine("");
            sb.AppendLine("             Return View(viewModel)");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Inline add, for the MVC base only. It wraps the posted model in a new view model, calls
        /// AddEdit with CrudOperation.Add and returns an empty JSON string with AllowGet.
        /// </summary>
        private void WriteListInlineAddPost(StringBuilder sb)
        {
            if (_controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' POST: /" + _table.Name + "/" + _viewNames.ListInline + "Add");
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function " + _viewNames.ListInline + "Add(model As " + _modelName + ") As ActionResult");
                sb.AppendLine("             Dim viewModel As " + _table.Name + "ViewModel = New " + _table.Name + "ViewModel()");
                sb.AppendLine("             viewModel." + _table.Name + MyConstants.WordModel + " = model");
                sb.AppendLine("");
                sb.AppendLine("             AddEdit" + _table.Name + "(viewModel, CrudOperation.Add)");
                sb.AppendLine("             Return Json(\"\", JsonRequestBehavior.AllowGet)");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Same shape as the inline add action, but it passes CrudOperation.Update, so AddEdit
        /// loads the existing record by the key on the posted model.
        /// </summary>
        private void WriteListInlineUpdatePost(StringBuilder sb)
        {
            if (_controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' POST: /" + _table.Name + "/" + _viewNames.ListInline + "Update");
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function " + _viewNames.ListInline + "Update(model As " + _modelName + ") As ActionResult");
                sb.AppendLine("             Dim viewModel As " + _table.Name + "ViewModel = New " + _table.Name + "ViewModel()");
                sb.AppendLine("             viewModel." + _table.Name + MyConstants.WordModel + " = model");
                sb.AppendLine("");
                sb.AppendLine("             AddEdit" + _table.Name + "(viewModel, CrudOperation.Update)");
                sb.AppendLine("             Return Json(\"\", JsonRequestBehavior.AllowGet)");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// For each foreign key column whose foreign table is selected and has a single primary
        /// key, emits a list GET named view name plus column name. For example, a view name
        /// "MasterDetail" and column "CustomerID" yield the action "MasterDetailCustomerID". Only
        /// the MVC base gets these actions, and the name is reset per column.
        /// </summary>
        private void WriteListMasteDetailOrSub(StringBuilder sb, MVCGridViewType mvcGridViewType)
        {
            string action;

            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    action = string.Empty;

                    if (mvcGridViewType == MVCGridViewType.MasterDetailGrid)
                    {
                        action = _viewNames.ListMasterDetailGrid + col.Name;
                    }
                    else if (mvcGridViewType == MVCGridViewType.MasterDetailSubGrid)
                    {
                        action = _viewNames.ListMasterDetailSubGrid + col.Name;
                    }

                    if (_controllerBaseType == ControllerBaseType.ControllerBase) 
                    {
                        WriteListGet(sb, action, mvcGridViewType);
                    }
                }
            }
        }

        /// <summary>
        /// The unbound GET renders the view with a fresh model from GetUnboundViewModel.
        /// </summary>
        private void WriteUnboundGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.Unbound);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        Public Function " + _viewNames.Unbound + "() As ActionResult");
            sb.AppendLine("            Return View(GetUnboundViewModel())");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// The details GET shares its record-loading body with GetUpdateViewModel. Passing false
        /// keeps the function named after the details view and skips the Operation, controller and
        /// action assignments.
        /// </summary>
        private void WriteDetailsGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.RecordDetails + "/5");
            sb.AppendLine("        ''' </summary>");
            this.WriteUpdatePostAndDetailsBody(sb, false);
        }

        /// <summary>
        /// Unbound POST; MVC5 adds ValidateAntiForgeryToken. With a valid model, the full versions
        /// redirect to returnUrl only when Url.IsLocalUrl accepts it, otherwise to
        /// RedirectToAction("/"). Other versions go to Home/Index. An invalid model falls through
        /// and redisplays the view with a fresh unbound view model.
        /// </summary>
        private void WriteUnboundPost(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/" + _viewNames.Unbound);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");

            if (_appType == ApplicationType.ASPNETMVC5)
            {
                sb.AppendLine("        <ValidateAntiForgeryToken> _");
            }

            sb.AppendLine("        Public Function " + _viewNames.Unbound + "(viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
            sb.AppendLine("            If ModelState.IsValid Then");
            sb.AppendLine("                ' do something here before redirecting");
            sb.AppendLine("");

            if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
            {
                sb.AppendLine("                If Url.IsLocalUrl(returnUrl) Then");
                sb.AppendLine("                    Return Redirect(returnUrl)");
                sb.AppendLine("                Else");
                sb.AppendLine("                    Return RedirectToAction(\"/\")");
                sb.AppendLine("                End If");
            }
            else
            {
                sb.AppendLine("                Return RedirectToAction(\"Index\", \"Home\")");
            }

            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            ' if we got this far, something failed, redisplay form");
            sb.AppendLine("            Return View(GetUnboundViewModel())");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// The add GET returns the ActionResult from GetAddViewModel directly, so the same factory
        /// serves the first display and redisplays after a failed POST.
        /// </summary>
        private void WriteAddGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.AddRecord);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        Public Function " + _viewNames.AddRecord + "() As ActionResult");
            sb.AppendLine("            Return GetAddViewModel()");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// In the API form, Insert takes a &lt;Table&gt;Fields from the request body and returns
        /// AddEdit's HttpResponseMessage. In the MVC form, a valid model goes to AddEdit with Add
        /// and then redirects to a local returnUrl or to Index. Any exception becomes a model-level
        /// error with an empty key, and the form redisplays through GetAddViewModel with the
        /// message.
        /// </summary>
        private void WriteAddPost(StringBuilder sb)
        {
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Inserts/Adds/Creates a new record in the database");
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         ''' <param name=\"model\">Pass the " + _table.Name + MyConstants.WordModel + " here.  Arrives as " + _table.Name + "Fields which automatically strips the data annotations from the " + _table.Name + MyConstants.WordModel + ".</param>");
                sb.AppendLine("         ''' <returns>HttpResponseMessage</returns>");

                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function Insert(<FromBody> model As " + _table.Name + "Fields) As HttpResponseMessage");
                sb.AppendLine("             Return AddEdit" + _table.Name + "(model, CrudOperation.Add)");
                sb.AppendLine("         End Function");
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' POST: /" + _table.Name + "/" + _viewNames.AddRecord);
                sb.AppendLine("        ''' </summary>");
                sb.AppendLine("        <HttpPost()> _");

                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("        <ValidateAntiForgeryToken> _");
                }

                sb.AppendLine("        Public Function " + _viewNames.AddRecord + "(viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
                sb.AppendLine("            If ModelState.IsValid Then");
                sb.AppendLine("                Try");
                sb.AppendLine("                    ' add new record");
                sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, CrudOperation.Add)");
                sb.AppendLine("");
                sb.AppendLine("                    If Url.IsLocalUrl(returnUrl) Then");
                sb.AppendLine("                        Return Redirect(returnUrl)");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        Return RedirectToAction(\"Index\")");
                sb.AppendLine("                    End If");
                sb.AppendLine("                Catch ex As Exception");
                sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message)");
                sb.AppendLine("                End Try");
                sb.AppendLine("            End If");
                sb.AppendLine("");
                sb.AppendLine("            ' if we got this far, something failed, redisplay form");
                sb.AppendLine("            Return GetAddViewModel()");
                sb.AppendLine("        End Function");
            }
        }

        /// <summary>
        /// GetAddViewModel builds a view model with no model, Operation Add, the controller and
        /// action names for the form and the drop-down lists. The return URL is the referrer's path
        /// and query, or "Index" when there is no referrer. It returns View(viewModel), unlike
        /// GetViewModel, which returns the view model object.
        /// </summary>
        private void WriteGetAddViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetAddViewModel() As ActionResult");
            sb.AppendLine("            Dim viewModel As New " + _table.Name + MyConstants.WordViewModel + "()");
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = Nothing");
            sb.AppendLine("            viewModel.Operation = CrudOperation.Add");
            sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\"");
            sb.AppendLine("            viewModel.ViewActionName = \"" + _viewNames.AddRecord + "\"");

            this.WriteViewModelAssignments(sb);

            sb.AppendLine("");
            sb.AppendLine("            If Request.UrlReferrer IsNot Nothing Then");
            sb.AppendLine("                viewModel.ViewReturnUrl = Request.UrlReferrer.PathAndQuery");
            sb.AppendLine("            Else");
            sb.AppendLine("                viewModel.ViewReturnUrl = \"Index\"");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return View(viewModel)");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// With a composite key, the update GET takes one typed parameter per key column from
        /// GetCommaDelimitedPrimaryKeysAndType and forwards them with GetCommaDelimitedPrimaryKeys.
        /// A single key becomes a parameter named id of the first key's system type.
        /// </summary>
        private void WriteUpdateGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.UpdateRecord + "/5");
            sb.AppendLine("        ''' </summary>");

            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As ActionResult");
            }
            else
            {
                sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(id As " + _table.FirstPrimaryKeySystemType + ") As ActionResult");
            }

            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("            Return GetUpdateViewModel(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true) + ")");
            }
            else
            {
                sb.AppendLine("            Return GetUpdateViewModel(id)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Shared body for GetUpdateViewModel and the details GET. True names the function
        /// GetUpdateViewModel and sets Operation Update plus the controller and action names; false
        /// names it after the details view. Both load the record by key, copy every column into a
        /// new model, add drop-down data and set the referrer-based return URL.
        /// </summary>
        private void WriteUpdatePostAndDetailsBody(StringBuilder sb, bool isFromGetUpdateViewModel)
        {
            string action = _viewNames.RecordDetails;

            if (isFromGetUpdateViewModel)
            {
                action = "GetUpdateViewModel";
            }

            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("        Public Function " + action + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As ActionResult");
            }
            else
            {
                sb.AppendLine("        Public Function " + action + "(id As " + _table.FirstPrimaryKeySystemType + ") As ActionResult");
            }

            sb.AppendLine("            ' select a record by primary key(s)");
            // Composite keys call SelectByPrimaryKey with the same parameter list the function
            // declares, and a single key passes id.
            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _businessObjectName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true) + ")");
            }
            else
            {
                sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _businessObjectName + " = " + _businessObjectName + ".SelectByPrimaryKey(id)");
            }

            sb.AppendLine("");
            sb.AppendLine("            ' assign values to the model");
            sb.AppendLine("            Dim model As New " + _modelName + "()");

            // Each column is copied by name from the business object to the model, computed
            // columns included. The model type must therefore expose a settable property for every
            // column.
            foreach (Column col in _table.Columns)
            {
                sb.AppendLine("            model." + col.Name + " = " + _table.VariableObjName + "." + col.Name);
            }

            sb.AppendLine("");
            sb.AppendLine("            ' assign values to the view model");
            sb.AppendLine("            Dim viewModel As New " + _table.Name + MyConstants.WordViewModel + "()");
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = model");

            if (isFromGetUpdateViewModel)
            {
                sb.AppendLine("            viewModel.Operation = CrudOperation.Update");
                sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\"");
                sb.AppendLine("            viewModel.ViewActionName = \"" + _viewNames.UpdateRecord + "\"");
            }

            this.WriteViewModelAssignments(sb);
            sb.AppendLine("");
            sb.AppendLine("            If Request.UrlReferrer IsNot Nothing Then");
            sb.AppendLine("                viewModel.ViewReturnUrl = Request.UrlReferrer.PathAndQuery");
            sb.AppendLine("            Else");
            sb.AppendLine("                viewModel.ViewReturnUrl = \"Index\"");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return View(viewModel)");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// In the API form, Update takes a &lt;Table&gt;Fields from the body and calls AddEdit with
        /// Update. In the MVC form, the key parameters come before viewModel and returnUrl; success
        /// redirects like the add POST. On failure the form is rebuilt by GetUpdateViewModel from
        /// the same key values, not from the posted view model.
        /// </summary>
        private void WriteUpdatePost(StringBuilder sb)
        {
            sb.AppendLine("");

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Updates an existing record in the database by primary key.  Pass the primary key in the " + _table.Name + MyConstants.WordModel);
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         ''' <param name=\"model\">Pass the " + _table.Name + MyConstants.WordModel + " here.  Arrives as " + _table.Name + "Fields which automatically strips the data annotations from the " + _table.Name + MyConstants.WordModel + ".</param>");
                sb.AppendLine("         ''' <returns>HttpResponseMessage</returns>");

                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function Update(<FromBody> model As " + _table.Name + "Fields) As HttpResponseMessage");
                sb.AppendLine("             Return AddEdit" + _table.Name + "(model, CrudOperation.Update)");
                sb.AppendLine("         End Function");
            }
            else
            {
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' POST: /" + _table.Name + "/" + _viewNames.UpdateRecord + "/5");
                sb.AppendLine("        ''' </summary>");
                sb.AppendLine("        <HttpPost()> _");

                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("        <ValidateAntiForgeryToken> _");
                }

                if (_table.PrimaryKeyCount > 1)
                {
                    sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ", viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
                }
                else
                {
                    sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(id As " + _table.FirstPrimaryKeySystemType + ", viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
                }

                sb.AppendLine("            If ModelState.IsValid Then");
                sb.AppendLine("                Try");
                sb.AppendLine("                    ' update record");
                sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, CrudOperation.Update)");
                sb.AppendLine("");
                sb.AppendLine("                    If Url.IsLocalUrl(returnUrl) Then");
                sb.AppendLine("                        Return Redirect(returnUrl)");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        Return RedirectToAction(\"Index\")");
                sb.AppendLine("                    End If");
                sb.AppendLine("                Catch ex As Exception");
                sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message)");
                sb.AppendLine("                End Try");
                sb.AppendLine("            End If");
                sb.AppendLine("");
                sb.AppendLine("            ' if we got this far, something failed, redisplay form");

                // The redisplay call passes the keys in the same form the function received them:
                // the composite list or id.
                if (_table.PrimaryKeyCount > 1)
                {
                    sb.AppendLine("            Return GetUpdateViewModel(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true) + ")");
                }
                else
                {
                    sb.AppendLine("            Return GetUpdateViewModel(id)");
                }

                sb.AppendLine("        End Function");
            }
        }

        /// <summary>
        /// The blank line separates this member from the previous one; the shared body then writes
        /// GetUpdateViewModel with the update-only assignments.
        /// </summary>
        private void WriteGetUpdateViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            WriteUpdatePostAndDetailsBody(sb, true);
        }

        /// <summary>
        /// The API form of AddEdit is a Function taking &lt;Table&gt;Fields and returning
        /// HttpResponseMessage OK. The MVC form is a Sub taking the view model and extracting its
        /// model. The body either posts JSON to the Web API or uses the business object. Errors are
        /// not caught here, so exceptions reach the calling action, which turns them into model
        /// errors.
        /// </summary>
        private void WriteAddEdit(StringBuilder sb)
        {
            sb.AppendLine("");

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         Private Function AddEdit" + _table.Name + "(model As " + _table.Name + MyConstants.WordFields + ", operation As CrudOperation) As HttpResponseMessage");
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' GET: /" + _table.Name + "/AddEdit" + _table.Name);
                sb.AppendLine("        ''' </summary>");
                sb.AppendLine("        Private Sub AddEdit" + _table.Name + "(viewModel As " + _table.Name + MyConstants.WordViewModel + ", operation As CrudOperation)");
                sb.AppendLine("            Dim model As " + _modelName + " = viewModel." + _table.Name + MyConstants.WordModel);
            }

            // Only the MVC base with the Web API on posts JSON. The API base always takes the
            // business object branch because this condition requires ControllerBase.
            if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("             Dim serializedModel As String = JsonConvert.SerializeObject(model)");
                sb.AppendLine("");
                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                sb.AppendLine("                 Dim response As HttpResponseMessage");
                sb.AppendLine("");
                sb.AppendLine("                 If operation = CrudOperation.Add Then");
                // The model is serialized with JsonConvert and sent as UTF-8 application/json, and
                // the call blocks on Result. A non-success status throws with the status code,
                // reason phrase and request text.
                sb.AppendLine("                     response = client.PostAsync(\"api/" + _table.Name + "Api/Insert\", new StringContent(serializedModel, Encoding.UTF8, \"application/json\")).Result");
                sb.AppendLine("                 Else");
                sb.AppendLine("                     response = client.PostAsync(\"api/" + _table.Name + "Api/Update\", new StringContent(serializedModel, Encoding.UTF8, \"application/json\")).Result");
                sb.AppendLine("                 End If");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 End If");
                sb.AppendLine("             End Using");
            }
            else
            {
                // For Add, a new business object is created. For Update, the stored object is
                // loaded by the key values on the posted model, and the assignments below
                // overwrite its columns. Composite keys come from
                // GetCommaDelimitedModelDotPrimaryKeys.
                sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _businessObjectName);
                sb.AppendLine("");
                sb.AppendLine("             If operation = CrudOperation.Add Then");
                sb.AppendLine("                " + _table.VariableObjName + " = New " + _businessObjectName + "()");
                sb.AppendLine("             Else");
                
                if (_table.PrimaryKeyCount > 1)
                {
                    sb.AppendLine("                 " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedModelDotPrimaryKeys(_table) + ")");
                }
                else
                {
                    sb.AppendLine("                 " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(model." + _table.FirstPrimaryKeyName + ")");
                }

                sb.AppendLine("             End If");
                sb.AppendLine("");

                foreach (Column col in _table.Columns)
                {
                    // don't try to assign to the computed column
                    if (!col.IsComputed)
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = model." + col.Name);
                    }
                }

                sb.AppendLine("");
                // The same operation value picks Insert or Update, so the object loaded for Update
                // is saved with Update and a new one with Insert.
                sb.AppendLine("             If operation = CrudOperation.Add Then");
                sb.AppendLine("                  " + _table.VariableObjName + ".Insert()");
                sb.AppendLine("             Else");
                sb.AppendLine("                  " + _table.VariableObjName + ".Update()");
                sb.AppendLine("             End If");
            }

            // The API function returns 200 OK only after Insert or Update has returned; the MVC
            // Sub just ends.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("              Return Request.CreateResponse(HttpStatusCode.OK)");
                sb.AppendLine("          End Function");
            }
            else
            {
                sb.AppendLine("          End Sub");
            }
        }

        /// <summary>
        /// The key strings are prepared once for both forms. A single key gives the parameter "id
        /// As &lt;type&gt;" with argument "id". A composite key gives typed and plain lists from
        /// Functions and one param doc line per key column, named in camel style.
        /// </summary>
        private void WriteDeletePost(StringBuilder sb)
        {
            string delimitedPrimaryKeys = "id";
            string delimtedPrimaryKeysAndType = "id As " + _table.FirstPrimaryKeySystemType;
            StringBuilder sbPrimaryKeys = new StringBuilder();

            if (_table.PrimaryKeyCount > 1)
            {
                delimitedPrimaryKeys = Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true);
                delimtedPrimaryKeysAndType = Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB);

                foreach (Column pkCol in _table.PrimaryKeyColumns)
                {
                    sbPrimaryKeys.AppendLine("         ''' <param name=\"" + pkCol.NameCamelStyle + "\">" + pkCol.Name + "</param>");
                }
            }
            else
            {
                sbPrimaryKeys.AppendLine("         ''' <param name=\"id\">" + _table.FirstPrimaryKeyName + "</param>");
            }

            // The API Delete is marked HttpDelete, calls the business object's static Delete with
            // the key arguments and returns 200 OK.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Deletes an existing record by primary key");
                sb.AppendLine("         ''' </summary>");
                sb.Append(sbPrimaryKeys.ToString());
                sb.AppendLine("         ''' <returns>HttpResponseMessage</returns>");

                sb.AppendLine("         <HttpDelete> _");
                sb.AppendLine("         Public Function Delete(" + delimtedPrimaryKeysAndType + ") As HttpResponseMessage");
                sb.AppendLine("             " + _businessObjectName + ".Delete(" + delimitedPrimaryKeys + ")");
                sb.AppendLine("             Return Request.CreateResponse(HttpStatusCode.OK)");
                sb.AppendLine("         End Function");
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' POST: /" + _table.Name + "/Delete/5");
                sb.AppendLine("        ''' </summary>");
                sb.AppendLine("        <HttpPost()> _");

                // The MVC Delete is a POST whose viewModel and returnUrl parameters are not read
                // by either body; both bodies return Json(True).
                sb.AppendLine("        Public Function Delete(" + delimtedPrimaryKeysAndType + ", viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");

                if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
                {
                    // In Web API mode the key goes into the DELETE URL. A single key gives
                    // "api/<Table>Api/Delete/" & id, e.g. ".../Delete/5". Composite keys add "?"
                    // and the query string built by GetQueryStringDelimitedPrimaryKeys. A failing
                    // status throws.
                    string primaryKeyParameter = "id";
                    string primaryKeyQuestionMark = string.Empty;

                    if (_table.PrimaryKeyCount > 1)
                    {
                        // id=' + @id + '&id2=' + @id2;
                        primaryKeyParameter = Functions.GetQueryStringDelimitedPrimaryKeys(_table, Language.VB, null);
                        primaryKeyQuestionMark = "?";
                    }

                    sb.AppendLine("             Using client = New HttpClient()");
                    sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                    sb.AppendLine("                 Dim response As HttpResponseMessage = client.DeleteAsync(\"api/" + _table.Name + "Api/Delete/" + primaryKeyQuestionMark + "\" & " + primaryKeyParameter + ").Result");
                    sb.AppendLine("");
                    sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                    sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                    sb.AppendLine("                 End If");
                    sb.AppendLine("");
                    sb.AppendLine("                 Return Json(True)");
                    sb.AppendLine("             End Using");
                }
                else
                {
                    sb.AppendLine("            " + _businessObjectName + ".Delete(" + delimitedPrimaryKeys + ")");
                    sb.AppendLine("            Return Json(True)");
                }

                sb.AppendLine("        End Function");
            }
        }

        /// <summary>
        /// The list CRUD POST takes the submit button value: "Update" updates, and any other value,
        /// including Nothing, adds. Errors become model-level errors. Success and failure both
        /// return the same view, rebuilt with GetViewModel.
        /// </summary>
        private void WriteListCrudPost(StringBuilder sb, string action)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/" + action);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");
            sb.AppendLine("        Public Function " + action + "(inputSubmit As String, viewModel As " + _table.Name + MyConstants.WordViewModel + ") As ActionResult");
            sb.AppendLine("            If ModelState.IsValid Then");
            sb.AppendLine("                Dim operation As CrudOperation = CrudOperation.Add");
            sb.AppendLine("");
            sb.AppendLine("                If inputSubmit = \"Update\" Then");
            sb.AppendLine("                    operation = CrudOperation.Update");
            sb.AppendLine("                End If");
            sb.AppendLine("");
            sb.AppendLine("                Try");
            sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, operation)");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message)");
            sb.AppendLine("                End Try");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return View(GetViewModel())");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// For the full versions, the unbound view model clears the model, sets the controller name
        /// and takes the return URL from the referrer, defaulting to "/". Other versions get a bare
        /// view model.
        /// </summary>
        private void WriteGetUnboundViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetUnboundViewModel() As " + _table.Name + "ViewModel");
            sb.AppendLine("            Dim viewModel As " + _table.Name + MyConstants.WordViewModel + " = New " + _table.Name + MyConstants.WordViewModel + "()");
            
            if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
            {
                sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = Nothing");
                sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\"");
                sb.AppendLine("");
                sb.AppendLine("            If Request.UrlReferrer IsNot Nothing Then");
                sb.AppendLine("                viewModel.ViewReturnUrl = Request.UrlReferrer.PathAndQuery");
                sb.AppendLine("            Else");
                sb.AppendLine("                viewModel.ViewReturnUrl = \"/\"");
                sb.AppendLine("            End If");
            }

            sb.AppendLine("");
            sb.AppendLine("            Return viewModel");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Returns the view model object, not an ActionResult: the model is cleared and the
        /// foreign-key drop-down data is filled for the CRUD, Search and Inline list views.
        /// </summary>
        private void WriteGetViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetViewModel() As " + _table.Name + MyConstants.WordViewModel + "");
            sb.AppendLine("            Dim viewModel As New " + _table.Name + MyConstants.WordViewModel + "()");
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = Nothing");
            this.WriteViewModelAssignments(sb);
            sb.AppendLine("");
            sb.AppendLine("            Return viewModel");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// The action chooses the name suffix: "" gives none, "totals" gives WithTotals, "tooltip"
        /// gives WithTooltip, "groupedby" and "totalsgroupedby" give GroupedBy or TotalsGroupedBy
        /// plus the current column name, and "search" gives WithFilters with an extra filters
        /// parameter. The MVC base names the function GridData&lt;suffix&gt;. The API base names it
        /// SelectSkipTake&lt;suffix&gt;, and the search variant takes _search and nd first with an
        /// optional filters parameter.
        /// </summary>
        private void WriteGridData(StringBuilder sb, string action = "")
        {
            string camelCase = "";
            string parameters = "";

            if (action == "totals")
            {
                camelCase = "WithTotals";
            }
            else if (action == "tooltip")
            {
                camelCase = "WithTooltip";
            }
            else if (action == "groupedby")
            {
                // Reads _currentColumn, which WriteGridDataForGroupedBy sets; these two actions
                // work only when called from that loop.
                camelCase = "GroupedBy" + _currentColumn.Name;
            }
            else if (action == "totalsgroupedby")
            {
                camelCase = "TotalsGroupedBy" + _currentColumn.Name;
            }
            else if (action == "search")
            {
                camelCase = "WithFilters";
                parameters = ", filters As String";
            }

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                if (action == "search")
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Use in a JQGrid plugin.  Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression.");
                    sb.AppendLine("         ''' Also returns total pages, current page, and total records based on the search filters.");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         ''' <param name=\"_search\">true or false</param>");
                    sb.AppendLine("         ''' <param name=\"nd\">nd</param>");
                    sb.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                    sb.AppendLine("         ''' <param name=\"page\">Current page</param>");
                    sb.AppendLine("         ''' <param name=\"sidx\">Field to sort.  Can be an empty string.</param>");
                    sb.AppendLine("         ''' <param name=\"sord\">asc or an empty string = ascending.  desc = descending</param>");
                    sb.AppendLine("         ''' <param name=\"filters\">Optional.  Filters used in search</param>");
                    sb.AppendLine("         ''' <returns>Serialized " + _businessObjectName + " collection in json format for use in a JQGrid plugin</returns>");
                    sb.AppendLine("         <HttpGet> _");
                    sb.AppendLine("         Public Function SelectSkipTakeWithFilters(_search As String, nd As String, rows As Integer, page As Integer, sidx As String, sord  As String, Optional filters As String = \"\") As Object");
                }
                else
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Use in a JQGrid plugin.  Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression.");
                    sb.AppendLine("         ''' Also returns total pages, current page, and total records.");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         ''' <param name=\"sidx\">Field to sort.  Can be an empty string.</param>");
                    sb.AppendLine("         ''' <param name=\"sord\">asc or an empty string = ascending.  desc = descending</param>");
                    sb.AppendLine("         ''' <param name=\"page\">Current page</param>");
                    sb.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                    
                    if (!string.IsNullOrEmpty(parameters))
                    {
                        sb.AppendLine("         ''' <param name=\"filters\">Filters used in search</param>");
                    }
                    
                    sb.AppendLine("         ''' <returns>Serialized " + _businessObjectName + " collection in json format for use in a JQGrid plugin</returns>");
                    sb.AppendLine("         <HttpGet> _");
                    sb.AppendLine("         Public Function SelectSkipTake" + camelCase + "(sidx As String, sord As String, page As Integer, rows As Integer" + parameters + ") As Object");
                }
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' GET: /" + _table.Name + "/GridData" + camelCase);
                sb.AppendLine("        ''' </summary>");
                sb.AppendLine("        Public Function GridData" + camelCase + "(sidx As String, sord As String, page As Integer, rows As Integer" + parameters + ") As ActionResult");
            }

            // MVC5 pages in the database with a one-based startRowIndex: page 2 with 25 rows gives
            // 26. totalRecords is declared before the fetch and passed to SelectSkipAndTake, or
            // filled through GetFilteredData's ByRef parameter. Total pages round up, so 51
            // records at 25 rows give 3.
            if (_appType == ApplicationType.ASPNETMVC5)
            {
                // jqGrid grouping sends the group field ahead of the sort field. For example, with
                // DataTextField CompanyName, sidx "CompanyName asc, OrderDate" becomes
                // "OrderDate".
                if (action == "groupedby" || action == "totalsgroupedby")
                {
                    sb.AppendLine("             ' using a groupField in the jqgrid passes that field");
                    sb.AppendLine("             ' along with the field to sort, remove the groupField");
                    sb.AppendLine("             Dim groupBy As String = \"" + _currentFkTable.DataTextField + " asc, \"");
                    sb.AppendLine("             sidx = sidx.Replace(groupBy, \"\")");
                    sb.AppendLine("");
                }

                sb.AppendLine("             Dim totalRecords As Integer = 0");
                sb.AppendLine("             Dim startRowIndex As Integer = ((page * rows) - rows) + 1");

                if (action == "search")
                {
                    sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = Me.GetFilteredData(sidx, sord, filters, totalRecords, rows, startRowIndex, sidx + \" \" + sord)");
                }
                else
                {
                    sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, totalRecords, sidx + \" \" + sord)");
                }

                sb.AppendLine("             Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(rows)))");
            }
            else
            {
                // Other application types load the whole sorted set with SelectAll, or the
                // filtered set, and page in memory. pageIndex is page minus 1, so page 3 with 10
                // rows skips 20 and takes 10, and totalRecords is the count of the whole
                // collection.
                if (action == "search")
                {
                    sb.AppendLine("            Dim " + _table.VariableObjCollectionName + " As " + _businessObjectName + MyConstants.WordCollection + " = GetFilteredData(sidx, sord, filters)");
                }
                else
                {
                    sb.AppendLine("            Dim " + _table.VariableObjCollectionName + " As " + _businessObjectName + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectAll(sidx + \" \" + sord)");
                }

                sb.AppendLine("");
                sb.AppendLine("            Dim pageIndex As Integer = Convert.ToInt32(page) - 1");
                sb.AppendLine("            Dim pageSize As Integer = rows");
                sb.AppendLine("            Dim totalRecords As Integer = " + _table.VariableObjCollectionName + ".Count");
                sb.AppendLine("            Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(pageSize)))");
                sb.AppendLine("            Dim paged" + _table.Name + "Col = " + _table.VariableObjCollectionName + ".Skip(pageIndex * pageSize).Take(pageSize)");
            }

            // A Nothing collection short-circuits with an empty grid shape: the MVC base wraps the
            // string in Json with AllowGet, and the API base returns the string itself.
            if (_controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("             If " + _table.VariableObjCollectionName + " Is Nothing Then");
                sb.AppendLine("                 Return Json(\"{ total = 0, page = 0, records = 0, rows = null }\", JsonRequestBehavior.AllowGet)");
                sb.AppendLine("             End If");
            }
            else if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("             If " + _table.VariableObjCollectionName + " Is Nothing Then");
                sb.AppendLine("                 Return \"{ total = 0, page = 0, records = 0, rows = null }\"");
                sb.AppendLine("             End If");
            }

            // the tooltip action needs a different json format
            // so it is done in the else
            if (action != "tooltip")
            {
                // jsonData carries total, page, records and rows in the property names jqGrid
                // reads. The totals action inserts userdata before rows. For example, 95 records
                // at 10 rows give total 10.
                sb.AppendLine("");
                sb.AppendLine("            Dim jsonData = New With { _");
                sb.AppendLine("                .total = totalPages, _");
                sb.AppendLine("                .page = page, _");
                sb.AppendLine("                .records = totalRecords, _");

                if (action == "totals")
                {
                    WriteColumnTotals(sb);
                }

                // MVC5 projects the collection the database already paged; other types project the
                // in-memory page built above.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("                 .rows = (");
                    sb.AppendLine("                     From " + _table.VariableObjName + " In " + _table.VariableObjCollectionName);
                    sb.AppendLine("                     Select New With { _");
                }
                else
                {
                    sb.AppendLine("                .rows = (");
                    sb.AppendLine("                    From " + _table.VariableObjName + " In paged" + _table.Name + "Col _ ");
                    sb.AppendLine("                    Select New With { _");
                }

                // With a composite key, the row id concatenates the key values as strings with +.
                // For example, non-string keys OrderID and LineID give obj.OrderID.ToString() +
                // obj.LineID.ToString(). A single key uses the first primary key, and only table
                // generation emits an id.
                if (_table.PrimaryKeyCount > 1)
                {
                    int i = 1;
                    string compositeKey = string.Empty;
                    string convertToString = string.Empty;

                    foreach (Column pk in _table.PrimaryKeyColumns)
                    {
                        if (pk.SystemType.ToLower() != "string")
                        {
                            convertToString = ".ToString()";
                        }

                        compositeKey += _table.VariableObjName + "." + pk.Name + convertToString;

                        if (i < _table.PrimaryKeyCount)
                        {
                            compositeKey += " + ";
                        }

                        i++;
                    }

                    if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                    {
                        sb.AppendLine("                        .id = " + compositeKey + ", _");
                    }
                }
                else if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    sb.AppendLine("                        .id = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ", _");
                }

                sb.AppendLine("                        .cell = New String() { _");

                StringBuilder sbValues = new StringBuilder();

                // Cell rules are tested in order: nullable string foreign keys; any datetime,
                // shown with ToShortDateString and guarded by HasValue when nullable; other
                // nullable non-bit non-strings, with xml saved without formatting and the rest via
                // HasValue and ToString; remaining non-strings via ToString; strings as is. Cells
                // follow column order, which jqGrid matches to its columns by position.
                foreach (Column col in _table.Columns)
                {
                    if (col.IsNullable && col.IsForeignKey && col.IsStringField)
                    {
                        if (col.IsForeignKeyAndFKTableIsSelected)
                        {
                            sbValues.AppendLine("                             If(Not [String].IsNullOrEmpty(" + _table.VariableObjName + "." + col.Name + "), " + _table.VariableObjName + "." + col.Name + ", \"\"), _");
                        }
                        else
                        {
                            sbValues.AppendLine("                             " + _table.VariableObjName + "." + col.Name + ", _");
                        }
                    }
                    else if (col.SystemTypeNative.ToLower() == "datetime")
                    {
                        if (col.IsNullable)
                        {
                            sbValues.AppendLine("                             If(" + _table.VariableObjName + "." + col.Name + ".HasValue, " + _table.VariableObjName + "." + col.Name + ".Value.ToShortDateString(), \"\"), _");
                        }
                        else
                        {
                            sbValues.AppendLine("                             " + _table.VariableObjName + "." + col.Name + ".ToShortDateString(), _");
                        }
                    }
                    else if (col.IsNullable && col.SQLDataType != SQLType.bit && col.SystemTypeNative.ToLower() != "string")
                    {
                        if (col.SQLDataType == SQLType.xml)
                        {
                            sbValues.AppendLine("                             If(" + _table.VariableObjName + "." + col.Name + " IsNot Nothing, " + _table.VariableObjName + "." + col.Name + ".ToString(System.Xml.Linq.SaveOptions.DisableFormatting), \"\"), _");
                        }
                        else
                        {
                            sbValues.AppendLine("                             If(" + _table.VariableObjName + "." + col.Name + ".HasValue, " + _table.VariableObjName + "." + col.Name + ".Value.ToString(), \"\"), _");
                        }
                    }
                    else if (col.SystemTypeNative.ToLower() != "string")
                    {
                        sbValues.AppendLine("                             " + _table.VariableObjName + "." + col.Name + ".ToString(), _");
                    }
                    else
                    {
                        sbValues.AppendLine("                             " + _table.VariableObjName + "." + col.Name + ", _");
                    }
                }

                // The grouped variants append one extra cell at the end: the foreign table's
                // display field, read through the property named by _currentFkTableName. It gets
                // ToString when it is not a string and is empty when a nullable key is Nothing.
                if (action == "groupedby" || action == "totalsgroupedby")
                {
                    string toString = string.Empty;

                    if (_currentFkTable.DataTextFieldSystemType.ToLower() != "string")
                    {
                        toString = ".ToString()";
                    }

                    if (_currentColumn.IsNullable)
                    {
                        sbValues.AppendLine("                             If(" + _table.VariableObjName + "." + _currentColumn.Name + " Is Nothing, \"\", " + _table.VariableObjName + "." + _currentFkTableName + ".Value." + _currentFkTable.DataTextField + toString + "), _");
                    }
                    else
                    {
                        sbValues.AppendLine("                             " + _table.VariableObjName + "." + _currentFkTableName + ".Value." + _currentFkTable.DataTextField + toString + ", _");
                    }
                }

                sb.Append(Functions.RemoveTheVeryLastComma(sbValues.ToString()));

                sb.AppendLine("");
                sb.AppendLine("                        }");
                sb.AppendLine("                    } _");
                sb.AppendLine("               ).ToArray() _");
                sb.AppendLine("            }");
            }
            else
            {
                this.BuildDataForToolTip(sb);
            }

            sb.AppendLine("");

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("             Return jsonData");
            }
            else
            {
                sb.AppendLine("             Return Json(jsonData, JsonRequestBehavior.AllowGet)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// For each foreign key column whose foreign table is selected and has a single primary
        /// key, this sets the shared current-column fields. It then writes the grouped list GET
        /// (MVC base only) and, unless isWriteGridData is false, the matching GridData action. The
        /// action "totalsgroupedby" picks the totals view name and data variant; anything else
        /// picks the plain grouped ones.
        /// </summary>
        private void WriteGridDataForGroupedBy(StringBuilder sb, string action = "", bool isWriteGridData = true)
        {
            StringBuilder sbFkTables = new StringBuilder();
            int i = 0;
            string tempFkTable;

            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    tempFkTable = col.ForeignKeyTable.Name;

                    // if there is more than one foreign key to the same table
                    // it will be renamed appropriately.
                    if (sbFkTables.ToString().Contains(col.ForeignKeyTable.Name + ","))
                    {
                        // The counter is shared across all foreign tables. Columns referencing
                        // Customer, Customer, Address and Address name their properties Customer,
                        // Customer1, Address and Address2.
                        i++;
                        tempFkTable += i.ToString();
                    }

                    sbFkTables.Append(col.ForeignKeyTable.Name + ",");

                    // A self-reference appends the column name after any numeric suffix. For
                    // example, table Employee with foreign key ManagerID yields EmployeeManagerID.
                    if (_table.Name == col.ForeignKeyTable.Name)
                    {
                        tempFkTable += col.Name;
                    }

                    // These fields are set before the writes below read them, and the values from
                    // the last qualifying column stay in place after the loop.
                    _currentFkTableName = tempFkTable;
                    _currentFkTable = col.ForeignKeyTable;
                    _currentColumn = col;

                    if (action == "totalsgroupedby")
                    {
                        if (_controllerBaseType == ControllerBaseType.ControllerBase)
                        {
                            WriteListGet(sb, _viewNames.ListTotalsGroupedBy + _currentColumn.Name, MVCGridViewType.GroupedByWithTotals);
                        }

                        if (isWriteGridData)
                        {
                            WriteGridData(sb, "totalsgroupedby");
                        }
                    }
                    else
                    {
                        if (_controllerBaseType == ControllerBaseType.ControllerBase)
                        {
                            WriteListGet(sb, _viewNames.ListGroupedBy + _currentColumn.Name, MVCGridViewType.GroupedBy);
                        }

                        if (isWriteGridData)
                        {
                            WriteGridData(sb, "groupedby");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the tooltip row data. Each column gets one cell, and a foreign key to a selected
        /// single-key table gets a second cell. Then, for each such key, the foreign table's
        /// columns not already listed are added, with empty cells in their place when a nullable
        /// key is null. Finally the cells and the first primary key as row id are wrapped into the
        /// grid data object.
        /// </summary>
        private void BuildDataForToolTip(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("            // build rows for use by the jqgrid");
            sb.AppendLine("            List<JqGridRow> jqGridRows = new List<JqGridRow>();");
            sb.AppendLine("");
            sb.AppendLine("            foreach (var " + _table.VariableObjName + " in paged" + _table.Name + "Col)");
            sb.AppendLine("            {");
            sb.AppendLine("                List<string> cells = new List<string>();");
            sb.AppendLine("");

            string toString;

            foreach(Column col in _table.Columns)
            {
                toString = string.Empty;

                if (col.SystemTypeNative.ToLower() != "string")
                {
                    toString = ".ToString()";
                }

                // Every column name goes into _colModelNames before the foreign tables are walked,
                // so a foreign column sharing a name with a local column gets no tooltip cell.
                _colModelNames.Append(col.Name + ",");

                if (col.IsForeignKey)
                {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + col.Name + toString + ");  // hidden");
                        sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + col.Name + toString + ");  // tooltip");
                    }
                    else
                    {
                        sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + col.Name + toString + ");");
                    }
                }
                else
                {
                    sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + col.Name + toString + ");");
                }
            }

            StringBuilder sbFkTables = new StringBuilder();
            int i = 0;
            string tempFkTable;
            string whiteSpace;

            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    tempFkTable = col.ForeignKeyTable.Name;
                    whiteSpace = string.Empty;

                    // if there is more than one foreign key to the same table
                    // it will be renamed appropriately.
                    if (sbFkTables.ToString().Contains(col.ForeignKeyTable.Name + ","))
                    {
                        i++;
                        tempFkTable += i.ToString();
                    }

                    sbFkTables.Append(col.ForeignKeyTable.Name + ",");

                    // does the fk table name match the current table name?
                    // example: tblRoles.ParentRoleID
                    if (_table.Name == col.ForeignKeyTable.Name)
                    {
                        tempFkTable += col.Name;
                    }

                    sb.AppendLine("");

                    if (col.IsNullable)
                    {
                        whiteSpace = "    ";
                        sb.AppendLine("                if (" + _table.VariableObjName + "." + col.Name + " != null)");
                        sb.AppendLine("                {");
                    }

                    sb.AppendLine(whiteSpace + "                // values that will show up on the " + col.Name + " tooltip,");
                    sb.AppendLine(whiteSpace + "                // these values are hidden in the jqGrid");

                    // The same "Name," membership test is used in both the value and the
                    // empty-cell loops, so a null key adds exactly as many empty cells as a
                    // present key adds values.
                    foreach (Column fkCol in col.ForeignKeyTable.Columns)
                    {
                        if (!_colModelNames.ToString().Contains(fkCol.Name + ","))
                        {
                            toString = string.Empty;

                            if (fkCol.SystemTypeNative.ToLower() != "string")
                            {
                                toString = ".ToString()";
                            }

                            sb.AppendLine(whiteSpace + "                cells.Add(" + _table.VariableObjName + "." + tempFkTable + ".Value." + fkCol.Name + toString + ");");
                        }
                    }

                    if (col.IsNullable)
                    {
                        sb.AppendLine("                }");
                        sb.AppendLine("                else");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    // add empty cells for each of the foreign table columns");

                        foreach (Column fkCol in col.ForeignKeyTable.Columns)
                        {
                            if (!_colModelNames.ToString().Contains(fkCol.Name + ","))
                            {
                                sb.AppendLine("                    cells.Add(\"\");");
                            }
                        }

                        sb.AppendLine("                }");
                    }
                }
            }

            sb.AppendLine("");
            sb.AppendLine("                JqGridRow row = new JqGridRow();");
            sb.AppendLine("                row.id = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ";");
            sb.AppendLine("                row.cell = cells;");
            sb.AppendLine("");
            sb.AppendLine("                jqGridRows.Add(row);");
            sb.AppendLine("            }");
            sb.AppendLine("");
            sb.AppendLine("            JqGridData jsonData = new JqGridData();");
            sb.AppendLine("            jsonData.total = totalPages;");
            sb.AppendLine("            jsonData.page = page;");
            sb.AppendLine("            jsonData.records = totalRecords;");
            sb.AppendLine("            jsonData.rows = jqGridRows;");
            sb.AppendLine("");
        }

        /// <summary>
        /// Each decimal, money or smallmoney column becomes a userdata property holding the Sum of
        /// that column over the collection, as a string. For example, Price and Tax yield .userdata
        /// with .Price and .Tax. If there are no such columns, no userdata is written, and
        /// RemoveLastComma trims the trailing comma after the last entry.
        /// </summary>
        private void WriteColumnTotals(StringBuilder sb)
        {
            StringBuilder sbUserData = new StringBuilder();

            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    sbUserData.AppendLine("                    ." + col.Name + " = " + _table.VariableObjCollectionName + ".Select(Function(" + _table.LinqFromVariable + ") " + _table.LinqFromVariable + "." + col.Name + ").Sum().ToString(),");
                }
            }

            if (sbUserData.Length > 0)
            {
                sb.AppendLine("                .userdata = New With { _");
                sb.AppendLine(Functions.RemoveLastComma(sbUserData.ToString()));
                sb.AppendLine("                },");
            }
        }

        /// <summary>
        /// Writes one drop-down assignment per distinct foreign table, tracked in a comma list. For
        /// example, BillingCustomerID and ShippingCustomerID both referencing Customer yield a
        /// single Customer drop-down assignment, fetched through the business object's
        /// Select&lt;Table&gt;DropDownListData.
        /// </summary>
        private void WriteViewModelAssignments(StringBuilder sb)
        {
            StringBuilder sbFkTables = new StringBuilder();
            string fkTable;

            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    fkTable = col.ForeignKeyTableName + MyConstants.WordDropDownListData;
                    
                    if (!sbFkTables.ToString().Contains(fkTable + ","))
                    {
                        sb.AppendLine("            viewModel." + fkTable + " = " + MyConstants.WordBusinessObject + "." + col.ForeignKeyTableName + ".Select" + col.ForeignKeyTableName + "DropDownListData()");
                        sbFkTables.Append(fkTable + ",");
                    }
                }
            }
        }

        private void WriteGetFilteredData(StringBuilder sb)
        {
            sb.AppendLine("");
            // MVC5 pages through the database; the other application types page the whole
            // filtered collection in GridData, so they take only the filters
            bool isMvc5 = _appType == ApplicationType.ASPNETMVC5;
            // Both signatures must match the calls WriteGridData writes for the same application
            // type: seven arguments for MVC5, three otherwise.
            sb.AppendLine("        Private Function GetFilteredData(sidx As String, sord As String, filters As String" + (isMvc5 ? ", <Out()> ByRef totalRecords As Integer, rows As Integer, startRowIndex As Integer, sortExpression As String" : "") + ") As " + _table.Name + MyConstants.WordCollection + "");
            // A filter string that is empty or lacks "field", "op" or "data" falls through to the
            // unfiltered query at the end.
            sb.AppendLine("            If Not [String].IsNullOrEmpty(filters) Then");
            sb.AppendLine("                If (filters.Contains(\"field\") AndAlso  filters.Contains(\"op\") AndAlso  filters.Contains(\"data\")) Then");

            StringBuilder sbDeclare = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbIfs = new StringBuilder();

            int i = 0;

            // Binary and spatial columns are skipped. For every other column, sbDeclare collects
            // its variable name followed by ", ". A string column is declared as String.Empty and
            // a non-string one as Nullable with Nothing, and sbIfs matches the lowercase column
            // name.
            foreach (Column col in _table.Columns)
            {
                if (!col.IsBinaryOrSpatialDataType)
                {
                    sbDeclare.Append(col.NameCamelStyle + ", ");

                    if (col.SystemType.ToLower() == "string")
                    {
                        sbParameters.AppendLine("                    Dim " + col.NameCamelStyle + " As " + col.SystemType + " = String.Empty");

                        sbIfs.AppendLine("                        If item = \"" + col.NameLowerCase + "\" Then");
                        sbIfs.AppendLine("                            " + col.NameCamelStyle + " = data(ctr)");
                        sbIfs.AppendLine("                        End If");
                        sbIfs.AppendLine("");
                    }
                    else
                    {
                        sbParameters.AppendLine("                    Dim " + col.NameCamelStyle + " As System.Nullable(Of " + col.SystemType + ") = Nothing");

                        sbIfs.AppendLine("                        if item = \"" + col.NameLowerCase + "\" Then");

                        // time values go through TimeSpan.Parse, and datetimeoffset through
                        // Convert.ToDateTime wrapped in a DateTimeOffset. Every other type uses
                        // Convert.To<SystemTypeNative>, so that name has to be a valid Convert
                        // method suffix such as Int32 or Decimal.
                        if (col.SQLDataType == SQLType.time)
                        {
                            sbIfs.AppendLine("                            " + col.NameCamelStyle + " = TimeSpan.Parse(data(ctr))");
                        }
                        else if (col.SQLDataType == SQLType.datetimeoffset)
                        {
                            sbIfs.AppendLine("                            " + col.NameCamelStyle + " = New DateTimeOffset(Convert.ToDateTime(data(ctr)))");
                        }
                        else
                        {
                            sbIfs.AppendLine("                            " + col.NameCamelStyle + " = Convert.To" + col.SystemTypeNative + "(data(ctr))");
                        }

                        sbIfs.AppendLine("                        End If");
                        sbIfs.AppendLine("");
                    }

                    i++;
                }
            }

            // Example: {"groupOp":"AND","rules":[{"field":"Name","op":"cn","data":"Bob"}]} loses
            // its wrapper and becomes "field":"Name","op":"cn","data":"Bob". Splitting that on
            // commas gives field "name" from element 0 and data "bob" from element 2. Several
            // rules are first split on "},{".
            sb.AppendLine("                    filters = filters.Replace(\"{\"\"groupOp\"\":\"\"AND\"\",\"\"rules\"\":[{\", \"\")");
            sb.AppendLine("                    filters = filters.Replace(\"}]}\", \"\")");
            sb.AppendLine("");
            sb.AppendLine("                    Dim filterArray As String() = Regex.Split(filters, \"},{\")");
            sb.AppendLine("                    Dim fieldName As New List(Of String)()");
            sb.AppendLine("                    Dim data As New List(Of String)()");
            sb.AppendLine("                    Dim ctr As Integer = 0");

            sb.Append(sbParameters);

            sb.AppendLine("");
            sb.AppendLine("                    For Each filter As String In filterArray");
            sb.AppendLine("                        Dim fieldsArray As String() = Regex.Split(filter, \",\")");
            sb.AppendLine("                        fieldName.Add(fieldsArray(0).Replace(\"\"\"field\"\":\", \"\").Replace(\"\"\"\", \"\").ToLower().Trim())");
            // Names and values are both lowercased and stripped of quotes. The index-based lists
            // keep each rule's name and value aligned through ctr.
            sb.AppendLine("                        data.Add(fieldsArray(2).Replace(\"\"\"data\"\":\", \"\").Replace(\"\"\"\", \"\").ToLower().Trim())");
            sb.AppendLine("                    Next");
            sb.AppendLine("");
            sb.AppendLine("                    For Each item As String In fieldName");

            sb.Append(sbIfs);

            sb.AppendLine("                        ctr += 1");
            sb.AppendLine("                    Next");
            sb.AppendLine("");
            // MVC5 counts and fetches with the same dynamic arguments. The count call gets the
            // list with its trailing separator removed, while the select calls keep it because
            // paging or sort arguments follow.
            if (isMvc5)
            {
                sb.AppendLine("                    totalRecords = " + _businessObjectName + ".GetRecordCountDynamicWhere(" + Functions.RemoveLastComma(sbDeclare.ToString()) + ")");
                sb.AppendLine("                    Return " + _businessObjectName + ".SelectSkipAndTakeDynamicWhere(" + sbDeclare.ToString() + "rows, startRowIndex, sortExpression)");
            }
            else
            {
                sb.AppendLine("                    Return " + _businessObjectName + ".SelectAllDynamicWhere(" + sbDeclare.ToString() + "sidx + \" \" + sord)");
            }

            sb.AppendLine("                End If");
            sb.AppendLine("            End If");
            sb.AppendLine("");

            // Without usable filters, MVC5 counts all rows and fetches one page, and other types
            // return the whole sorted set.
            if (isMvc5)
            {
                sb.AppendLine("            totalRecords = " + _businessObjectName + ".GetRecordCount()");
                sb.AppendLine("            Return " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sortExpression)");
            }
            else
            {
                sb.AppendLine("            Return " + _businessObjectName + ".SelectAll(sidx + \" \" + sord)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Doubles single quotes before any lookup, so O'Brien becomes O''Brien. A Case is written
        /// only for non-key, non-foreign-key columns whose FieldType is not Default; every other
        /// name uses the Default case.
        /// </summary>
        private void WriteGetWhereValue(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetWhereValue(fieldName As String, data  As String) As Object");
            sb.AppendLine("            data = data.Replace(\"'\", \"''\")");
            sb.AppendLine("");
            sb.AppendLine("            Select Case fieldName");

            string fieldType;

            foreach (Column col in _table.Columns)
            {
                if (!col.IsPrimaryKey && !col.IsForeignKey)
                {
                    fieldType = Functions.GetFieldType(col);
                    
                    if (fieldType != "Default")
                    {
                        sb.AppendLine("                Case \"" + col.Name + "\"");
                        sb.AppendLine("                    Return Functions.GetWhereValue(fieldName, data, FieldType." + fieldType + ")");
                    }
                }
            }

            sb.AppendLine("                Case Else");
            sb.AppendLine("                    Return Functions.GetWhereValue(fieldName, data, FieldType.Default)");
            sb.AppendLine("            End Select");
            sb.AppendLine("        End Function");
        }

        private string GetWebApiForeignKeyViewAssignments()
        {
            StringBuilder sbFkTables = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            string fkTable;

            if (_table.ForeignKeyCount > 0)
            {
                foreach (Column col in _table.Columns)
                {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        fkTable = col.ForeignKeyTableName + MyConstants.WordDropDownListData;

                        if (!sbFkTables.ToString().Contains(fkTable + ","))
                        {
                            sb.AppendLine("             viewModel." + fkTable + " = Get" + col.ForeignKeyTable.Name + "DropDownListData()");
                            sbFkTables.Append(fkTable + ",");
                        }
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Emits GetModelByPrimaryKey, which calls GET "api/&lt;Table&gt;Api/SelectByPrimaryKey/".
        /// A single key appends the camel-style key variable after the slash; composite keys add
        /// "?" and a query string. The response is deserialized into the business object type and
        /// copied column by column into a new model, and a failing status throws.
        /// </summary>
        private void WriteGetModelByPrimaryKeyWebApiCall(StringBuilder sb)
        {
            StringBuilder sbValues = new StringBuilder();
            string primaryKeyVarDeclared = Functions.ConvertToCamel(_table.FirstPrimaryKeyName);
            string primaryKeyParameter = string.Empty;

            if (_table.PrimaryKeyCount > 1)
            {
                // &id=7&id2=5
                primaryKeyVarDeclared = Functions.GetQueryStringDelimitedPrimaryKeys(_table, Language.VB, null);
                primaryKeyParameter = "?";
            }

            foreach (Column col in _table.Columns)
            {
                sbValues.AppendLine("                     model." + col.Name + " = " + _table.VariableObjName + "." + col.Name);
            }

            sb.AppendLine("");
            sb.AppendLine("         Private Function GetModelByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyParametersWithSystemType(_table, Language.VB) + ") As " + _modelName);
            sb.AppendLine("             Dim model As " + _modelName + " = Nothing");
            sb.AppendLine("");
            sb.AppendLine("             Using client = New HttpClient()");
            sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
            sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + _table.Name + "Api/SelectByPrimaryKey/" + primaryKeyParameter + "\" & " + primaryKeyVarDeclared + ").Result");
            sb.AppendLine("");
            sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
            sb.AppendLine("                     throw new Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");

            sb.AppendLine("                 Else");
            sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
            sb.AppendLine("                     Dim " + _table.VariableObjName + " As " + _businessObjectName + " = JsonConvert.DeserializeObject(Of " + _businessObjectName + ")(responseBody)");
            sb.AppendLine("");

            sb.AppendLine("                     ' assign values to the model");
            sb.AppendLine("                     model = New " + _modelName + "()");
            sb.Append(sbValues.ToString());
            sb.AppendLine("                 End If");
            sb.AppendLine("             End Using");
            sb.AppendLine("");
            sb.AppendLine("             Return model");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Emits one Get&lt;ForeignTable&gt;DropDownListData function per distinct foreign table,
        /// deduplicated through a list separated by ", ". Each calls
        /// "api/&lt;ForeignTable&gt;Api/Select&lt;ForeignTable&gt;DropDownListData/", deserializes
        /// the body into the foreign table's collection and throws on a failing status.
        /// </summary>
        private void WriteGetDropDownListWebApiHttpClientCallsForFks(StringBuilder sb)
        {
            if (_table.ForeignKeyCount > 0)
            {
                StringBuilder sbFkTables = new StringBuilder();
                string fkTable;

                foreach (Column col in _table.Columns)
                {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        fkTable = col.ForeignKeyTableName + MyConstants.WordDropDownListData;

                        if (!sbFkTables.ToString().Contains(fkTable + ", "))
                        {
                            sbFkTables.Append(fkTable + ", ");

                            sb.AppendLine("");
                            sb.AppendLine("         Private Function Get" + col.ForeignKeyTable.Name + "DropDownListData() As " + col.ForeignKeyTable.Name + MyConstants.WordCollection + "");
                            sb.AppendLine("             Dim " + col.ForeignKeyTable.VariableObjCollectionName + " As " + col.ForeignKeyTable.Name + MyConstants.WordCollection + " = Nothing");
                            sb.AppendLine("");
                            sb.AppendLine("             Using client = New HttpClient()");
                            sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                            sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + col.ForeignKeyTable.Name + "Api/Select" + col.ForeignKeyTable.Name + "DropDownListData/\").Result");
                            sb.AppendLine("");
                            sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                            sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                            sb.AppendLine("                 Else");
                            sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
                            sb.AppendLine("                     " + col.ForeignKeyTable.VariableObjCollectionName + " = JsonConvert.DeserializeObject(Of " + col.ForeignKeyTable.Name + MyConstants.WordCollection + ")(responseBody)");
                            sb.AppendLine("                 End If");
                            sb.AppendLine("             End using");
                            sb.AppendLine("");
                            sb.AppendLine("             Return " + col.ForeignKeyTable.VariableObjCollectionName);
                            sb.AppendLine("         End Function");
                        }
                    }
                }
            }
        }
    }
}
