/*
 * Generates a Visual Basic source file of usage examples for one database table's business object,
 * and writes it to disk as soon as the object is constructed. The constructor stores the table
 * metadata and settings, then calls Generate. Generate builds the whole file in a single
 * StringBuilder: imports, a NotInheritable class with a private Sub New, then example Subs chosen
 * by the table's keys, the application type and the generation source. Most Write methods append
 * complete Subs. The select examples open a Sub and leave WriteSelectAllSharedExample to finish
 * and close it. Sample argument values come from GetSampleData, which can query the database for
 * the next integer key.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CodeGenAPI451;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Holds one table's settings for the life of the object. All output is produced during
    /// construction by the parameterized constructor, and each instance writes exactly one file.
    /// </summary>
    public class CodeExampleVB
    {
        /// <summary>
        /// Appended to the output file name, so the generated file is always saved as VB source.
        /// </summary>
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Passed to Functions.GetNoneKeywordVariableName so that generated local variable names
        /// are checked against VB keywords.
        /// </summary>
        private const Language _language = CodeGenAPI451.Enum.Language.VB;
        /// <summary>
        /// Access modifier of the generated class. It is written once into the class declaration
        /// line.
        /// </summary>
        private string _classAccessablity = "Public";
        /// <summary>
        /// Access modifier of every generated example Sub. Generate replaces it with "Public
        /// Shared" when _isTesting is set, so the examples can be called without an instance.
        /// </summary>
        private string _methodAccessablity = "Private";
        /// <summary>
        /// The table being described. Nearly every line of output reads its name, variable names,
        /// key columns and column list.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private string _nameSpace;
        /// <summary>
        /// Output folder, built as _path plus MyConstants.DirectoryExamples. The file name is
        /// appended to this string directly, so any separator must come from those two parts.
        /// </summary>
        private string _directory;
        private string _path;
        private TargetFramework _targetFramework;
        private bool _isTesting;
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Database access used only by GetSampleData, to look up the current highest integer
        /// primary key.
        /// </summary>
        private Dbase _dbase;
        /// <summary>
        /// Selects which imports, which UI controls (WinForms or web) and which paging examples are
        /// emitted.
        /// </summary>
        private ApplicationType _appType;

        /// <summary>
        /// Used in Imports lines in place of _nameSpace for MVC, MVC5 and WinForms projects, and
        /// for the web API Models import.
        /// </summary>
        private string _websiteName;
        /// <summary>
        /// When true, extra HTTP and JSON imports are written and the SelectAll example is reduced
        /// to a blank line.
        /// </summary>
        private bool _isUseWebApi;

        /// <summary>
        /// Leaves every field at its default and writes no file. Only the other constructor
        /// produces output.
        /// </summary>
        public CodeExampleVB()
        {
        }

        /// <summary>
        /// Copies all settings into fields and then generates and writes the file at once, so
        /// construction performs file I/O. Any exception from writing or from the sample key query
        /// propagates out of the constructor.
        /// </summary>
        public CodeExampleVB(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path, TargetFramework targetFramework, bool isTesting, string connectionString, DatabaseObjectToGenerateFrom generateFrom, ApplicationType appType = ApplicationType.ASPNET, string websiteName = "", bool isUseWebApi = false)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            // Example: a path ending in a separator plus the examples folder constant gives the
            // folder that receives the generated file.
            _directory = path + MyConstants.DirectoryExamples;
            _path = path;
            _targetFramework = targetFramework;
            _isTesting = isTesting;
            // The connection is only used later, when an integer primary key sample is needed for
            // Insert or Delete.
            _dbase = new Dbase(connectionString, _path);
            _generateFrom = generateFrom;
            _appType = appType;

            // Trimmed because the value is pasted straight into "Imports X.BusinessObject" and
            // "Imports X.Models". Stray spaces would produce a broken import.
            _websiteName = websiteName.Trim();
            _isUseWebApi = isUseWebApi;

            // Must run last: Generate reads every field assigned above.
            Generate();
        }

        /// <summary>
        /// Writes the complete example class for _table into its own file. The order of the Write
        /// calls fixes the order of the Subs in the output.
        /// </summary>
        private void Generate()
        {
            // Testing mode makes the example Subs Public Shared, so they can be invoked directly.
            // Otherwise they stay Private.
            if (_isTesting)
            {
                _classAccessablity = "Public";
                _methodAccessablity = "Public Shared";
            }

            // The file name is the directory, the table name, MyConstants.WordExample and ".vb".
            // StreamWriter replaces any existing file, and the using block flushes and closes it
            // even if building the text throws.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordExample + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                // MVC, MVC5 and WinForms projects keep their business objects under the website
                // name, while the other app types use the configured namespace.
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                    sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                else
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");

                // WinForms output gets the Forms import. Web output gets the WebControls import,
                // plus a commented-out Forms import for readers who reuse the code in a desktop
                // app.
                if (_appType == ApplicationType.WINFORMS)
                    sb.AppendLine("Imports System.Windows.Forms");
                else
                {
                    sb.AppendLine("Imports System.Web.UI.WebControls");
                    sb.AppendLine("' Imports System.Windows.Forms    ' Note: remove comment when using with windows forms");
                }

                // These imports match the HTTP client, configuration, Models and JSON types a web
                // API project would use.
                if (_isUseWebApi)
                {
                    sb.AppendLine("");
                    sb.AppendLine("' for use with web api");
                    sb.AppendLine("Imports System.Net.Http");
                    sb.AppendLine("Imports System.Configuration");
                    sb.AppendLine("Imports " + _websiteName + ".Models");
                    sb.AppendLine("Imports Newtonsoft.Json");
                    sb.AppendLine("Imports System.Text");
                }
                sb.AppendLine("");
                sb.AppendLine("''' <summary>");
                sb.AppendLine("''' These are data-centric code examples for the " + _table.Name + " _table.");
                sb.AppendLine("''' You can cut and paste the respective codes into your application");
                sb.AppendLine("''' by changing the sample values assigned from these examples.");
                sb.AppendLine("''' NOTE: This class contains private methods because they're");
                sb.AppendLine("''' not meant to be called by an outside client.  Each method contains");
                sb.AppendLine("''' code for the respective example being shown");
                sb.AppendLine("''' </summary>");
                // Example: table "Product" with testing off gives "Public NotInheritable Class
                // Product" followed by the WordExample constant.
                sb.AppendLine(_classAccessablity + " NotInheritable Class " + _table.Name + MyConstants.WordExample);

                sb.AppendLine("");
                // The private parameterless constructor in the generated class stops callers from
                // instantiating it.
                sb.AppendLine("    Private Sub New()");
                sb.AppendLine("    End Sub");

                // The full example set is generated only when generating from tables, stored
                // procedures or both. Any other source gets only the SelectAll example.
                if (_generateFrom == DatabaseObjectToGenerateFrom.TablesOrSPsOrMixed)
                {
                    WriteSelectAllExample(sb);
                    // A table made only of key columns has no data fields to show, so the
                    // lookup-by-key and update examples are skipped.
                    if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                        WriteSelectByPrimaryKeyExample(sb);
                    WriteCollectionByExample(sb);
                    // The drop-down example binds a single key value to each item, so it needs
                    // exactly one primary key and at least one non-key column.
                    if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                        WriteSelectDropDownListData(sb);
                    WriteInsertExample(sb);
                    if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                        WriteUpdateExample(sb);
                    WriteDeleteExample(sb);

                    // The record count, paging, totals and dynamic-where examples are only emitted
                    // for ASP.NET 4.5, MVC5 and WinForms targets.
                    if ((_appType == ApplicationType.ASPNET45) || (_appType == ApplicationType.ASPNETMVC5) || (_appType == ApplicationType.WINFORMS))
                        {
                            WriteGetRecordCountExample(sb);
                            WriteGetRecordByCountExample(sb);
                            WriteSelectSkipAndTakeExample(sb);
                            WriteSelectSkipAndTakeByExample(sb);

                            // Totals are only shown when the table has at least one money or
                            // decimal column. Otherwise SelectTotals would have no fields to list.
                            if (_table.IsContainsMoneyOrDecimalField)
                                WriteSelectTotalsExample(sb);
                            WriteSelectSkipAndTakeDynamicWhereExample(sb);
                        }
                }
                else
                {
                    WriteSelectAllExample(sb);
                }

                sb.AppendLine("End Class");

                // The entire text is written in one call after the class is closed, so the file
                // never receives partial content from this method.
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Emits a Sub that loads one record by its primary key values. If the record is found, the
        /// Sub reads every column into a typed local and shows any related-table lookups.
        /// </summary>
        private void WriteSelectByPrimaryKeyExample(StringBuilder sb)
        {
            string systemType;
            // For a single integer key this calls GetSampleData with Select, which returns the
            // column's sample data unchanged. The database is only consulted for Insert and
            // Delete.
            string samplePrimaryKeyValues = GetCommaDelimitedSampleValues(CrudOperation.Select);

                sb.AppendLine("");
                sb.AppendLine("    " + _methodAccessablity + " Sub SelectByPrimaryKey()");

            sb.AppendLine("        ' select a record by primary key(s)");
            // A freshly generated Guid is written only as a comment, to show the Parse syntax. It
            // differs on every run and does not refer to a stored record.
            if (_table.FirstPrimaryKeySystemType == "Guid")
                sb.AppendLine("        ' e.g. Guid.Parse(\"" + Guid.NewGuid().ToString() + "\")");
            sb.AppendLine("        Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectByPrimaryKey(" + samplePrimaryKeyValues + ")");
            sb.AppendLine("");

            sb.AppendLine("        If " + _table.VariableObjName + " IsNot Nothing Then");
            sb.AppendLine("            ' if record is found, a record is returned");
            // Each column becomes "Dim x As Type = obj.Column". GetNoneKeywordVariableName keeps
            // the camel-case name from colliding with a VB keyword.
            foreach (Column column in _table.Columns)
            {
                systemType = column.SystemType;
                sb.AppendLine("            Dim " + Functions.GetNoneKeywordVariableName(column.NameCamelStyle, _language) + " As " + systemType + " = " + _table.VariableObjName + "." + column.Name);
            }
            // Related-table snippets are written at the deeper indentation, inside the "If ...
            // IsNot Nothing" block.
            WriteRelatedTable(sb);
            sb.AppendLine("        End If");

            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Opens the SelectAll Sub and hands off to WriteSelectAllSharedExample. That method adds
        /// the sorting, binding and loop examples and writes End Sub.
        /// </summary>
        private void WriteSelectAllExample(StringBuilder sb)
        {
                sb.AppendLine("");

            // With web API enabled, only the blank line is written and no SelectAll Sub appears in
            // the output at all.
            if (_isUseWebApi)
                return;

            sb.AppendLine("    " + _methodAccessablity + " Sub SelectAll()");
            sb.AppendLine("        ' select all records");
            sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectAll()");

            WriteSelectAllSharedExample(sb);
        }

        /// <summary>
        /// Writes one "Select&lt;Table&gt;CollectionBy&lt;Column&gt;" Sub for each foreign key
        /// column, in column order. A table with no foreign keys gets none.
        /// </summary>
        private void WriteCollectionByExample(StringBuilder sb)
        {
            string columnValue = string.Empty;

            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // The sample value is produced as a VB expression for the key's type, for
                    // example "12" for an integer key without sample data.
                    columnValue = GetSampleData(column, CrudOperation.Select);

                    sb.AppendLine("");
                    sb.AppendLine("    ''' <summary>");
                    sb.AppendLine("    ''' Select all records by " + column.ForeignKeyTableName + ", related to column " + column.Name);
                    sb.AppendLine("    ''' </summary> ");
                    sb.AppendLine("    " + _methodAccessablity + " Sub Select" + _table.Name + "CollectionBy" + column.Name + "()");
                    sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".Select" + _table.Name + "CollectionBy" + column.Name + "(" + columnValue + ")");

                    // Closes the Sub opened above, after adding the shared collection examples.
                    WriteSelectAllSharedExample(sb);
                }
            }
        }

        /// <summary>
        /// Finishes a Sub that has already declared a collection variable. It adds optional
        /// sorting, grid binding and a loop that reads every column, then writes End Sub, so it
        /// must be called exactly once per opened Sub.
        /// </summary>
        private void WriteSelectAllSharedExample(StringBuilder sb)
        {
            string columnName = string.Empty;
            // Picks the first column in table order that is neither a primary key nor XML as the
            // sort field. Example: columns ID (key), Notes (xml), Name pick Name.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey && column.SQLDataType != SQLType.xml)
                {
                    columnName = column.Name;
                    break;
                }
            }

            // If every column is a key or XML, the sort and reverse examples are left out
            // entirely.
            if (!string.IsNullOrEmpty(columnName))
            {
                // ByX is a Comparison field of the business object for every framework, so it
                // is passed as it is (AddressOf takes only a method).
                sb.AppendLine("");
                sb.AppendLine("        ' Example 1:  you can optionally sort the collection in ascending order by your chosen field  ");
                sb.AppendLine("        " + _table.VariableObjCollectionName + ".Sort(" + _table.Name + ".By" + columnName + ")");
                sb.AppendLine("");
                sb.AppendLine("        ' Example 2:  to sort in descending order, add this line to the Sort code in Example 1");
                sb.AppendLine("        " + _table.VariableObjCollectionName + ".Reverse()");
            }

            sb.AppendLine("");
            // WinForms output binds a DataGridView, which needs no DataBind call. Web output binds
            // a GridView and calls DataBind.
            if (_appType == ApplicationType.WINFORMS)
            {
                sb.AppendLine("        ' Example 3:  assign to a DataGridView");
                sb.AppendLine("        Dim grid As DataGridView = New DataGridView()");
                sb.AppendLine("        grid.DataSource = " + _table.VariableObjCollectionName);
            }
            else
            {
                sb.AppendLine("        ' Example 3:  directly bind to a GridView");
                sb.AppendLine("        Dim grid As GridView = New GridView()");
                sb.AppendLine("        grid.DataSource = " + _table.VariableObjCollectionName);
                sb.AppendLine("        grid.DataBind()");
            }
            sb.AppendLine("");
            sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name);
            // The loop variable reuses the table's object variable name, so the column reads below
            // refer to each item in turn.
            sb.AppendLine("        For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);

            string systemType;
            foreach (Column column in _table.Columns)
            {
                systemType = column.SystemType;
                
                sb.AppendLine("            Dim " + Functions.GetNoneKeywordVariableName(column.NameCamelStyle, _language) + " As " + systemType + " = " + _table.VariableObjName + "." + column.Name);
            }
            // Related-table lookups are written inside the loop body, so each item shows how to
            // reach its parent record.
            WriteRelatedTable(sb);
            sb.AppendLine("        Next");

            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Emits a Sub that loads key and text pairs for list controls. For web output this is
        /// bound directly and also filled item by item. For WinForms the ComboBox binding is live
        /// and the loop version is commented out.
        /// </summary>
        private void WriteSelectDropDownListData(StringBuilder sb)
        {
            // columnValue ends up appended to the primary key expression and pkValue to the text
            // field expression. Each is dropped when its own value is already a String, so
            // ".ToString()" is only added to non-string values. Example: integer key with string
            // text field gives "obj.Name, obj.ProductID.ToString()".
            string columnValue = ".ToString()";
            string pkValue = ".ToString()";
            if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                columnValue = string.Empty;
            if (_table.DataTextFieldSystemType.ToLower() == "string")
                pkValue = string.Empty;

            sb.AppendLine("");
            sb.AppendLine("    ''' <summary>");
            sb.AppendLine("    ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a with a Drop Down List, Combo Box, Checked Box List, List View, List Box, etc");
            sb.AppendLine("    ''' </summary>");
            sb.AppendLine("    " + _methodAccessablity + " Sub Select" + _table.Name + MyConstants.WordDropDownListData + "()");
            sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.Name + ".Select" + _table.Name + MyConstants.WordDropDownListData + "()");
            sb.AppendLine("");

            // ValueMember and DisplayMember take property names as strings, so the key and text
            // field names are quoted.
            if (_appType == ApplicationType.WINFORMS)
            {
                sb.AppendLine("        ' Example 1:  directly bind to a combo box");
                sb.AppendLine("        Dim cbx1 As ComboBox = New ComboBox()");
                sb.AppendLine("        cbx1.ValueMember = \"" + _table.FirstPrimaryKeyName + "\"");
                sb.AppendLine("        cbx1.DisplayMember = \"" + _table.DataTextField + "\"");
                sb.AppendLine("        cbx1.DataSource = " + _table.VariableObjCollectionName);
            }
            else
            {
                sb.AppendLine("        ' Example 1:  directly bind to a drop down list");
                sb.AppendLine("        Dim ddl1 As DropDownList = New DropDownList()");
                sb.AppendLine("        ddl1.DataValueField = \"" + _table.FirstPrimaryKeyName + "\"");
                sb.AppendLine("        ddl1.DataTextField = \"" + _table.DataTextField + "\"");
                sb.AppendLine("        ddl1.DataSource = " + _table.VariableObjCollectionName);
                sb.AppendLine("        ddl1.DataBind()");
            }

            sb.AppendLine("");
            // For WinForms the loop example is written entirely as VB comments, because
            // DropDownList and ListItem come from the web imports that this branch does not emit.
            if (_appType == ApplicationType.WINFORMS)
            {
                sb.AppendLine("        ' Example 2:  add each item through a loop.  Web app example");
                sb.AppendLine("        ' Dim cbx2 As DropDownList = New DropDownList()");
                sb.AppendLine("");
                sb.AppendLine("        ' For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
                sb.AppendLine("        '     cbx2.Items.Add(New ListItem(" + _table.VariableObjName + "." + _table.DataTextField + pkValue + ", " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + columnValue + "))");
                sb.AppendLine("        ' Next");
            }
            else
            {
                sb.AppendLine("        ' Example 2:  add each item through a loop");
                sb.AppendLine("        Dim ddl2 As DropDownList = New DropDownList()");
                sb.AppendLine("");
                sb.AppendLine("        For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
                // ListItem is constructed with the text first and the value second, matching the
                // DataTextField then key order of the arguments.
                sb.AppendLine("            ddl2.Items.Add(new ListItem(" + _table.VariableObjName + "." + _table.DataTextField + pkValue + ", " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + columnValue + "))");
                sb.AppendLine("        Next");
                sb.AppendLine("");
                sb.AppendLine("        ' Example 3:  bind to a combo box.  Note: remove comment when using with windows forms");
                sb.AppendLine("        ' Dim cbx1 As ComboBox = New ComboBox()");
                sb.AppendLine("");
                sb.AppendLine("        ' For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
                sb.AppendLine("        '     cbx1.Items.Add(new ListItem(" + _table.VariableObjName + "." + _table.DataTextField + pkValue + ", " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + columnValue + "))");
                sb.AppendLine("        ' Next");
            }

            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Emits a Sub that fills a new object with sample values and calls Insert. With a single
        /// key, the returned new key is captured in a variable typed as that key.
        /// </summary>
        private void WriteInsertExample(StringBuilder sb)
        {
            string columnValue;

                sb.AppendLine("");
                sb.AppendLine("    " + _methodAccessablity + " Sub Insert()");

            sb.AppendLine("        ' first instantiate a new " + _table.Name);
            sb.AppendLine("        Dim " + _table.VariableObjName + " As New " + _table.Name + "()");
            sb.AppendLine("");
            sb.AppendLine("        ' assign values you want inserted");
            foreach (Column column in _table.Columns)
            {
                // Skips primary key columns marked IsPrimaryKeyUnique and assigns every other
                // column, so only keys without that flag get a sample value.
                if ((!column.IsPrimaryKey) || ((column.IsPrimaryKey) && (!column.IsPrimaryKeyUnique)))
                {
                    // For an integer primary key this uses the Insert path of GetSampleData, which
                    // reads the current highest key from the database and adds one.
                    columnValue = GetSampleData(column, CrudOperation.Insert);

                    sb.AppendLine("        " + _table.VariableObjName + "." + column.Name + " = " + columnValue);
                }
            }

            // With composite keys, Insert is shown without capturing a return value.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("");
                sb.AppendLine("        ' finally, insert a new record");
                sb.AppendLine("        ' the insert method returns the newly created primary key");
                sb.AppendLine("        Dim newlyCreatedPrimaryKey As " + _table.FirstPrimaryKeySystemType + " = " + _table.VariableObjName + ".Insert()");
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ' finally, insert a new record");
                sb.AppendLine("        " + _table.VariableObjName + ".Insert()");
            }

            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Emits a Sub that sets the existing key values first, then every non-key column, then
        /// calls Update. Key columns are listed separately so they come before the values being
        /// changed.
        /// </summary>
        private void WriteUpdateExample(StringBuilder sb)
        {
            string columnValue = string.Empty;
                sb.AppendLine("");
                sb.AppendLine("    " + _methodAccessablity + " Sub Update()");

            sb.AppendLine("        ' first instantiate a new " + _table.Name);
            sb.AppendLine("        Dim " + _table.VariableObjName + " As New " + _table.Name + "()");
            sb.AppendLine("");
            sb.AppendLine("        ' assign the existing primary key(s)");
            sb.AppendLine("        ' of the record you want updated");
            // Key columns use the Update operation. For Guid keys with sample data this produces a
            // Guid parsed from the sample rather than a new one.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (column.SystemType == "Guid")
                    sb.AppendLine("        ' e.g. Guid.Parse(\"" + Guid.NewGuid().ToString() + "\")");
                columnValue = GetSampleData(column, CrudOperation.Update);

                sb.AppendLine("        " + _table.VariableObjName + "." + column.Name + " = " + columnValue);
            }

            sb.AppendLine("");
            sb.AppendLine("        ' assign values you want updated");
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    // Non-key values use CrudOperation.None, so a non-key Guid column gets
                    // Guid.NewGuid().
                    columnValue = GetSampleData(column, CrudOperation.None);

                    sb.AppendLine("        " + _table.VariableObjName + "." + column.Name + " = " + columnValue);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        ' finally, update an existing record");
            sb.AppendLine("        " + _table.VariableObjName + ".Update()");

            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Emits a Sub that calls the shared Delete method with sample values for all primary key
        /// columns, in key order.
        /// </summary>
        private void WriteDeleteExample(StringBuilder sb)
        {
            // For an integer key this runs the same database lookup as Insert, so the sample is
            // the current highest key plus one.
            string samplePrimaryKeyValues = GetCommaDelimitedSampleValues(CrudOperation.Delete);

                sb.AppendLine("");
                sb.AppendLine("    " + _methodAccessablity + " Sub Delete()");

            sb.AppendLine("        ' delete a record by primary key");
            if (_table.FirstPrimaryKeySystemType == "Guid")
                sb.AppendLine("        ' e.g. Guid.Parse(\"" + Guid.NewGuid().ToString() + "\")");
            sb.AppendLine("        " + _table.Name + ".Delete(" + samplePrimaryKeyValues + ")");

            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Emits a Sub that reads the total record count into an Integer.
        /// </summary>
        private void WriteGetRecordCountExample(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("    ''' <summary>");
            sb.AppendLine("    ''' Shows how to get the total number of records");
            sb.AppendLine("    ''' </summary>");
            sb.AppendLine("    " + _methodAccessablity + " Sub GetRecordCount()");
            sb.AppendLine("        ' get the total number of records in the " + _table.Name + " table");
            sb.AppendLine("        Dim totalRecordCount As Integer = " + _table.Name + ".GetRecordCount()");
            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Writes one GetRecordCountBy&lt;Column&gt; Sub for each foreign key column. The sample
        /// value appears both in a hint comment and as the argument.
        /// </summary>
        private void WriteGetRecordByCountExample(StringBuilder sb)
        {
            string columnValue;
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    columnValue = GetSampleData(column, CrudOperation.Select);
                    sb.AppendLine("");
                    sb.AppendLine("    ''' <summary>");
                    sb.AppendLine("    ''' Shows how to get the total number of records by " + column.Name);
                    sb.AppendLine("    ''' </summary>");
                    sb.AppendLine("    " + _methodAccessablity + " Sub GetRecordCountBy" + column.Name + "()");
                    sb.AppendLine("        ' get the total number of records in the " + _table.Name + " table by " + column.Name);
                    sb.AppendLine("        ' " + columnValue + " here is just a sample " + column.Name + " change the value as you see fit");
                    sb.AppendLine("        Dim totalRecordCount As Integer = " + _table.Name + ".GetRecordCountBy" + column.Name + "(" + columnValue + ")");
                    sb.AppendLine("    End Sub");
                }
            }
        }

        /// <summary>
        /// Emits a paging Sub that shows the two SelectSkipAndTake overloads, with and without the
        /// total count. The sort field is always the first primary key.
        /// </summary>
        private void WriteSelectSkipAndTakeExample(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("    ''' <summary>");
            sb.AppendLine("    ''' Shows how to get a specific number of sorted records, starting from an index.  The total number of records are also retrieved when using the SelectSkipAndTake() method.");
            sb.AppendLine("    ''' For example, if ther are 200 records (totalRecordCount), take only 10 records (numberOfRecordsToRetrieve), starting from the first index (startRetrievalFromRecordIndex = 0)");
            sb.AppendLine("    ''' The example below uses some variables, here are their definitions:");
            sb.AppendLine("    ''' totalRecordCount - total number of records if you were to retrieve everything");
            sb.AppendLine("    ''' startRetrievalFromRecordIndex - the index to start taking records from. Zero (0) E.g. If you want to skip the first 20 records, then assign 19 here.");
            sb.AppendLine("    ''' numberOfRecordsToRetrieve - take n records starting from the startRetrievalFromRecordIndex");
            sb.AppendLine("    ''' sortBy - to sort in Ascending order by Field Name, just assign just the Field Name, do not pass 'asc'");
            sb.AppendLine("    ''' sortBy - to sort in Descending order by Field Name, use the Field Name, a space and the word 'desc'");
            sb.AppendLine("    ''' </summary>");
            sb.AppendLine("    " + _methodAccessablity + " Sub SelectSkipAndTake()");
            sb.AppendLine("        Dim totalRecordCount As Integer");
            sb.AppendLine("        Dim startRetrievalFromRecordIndex As Integer = 0");
            sb.AppendLine("        Dim numberOfRecordsToRetrieve As Integer = 10");
            sb.AppendLine("        Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + "\"");
            sb.AppendLine("        ' Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + " desc\"");
            sb.AppendLine("");
            sb.AppendLine("        ' 1. select a specific number of sorted records starting from the index you specify with totalRecordCount");
            // The overload with totalRecordCount takes it as the third argument, after the count
            // and start index and before sortBy.
            sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTake(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, totalRecordCount, sortBy)");
            sb.AppendLine("");
            sb.AppendLine("        ' 2. or you can also select a specific number of sorted records starting from the index you specify Without the totalRecordCount");
            sb.AppendLine("        Dim " + _table.VariableObjCollectionName + "2 As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTake(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, sortBy)");
            sb.AppendLine("");
            sb.AppendLine("        ' to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
            sb.AppendLine("        ' No need for Examples 1 and 2 because the Collection here is already sorted");
            sb.AppendLine("        ' Example 3:  directly bind to a GridView");
            sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Writes a paging Sub for each foreign key column, filtering by that column's sample value
        /// as the last argument.
        /// </summary>
        private void WriteSelectSkipAndTakeByExample(StringBuilder sb)
        {
            string columnValue;
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    columnValue = GetSampleData(column, CrudOperation.Select);
                    sb.AppendLine("");
                    sb.AppendLine("    ''' <summary>");
                    sb.AppendLine("    ''' Shows how to get a specific number of sorted records, starting from an index by the related Field Name.  The total number of records are also retrieved when using the SelectSkipAndTake() method.");
                    sb.AppendLine("    ''' For example, if ther are 200 records (totalRecordCount), take only 10 records (numberOfRecordsToRetrieve), starting from the first index (startRetrievalFromRecordIndex = 0)");
                    sb.AppendLine("    ''' The example below uses some variables, here are their definitions:");
                    sb.AppendLine("    ''' totalRecordCount - total number of records if you were to retrieve everything");
                    sb.AppendLine("    ''' startRetrievalFromRecordIndex - the index to start taking records from. Zero (0) E.g. If you want to skip the first 20 records, then assign 19 here.");
                    sb.AppendLine("    ''' numberOfRecordsToRetrieve - take n records starting from the startRetrievalFromRecordIndex");
                    sb.AppendLine("    ''' sortBy - to sort in Ascending order by Field Name, just assign just the Field Name, do not pass 'asc'");
                    sb.AppendLine("    ''' sortBy - to sort in Descending order by Field Name, use the Field Name, a space and the word 'desc'");
                    sb.AppendLine("    ''' </summary>");
                    sb.AppendLine("    " + _methodAccessablity + " Sub SelectSkipAndTakeBy" + column.Name + "()");
                    sb.AppendLine("        Dim totalRecordCount As Integer");
                    sb.AppendLine("        Dim startRetrievalFromRecordIndex As Integer = 0");
                    sb.AppendLine("        Dim numberOfRecordsToRetrieve As Integer = 10");
                    sb.AppendLine("        Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + "\"");
                    sb.AppendLine("        ' Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + " desc\"");
                    sb.AppendLine("");
                    sb.AppendLine("        ' 1. select a specific number of sorted records with a " + column.Name + " = " + columnValue);
                    sb.AppendLine("        ' starting from the index you specify with totalRecordCount");
                    sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTakeBy" + column.Name + "(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, totalRecordCount, sortBy, " + columnValue + ")");
                    sb.AppendLine("");
                    sb.AppendLine("        ' to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
                    sb.AppendLine("        ' No need for Examples 1 and 2 because the Collection here is already sorted");
                    sb.AppendLine("        ' Example 3:  directly bind to a GridView");
                    sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
                    sb.AppendLine("    End Sub");
                }
            }
        }

        /// <summary>
        /// Emits a Sub that loads a totals object and reads one Decimal total per money-type
        /// column.
        /// </summary>
        private void WriteSelectTotalsExample(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("    ''' <summary>");
            sb.AppendLine("    ''' Shows how to get fields with Totals");
            sb.AppendLine("    ''' </summary>");
            sb.AppendLine("    " + _methodAccessablity + " Sub SelectTotals()");
            sb.AppendLine("        ' get all fields with totals for the " + _table.Name + " table");
            sb.AppendLine("        Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectTotals()");
            sb.AppendLine("");
            sb.AppendLine("        ' assign each field with a total");
            foreach (Column column in _table.Columns)
            {
                // Only decimal, money and smallmoney columns get a "<camel>Total" line, read from
                // the "<Column>Total" property.
                if ((column.SQLDataType == SQLType.decimalnumber) || (column.SQLDataType == SQLType.money) || (column.SQLDataType == SQLType.smallmoney))
                    sb.AppendLine("        Dim " + column.NameCamelStyle + "Total As Decimal = " + _table.VariableObjName + "." + column.Name + "Total");
            }
            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Emits a paging Sub with one search variable per column. Binary and spatial columns are
        /// excluded, because they are skipped in both the declarations and the call arguments.
        /// </summary>
        private void WriteSelectSkipAndTakeDynamicWhereExample(StringBuilder sb)
        {
            StringBuilder searchParamsAssigned = new StringBuilder();
            StringBuilder searchParamsSent = new StringBuilder();

            // Declarations list primary key columns first, then non-key columns. Each line comes
            // ready-made from VariableFieldAssignmentClearValues.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                    searchParamsAssigned.AppendLine("        " + column.VariableFieldAssignmentClearValues);
            }
            foreach (Column column in _table.Columns)
            {
                if ((!column.IsPrimaryKey) && (!column.IsBinaryOrSpatialDataType))
                    searchParamsAssigned.AppendLine("        " + column.VariableFieldAssignmentClearValues);
            }

            // The argument list follows the table's column order, and each entry ends in ", " so
            // it runs straight into numberOfRecordsToRetrieve in the call.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    // When a column is named like its table (case-insensitive), its argument gets
                    // a "1" suffix. Example: table Category, column Category sends "category1, ".
                    // The declaration lines must use the same name.
                    if (column.Name.ToLower() == _table.Name.ToLower())
                        searchParamsSent.Append(column.NameCamelStyle + "1, ");
                    else
                        searchParamsSent.Append(column.NameCamelStyle + ", ");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("    ''' <summary>");
            sb.AppendLine("    ''' Shows how to get a specific number of sorted records, starting from an index, based on Search Parameters.  The number of records are also retrieved.");
            sb.AppendLine("    ''' </summary>");
            sb.AppendLine("    " + _methodAccessablity + " Sub SelectSkipAndTakeDynamicWhere()");
            sb.AppendLine("        Dim totalRecordCount As Integer");
            sb.AppendLine("        Dim startRetrievalFromRecordIndex As Integer = 0");
            sb.AppendLine("        Dim numberOfRecordsToRetrieve As Integer = 10");
            sb.AppendLine("        Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + "\"");
            sb.AppendLine("        ' Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + " desc\"");
            sb.AppendLine("");
            sb.AppendLine("        ' search parameters, everything is nullable, only items being searched for should be filled");
            sb.AppendLine("        ' note: fields with String type uses a LIKE search, everything else uses an exact match");
            sb.AppendLine("        ' also, every field you're searching for uses the AND operator");
            sb.AppendLine("        ' e.g. Dim productID As Integer? = 1, Dim productName As String = \"ch\"");
            sb.AppendLine("        ' will translate to: SELECT....WHERE productID = 1 AND productName LIKE '%ch%'");
            sb.AppendLine(searchParamsAssigned.ToString());
            sb.AppendLine("        ' 1. select a specific number of sorted records starting from the index you specify with totalRecordCount based on Search Parameters");
            // The search arguments come first, then the paging arguments. A table whose columns
            // are all binary or spatial sends only the paging arguments.
            sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTakeDynamicWhere(" + searchParamsSent + "numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, totalRecordCount, sortBy)");
            sb.AppendLine("");
            sb.AppendLine("        ' to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
            sb.AppendLine("        ' No need for Examples 1 and 2 because the Collection here is already sorted");
            sb.AppendLine("        ' Example 3:  directly bind to a GridView");
            sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
            sb.AppendLine("    End Sub");
        }

        /// <summary>
        /// Builds a VB argument list of sample values for all primary key columns, using the given
        /// operation for each value.
        /// </summary>
        private string GetCommaDelimitedSampleValues(CrudOperation operation)
        {
            StringBuilder sb = new StringBuilder();
            string fkColumnValue;

            foreach (Column column in _table.PrimaryKeyColumns)
            {
                fkColumnValue = GetSampleData(column, operation);
                // Each value is appended with ", " and a line break. Example: keys with values 12
                // and "abc" produce "12, " and "\"abc\", " on separate lines.
                sb.AppendLine(fkColumnValue + ", ");
            }

            // Removes only the last comma. In the example this gives "12, " then "\"abc\" " on
            // separate lines. With no primary key columns, LastIndexOf returns -1 and
            // StringBuilder.Replace throws ArgumentOutOfRangeException, so at least one key column
            // is required.
            sb.Replace(",", "", sb.ToString().LastIndexOf(","), 1);

            // Trim strips the trailing space and line break. Line breaks between multiple key
            // values stay inside the argument list.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Turns a column's sample data into a VB expression of the column's type. Columns without
        /// sample data fall back to fixed constants. Types not matched here produce "Nothing".
        /// </summary>
        private string GetSampleData(Column column, CrudOperation operation)
        {
            // Null or empty sample data delegates entirely to GetConstantValueByType, so the
            // database lookup below never runs for such columns.
            if (string.IsNullOrEmpty(column.SampleData))
                return GetConstantValueByType(column, operation);

            // XML string columns ignore their sample data and always get the same fixed XML
            // literal.
            if ((column.SystemType.ToLower() == "string") && (column.SQLDataType == SQLType.xml))
                return "\"<root><name>Your Name</name></root>\"";
            else if (column.SystemType.ToLower() == "string")
            {
                // The sample is trimmed, line breaks become spaces and each double quote is
                // doubled, as VB string literals require. Example: He said "hi" becomes "He said
                // ""hi""".
                return "\"" + column.SampleData.Trim().Replace(Environment.NewLine, " ").Replace("\"", "\"\"") + "\"";
            }
            else if (column.SystemType == "Date")
                return "DateTime.Now";
            else if (column.SystemType == "TimeSpan")
                return "DateTime.Parse(\"23:59:59\").TimeOfDay";
            else if (column.SystemType == "DateTimeOffset")
                return "DateTimeOffset.Parse(\"1666-09-02 1:00:00+0\")";
            else if (column.SystemType == "Integer" || column.SystemType == "Long" || column.SystemType == "Short" || column.SystemType == "Byte")
            {
                // Only integer-type primary keys of tables that also have data columns can get a
                // computed value. All other integer columns return their sample data as is.
                if (column.IsPrimaryKey && !_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    // For Insert and Delete, the sample is replaced by the highest existing key
                    // plus one, read from the database.
                    if (operation == CrudOperation.Insert || operation == CrudOperation.Delete)
                    {
                        // Closing brackets are doubled so that names containing "]" stay valid
                        // inside the bracketed SQL identifiers.
                        string columnNameEscaped = column.NameOriginal.Replace("]", "]]");
                        // Example: owner dbo, table Product, column ProductID gives Select Top 1
                        // [ProductID] From [dbo].[Product] Order By [ProductID] Desc.
                        StringBuilder sql = new StringBuilder("Select Top 1 [" + columnNameEscaped + "] From [" + column.TableOwnerOriginal.Replace("]", "]]") + "].[" + column.TableNameOriginal.Replace("]", "]]") + "] Order By [" + columnNameEscaped + "] Desc ");
                        // This runs a live query each time an Insert or Delete sample is built for
                        // such a key, so generation needs a reachable database for these tables.
                        DataSet ds = _dbase.GetDataSet(sql.ToString(), true);
                        if (ds != null)
                        {
                            // Example: a highest key of 57 returns "58". An empty table falls back
                            // to the column's sample data.
                            if (ds.Tables[0].Rows.Count > 0)
                                return Convert.ToString(Convert.ToInt64(ds.Tables[0].Rows[0][column.NameOriginal]) + 1);
                            else
                                return column.SampleData;
                        }
                        else
                            return column.SampleData;
                    }
                    else
                        return column.SampleData;
                }
                else
                    return column.SampleData;
            }
            else if (column.SystemType == "Double")
                return column.SampleData;
            else if (column.SystemType == "Single")
                return column.SampleData;
            else if (column.SystemType == "Boolean")
            {
                // Only the sample text "1" maps to true. Any other sample, such as "0" or "True",
                // yields false.
                if (column.SampleData == "1")
                    return "true";
                else
                    return "false";
            }
            else if (column.SystemType == "Decimal")
                return "Convert.ToDecimal(" + column.SampleData + ")";
            else if (column.SystemType == "System.Xml.Linq.XElement")
                return "System.Xml.Linq.XElement.Parse(\"<root><name>Your Name</name></root>\")";
            else if (column.SystemType == "Guid")
            {
                // For lookups, updates and deletes the Guid sample is parsed from the sample text.
                // Only the target framework enum's default value gets Guid.Parse, and every other
                // framework gets the Guid constructor.
                if (operation == CrudOperation.Select || operation == CrudOperation.Update || operation == CrudOperation.Delete)
                {
                    if (_targetFramework == default(TargetFramework))
                        return "Guid.Parse(\"" + column.SampleData + "\")";
                    else
                        return "new Guid(\"" + column.SampleData + "\")";
                }
                // Inserts, and the None operation used for updated values, get a brand new Guid
                // instead of the sample.
                return "Guid.NewGuid()";
            }

            // Any system type not matched above, for example a byte array, becomes VB's Nothing.
            return "Nothing";
        }

        /// <summary>
        /// Supplies fixed sample expressions by system type when a column has no sample data.
        /// Integer-type keys here get the constant 12 with no database lookup.
        /// </summary>
        private string GetConstantValueByType(Column column, CrudOperation operation)
        {
            if ((column.SystemType.ToLower() == "string") && (column.SQLDataType == SQLType.xml))
                return "\"<root><name>Your Name</name></root>\"";
            else if (column.SystemType.ToLower() == "string")
                return "\"abc\"";
            else if (column.SystemType == "Date")
                return "DateTime.Now";
            else if (column.SystemType == "TimeSpan")
                return "DateTime.Parse(\"23:59:59\").TimeOfDay";
            else if (column.SystemType == "DateTimeOffset")
                return "DateTimeOffset.Parse(\"1666-09-02 1:00:00+0\")";
            else if (column.SystemType == "Integer" || column.SystemType == "Long" || column.SystemType == "Short" || column.SystemType == "Byte")
                return "12";
            else if (column.SystemType == "Double")
                return "9.4";
            else if (column.SystemType == "Single")
                return "2";
            else if (column.SystemType == "Boolean")
                return "True";
            else if (column.SystemType == "Decimal")
                return "52.4";
            else if (column.SystemType == "System.Xml.Linq.XElement")
                return "System.Xml.Linq.XElement.Parse(\"<root><name>Your Name</name></root>\")";
            else if (column.SystemType == "Guid")
            {
                // With no sample Guid available, lookups write a Parse call or constructor call on
                // an empty string for the user to fill in. The Guid constructor is used only for
                // DotNetFramework20.
                if (operation == CrudOperation.Select || operation == CrudOperation.Update || operation == CrudOperation.Delete)
                {
                    if (_targetFramework == TargetFramework.DotNetFramework20)
                        return "new Guid(\"\")";
                    else
                        return "Guid.Parse(\"\")";
                }
                // All other operations get a freshly created Guid.
                return "Guid.NewGuid()";
            }

            return "Nothing";
        }

        /// <summary>
        /// Adds snippets that read the lazily loaded parent record for each foreign key whose table
        /// is selected and has a single primary key. The snippets assume the current object
        /// variable is in scope, inside an If block or a loop.
        /// </summary>
        private void WriteRelatedTable(StringBuilder sb)
        {
            string tableObjName, foreignKeyTableName;

            foreach (Column column in _table.Columns)
            {
                // The condition itself checks both that the foreign key table is selected and that
                // it has a single key, so composite-key parents are skipped.
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    tableObjName = column.ForeignKeyTable.VariableObjName + "RelatedTo" + column.Name;
                    foreignKeyTableName = column.ForeignKeyTable.Name;
                    // For self-referencing keys the property name gets the column appended.
                    // Example: table Employee with column ManagerID reads "EmployeeManagerID" and
                    // stores it in "<employee var>RelatedToManagerID".
                    if (_table.Name == column.ForeignKeyTable.Name)
                    {
                        tableObjName = _table.VariableObjName + "RelatedTo" + column.Name;
                        foreignKeyTableName = column.ForeignKeyTable.Name + column.Name;
                    }

                    sb.AppendLine("");
                    sb.AppendLine("            ' optionally get the " + column.ForeignKeyTableName + " related to " + column.Name + ".");
                    sb.AppendLine("            ' Note this is lazily loaded which means there's no value until you ask for it");
                    // A nullable foreign key is only followed when it has a value. String keys are
                    // tested with IsNullOrEmpty, and all other keys with IsNot Nothing.
                    if (column.IsNullable)
                    {
                        if (column.SystemType.ToLower() == "string")
                            sb.AppendLine("            If Not String.IsNullOrEmpty(" + _table.VariableObjName + "." + column.Name + ") Then");
                        else
                            sb.AppendLine("            If " + _table.VariableObjName + "." + column.Name + " IsNot Nothing Then");
                        sb.AppendLine("                Dim " + tableObjName + " As " + column.ForeignKeyTableName);
                        sb.AppendLine("");
                        // IsValueCreated and Value are the members of a Lazy wrapper, so the
                        // parent is only assigned when it has already been loaded.
                        sb.AppendLine("                If " + _table.VariableObjName + "." + foreignKeyTableName + ".IsValueCreated Then");
                        sb.AppendLine("                    " + tableObjName + " = " + _table.VariableObjName + "." + foreignKeyTableName + ".Value");
                        sb.AppendLine("                End If");
                        sb.AppendLine("            End If");
                    }
                    else
                    {
                        // Non-nullable keys always hold a value, so the lazy-load check is written
                        // without the outer null test.
                        sb.AppendLine("            Dim " + tableObjName + " As " + column.ForeignKeyTableName);
                        sb.AppendLine("");
                        sb.AppendLine("            If " + _table.VariableObjName + "." + foreignKeyTableName + ".IsValueCreated Then");
                        sb.AppendLine("                " + tableObjName + " = " + _table.VariableObjName + "." + foreignKeyTableName + ".Value");
                        sb.AppendLine("            End If");
                    }
                }
            }
        }
    }
}
