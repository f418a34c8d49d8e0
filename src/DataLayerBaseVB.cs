/*
 * Writes one Visual Basic source file for one database table. The file holds a base data-access
 * class whose Shared methods run ADO.NET commands against SQL Server. The constructor stores every
 * setting in fields and then calls Generate, which builds the whole file in a StringBuilder and
 * writes it once. The application version decides which method set is written. One set has full
 * bodies, built by WriteMethodWithUsingSqlConnection from four partial StringBuilders; the other
 * has stubs that throw NotImplementedException. The stored-procedure flag, read by nearly every
 * writer, sets the command type and whether generated code names its command text storedProcName
 * or dynamicSqlScript.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Each instance produces exactly one file during construction. Apart from the two
    /// constructors, every member is private, so nothing outside can call the writer methods. The
    /// object holds no result worth keeping once the constructor returns.
    /// </summary>
    public class DataLayerBaseVB
    {
        #region Constructor

        /// <summary>
        /// parameterless constructor
        /// </summary>
        public DataLayerBaseVB()
        { }

        /// <summary>
        /// Generates the DataLayerBase class which will be inherited by the DataLayer class
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="nameSpace">The name space.</param>
        /// <param name="path">The path.</param>
        public DataLayerBaseVB(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path,
            TargetFramework targetFramework, bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, 
            string storedProcSuffix, DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, ApplicationType appType = ApplicationType.ASPNET, string websiteName = "")
        {
            // Every field must be set before Generate runs at the end of this constructor. The
            // writer methods read these fields directly instead of taking arguments, so a field
            // assigned after that call would be unseen by the output.
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            // No separator is added here or in Generate. The final file path is path, then
            // MyConstants.DirectoryDataLayerBase, then the table name,
            // MyConstants.WordDataLayerBase and .vb, joined in that order.
            _directory = path + MyConstants.DirectoryDataLayerBase;
            _targetFramework = targetFramework;
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _appType = appType;
            // The trimmed website name goes straight into an Imports line for MVC5 and WinForms
            // output. Any leading or trailing spaces in the argument would otherwise be copied
            // into the generated VB text.
            _websiteName = websiteName.Trim();

            // The chosen VB statement is kept as text. WriteMethodWithUsingSqlConnection pastes it
            // into every generated SqlCommand block, so this one flag sets the command type for
            // every command in the file.
            if (_isUseStoredProcedure)
            {
                // stored procedures
                _commandTypeCode = "command.CommandType = CommandType.StoredProcedure";
            }
            else
            {
                // dynamic SQL
                _commandTypeCode = "command.CommandType = CommandType.Text";
            }

            // Because Generate runs inside the constructor, creating an instance writes or
            // overwrites the file on disk. Any exception thrown by a writer method surfaces from
            // the constructor call itself.
            Generate();
        }
        #endregion

        #region Generate
        /// <summary>
        /// Generates this instance.
        /// </summary>
        void Generate()
        {
            // The StreamWriter creates or truncates the target file before any text is built. If a
            // writer method throws, the using block still disposes the stream, and the file is
            // left empty because the single Write call never ran.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordDataLayerBase + _fileExtension))
            {
                // All generated text is collected here first. Members therefore appear in the file
                // in exactly the order the writer methods are called below.
                StringBuilder sb = new StringBuilder();
                
                // include files
                sb.AppendLine("Imports System");
                // System.Data and System.Data.SqlClient cover DataTable, DataRow, SqlConnection,
                // SqlCommand and SqlDataAdapter. The full method set uses all of these in the code
                // it emits.
                sb.AppendLine("Imports System.Data");
                sb.AppendLine("Imports System.Data.SqlClient");

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // This import supplies ConfigurationManager, which
                    // WriteMethodWithUsingSqlConnection uses in every generated connection to read
                    // the connection string.
                    sb.AppendLine("Imports System.Configuration");
                }

                // For MVC5 and WinForms the namespace statement is just DataLayer.Base, with no
                // prefix, while the business-object import is qualified by the trimmed website
                // name.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // this needs to be project name, not name sapce because name space always has the word bl at the end
                    // but the project (or website) name does not
                    sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                    sb.AppendLine("");

                    // the namespace
                    sb.AppendLine("Namespace DataLayer.Base");
                }
                else
                {
                    // Other application types qualify both the import and the namespace with
                    // _nameSpace. For example, _nameSpace MyApp gives Imports MyApp.BusinessObject
                    // and Namespace MyApp.DataLayer.Base.
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("");

                    // the namespace
                    sb.AppendLine("Namespace " + _nameSpace + ".DataLayer.Base");
                }

                // class comment
                sb.AppendLine("     ''' <summary>");
                // The generated doc comment points readers to the table's DataLayer class, built
                // on this base class, as the place for custom code.
                sb.AppendLine("     ''' Base class for " + _table.Name + "DataLayer.  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + "DataLayer class");
                sb.AppendLine("     ''' </summary>");

                // The class name is the table name plus MyConstants.WordDataLayerBase. This
                // matches the file name built in the using statement, so one file holds exactly
                // one class.
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordDataLayerBase);

                // write constructor
                WriteConstructor(sb);

                // write methods
                if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
                {
                    // ProfessionalPlus and Subscription get method bodies that open connections
                    // and run commands.
                    WriteMethods45(sb);
                }
                else
                {
                    // Every other application version gets WriteMethodsExpress. Its members
                    // compile, but each one throws NotImplementedException when called.
                    WriteMethodsExpress(sb);
                }

                // end class
                sb.AppendLine("     End Class");

                // end namespace
                sb.AppendLine("End Namespace");

                // This is the only write to disk. Leaving the using block then flushes and closes
                // the file.
                sw.Write(sb.ToString());
            }// using
        }// method
        #endregion

        #region WriteConstructor
        /// <summary>
        /// Writes the constructor.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ' constructor");
            // The empty public constructor lets the class be instantiated, but every generated
            // data method is Shared, so callers can use them without an instance.
            sb.AppendLine("         Public Sub New()");
            sb.AppendLine("         End Sub");
        }
        #endregion

        #region WriteMethods
        /// <summary>
        /// Writes the methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteMethods45(StringBuilder sb)
        {
            // Members are appended in call order. VB resolves calls between members of a class
            // wherever they are declared, so the order here only sets the layout of the file.
            // Tables get the full read and write set. Any other source object gets SelectShared
            // and, for the three newer app types, count and paging members.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
            {
                // not include address tables of enum tables unless table has more than just the PK and FK
                if (_table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    // select by primary key
                    WriteSelectByPrimaryKey45Method(sb);
                }

                // get record count
                WriteGetRecordCountMethod(sb);

                // get record count by col(s)
                WriteGetRecordByCountMethods(sb);

                // get record count dynamic shared
                WriteGetRecordCountShared45Methods(sb);

                // get record count dynamic where
                WriteGetRecordCountDynamic45Where(sb);

                // select skip and take
                WriteSelectSkipAndTakeMethod(sb);

                // select skip and take by columns
                WriteSelectSkipAndTakeByMethods(sb);

                // select skip and take dynamic where
                WriteSelectSkipAndTakeDynamicWhere45Method(sb);

                // SelectTotals is written only when at least one column is money or decimal.
                // WriteSelectTotals45Method emits one total per such column, so without one the
                // method would assign nothing.
                if (_table.IsContainsMoneyOrDecimalField)
                {
                    // select totals
                    WriteSelectTotals45Method(sb);
                }

                // select all data
                WriteSelectAllMethod(sb);

                // select all data dynamic where
                WriteSelectAllDynamicWhere45Method(sb);

                // select by (FK) columns method write
                WriteCollectionByMethods(sb);

                // not include address tables of enum tables unless table has more than just the PK and FK
                if (_table.IsContainsPrimaryAndForeignKeyColumnsOnly == false && _table.PrimaryKeyCount == 1)
                {
                    // select drop down list data
                    WriteSelectDropDownListData45(sb);
                }

                // select shared method
                WriteSelectShared45Method(sb);

                // insert method
                WriteInsertMethod(sb);

                // not include address tables of enum tables unless table has more than just the PK and FK
                if (_table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                {
                    // update method
                    WriteUpdateMethod(sb);
                }

                // insert update shared method
                WriteInsertUpdate45Method(sb);

                // delete method
                WriteDelete45Method(sb);

                // add search command params shared method
                WriteAddSearchCommandParamsSharedMethod(sb);
            }
            else
            {
                // select shared method
                WriteSelectShared45Method(sb);

                // this method is needed for _appType == ApplicationType.ASPNET because no sp and no insert method
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // Outside the table path, GetRecordCount and SelectSkipAndTake still appear
                    // for the newer app types. They call GetRecordCountShared and SelectShared,
                    // both written in this same branch, so the generated calls have targets.
                    WriteGetRecordCountMethod(sb);
                    // GetRecordCountShared is written here as well, because GetRecordCount,
                    // emitted just above, delegates all of its database work to it.
                    WriteGetRecordCountShared45Methods(sb);
                    WriteSelectSkipAndTakeMethod(sb);
                }
            }

            // this method is needed for _appType == ApplicationType.ASPNET because no insert method
            if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
            {
                // create from data row shared method
                WriteCreateFromDataRowSharedMethod(sb);
            }
        }//end method
        #endregion

        #region WriteGetRecordCountMethod
        /// <summary>
        /// Writes the get record count method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordCountMethod(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " +  _table.Name + " table");
            sb.AppendLine("         ''' </summary>");

            // The public wrapper takes no arguments. It delegates the connection, command and
            // reading of the count to GetRecordCountShared.
            sb.AppendLine("         Public Shared Function GetRecordCount() As Integer");

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.GetRecordCount, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // The arguments map by position onto GetRecordCountShared's five optional
                // parameters: procedure name, filter key, filter value, isUseStoredProc and
                // script. A key of Nothing matches no Select Case branch, so no filter parameter
                // is bound and the whole table is counted.
                sb.AppendLine("             Return GetRecordCountShared(\"" + storedProcName + "\", Nothing, Nothing, True, Nothing)");
            }
            else
            {
                // In dynamic-SQL mode the script text comes at run time from the table's companion
                // Sql class.
                sb.AppendLine("             Dim sql As String = " + _table.Name + "Sql.GetRecordCount()");
                // The generated SqlCommand is built from dynamicSqlScript, the variable name
                // WriteMethodWithUsingSqlConnection picks from the same flag, so the
                // procedure-name argument is not read in this mode.
                sb.AppendLine("             Return GetRecordCountShared(Nothing, Nothing, Nothing, False, sql)");
            }// end if stored procedures

            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteGetRecordByCountMethods
        /// <summary>
        /// Writes the get record by count methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordByCountMethods(StringBuilder sb)
        {
            // foreign key(s)
            foreach (Column column in _table.Columns)
            {
                // One counting method is written for each foreign key column, in column order. A
                // table without foreign keys gets none.
                if (column.IsForeignKey)
                {
                    // comments
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table by " + column.Name);
                    sb.AppendLine("         ''' </summary>");

                    // The method name and its parameter come from the column's Name and
                    // NameCamelStyle. For a column CategoryId with camel name categoryId, this
                    // writes GetRecordCountByCategoryId(categoryId As <SystemType>) As Integer.
                    sb.AppendLine("         Public Shared Function GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + " As " + column.SystemType + ") As Integer");

                    // stored procedures
                    if (_isUseStoredProcedure)
                    {
                        // get stored proc name
                        string storedProcName = Functions.GetStoredProcNameBy(_table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.GetRecordCountBy);
                        // The quoted camel name is the key that GetRecordCountShared's Select Case
                        // compares against to bind @categoryId. Both sides are built from
                        // column.NameCamelStyle, which keeps the key and the case label identical.
                        sb.AppendLine("             Return GetRecordCountShared(\"" + storedProcName + "\", \"" + column.NameCamelStyle + "\", " + column.NameCamelStyle + ", True, Nothing)");
                    }
                    else
                    {
                        // The Sql class method receives the filter value itself.
                        // GetRecordCountShared then binds the same value again as the @ parameter
                        // through its Select Case.
                        sb.AppendLine("             Dim sql As String = " + _table.Name + "Sql.GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + ")");
                        sb.AppendLine("             Return GetRecordCountShared(Nothing, \"" + column.NameCamelStyle + "\", " + column.NameCamelStyle + ", False, sql)");

                    }// end if stored procedures

                    sb.AppendLine("         End Function");
                }
            }
        }// end method
        #endregion

        #region WriteSelectSkipAndTakeMethod
        /// <summary>
        /// Writes the select skip and take method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSkipAndTakeMethod(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records)");
            sb.AppendLine("         ''' </summary>");
            // The three paging arguments are required here. This matters because SelectShared
            // binds @start, @numberOfRows and @sortByExpression only when the sort text is
            // non-empty and both numbers have values.
            sb.AppendLine("         Public Shared Function SelectSkipAndTake(sortByExpression As String, startRowIndex As Integer, rows As Integer) As " + _table.Name + MyConstants.WordCollection);

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectSkipAndTake, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // These eight positional arguments match the stored-procedure SelectShared
                // signature: name, key, value, isUseStoredProc, script, sort, start and rows.
                // WriteSelectShared45Method writes that signature under the same flag.
                sb.AppendLine("             Return SelectShared(\"" + storedProcName + "\", Nothing, Nothing, True, Nothing, sortByExpression, startRowIndex, rows)");
            }
            else
            {
                sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectSkipAndTake()");
                // The dynamic-SQL SelectShared puts the script first and has no isUseStoredProc,
                // so this call passes six arguments instead of eight.
                sb.AppendLine("             Return SelectShared(dynamicSqlScript, Nothing, Nothing, sortByExpression, startRowIndex, rows)");

            }// end if stored procedures

            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteSelectSkipAndTakeByMethods
        /// <summary>
        /// Writes the select skip and take by methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            // foreign key(s)
            foreach (Column column in _table.Columns)
            {
                // Each foreign key column gets its own paged, filtered select, in the same column
                // order as the counting methods.
                if (column.IsForeignKey)
                {
                    // comments
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects records by " + column.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
                    sb.AppendLine("         ''' </summary>");

                    // The filter value comes after the three paging arguments, both in this
                    // signature and in the SelectShared call built below.
                    sb.AppendLine("         Public Shared Function SelectSkipAndTakeBy" + column.Name + "(sortByExpression As String, startRowIndex As Integer, rows As Integer, " + column.NameCamelStyle + " As " + column.SystemType + ") As " + _table.Name + MyConstants.WordCollection);

                    // stored procedures
                    if (_isUseStoredProcedure)
                    {
                        // get stored proc name
                        string storedProcName = Functions.GetStoredProcNameBy(_table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.SelectSkipAndTakeBy);
                        // Both the key and the paging values are passed. The generated
                        // SelectShared therefore binds the foreign key through its Select Case and
                        // the paging values through its If block on the same command.
                        sb.AppendLine("             Return SelectShared(\"" + storedProcName + "\", \"" + column.NameCamelStyle + "\", " + column.NameCamelStyle + ", True, Nothing, sortByExpression, startRowIndex, rows)");
                    }
                    else
                    {
                        sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectSkipAndTakeBy" + column.Name + "(" + column.NameCamelStyle + ")");
                        // The key string and the value are passed in the same positions as in the
                        // stored-procedure form, but without isUseStoredProc or a script argument.
                        sb.AppendLine("             Return SelectShared(dynamicSqlScript, \"" + column.NameCamelStyle + "\", " + column.NameCamelStyle + ", sortByExpression, startRowIndex, rows)");
                    }// end if stored procedures

                    sb.AppendLine("         End Function");
                }
            }
        }// end method
        #endregion

        #region WriteSelectAllMethod
        /// <summary>
        /// Writes the select collection method by no parameters.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectAllMethod(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects all " + _table.Name);
            sb.AppendLine("         ''' </summary>");

            // The return type is the table name followed by MyConstants.WordCollection, the same
            // collection type every multi-row select in this class returns.
            sb.AppendLine("         Public Shared Function SelectAll() As " + _table.Name + MyConstants.WordCollection);

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectAll, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // String.Empty as the key matches no case in SelectShared's Select Case, so no
                // filter is bound. The paging parameters keep their Nothing defaults, so no paging
                // parameters are bound either, and every row is returned.
                sb.AppendLine("             Return SelectShared(\"" + storedProcName + "\", String.Empty, Nothing)");
            }
            else
            {
                // The dynamic script comes from the Sql class at run time and is passed as
                // SelectShared's first argument.
                sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectAll()");

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("             Return SelectShared(dynamicSqlScript, String.Empty, Nothing)");
                }
                else
                {
                    // The older application types pass the same three arguments as the other types,
                    // matching the signature written for dynamic SQL output.
                    sb.AppendLine("             Return SelectShared(dynamicSqlScript, String.Empty, Nothing)");
                }// end if

            }
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteCollectionByMethods
        /// <summary>
        /// Writes the select collection method by certain parameters.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteCollectionByMethods(StringBuilder sb)
        {
            // foreign key related methods
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // stored proc name
                    string storedProcByName = Functions.GetStoredProcNameBy(_table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.SelectAllBy);

                    // comments
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + column.ForeignKeyTableName + ", related to column " + column.Name);
                    sb.AppendLine("         ''' </summary>");

                    // The parameter is named and typed after the referenced column, using
                    // ForeignKeyColumnNameCamelStyle and ForeignKeySystemType. The key string
                    // passed to SelectShared is this table's own camel column name, so the bound
                    // SQL parameter is @ followed by the local column's camel name.
                    sb.AppendLine("         Public Shared Function Select" + _table.Name + "CollectionBy" + column.Name + "(" + column.ForeignKeyColumnNameCamelStyle + " As " + column.ForeignKeySystemType + ") As " + _table.Name + MyConstants.WordCollection);

                    // stored procedures
                    if (_isUseStoredProcedure)
                    {

                        // Only three arguments are passed. isUseStoredProc, the script and the
                        // paging values take their defaults, so the full filtered collection is
                        // returned without paging.
                        sb.AppendLine("             Return SelectShared(\"" + storedProcByName + "\", \"" + column.NameCamelStyle + "\", " + column.ForeignKeyColumnNameCamelStyle + ")");
                    }
                    else
                    {
                        // The Sql class method receives the referenced-key value. SelectShared
                        // binds that same value under the local column's parameter name.
                        sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectAllBy" + column.Name + "(" + column.ForeignKeyColumnNameCamelStyle + ")");

                        if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                        {
                            sb.AppendLine("             Return SelectShared(dynamicSqlScript, \"" + column.NameCamelStyle + "\", " + column.ForeignKeyColumnNameCamelStyle + ")");
                        }
                        else
                        {
                            sb.AppendLine("             Return SelectShared(dynamicSqlScript, \"" + column.NameCamelStyle + "\", " + column.ForeignKeyColumnNameCamelStyle + ")");
                        }// end if
                    }// end if stored procedures

                    sb.AppendLine("         End Function");
                }// end if FK
            }// end foreach

        }// end method
        #endregion

        #region WriteInsertMethod
        /// <summary>
        /// Writes the insert method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteInsertMethod(StringBuilder sb)
        {
            // An empty result from Functions.GetInsertMethodReturnType makes Insert a Sub. Any
            // other result makes it a Function returning that type.
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.VB);
            string _return = "Return ";

            // With no return type, the Return prefix is dropped, so the InsertUpdate call becomes
            // a plain statement inside the Sub.
            if (string.IsNullOrEmpty(returnType))
            {
                _return = string.Empty;
            }

            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Inserts a record");
            sb.AppendLine("         ''' </summary>");

            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         Public Shared Sub Insert(" + _table.VariableObjName + " As " + _table.Name + ")");
            }
            else
            {
                // A Function declaration here pairs with the End Function chosen below by the same
                // test on returnType.
                sb.AppendLine("         Public Shared Function Insert(" + _table.VariableObjName + " As " + _table.Name + ") As " + returnType);
            }

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.Insert, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

                sb.AppendLine("             Dim storedProcName As String = \"" + storedProcName + "\"");
                // isUpdate False sends the generated InsertUpdate down its insert path. In dynamic
                // mode that picks the Insert script, and when a return type exists it reads the
                // new key with ExecuteScalar.
                sb.AppendLine("             " + _return + "InsertUpdate(" + _table.VariableObjName + ", False, storedProcName)");
            }
            else
            {
                // The dynamic-SQL InsertUpdate has no storedProcName parameter, so only two
                // arguments are passed. This call must stay in step with the signature chosen in
                // WriteInsertUpdate45Method.
                sb.AppendLine("             " + _return + "InsertUpdate(" + _table.VariableObjName + ", False)");
            }// end if stored procedures

            // The closing keyword repeats the returnType test above, so the opening and closing
            // keywords always match.
            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("         End Function");
            }

        }// end method
        #endregion

        #region WriteUpdateMethod
        /// <summary>
        /// Writes the update method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteUpdateMethod(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Updates a record");
            sb.AppendLine("         ''' </summary>");

            // Update is always a Sub. When InsertUpdate is a Function, its return value is
            // dropped, which VB allows for a call statement.
            sb.AppendLine("         Public Shared Sub Update(" + _table.VariableObjName + " As " + _table.Name + ")");

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.Update, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

                sb.AppendLine("             Dim storedProcName As String = \"" + storedProcName + "\"");
                // isUpdate True makes InsertUpdate bind the key parameters used for updates,
                // choose the Update script in dynamic mode, and run ExecuteNonQuery.
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", True, storedProcName)");
            }
            else
            {
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", True)");
            }// end if stored procedures

            sb.AppendLine("         End Sub");
        }// end method
        #endregion

        #region WriteAddSearchCommandParamsSharedMethod
        /// <summary>
        /// Adds the SearchCommandParams method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteAddSearchCommandParamsSharedMethod(StringBuilder sb)
        {
            // The body is assembled in its own builder first and appended after the signature
            // line, so the per-column blocks can be produced before the header is written.
            StringBuilder sbCode = new StringBuilder();
            string fieldType;
            
            // this is for dynamic sql search, so do not add the addresss or other binary or spatial fields
            foreach (Column column in _table.Columns)
            {
                // Binary and spatial columns are skipped, so they are never bound to the search
                // command.
                if (column.IsBinaryOrSpatialDataType == false)
                {
                    fieldType = Functions.GetFieldType(column);

                    // String fields use IsNullOrEmpty, so an empty string is sent as DBNull
                    // exactly like a missing value. Other field types use Is Nothing. [String] is
                    // the bracketed VB spelling of the String type name.
                    if (fieldType == "String")
                    {
                        sbCode.AppendLine("              If Not [String].IsNullOrEmpty(" + column.NameCamelStyle + ") Then");
                    }
                    else
                    {
                        sbCode.AppendLine("              If Not " + column.NameCamelStyle + " Is Nothing Then");
                    }// end if

                    // Each included column always gets exactly one @camelName parameter, holding
                    // either the value or DBNull.Value. The search procedure or script therefore
                    // sees the same full parameter set on every call.
                    sbCode.AppendLine("                  command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + column.NameCamelStyle + ")");

                    sbCode.AppendLine("              Else");

                    sbCode.AppendLine("                  command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", System.DBNull.Value)");

                    sbCode.AppendLine("              End If");
                    sbCode.AppendLine("");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Adds search parameters to the Command object");
            sb.AppendLine("         ''' </summary>");

            // The parameter list text comes from Functions.GetCommaDelimitedParamsForSearchMethod.
            // The body refers to each column by NameCamelStyle, so those are the names the list
            // must declare. The method is Private Shared, so only the generated count and select
            // methods of this class call it.
            sb.AppendLine("         Private Shared Sub AddSearchCommandParamsShared(command As SqlCommand, " + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ")");
            sb.Append(sbCode.ToString());
            sb.AppendLine("         End Sub");
        }
        #endregion

        #region WriteCreateFromDataRowSharedMethod
        /// <summary>
        /// Writes the create " from data row shared" method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteCreateFromDataRowSharedMethod(StringBuilder sb)
        {
            // This builds the row-to-object converter that every generated select uses. The body
            // is collected in sbCode and appended to sb at the end.
            StringBuilder sbCode = new StringBuilder();
            // i tracks each column's position in _table.Columns. sysname columns are read from the
            // row by this ordinal rather than by name, which relies on the result set listing
            // columns in the same order. It increases for every column, whichever branch that
            // column takes.
            int i = 0;

            // write code
            sbCode.AppendLine("");
            sbCode.AppendLine("         ''' <summary>");
            sbCode.AppendLine("         ''' Creates a " + _table.Name + " object from the passed data row");
            sbCode.AppendLine("         ''' </summary>");

            // The converter is Private Shared and takes one DataRow. Its name is Create, the table
            // name and FromDataRowShared, the exact text the select writers call.
            sbCode.AppendLine("         Private Shared Function Create" + _table.Name + "FromDataRowShared(dr As DataRow) As " + _table.Name);
            sbCode.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = New " + _table.Name + "()");
            sbCode.AppendLine("");

            foreach (Column column in _table.Columns)
            {
                // Precedence groups this as (nullable and ASPNET or ASPNET45) or WINFORMS or
                // (nullable and an MVC type and not bit). WinForms therefore takes the
                // DBNull-guarded path for every column, nullable or not, while the other types
                // guard only nullable columns.
                if (column.IsNullable && (_appType == ApplicationType.ASPNET || _appType == ApplicationType.ASPNET45)
                    || _appType == ApplicationType.WINFORMS
                    || (column.IsNullable && (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5) && column.SQLDataType != SQLType.bit))
                {
                    sbCode.AppendLine("");

                    // The foreign-key and ordinary branches emit the same statements. The
                    // foreign-key branch only adds an extra blank line after its block.
                    if (column.IsForeignKey)
                    {
                        // sql sysname with parenthesis
                        if (column.SQLDataType == SQLType.sysname)
                        {
                            // For sysname columns both the DBNull test and the read use the
                            // ordinal i instead of the column name.
                            sbCode.AppendLine("             If Not DbNull.Value.Equals(dr(" + Convert.ToString(i) + ")) Then");
                        }
                        else
                        {
                            sbCode.AppendLine("             If Not DbNull.Value.Equals(dr(\"" + column.Name + "\")) Then");
                        }// end if

                        // sql sysname with parenthesis
                        if (column.SQLDataType == SQLType.sysname)
                        {
                            sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(" + Convert.ToString(i) + "), " + column.SystemType + ")");
                        }
                        else
                        {
                            // sql data type xml
                            if (column.SystemType == "System.Xml.Linq.XElement")
                            {
                                // XML columns are not cast. The row value is turned into text with
                                // ToString and parsed with XElement.Parse into the property.
                                sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = System.Xml.Linq.XElement.Parse(dr(\"" + column.Name + "\").ToString())");
                            }// end if
                            else if (column.SystemType.ToLower() == "string")
                            {
                                // Columns whose SystemType reads string in any letter case take
                                // ToString() rather than DirectCast, because the comparison
                                // lower-cases the type name first.
                                sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = dr(\"" + column.Name + "\").ToString()");

                            }
                            else
                            {
                                // All other types use DirectCast, which requires the boxed value
                                // to be exactly the target type. A mismatch, such as a 64-bit
                                // value cast to Integer, throws InvalidCastException at run time.
                                sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(\"" + column.Name + "\"), " + column.SystemType + ")");
                            }// end if
                        }

                        sbCode.AppendLine("             Else");
                        // A DBNull value becomes Nothing. For a non-nullable value type this
                        // assigns the type's default, such as 0 for an Integer.
                        sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = Nothing");
                        sbCode.AppendLine("             End If");
                        sbCode.AppendLine("");
                    }
                    else
                    {
                        // sql sysname with parenthesis
                        if (column.SQLDataType == SQLType.sysname)
                        {
                            sbCode.AppendLine("             If Not DbNull.Value.Equals(dr(" + Convert.ToString(i) + ")) Then");
                        }
                        else
                        {
                            sbCode.AppendLine("             If Not DbNull.Value.Equals(dr(\"" + column.Name + "\")) Then");
                        }// end if
                        
                        // sql sysname with parenthesis
                        if (column.SQLDataType == SQLType.sysname)
                        {
                            // This is the same sysname ordinal read as in the foreign-key branch,
                            // still inside the DBNull guard.
                            sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(" + Convert.ToString(i) + "), " + column.SystemType + ")");
                        }
                        else
                        {
                            // sql data type xml
                            if (column.SystemType == "System.Xml.Linq.XElement")
                            {
                                // This XML parse mirrors the foreign-key branch, inside the DBNull
                                // guard.
                                sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = System.Xml.Linq.XElement.Parse(dr(\"" + column.Name + "\").ToString())");
                            }// end if
                            else if (column.SystemType.ToLower() == "string")
                            {
                                sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = dr(\"" + column.Name + "\").ToString()");

                            }
                            else
                            {
                                sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(\"" + column.Name + "\"), " + column.SystemType + ")");
                            }// end if
                        }// end if

                        sbCode.AppendLine("             Else");
                        // A DBNull value in an ordinary column becomes Nothing, as in the
                        // foreign-key branch.
                        sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = Nothing");
                        sbCode.AppendLine("             End If");
                    }// end if
                }// end if
                else if (column.IsNullable && this._appType == ApplicationType.ASPNETMVC5 && column.SQLDataType == SQLType.bit)
                {
                    // this is for user.Enabled. NULL instead of a 1 my cause error if having allow nulls so default to false.
                    sbCode.AppendLine("             If Not DbNull.Value.Equals(dr(\"" + column.Name + "\")) Then");
                    // Only nullable bit columns under ASPNETMVC5 reach this branch, because the
                    // first condition excludes bit for the MVC types. A DBNull here becomes False
                    // rather than Nothing. A nullable bit under ASPNETMVC matches neither
                    // condition and falls into the unguarded branch below.
                    sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(\"" + column.Name + "\"), " + column.SystemType + ")");
                    sbCode.AppendLine("             Else");
                    sbCode.AppendLine("                 " + _table.VariableObjName + "." + column.Name + " = False");
                    sbCode.AppendLine("             End If");
                }
                else
                {
                    // sql sysname with parenthesis
                    if (column.SQLDataType == SQLType.sysname)
                    {
                        // Columns here are read without any DBNull test. These are non-nullable
                        // columns outside WinForms, plus nullable bit columns under ASPNETMVC.
                        sbCode.AppendLine("             " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(" + Convert.ToString(i) + "), " + column.SystemType + ")");
                    }
                    else
                    {
                        // sql data type xml
                        if (column.SystemType == "System.Xml.Linq.XElement")
                        {
                            sbCode.AppendLine("             " + _table.VariableObjName + "." + column.Name + " = System.Xml.Linq.XElement.Parse(dr(\"" + column.Name + "\").ToString())");
                        }// end if
                        else if (column.SystemType.ToLower() == "string")
                        {
                            sbCode.AppendLine("             " + _table.VariableObjName + "." + column.Name + " = dr(\"" + column.Name + "\").ToString()");

                        }
                        else
                        {
                            // The unguarded DirectCast throws if the row value is DBNull.
                            sbCode.AppendLine("             " + _table.VariableObjName + "." + column.Name + " = DirectCast(dr(\"" + column.Name + "\"), " + column.SystemType + ")");
                        }// end if
                    }// end if
                }// end if

                // The increment sits outside every branch, so i keeps matching the column's
                // position even for columns read by name.
                i++;
            }

            // write foreign key(s)
            Functions.WriteRelatedTableStringBuilder(_table, sbCode, RelatedTablePart.DataLayerBaseWriteSelectSharedMethod, _selectedTables, _referencedTables, _targetFramework, Language.VB);

            // The related-table code from Functions.WriteRelatedTableStringBuilder, the only use
            // of _selectedTables, _referencedTables and _targetFramework, is placed after the
            // column assignments and before this Return.
            sbCode.AppendLine("");
            sbCode.AppendLine("             Return " + _table.VariableObjName + "");
            sbCode.AppendLine("         End Function");

            // insert actual code into the sb
            sb.Append(sbCode.ToString());
        }
        #endregion

        #region NO STORED PROCEDURES

        #region WriteMethodsExpress
        /// <summary>
        /// Writes the methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteMethodsExpress(StringBuilder sb)
        {
            // not include address tables of enum tables unless table has more than just the PK and FK
            if (_table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
            {
                // select by primary key
                WriteSelectByPrimaryKeyMethodExpress(sb);
            }

            // Count, paging and totals stubs are written only for the three newer app types. The
            // select-all, collection-by, drop-down, shared select, insert, update, insert-update
            // and delete stubs are written for every type.
            if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
            {
                // get record count
                WriteGetRecordCountMethodExpress(sb);

                // get record count by col(s)
                WriteGetRecordByCountMethodsExpress(sb);

                // get record count dynamic where
                WriteGetRecordCountDynamicWhereExpress(sb);

                // select skip and take
                WriteSelectSkipAndTakeMethodExpress(sb);

                // select skip and take by columns
                WriteSelectSkipAndTakeByMethodsExpress(sb);

                // select skip and take dynamic where
                WriteSelectSkipAndTakeDynamicWhereMethodExpress(sb);

                // This follows the same money-or-decimal rule as the full version, so both
                // versions declare SelectTotals under the same condition.
                if (_table.IsContainsMoneyOrDecimalField)
                {
                    // select totals
                    WriteSelectTotalsMethodExpress(sb);
                }
            }

            // select all data method by no param
            WriteSelectAllMethodExpress(sb);

            // select all data method by FK param(s)
            WriteCollectionByMethodsExpress(sb);

            // not include address tables of enum tables unless table has more than just the PK and FK
            if (_table.IsContainsPrimaryAndForeignKeyColumnsOnly == false && _table.PrimaryKeyCount == 1)
            {
                // select drop down list data
                WriteSelectDropDownListDataExpress(sb);
            }

            // select shared method
            WriteSelectSharedMethodExpress(sb);

            // insert method
            WriteInsertMethodExpress(sb);

            // not include address tables of enum tables unless table has more than just the PK and FK
            if (_table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
            {
                // update method
                WriteUpdateMethodExpress(sb);
            }

            // insert update shared method
            WriteInsertUpdateMethodExpress(sb);

            // delete method
            WriteDeleteMethodExpress(sb);
        }
        #endregion

        #region WriteSelectByPrimaryKeyMethodExpress
        /// <summary>
        /// Writes the select by primary key method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectByPrimaryKeyMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects a record by primary key(s)");
            sb.AppendLine("         ''' </summary>");
            // The signature uses the same helper as WriteSelectByPrimaryKey45Method, so both
            // versions declare the same key parameters.
            sb.AppendLine("         Public Shared Function SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As " + _table.Name);
            sb.AppendLine("              ' add your code here");
            // Every Express body is only this placeholder comment and a NotImplementedException.
            // The generated class compiles, but each call fails until the body is written by hand.
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }
        #endregion

        #region WriteSelectAllMethodExpress
        /// <summary>
        /// Writes the select collection method by no parameters.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectAllMethodExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects all " + _table.Name);
            sb.AppendLine("         ''' </summary>");
            // The stub keeps the same name and collection return type as the full SelectAll.
            sb.AppendLine("         Public Shared Function SelectAll() As " + _table.Name + MyConstants.WordCollection);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteCollectionByMethodsExpress
        /// <summary>
        /// Writes the select collection method by certain parameters.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteCollectionByMethodsExpress(StringBuilder sb)
        {
            // foreign key related methods
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // get stored proc name
                    Functions.GetStoredProcNameBy(_table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.SelectAllBy);

                    // comments
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + column.ForeignKeyTableName + ", related to column " + column.Name);
                    sb.AppendLine("         ''' </summary>");
                    // The stub's signature matches the full collection-by method, using the
                    // referenced column's camel name and type.
                    sb.AppendLine("         Public Shared Function Select" + _table.Name + "CollectionBy" + column.Name + "(" + column.ForeignKeyColumnNameCamelStyle + " As " + column.ForeignKeySystemType + ") As " + _table.Name + MyConstants.WordCollection);

                    sb.AppendLine("              ' add your code here");
                    sb.AppendLine("              Throw New NotImplementedException()");
                    sb.AppendLine("         End Function");
                }// end if
            }// end foreach

        }// end method
        #endregion

        #region WriteSelectDropDownListDataExpress
        /// <summary>
        /// Writes the select drop down list data method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectDropDownListDataExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sb.AppendLine("         ''' </summary>");
            // The drop-down stub is written under the same single-key condition as the full
            // version in WriteMethodsExpress.
            sb.AppendLine("         Public Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As " + _table.Name + MyConstants.WordCollection);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteSelectSharedMethodExpress
        /// <summary>
        /// Writes the select shared method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSharedMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            // The Express shared select keeps a three-parameter form and has no doc comment. None
            // of the other Express stubs call it, since they all throw.
            sb.AppendLine("         Public Shared Function SelectShared(storedProcName As String, param As String, paramValue As Object) As " + _table.Name + MyConstants.WordCollection);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }
        #endregion

        #region WriteInsertMethodExpress
        /// <summary>
        /// Writes the insert method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteInsertMethodExpress(StringBuilder sb)
        {
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.VB);
            

            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Inserts a record");
            sb.AppendLine("         ''' </summary>");

            // The same return-type rule as the full Insert decides between Sub and Function here.
            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         Public Shared Sub Insert(" + _table.VariableObjName + " As " + _table.Name + ")");
            }
            else
            {
                sb.AppendLine("         Public Shared Function Insert(" + _table.VariableObjName + " As " + _table.Name + ") As " + returnType);
            }
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("         End Function");
            }
        }// end method
        #endregion

        #region WriteUpdateMethodExpress
        /// <summary>
        /// Writes the update method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteUpdateMethodExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Updates a record");
            sb.AppendLine("         ''' </summary>");

            // The Update stub is always a Sub, like the full version.
            sb.AppendLine("         Public Shared Sub Update(" + _table.VariableObjName + " As " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Sub");
        }// end method
        #endregion

        #region WriteInsertUpdateMethodExpress
        /// <summary>
        /// Writes the insert update method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteInsertUpdateMethodExpress(StringBuilder sb)
        {
            // The return type is looked up again with the same call that WriteInsertMethodExpress
            // uses, so the two stubs agree on Sub versus Function.
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.VB);


            sb.AppendLine("");

            if (string.IsNullOrEmpty(returnType))
            { 
                // Unlike the full version, the Express InsertUpdate stub always includes
                // storedProcName, whatever the stored-procedure flag says.
                sb.AppendLine("         Private Shared Sub InsertUpdate(ByVal " + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean, storedProcName As String)");
            }
            else
            {
                sb.AppendLine("         Private Shared Function InsertUpdate(ByVal " + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean, storedProcName As String) As " + returnType);
            }

            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");

            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("         End Function");
            }
            // This trailing blank line separates the stub from the Delete stub.
            // WriteMethodsExpress always writes Delete next, and that stub starts without its own
            // blank line.
            sb.AppendLine("");
        }// method
        #endregion

        #region WriteDeleteMethodExpress
        /// <summary>
        /// Writes the delete method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteDeleteMethodExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Deletes a record based on primary key(s)");
            sb.AppendLine("         ''' </summary>");

            // The Delete stub declares the same key parameters as SelectByPrimaryKey.
            sb.AppendLine("         Public Shared Sub Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Sub");
        }// end method
        #endregion

        #region WriteGetRecordCountMethodExpress
        /// <summary>
        /// Writes the get record count method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordCountMethodExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table");
            sb.AppendLine("         ''' </summary>");
            // The count stub is only written for the newer app types.
            sb.AppendLine("         Public Shared Function GetRecordCount() As Integer");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteGetRecordByCountMethodsExpress
        /// <summary>
        /// Writes the get record by count methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordByCountMethodsExpress(StringBuilder sb)
        {
            // foreign key(s)
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // comments
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table by " + column.Name);
                    sb.AppendLine("         ''' </summary>");
                    // One count stub is written for each foreign key column, with the same name
                    // pattern as the full version.
                    sb.AppendLine("         Public Shared Function GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + " As " + column.SystemType + ") As Integer");
                    sb.AppendLine("              ' add your code here");
                    sb.AppendLine("              Throw New NotImplementedException()");
                    sb.AppendLine("         End Function");
                }
            }

        }// end method
        #endregion

        #region WriteGetRecordCountDynamicWhereExpress
        /// <summary>
        /// Writes the get record count dynamic.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordCountDynamicWhereExpress(StringBuilder sb)
        {
            Functions.GetStoredProcName(_table, StoredProcName.GetRecordCountWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table based on search parameters");
            sb.AppendLine("         ''' </summary>");
            // The search parameter list comes from the same helper the full
            // GetRecordCountDynamicWhere uses.
            sb.AppendLine("         Public Shared Function GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ") As Integer");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteSelectSkipAndTakeMethodExpress
        /// <summary>
        /// Writes the select skip and take method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSkipAndTakeMethodExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records)");
            sb.AppendLine("         ''' </summary>");
            // The paging arguments are in the same order as the full SelectSkipAndTake.
            sb.AppendLine("         Public Shared Function SelectSkipAndTake(sortByExpression As String, startRowIndex As Integer, rows As Integer) As " + _table.Name + MyConstants.WordCollection);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteSelectSkipAndTakeByMethodsExpress
        /// <summary>
        /// Writes the select skip and take by methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSkipAndTakeByMethodsExpress(StringBuilder sb)
        {
            // foreign key(s)
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // comments
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects records by " + column.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
                    sb.AppendLine("         ''' </summary>");
                    // The filter value comes after the paging arguments, as in the full version.
                    sb.AppendLine("         Public Shared Function SelectSkipAndTakeBy" + column.Name + "(sortByExpression As String, startRowIndex As Integer, rows As Integer, " + column.NameCamelStyle + " As " + column.SystemType + ") As " + _table.Name + MyConstants.WordCollection);
                    sb.AppendLine("              ' add your code here");
                    sb.AppendLine("              Throw New NotImplementedException()");
                    sb.AppendLine("         End Function");
                }
            }
        }// end method
        #endregion

        #region WriteSelectSkipAndTakeDynamicWhereMethodExpress
        /// <summary>
        /// Writes the get record count dynamic.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSkipAndTakeDynamicWhereMethodExpress(StringBuilder sb)
        {
            Functions.GetStoredProcName(_table, StoredProcName.SelectSkipAndTakeWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

            // comments
            sb.AppendLine("");
            // This stub has no doc comment. Its search parameters are followed by the three paging
            // arguments.
            sb.AppendLine("         Public Shared Function SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ", sortByExpression As String, startRowIndex As Integer, rows  As Integer) As " + _table.Name + MyConstants.WordCollection);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion

        #region WriteSelectTotalsMethodExpress
        /// <summary>
        /// Writes the get total sum method for use with grid footers.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectTotalsMethodExpress(StringBuilder sb)
        {
            // comments
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the grand total or sum of fields with a money of decimal data type");
            sb.AppendLine("         ''' </summary>");
            // The totals stub returns a single table object, not a collection.
            sb.AppendLine("         Public Shared Function SelectTotals() As " + _table.Name);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }// end method
        #endregion
        #endregion

        #region SAME CODE AS CS FILE BUT ADD VB CODE AND ADD STATIC FOR MVC

        //-- this same code as csharp
        //-- add static and vb code

        #region WriteSelectByPrimaryKey45Method START
        /// <summary>
        /// Writes the select by primary key method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectByPrimaryKey45Method(StringBuilder sb)
        {
            // The four builders hold the doc comment, code placed before the Using blocks,
            // parameter bindings and row-handling code. WriteMethodWithUsingSqlConnection stitches
            // them around the connection, command and adapter blocks.
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // The declaration contains the word Function with spaces on both sides.
            // WriteMethodWithUsingSqlConnection checks for exactly that text to add a Return and
            // End Function.
            string method = "Public Shared Function SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As " + _table.Name;
            // returnObject names the local that is declared as Nothing before the Using blocks.
            // The row code runs only inside the Rows.Count > 0 guard, so a key with no match
            // returns Nothing, and any rows after the first are ignored.
            string returnObject = _table.VariableObjName;
            string storedProcName;
            string sourceCode;
            string columnNameCameleCase;

            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects a record by primary key(s)");
            sbDocComments.AppendLine("         ''' </summary>");

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectByPrimaryKey, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // The local must be named storedProcName or dynamicSqlScript.
                // WriteMethodWithUsingSqlConnection passes exactly that name, chosen from the same
                // flag, to New SqlCommand.
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                // In dynamic mode the SELECT text comes from the Sql class. The key values are
                // still bound as parameters below.
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectByPrimaryKey()";
            }


            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjName + " As " + _table.Name + " = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sourceCode + "");
            sbCodeBeforeUsing.AppendLine("");


            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' parameters");

            // One parameter is bound per primary key column, so each part of a composite key is
            // sent.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                // The VB variable name comes from Functions.GetValidParameterNameInVB, while the
                // SQL parameter keeps the raw camel name after the @ sign.
                columnNameCameleCase = Functions.GetValidParameterNameInVB(_table.Name, column.NameCamelStyle);
                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + columnNameCameleCase + ")");
            }

            // return collection
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjName + " = Create" + _table.Name + "FromDataRowShared(dt.Rows(0))");


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, returnObject, true);
        }
        #endregion

        #region WriteGetRecordCountShared45Methods START
        /// <summary>
        /// Writes the get record count shared methods.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordCountShared45Methods(StringBuilder sb)
        {
            // There is no doc comment and no sourceCode line. The procedure name and the script
            // arrive as optional parameters, and WriteMethodWithUsingSqlConnection picks one of
            // them, by the flag, as the command text.
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // All five parameters are Optional with ByVal, which lets the wrappers pass them by
            // position and leave trailing ones out.
            string method = "Public Shared Function GetRecordCountShared(Optional ByVal storedProcName As String = Nothing, Optional ByVal param As String = Nothing, Optional ByVal paramValue As Object = Nothing, Optional ByVal isUseStoredProc As Boolean = True, Optional ByVal dynamicSqlScript As String = Nothing) As Integer";
            // recordCount starts at 0 and is set from the RecordCount column of the first row.
            // DirectCast needs that column to arrive as a 32-bit integer. An empty result leaves
            // 0.
            string returnObject = "recordCount";



            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim recordCount As Integer = 0");
            sbCodeBeforeUsing.AppendLine("");

            // parameters
            if (_table.ForeignKeyCount > 0)
            {
                // The Select Case is written only when the table has foreign keys. Without any,
                // param and paramValue are not read, and the count is never filtered.
                sbParameters.AppendLine("");
                sbParameters.AppendLine("                      ' parameters");
                sbParameters.AppendLine("                      Select Case param");

                foreach (Column column in _table.Columns)
                {
                    if (column.IsForeignKey)
                    {
                        // Each case compares param with one column's camel name. A wrapper passing
                        // categoryId therefore binds @categoryId to paramValue. VB cases do not
                        // fall through, so at most one parameter is added.
                        sbParameters.AppendLine("                          Case \"" + column.NameCamelStyle + "\"");
                        sbParameters.AppendLine("                              command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", paramValue)");
                    }
                }

                // Any key that matches no column, including Nothing or an empty string, adds no
                // parameter.
                sbParameters.AppendLine("                          Case Else");
                sbParameters.AppendLine("                              Exit Select");
                sbParameters.AppendLine("                      End Select");
            }

            // return collection
            sbDataAdapterRows.AppendLine("                                  recordCount = DirectCast(dt.Rows(0)(\"RecordCount\"), Integer)");


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, returnObject, true);
        }
        #endregion

        #region WriteGetRecordCountDynamic45Where START
        /// <summary>
        /// Writes the get record count dynamic.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteGetRecordCountDynamic45Where(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // The parameter list comes from the same helper that declares
            // AddSearchCommandParamsShared's search arguments, so the values can be forwarded one
            // for one.
            string method = "Public Shared Function GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ") As Integer";
            string returnObject = "recordCount";
            string sourceCode;
            string searchCommandParams;
            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table based on search parameters");
            sbDocComments.AppendLine("         ''' </summary>");

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.GetRecordCountWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                // The dynamic count script is fetched from the Sql class. Its filter values are
                // bound as parameters, not pasted into the script.
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.GetRecordCountDynamicWhere()";
            }

            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim recordCount As Integer = 0");
            sbCodeBeforeUsing.AppendLine("              " + sourceCode);
            sbCodeBeforeUsing.AppendLine("");


            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' search parameters");

            // Functions.GetCommaDelimitedParamsForPassingToSearchMethod produces the argument list
            // that forwards this method's search values, together with the command, to
            // AddSearchCommandParamsShared.
            searchCommandParams = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);
            sbParameters.AppendLine("                      AddSearchCommandParamsShared(command, " + searchCommandParams + ")");


            // return collection
            sbDataAdapterRows.AppendLine("                                  recordCount = DirectCast(dt.Rows(0)(\"RecordCount\"), Integer)");


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, returnObject, true);
        }
        #endregion

        #region WriteSkipAndTake45Method START
        /// <summary>
        /// Writes the select skip and take dynamic where method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectSkipAndTakeDynamicWhere45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // The search parameters come first, followed by the sort expression, start index and
            // row count.
            string method = "Public Shared Function SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ", sortByExpression As String, startRowIndex As Integer, rows  As Integer) As " + _table.Name + MyConstants.WordCollection;
            // The collection local is declared as Nothing and is created only when rows come back,
            // so an empty result returns Nothing rather than an empty collection.
            string returnObject = _table.VariableObjCollectionName;
            string sourceCode;
            string searchCommandParams;
            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects " + _table.Name + " records sorted by the sortByExpression and returns records between the start and end based on search parameters");
            sbDocComments.AppendLine("         ''' </summary>");

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectSkipAndTakeWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectSkipAndTakeDynamicWhere()";
            }

            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim  " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sourceCode);
            sbCodeBeforeUsing.AppendLine("");


            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' select, skip, take, sort parameters");
            // Unlike SelectShared, this method always binds the paging and sort parameters,
            // because its signature requires all three.
            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@start\", startRowIndex)");
            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@numberOfRows\", rows)");
            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@sortByExpression\", sortByExpression)");

            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' search parameters");

            searchCommandParams = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);
            sbParameters.AppendLine("                      AddSearchCommandParamsShared(command, " + searchCommandParams + ")");


            // return collection
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New " + _table.Name + MyConstants.WordCollection + "()");
            sbDataAdapterRows.AppendLine("");
            // Each row becomes an object through the generated row converter, so the column
            // mapping rules are kept in one place.
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow in dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + " = Create" + _table.Name + "FromDataRowShared(dr)");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");

            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, 
                method, returnObject, true);
        }
        #endregion

        #region WriteSelectTotals45Method START
        /// <summary>
        /// Writes the get total sum method for use with grid footers.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectTotals45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            string method = "Public Shared Function SelectTotals() As " + _table.Name;
            // The return object is created with New before the query runs, so SelectTotals returns
            // an object even when no row comes back. No parameters are bound, because sbParameters
            // stays empty.
            string returnObject = _table.VariableObjName;
            string sourceCode;

            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Gets the grand total or sum of fields with a money of decimal data type");
            sbDocComments.AppendLine("         ''' </summary>");

            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectTotals, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectTotals()";
            }


            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjName + " As " + _table.Name + " = New " + _table.Name + "()");
            sbCodeBeforeUsing.AppendLine("              " + sourceCode);
            sbCodeBeforeUsing.AppendLine("");

            // return collection
            foreach (Column column in _table.Columns)
            {
                // One guarded assignment is written for each money or decimal column. It reads a
                // result column named after the column plus MyConstants.WordTotal into a property
                // with that same composed name.
                if (column.IsMoneyOrDecimalField)
                {
                    // A DBNull total leaves the property at its default. SQL SUM returns NULL when
                    // there are no rows.
                    sbDataAdapterRows.AppendLine("                                  If Not DbNull.Value.Equals(dt.Rows(0)(\"" + column.Name + MyConstants.WordTotal + "\")) Then");
                    sbDataAdapterRows.AppendLine("                                       " + _table.VariableObjName + "." + column.Name + MyConstants.WordTotal + " = DirectCast(dt.Rows(0)(\"" + column.Name + MyConstants.WordTotal + "\"), " + column.SystemType + ")");
                    sbDataAdapterRows.AppendLine("                                  End If");
                }
            }


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, 
                method, returnObject, true);
        }
        #endregion

        #region WriteSelectAllDynamicWhere45Method START
        /// <summary>
        /// Writes the select all data dynamic where parameters method.
        /// </summary>
        void WriteSelectAllDynamicWhere45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // The parameter list comes from the same search helper as the count and paging
            // methods, but with no paging arguments.
            string method = "Public Shared Function SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ") As " + _table.Name + MyConstants.WordCollection;
            string returnObject = _table.VariableObjCollectionName;
            string sourceCode;
            string searchCommandParams;
            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects records based on the passed filters as a collection (List) of " + _table.Name + ".");
            sbDocComments.AppendLine("         ''' </summary>");





            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectAllWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectAllDynamicWhere()";
            }


            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sourceCode);
            sbCodeBeforeUsing.AppendLine("");


            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' search parameters");

            // The search values are forwarded to AddSearchCommandParamsShared in the same way as
            // in the paged version.
            searchCommandParams = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);
            sbParameters.AppendLine("                      AddSearchCommandParamsShared(command, " + searchCommandParams + ")");


            // return collection
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New " + _table.Name + MyConstants.WordCollection + "()");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow In dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + " = Create" + _table.Name + "FromDataRowShared(dr)");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, 
                method, returnObject, true);
        }
        #endregion

        #region WriteSelectDropDownListData45 START
        /// <summary>
        /// Writes the select drop down list data method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectDropDownListData45(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // The method name is Select, the table name and MyConstants.WordDropDownListData, the
            // same name the Express stub uses.
            string method = "Public Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As " + _table.Name + MyConstants.WordCollection;
            string returnObject = _table.VariableObjCollectionName;
            string sourceCode;

            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sbDocComments.AppendLine("         ''' </summary>");



            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectDropDownListData, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.Select" + _table.Name + MyConstants.WordDropDownListData + "()";
            }


            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sourceCode);
            sbCodeBeforeUsing.AppendLine("");

            // return collection
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New " + _table.Name + MyConstants.WordCollection + "()");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow In dt.Rows");
            // Only the first key and the DataTextField are filled on each object. Every other
            // property keeps its default.
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + "  = New " + _table.Name + "()");
            // A uniqueidentifier key is read with ToString rather than cast. Every other key type
            // is cast to FirstPrimaryKeySystemType with DirectCast.
            if (_table.FirstPrimaryKeySQLDataType == SQLType.uniqueidentifier)
            {
                sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + " = dr(\"" + _table.FirstPrimaryKeyName + "\").ToString()");
            }
            else
            {
                sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + " = DirectCast(dr(\"" + _table.FirstPrimaryKeyName + "\"), " + _table.FirstPrimaryKeySystemType + ")");
            }
            // data text field
            if (_table.IsDataTextFieldNullable)
            {
                sbDataAdapterRows.AppendLine("");
                // For a nullable text field the DBNull test comes first, because DirectCast of
                // DBNull.Value to the field's type would throw.
                sbDataAdapterRows.AppendLine("                                      If Not dr(\"" + _table.DataTextField + "\").Equals(System.DBNull.Value) Then");
                sbDataAdapterRows.AppendLine("                                          " + _table.VariableObjName + "." + _table.DataTextField + " = DirectCast(dr(\"" + _table.DataTextField + "\"), " + _table.DataTextFieldSystemType + ")");
                sbDataAdapterRows.AppendLine("                                      Else");
                sbDataAdapterRows.AppendLine("                                          " + _table.VariableObjName + "." + _table.DataTextField + " = Nothing");
                sbDataAdapterRows.AppendLine("                                      End If");
            }
            else
            {
                sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjName + "." + _table.DataTextField + " = DirectCast(dr(\"" + _table.DataTextField + "\"), " + _table.DataTextFieldSystemType + ")");
            }
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, returnObject, true);
        }
        #endregion

        #region WriteSelectShared45Method START
        /// <summary>
        /// Writes the select shared method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteSelectShared45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            string method;
            // This call to WriteMethodWithUsingSqlConnection omits isUseDataAdapter, so it takes
            // the default of true and the row loop runs inside the adapter block.
            string returnObject = _table.VariableObjCollectionName;

            // The two signatures differ in their first parameter. The stored-procedure form starts
            // with storedProcName and adds isUseStoredProc and dynamicSqlScript; the dynamic form
            // starts with dynamicSqlScript. Every wrapper in this class picks its argument list by
            // the same flag, so both forms must change together.
            if (_isUseStoredProcedure)
            {
                method = "Public Shared Function SelectShared(storedProcName As String, param  As String, paramValue As Object, Optional ByVal isUseStoredProc As Boolean = True, Optional ByVal dynamicSqlScript As String = Nothing, Optional ByVal sortByExpression As String = Nothing, Optional ByVal startRowIndex As Integer? = Nothing, Optional ByVal rows As Integer? = Nothing) As " + _table.Name + MyConstants.WordCollection;
            }
            else
            {
                method = "Public Shared Function SelectShared(dynamicSqlScript As String, param As String, paramValue As Object, Optional ByVal sortByExpression As String = Nothing, Optional ByVal startRowIndex As Integer? = Nothing, Optional ByVal rows As Integer? = Nothing) As " + _table.Name + MyConstants.WordCollection;
            }


            // code before using
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = Nothing");
            sbCodeBeforeUsing.AppendLine("");

            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' select, skip, take, sort parameters");
            // Paging parameters are bound only when the sort text is non-empty and both nullable
            // integers have values. SelectAll and the collection-by methods leave them as Nothing,
            // so they get no paging parameters.
            sbParameters.AppendLine("                      If Not [String].IsNullOrEmpty(sortByExpression) AndAlso startRowIndex IsNot Nothing AndAlso rows IsNot Nothing Then");
            sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@start\", startRowIndex.Value)");
            sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@numberOfRows\", rows.Value)");
            sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@sortByExpression\", sortByExpression)");
            sbParameters.AppendLine("                      End If");


            // The foreign-key Select Case follows the same pattern as in GetRecordCountShared, so
            // the same key strings work for both helpers.
            if (_table.ForeignKeyCount > 0)
            {
                sbParameters.AppendLine("");
                sbParameters.AppendLine("                      ' parameters");
                sbParameters.AppendLine("                      Select Case param");

                foreach (Column column in _table.Columns)
                {
                    if (column.IsForeignKey)
                    {
                        sbParameters.AppendLine("                          Case \"" + column.NameCamelStyle + "\"");
                        sbParameters.AppendLine("                              command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", paramValue)");
                        sbParameters.AppendLine("                              Exit Select");
                    }
                }

                sbParameters.AppendLine("                          Case Else");
                sbParameters.AppendLine("                              Exit Select");
                sbParameters.AppendLine("                      End Select");
            }


            // return collection
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New " + _table.Name + MyConstants.WordCollection + "()");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow In dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + " = Create" + _table.Name + "FromDataRowShared(dr)");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");


            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, returnObject);
        }
        #endregion

        #region WriteInsertUpdate45Method START
        /// <summary>
        /// Writes the insert update method.
        /// 
        /// For insert, store proc parameters should be in the same order as the table column names.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteInsertUpdate45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            // returnObject is newlyCreated plus the first key's name, for example
            // newlyCreatedProductId for a key ProductId. It starts as the object's current key, so
            // an update returns the existing key, and an insert replaces it with the ExecuteScalar
            // result.
            string returnObject = "newlyCreated" + _table.FirstPrimaryKeyName;
            string updateReturnObject = returnObject;
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.VB);
            string method = "Sub";
            string noneKeywordVariableName = string.Empty;

            // A non-empty return type turns the member into a Function with an As clause. method
            // first holds only Sub or Function and is then expanded into the full declaration.
            if (!string.IsNullOrEmpty(returnType))
            {
                returnType = " As " + returnType;
                method = "Function";
            }

            if (_isUseStoredProcedure)
            {
                // In stored-procedure mode the procedure name is a parameter supplied by Insert or
                // Update, so one InsertUpdate serves both procedures.
                method = "Private Shared " + method + " InsertUpdate(" + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean, storedProcName As String)" + returnType;
            }
            else
            {
                method = "Private Shared " + method + " InsertUpdate(" + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean)" + returnType;
            }


            if (!string.IsNullOrEmpty(returnType))
            {
                // The key local is declared only for the Function form, because only that form
                // returns it.
                sbCodeBeforeUsing.AppendLine("              Dim " + returnObject + " As " + _table.FirstPrimaryKeySystemType + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + "");
                sbCodeBeforeUsing.AppendLine("");
            }

            // stored procedures
            if (!_isUseStoredProcedure)
            {
                // Dynamic mode picks the Insert or Update script at run time from isUpdate. The
                // local's name matches the variable the SqlCommand is built from.
                sbCodeBeforeUsing.AppendLine("              Dim dynamicSqlScript As String = String.Empty");
                sbCodeBeforeUsing.AppendLine("");
                sbCodeBeforeUsing.AppendLine("              If isUpdate Then");
                sbCodeBeforeUsing.AppendLine("                  dynamicSqlScript = " + _table.Name + "Sql.Update()");
                sbCodeBeforeUsing.AppendLine("              Else");
                sbCodeBeforeUsing.AppendLine("                  dynamicSqlScript = " + _table.Name + "Sql.Insert()");
                sbCodeBeforeUsing.AppendLine("              End If");

            }

            // sql 
            int index = 0;
            // First pass: each nullable column that the caller supplies gets an Object local
            // copied from the property, so it can later hold either the value or DBNull.Value.
            // Identity, computed, IsUniqueIdWithNewId and IsDateWithGetDate columns are skipped,
            // as are nullable bit columns under the MVC types.
            foreach (Column column in _table.Columns)
            {
                if (column.IsNullable)
                {
                    if ((_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5) && column.SQLDataType == SQLType.bit)
                    {
                        // skip
                    }
                    else
                    {
                        if (column.IsIdentity == false && column.IsComputed == false && column.IsUniqueIdWithNewId == false && column.IsDateWithGetDate == false)
                        {
                            // GetNoneKeywordVariableName is called with the same arguments in
                            // every loop, so all references to a column's local use the same name.
                            noneKeywordVariableName = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, Language.VB);

                            sbCodeBeforeUsing.AppendLine("              Dim " + noneKeywordVariableName + " As Object = " + _table.VariableObjName + "." + column.Name + "");
                            // index only counts the locals declared, so that a blank line follows
                            // them when there is at least one.
                            index++;
                        }
                    }
                }
            }

            if (index > 0)
            {
                sbCodeBeforeUsing.AppendLine("");
            }

            // Second pass: the same column filter is applied again, and each local is replaced
            // with DBNull.Value when its property is missing.
            foreach (Column column in _table.Columns)
            {
                if (column.IsNullable)
                {
                    if ((_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5) && column.SQLDataType == SQLType.bit)
                    {
                        // skip
                    }
                    else
                    {
                        if (column.IsIdentity == false && column.IsComputed == false && column.IsUniqueIdWithNewId == false && column.IsDateWithGetDate == false)
                        {
                            // String properties count as missing when empty as well as when
                            // Nothing. Other types count as missing only when Nothing.
                            if (column.IsStringField)
                            {
                                sbCodeBeforeUsing.AppendLine("              If [String].IsNullOrEmpty(" + _table.VariableObjName + "." + column.Name + ") Then");
                            }
                            else
                            {
                                sbCodeBeforeUsing.AppendLine("              If " + _table.VariableObjName + "." + column.Name + " Is Nothing Then");
                            }

                            noneKeywordVariableName = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, Language.VB);
                            sbCodeBeforeUsing.AppendLine("                  " + noneKeywordVariableName + " = System.DBNull.Value");
                            sbCodeBeforeUsing.AppendLine("              End If");
                            sbCodeBeforeUsing.AppendLine("");
                        }
                    }
                }
            }



            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' parameters");

            // Three cases cover the key. If every key column is auto-filled, the key is bound only
            // for updates. If none is auto-filled, every key column is always bound. With a mix,
            // such as a two-column key where PrimaryKeyAutoFilledCount is 1 and PrimaryKeyCount is
            // 2, the rule is split per column.
            if (_table.PrimaryKeyAutoFilledCount == _table.PrimaryKeyCount)
            {
                // all auto filled
                sbParameters.AppendLine("                      If isUpdate Then");
                sbParameters.AppendLine("                          ' for update only");
                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    // The database fills these key values on insert, so they are sent only when
                    // updating an existing row.
                    sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ")");
                }
                sbParameters.AppendLine("                      End If");
                sbParameters.AppendLine("");
            }
            else if (_table.PrimaryKeyAutoFilledCount == 0)
            {
                // none auto filled
                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    // No key column is auto-filled, so the caller supplies every key value and it
                    // is bound for both insert and update.
                    sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ")");
                }
            }
            else
            {
                sbParameters.AppendLine("                      If isUpdate Then");
                sbParameters.AppendLine("                          ' for update only");

                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    // In the mixed case, columns flagged IsPrimaryKeyUnique are bound only for
                    // updates. The rest are bound on every call, in the loop after End If.
                    if (column.IsPrimaryKeyUnique)
                    {
                        sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ")");
                    }
                }

                sbParameters.AppendLine("                      End If");
                sbParameters.AppendLine("");

                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    if (column.IsPrimaryKeyUnique == false)
                    {
                        sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ")");
                    }
                }
            }


            // The remaining columns are bound in _table.Columns order. Key columns and columns the
            // database fills are left out, because they were handled above or are produced by the
            // database.
            foreach (Column column in _table.Columns)
            {
                if (column.IsPrimaryKey == false
                && column.IsIdentity == false
                && column.IsComputed == false
                && column.IsUniqueIdWithNewId == false
                && column.IsDateWithGetDate == false)
                {
                    if (column.IsNullable == false)
                    {
                        if (column.SystemType == "System.Xml.Linq.XElement")
                        {
                            // A non-nullable XML value is sent as its string form.
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ".ToString())");
                        }
                        else
                        {
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ")");
                        }
                    }
                    else
                    {
                        // Nullable columns send the Object local prepared earlier, which already
                        // holds either the value or DBNull.Value.
                        noneKeywordVariableName = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, Language.VB);

                        if (column.SystemType == "System.Xml.Linq.XElement")
                        {
                            // A nullable XML column sends the Object local as is when it holds
                            // DBNull.Value, and otherwise sends its string form.
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", If(" + noneKeywordVariableName + " Is System.DBNull.Value, " + noneKeywordVariableName + ", " + noneKeywordVariableName + ".ToString()))");
                        }
                        else
                        {
                            // Under the MVC types a nullable bit column has no local, because both
                            // earlier passes skipped it. It is sent straight from the property.
                            if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)
                            {
                                if (column.SQLDataType == SQLType.bit)
                                {
                                    // dont use noneKeywordVariableName because the asterisk after the bool
                                    sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + _table.VariableObjName + "." + column.Name + ")");
                                }
                                else
                                {
                                    sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + noneKeywordVariableName + ")");
                                }
                            }
                            else
                            {
                                // Non-MVC types send the prepared local for every nullable non-XML
                                // column, bit included.
                                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + noneKeywordVariableName + ")");
                            }
                        }
                    }// end if  
                }
            }// end foreach 
            // execute
            if (!string.IsNullOrEmpty(returnType))
            {
                // With a return type, an update runs ExecuteNonQuery, and an insert reads the new
                // key through ExecuteScalar, which returns the first column of the first row
                // produced by the insert command.
                sbDataAdapterRows.AppendLine("                      If isUpdate Then");
                sbDataAdapterRows.AppendLine("                          command.ExecuteNonQuery()");
                sbDataAdapterRows.AppendLine("                      Else");

                // A key whose stored-procedure parameter type is uniqueidentifier is returned
                // through ToString(). Other keys are cast with DirectCast to the key's system
                // type, so the scalar must already be exactly that type.
                if (_table.FirstPrimaryKeyStoredProcParameter == "uniqueidentifier")
                {
                    sbDataAdapterRows.AppendLine("                          " + returnObject + " = command.ExecuteScalar().ToString()");
                }
                else
                {
                    sbDataAdapterRows.AppendLine("                          " + returnObject + " = DirectCast(command.ExecuteScalar(), " + _table.FirstPrimaryKeySystemType + ")");
                }

                sbDataAdapterRows.AppendLine("                      End If");
            }
            else
            {
                // Without a return type, both paths just execute. These lines go straight inside
                // the command block, because the call below passes isUseDataAdapter as false.
                sbDataAdapterRows.AppendLine("                      command.ExecuteNonQuery()");
            }





            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, updateReturnObject, false, returnType);
        }
        #endregion

        #region WriteDelete45Method START
        /// <summary>
        /// Writes the delete method.
        /// </summary>
        /// <param name="sb">The sb.</param>
        void WriteDelete45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();
            // Delete is always a Sub, so WriteMethodWithUsingSqlConnection writes End Sub and no
            // Return.
            string method = "Public Shared Sub Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ")";
            string returnObject = string.Empty;
            string sourceCode;
            string columnNameCameleCase;
            string returnType = string.Empty;
            // write doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Deletes a record based on primary key(s)");
            sbDocComments.AppendLine("         ''' </summary>");


            // stored procedures
            if (_isUseStoredProcedure)
            {
                // get stored proc name
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.Delete, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // The local name matches what WriteMethodWithUsingSqlConnection passes to New
                // SqlCommand under the same flag.
                sourceCode = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                sourceCode = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.Delete()";
            }

            // code before using
            sbCodeBeforeUsing.AppendLine("              " + sourceCode);
            sbCodeBeforeUsing.AppendLine("");

            // parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' parameters");

            // sql 
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                // Each key part is bound from the validated VB variable name under the raw camel @
                // name, as in SelectByPrimaryKey.
                columnNameCameleCase = Functions.GetValidParameterNameInVB(_table.Name, column.NameCamelStyle);
                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + column.NameCamelStyle + "\", " + columnNameCameleCase + ")");
            }

            // execute
            sbDataAdapterRows.AppendLine("                      ' execute");
            // Passed with isUseDataAdapter false, so ExecuteNonQuery runs directly inside the
            // command block and no DataTable is filled.
            sbDataAdapterRows.AppendLine("                      command.ExecuteNonQuery()");

            // write
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows,
                method, returnObject, false, returnType);
        }
        #endregion

        #region WriteMethodWithUsingSqlConnection
        /// <summary>
        /// Writes a method with using SqlConnection and SqlCommand code in it.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="sbDocComments">The sb doc comments.</param>
        /// <param name="sbCodeBeforeUsing">The sb code before using.</param>
        /// <param name="sbParameters">The sb parameters.</param>
        /// <param name="sbDataAdapterRows">The sb data adapter rows.</param>
        /// <param name="method">The method.</param>
        /// <param name="returnObject">The return object.</param>
        /// <param name="isUseDataAdapter">if set to <c>true</c> [is use data adapter].</param>
        /// <param name="returnType">Type of the return.</param>
        void WriteMethodWithUsingSqlConnection(StringBuilder sb, StringBuilder sbDocComments, StringBuilder sbCodeBeforeUsing, 
            StringBuilder sbParameters, StringBuilder sbDataAdapterRows, string method, string returnObject, bool isUseDataAdapter = true, string returnType = "")
        {
            // The command-text variable name follows the same flag that every caller used for its
            // sourceCode line or parameter names, so the emitted New SqlCommand refers to a
            // variable that exists in the generated method.
            string storedProcOrDynamicSqlScriptVariableName = "storedProcName";

            if (_isUseStoredProcedure == false)
            {
                storedProcOrDynamicSqlScriptVariableName = "dynamicSqlScript";
            }

            sb.AppendLine("");
            // Output order is doc comment, declaration, pre-Using code, connection and command
            // blocks, parameter bindings, then either the adapter block or the raw row code, then
            // the closing lines.
            sb.Append(sbDocComments.ToString());
            sb.AppendLine("         " + method + "");
            sb.Append(sbCodeBeforeUsing.ToString());



            // begin using
            if (_appType == ApplicationType.WINFORMS)
            {
                // WinForms output reads the connectionStrings entry named ConnectionString.
                sb.AppendLine("              Using connection As New SqlConnection(ConfigurationManager.ConnectionStrings(\"ConnectionString\").ConnectionString)");
            }
            else
            {
                // All other app types read an appSettings key named ConnectionString and pass its
                // value straight to SqlConnection.
                sb.AppendLine("              Using connection As New SqlConnection(ConfigurationManager.AppSettings(\"ConnectionString\"))");
            }
            // The connection is opened explicitly because ExecuteNonQuery and ExecuteScalar need
            // an open connection. SqlDataAdapter.Fill also works with it open and leaves closing
            // to the Using block.
            sb.AppendLine("                  connection.Open()");
            sb.AppendLine("");
            sb.AppendLine("                  Using command As New SqlCommand(" + storedProcOrDynamicSqlScriptVariableName + ", connection)");
            // _commandTypeCode, set in the constructor, makes every command in the file either
            // StoredProcedure or Text.
            sb.AppendLine("                      " + _commandTypeCode + "");

            sb.Append(sbParameters.ToString());
            sb.AppendLine("");

            if (isUseDataAdapter == true)
            {
                // Adapter mode fills a DataTable and runs the row code only when it has rows, so
                // row code may index dt.Rows(0) without a count check of its own.
                sb.AppendLine("                      Using da As New SqlDataAdapter(command)");
                sb.AppendLine("                          Dim dt As New DataTable()");
                sb.AppendLine("                          da.Fill(dt)");
                sb.AppendLine("");
                sb.AppendLine("                          If dt IsNot Nothing Then");
                sb.AppendLine("                              If dt.Rows.Count > 0 Then");
                sb.Append(sbDataAdapterRows.ToString());
                sb.AppendLine("                              End If");
                sb.AppendLine("                          End If");
                sb.AppendLine("                      End Using");
            }
            else
            {
                // Without the adapter, the caller's execute statements are placed directly inside
                // the command block.
                sb.Append(sbDataAdapterRows.ToString());
            }

            sb.AppendLine("                  End Using");
            sb.AppendLine("              End Using");

            // The declaration text decides the ending. A method string containing Function between
            // spaces gets a blank line, a Return of returnObject and End Function. Anything else,
            // such as Public Shared Sub Delete(...), ends with End Sub. The Return comes after
            // both End Using lines.
            if (method.Contains(" Function "))
            {
                sb.AppendLine("");
                sb.AppendLine("              Return " + returnObject + "");
                sb.AppendLine("         End Function");
            }
            else
            {
                sb.AppendLine("         End Sub");
            }
        }
        #endregion

        #endregion // SAME CODE AS CS FILE BUT ADD VB CODE AND ADD STATIC FOR MVC

        #region Variables and Properties
        // local variables
        const string _fileExtension = ".vb";
        const Language _language = Language.VB;

        /// <summary>
        /// _table supplies the names, columns and key metadata that every writer method reads.
        /// </summary>
        Table _table;
        /// <summary>
        /// _selectedTables, _referencedTables and _targetFramework are only handed to
        /// Functions.WriteRelatedTableStringBuilder while the row converter is being written.
        /// </summary>
        Tables _selectedTables;

        DataTable _referencedTables;
        string _nameSpace;
        /// <summary>
        /// The output folder, already including MyConstants.DirectoryDataLayerBase; Generate
        /// appends the file name to it.
        /// </summary>
        string _directory;
        TargetFramework _targetFramework;
        /// <summary>
        /// The stored-procedure flag chooses the command type, the command-text variable name and
        /// the argument lists of every generated wrapper.
        /// </summary>
        bool _isUseStoredProcedure;
        /// <summary>
        /// The index, prefix and suffix are passed unchanged to the Functions helpers that build
        /// stored procedure names.
        /// </summary>
        int _spPrefixSuffixIndex;
        string _storedProcPrefix;
        string _storedProcSuffix;
        DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// The application version decides between full method bodies and Express stubs.
        /// </summary>
        ApplicationVersion _appVersion;
        /// <summary>
        /// The app type decides the imports, the namespace, the connection-string source, null
        /// handling for bit columns and which optional members are written.
        /// </summary>
        ApplicationType _appType;
        /// <summary>
        /// Already trimmed; it is used only in the business-object import for MVC5 and WinForms.
        /// </summary>
        string _websiteName;
        /// <summary>
        /// The VB statement text that sets the command type, pasted into every generated SqlCommand
        /// block.
        /// </summary>
        string _commandTypeCode;
        #endregion
    }// end class
}// end namespace
