/*
 * Generates a VB.NET source file containing a NotInheritable class of Shared functions, each
 * returning a T-SQL statement string for one table. The constructor stores the table, naming and
 * target settings, then calls Generate at once. Generate writes the class header into one
 * StringBuilder, and WriteMethods chooses which Build* methods run from the object kind, the
 * application type and the table's key layout. Each Build* method appends VB lines to that shared
 * StringBuilder, and the Get* helpers return reusable fragments of VB lines that build SQL. The
 * SQL Server version flag switches paging between OFFSET/FETCH and a ROW_NUMBER common table
 * expression.
 */
using System;
using System.Text;
using System.IO;

namespace CodeGenAPI451
{
    public class DynamicSqlVB
    {
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Table whose columns, keys, owner and names drive every generated statement; it is read
        /// by all Build* and Get* methods.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        /// <summary>
        /// Used only when the application type is not MVC, MVC5 or WinForms, to prefix the
        /// generated namespace.
        /// </summary>
        private string _nameSpace;
        /// <summary>
        /// Output folder: the caller's path with MyConstants.DirectoryDynamicSQL appended directly,
        /// with no separator added.
        /// </summary>
        private string _directory;
        /// <summary>
        /// Chooses between full CRUD generation (Table) and the reduced count/paging/select set for
        /// any other value.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        private ApplicationType _appType;
        private string _websiteName;
        /// <summary>
        /// When true, paging uses OFFSET/FETCH; when false, it uses a ROW_NUMBER common table
        /// expression with BETWEEN.
        /// </summary>
        private bool _isSqlVersion2012OrHigher;
        /*########## Constructors - Start ##########*/
        public DynamicSqlVB()
        {

        }
        /// <summary>
        /// Constructing the object is what produces the file, because Generate runs before the
        /// constructor returns. websiteName is trimmed, so an explicit null throws
        /// NullReferenceException.
        /// </summary>
        public DynamicSqlVB(Table table, Tables selectedTables, string nameSpace, string path, DatabaseObjectToGenerateFrom generateFrom, ApplicationType appType = ApplicationType.ASPNET, bool isSqlVersion2012OrHigher = false, string websiteName = "")
        {
            _table = table;
            _selectedTables = selectedTables;
            _nameSpace = nameSpace;
            // Plain concatenation, so path must already end in whatever separator
            // MyConstants.DirectoryDynamicSQL needs to form a valid folder.
            _directory = path + MyConstants.DirectoryDynamicSQL;
            _generateFrom = generateFrom;
            _appType = appType;
            _websiteName = websiteName.Trim();
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;

            // Must stay after every field assignment, because Generate and all the builders read
            // those fields.
            Generate();
        }
        /*########## Constructors - End ##########*/

        /*########## Methods - Start ##########*/
        private void Generate()
        {
            /*### SQL ###*/
            using (StreamWriter writer = new StreamWriter(_directory + _table.Name + "Sql.vb"))
            {
                // The whole class text is assembled in memory and written with a single Write call
                // inside the using block, so the file is flushed and closed only after every
                // builder has finished.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System ");
                sb.AppendLine("Imports System.Text ");
                sb.AppendLine("");
                // MVC, MVC5 and WinForms projects get the fixed namespace DataLayer.Base, and
                // every other application type gets it prefixed with the caller's namespace.
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Namespace DataLayer.Base");
                }
                else
                {
                    sb.AppendLine("Namespace " + _nameSpace + ".DataLayer.Base");
                }
                // The class is NotInheritable with a Private constructor, so it cannot be
                // instantiated from outside and only exposes Shared functions.
                sb.AppendLine("    Public NotInheritable Class " + _table.Name + "Sql");
                sb.AppendLine("        Private Sub New() ");
                sb.AppendLine("        End Sub ");

                // Writes every function body between the class header and the End Class and End
                // Namespace lines, so it must run after the header and before the footer.
                WriteMethods(sb);

                sb.AppendLine("    End Class ");
                sb.AppendLine("End Namespace ");

                writer.Write(sb.ToString());
            }
        }
        private void WriteMethods(StringBuilder sb)
        {
            // Table mode emits the full CRUD and paging set. Any other source kind gets only the
            // record count, unfiltered paging and GetSelectStatement.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
            {
                // A select by primary key is skipped when the table holds only primary- and
                // foreign-key columns.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    BuildSelectByPrimaryKey(sb);
                }

                // Counting, paging, dynamic-where and totals functions are emitted only for
                // ASP.NET 4.5, MVC5 and WinForms targets.
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    BuildGetRecordCount(sb);
                    BuildGetRecordByCount(sb);
                    BuildGetRecordCountDynamicWhere(sb);
                    BuildSelectSkipAndTake(sb);
                    BuildSelectSkipAndTakeBy(sb);
                    BuildSelectSkipAndTakeDynamicWhereMethod(sb);
                    // Totals need at least one money or decimal column to sum.
                    if (_table.IsContainsMoneyOrDecimalField)
                    {
                        BuildSelectTotals(sb);
                    }
                }


                BuildSelectAll(sb);
                BuildSelectAllBy(sb);

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    BuildSelectAllDynamicWhere(sb);
                }

                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    BuildSelectDropDownListData(sb);
                }

                BuildInsert(sb);
                BuildUpdate(sb);
                BuildDelete(sb);
                // Emitted in both branches because most generated functions call
                // GetSelectStatement() at run time. VB resolves Shared members anywhere in the
                // class, so its position does not matter.
                BuildSelectStatement(sb);
            }
            else
            {
                BuildGetRecordCount(sb);
                BuildSelectSkipAndTake(sb);
                BuildSelectStatement(sb);
            }
        }
        private void BuildSelectByPrimaryKey(StringBuilder sb)
        {
            // The primary-key WHERE fragment is computed here and spliced in verbatim after the
            // generated code appends the base SELECT.
            string whereStatement = GetWhereStatement();

            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function SelectByPrimaryKey() As String ");
            sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(selectStatement) ");
            sb.Append(whereStatement);
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildGetRecordCount(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function GetRecordCount() As String ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            // Owner and table name come from the Original properties inside brackets, for example
            // [dbo].[Orders], so names with spaces still parse.
            sb.AppendLine("            sb.Append(\"SELECT COUNT(*) AS RecordCount FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "]\")");
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildGetRecordByCount(StringBuilder sb)
        {
            // Emits one count function per foreign-key column, named after that column.
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("        ''' <summary>");
                    sb.AppendLine("        ''' Related to column " + column.Name);
                    sb.AppendLine("        ''' </summary>");
                    sb.AppendLine("        Public Shared Function GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + " As " + column.SystemType + ") As String");
                    sb.AppendLine("            Dim sb As New StringBuilder() ");
                    sb.AppendLine("");
                    sb.AppendLine("            sb.Append(\"SELECT COUNT(*) AS RecordCount FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
                    // The generated SQL filters with a named parameter, @ followed by the column's
                    // NameCamelStyle, so the value must be supplied as a command parameter of that
                    // name.
                    sb.AppendLine("            sb.Append(\"WHERE [" + column.NameOriginal + "] = @" + column.NameCamelStyle + " \")");
                    sb.AppendLine("");
                    sb.AppendLine("            Return sb.ToString() ");
                    sb.AppendLine("        End Function ");
                }
            }
        }
        private void BuildGetRecordCountDynamicWhere(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function GetRecordCountDynamicWhere() As String ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(\"SELECT COUNT(*) AS RecordCount FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "]\")");
            // The fragment starts with an empty line, which ends the preceding sb.Append line
            // before the WHERE line is written.
            sb.Append(GetWhereParameterStatementForDynamicWhere());
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildSelectSkipAndTake(StringBuilder sb)
        {
            string skipAndTakeStatement;

            // The statement body is picked once here, and the same flag again selects the matching
            // wrapper lines below.
            if (_isSqlVersion2012OrHigher)
            {
                skipAndTakeStatement = GetSelectSkipAndTakeStatementForSQL2012OrHigher();
            }
            else
            {
                skipAndTakeStatement = GetSelectSkipAndTakeStatement();
            }

            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function SelectSkipAndTake() As String ");
            sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            if (_isSqlVersion2012OrHigher)
            {
                // Converts the 1-based @start to a skip count. For example, @start = 11 skips 10
                // rows, then FETCH NEXT returns @numberOfRows rows.
                sb.AppendLine("            sb.Append(\"DECLARE @numberOfRowsToSkip int = @start - 1; \")");
                sb.AppendLine("");
                sb.Append(skipAndTakeStatement.ToString());
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"OFFSET @numberOfRowsToSkip ROWS \")");
                sb.AppendLine("            sb.Append(\"FETCH NEXT @numberOfRows ROWS ONLY \")");
            }
            else
            {
                sb.AppendLine("            sb.Append(\"DECLARE @end int \")");
                // Makes the BETWEEN range inclusive. For example, @start = 11 and @numberOfRows =
                // 10 give @end = 20, and RowNum 11 through 20 is exactly 10 rows.
                sb.AppendLine("            sb.Append(\"SET @end = @start + @numberOfRows - 1; \")");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"WITH temporaryTableOnly AS \")");
                sb.AppendLine("            sb.Append(\"( \")");
                // This fragment yields SELECT columns plus ROW_NUMBER() OVER (ORDER BY ...) AS
                // 'RowNum' FROM the table, and it becomes the body of temporaryTableOnly.
                sb.Append(skipAndTakeStatement.ToString());
                sb.AppendLine("            sb.Append(\") \")");
                sb.AppendLine("            sb.Append(\"SELECT * FROM temporaryTableOnly \")");
                sb.AppendLine("            sb.Append(\"WHERE RowNum BETWEEN @start AND @end \")");
            }
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildSelectSkipAndTakeBy(StringBuilder sb)
        {
            // Emits one paging function per foreign-key column, filtering on that column's
            // parameter.
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    string skipAndTakeStatement;

                    if (_isSqlVersion2012OrHigher)
                    {
                        // Passing the column makes the helper place the foreign-key WHERE between
                        // FROM and ORDER BY. OFFSET/FETCH follows ORDER BY, so the filter cannot
                        // be appended afterward.
                        skipAndTakeStatement = GetSelectSkipAndTakeStatementForSQL2012OrHigher(column);
                    }
                    else
                    {
                        skipAndTakeStatement = GetSelectSkipAndTakeStatement(column);
                    }

                    sb.AppendLine("");
                    sb.AppendLine("        Public Shared Function SelectSkipAndTakeBy" + column.Name + "(" + column.NameCamelStyle + " As " + column.SystemType + ") As String ");
                    sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                    sb.AppendLine("            Dim sb As New StringBuilder() ");
                    sb.AppendLine("");
                    if (_isSqlVersion2012OrHigher)
                    {
                        sb.AppendLine("            sb.Append(\"DECLARE @numberOfRowsToSkip int = @start - 1; \")");
                        sb.AppendLine("");
                        sb.Append(skipAndTakeStatement.ToString());
                        sb.AppendLine("");
                        sb.AppendLine("            sb.Append(\"OFFSET @numberOfRowsToSkip ROWS \")");
                        sb.AppendLine("            sb.Append(\"FETCH NEXT @numberOfRows ROWS ONLY \")");
                    }
                    else
                    {
                        sb.AppendLine("            sb.Append(\"DECLARE @end int \")");
                        sb.AppendLine("            sb.Append(\"SET @end = @start + @numberOfRows - 1; \")");
                        sb.AppendLine("");
                        sb.AppendLine("            sb.Append(\"WITH temporaryTableOnly AS \")");
                        sb.AppendLine("            sb.Append(\"( \")");
                        sb.Append(skipAndTakeStatement.ToString());
                        // In the older form the filter sits inside the CTE, right after FROM.
                        // ROW_NUMBER is then computed over matching rows only, and @start and @end
                        // count within that subset.
                        sb.AppendLine("            sb.Append(\"WHERE [" + column.NameOriginal + "] = @" + column.NameCamelStyle + " \")");
                        sb.AppendLine("            sb.Append(\") \")");
                        sb.AppendLine("            sb.Append(\"SELECT * FROM temporaryTableOnly \")");
                        sb.AppendLine("            sb.Append(\"WHERE RowNum BETWEEN @start AND @end \")");
                    }
                    sb.AppendLine("");
                    sb.AppendLine("            Return sb.ToString() ");
                    sb.AppendLine("        End Function ");
                }
            }
        }
        private void BuildSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function SelectSkipAndTakeDynamicWhere() As String ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            // Dynamic-where paging is built inline from helpers rather than from a prepared
            // statement, because the filter has to sit between FROM and ORDER BY.
            if (_isSqlVersion2012OrHigher)
            {
                sb.AppendLine("            sb.Append(\"DECLARE @numberOfRowsToSkip int = @start - 1; \")");
                sb.AppendLine("");
                // GetSelectStatement ends its FROM line without a newline; the where fragment's
                // leading empty line terminates it.
                sb.Append(GetSelectStatement());
                sb.Append(GetWhereParameterStatementForDynamicWhere());
                sb.AppendLine("");
                // T-SQL accepts OFFSET/FETCH only after an ORDER BY, so the CASE-based ordering
                // must come before the OFFSET lines.
                sb.Append(GetOrderByCaseWhenStatement());
                sb.AppendLine("");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"OFFSET @numberOfRowsToSkip ROWS \")");
                sb.AppendLine("            sb.Append(\"FETCH NEXT @numberOfRows ROWS ONLY \")");
            }
            else
            {
                sb.AppendLine("            sb.Append(\"DECLARE @end int \")");
                sb.AppendLine("            sb.Append(\"SET @end = @start + @numberOfRows - 1; \")");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"WITH temporaryTableOnly AS \")");
                sb.AppendLine("            sb.Append(\"( \")");
                // The SELECT list ends with ROW_NUMBER() OVER. The next lines open the
                // parenthesis, add the ORDER BY cases and close it as RowNum before FROM and the
                // dynamic filter.
                sb.Append(GetSelectNoFromWithRowNumberStatement());
                sb.AppendLine("            sb.Append(\"( \")");
                sb.Append(GetOrderByCaseWhenStatement());
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\") AS 'RowNum' \")");
                sb.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
                // Filtering inside the CTE numbers only the rows that pass every filter, so the
                // BETWEEN range pages through filtered results.
                sb.Append(GetWhereParameterStatementForDynamicWhere());
                sb.AppendLine("            sb.Append(\") \")");
                sb.AppendLine("            sb.Append(\"SELECT * FROM temporaryTableOnly \")");
                sb.AppendLine("            sb.Append(\"WHERE RowNum BETWEEN @start AND @end \")");
            }
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildSelectTotals(StringBuilder sb)
        {
            // The SUM statement is built here and spliced in as the generated function's body.
            string selectStatement = GetSelectStatementForTotals();

            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function SelectTotals() As String ");
            sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.Append(selectStatement.ToString());			
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        /// <summary>
        /// SelectAll simply returns the shared column list and FROM clause, with no filter or
        /// ordering.
        /// </summary>
        private void BuildSelectAll(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function SelectAll() As String ");
            sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(selectStatement) ");
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildSelectAllBy(StringBuilder sb)
        {
            StringBuilder fkNames = new StringBuilder();
            int fkCounter = 0;
            string fkColumn;

            // Emits one SelectAllBy function per foreign-key column, with a typed ByVal parameter.
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    fkColumn = column.ForeignKeyTableName;
                    if (fkNames.ToString().Contains(fkColumn + ","))
                    {
                        fkCounter++;
                        fkColumn = fkColumn + fkCounter.ToString();
                    }
                    fkNames.Append(fkColumn + ",");

                    sb.AppendLine("");
                    sb.AppendLine("        ''' <summary>");
                    sb.AppendLine("        ''' Related to column " + column.Name);
                    sb.AppendLine("        ''' </summary>");
                    sb.AppendLine("        Public Shared Function SelectAllBy" + column.Name + "(ByVal " + column.NameCamelStyle + " As " + column.SystemType + ") As String ");
                    sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                    sb.AppendLine("            Dim sb As New StringBuilder() ");
                    sb.AppendLine(" ");
                    sb.AppendLine("            sb.Append(selectStatement) ");
                    // For types that need apostrophes, the generated VB quotes the value and
                    // doubles any single quote in it, so it's becomes 'it''s'. Other types are
                    // concatenated bare with VB's & operator.
                    if (column.IsSqlDataMustBeEnclosedInApostrophe)
                    {
                        sb.AppendLine("            sb.Append(\"WHERE [" + column.NameOriginal + "] = '\" & Replace(CStr(" + column.NameCamelStyle + "), \"'\", \"''\") & \"'\") ");
                    }
                    else
                    {
                        sb.AppendLine("            sb.Append(\"WHERE [" + column.NameOriginal + "] = \" & " + column.NameCamelStyle + ") ");
                    }
                    sb.AppendLine(" ");
                    sb.AppendLine("            Return sb.ToString() ");
                    sb.AppendLine("        End Function ");
                }
            }
        }
        private void BuildSelectAllDynamicWhere(StringBuilder sb)
        {
            StringBuilder whereParameters = new StringBuilder();
            string fieldType;

            // Binary and spatial columns get no filter. Every other column contributes one
            // parenthesized condition ending in AND.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    fieldType = Functions.GetFieldType(column);
                    if (fieldType == "String")
                    {
                        // String columns match by substring. When the parameter is NULL, the OR is
                        // true for every row, so that column places no restriction.
                        whereParameters.AppendLine("            sb.Append(\"([" + column.NameOriginal + "] LIKE '%' + @" + column.NameCamelStyle + " + '%' OR @" + column.NameCamelStyle + " IS NULL) AND \")");
                    }
                    else
                    {
                        // Non-string columns require equality unless their parameter is NULL,
                        // which again disables that column's filter.
                        whereParameters.AppendLine("            sb.Append(\"([" + column.NameOriginal + "] = @" + column.NameCamelStyle + " OR @" + column.NameCamelStyle + " IS NULL) AND \")");
                    }
                }
            }
            
            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function SelectAllDynamicWhere() As String");
            sb.AppendLine("            Dim selectStatement As String = GetSelectStatement()");
            sb.AppendLine("            Dim sb As New StringBuilder()");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(selectStatement)");
            sb.AppendLine("            sb.Append(\" WHERE \")");
            // Every condition line ends in AND, and the built block passes through
            // Functions.RemoveLastAnd before it follows the WHERE line.
            sb.Append(Functions.RemoveLastAnd(whereParameters.ToString()));
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function");
        }
        private void BuildSelectDropDownListData(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        Public Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As String");
            // The query returns the first primary key aliased to its Name plus the DataTextField
            // column, sorted ascending by the text column.
            sb.AppendLine("            Dim selectStatement As String = \"SELECT [" + _table.FirstPrimaryKeyNameOriginal + "] AS [" + _table.FirstPrimaryKeyName + "], [" + _table.DataTextField + "] FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] ORDER BY [" + _table.DataTextField + "] ASC \" ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(selectStatement)");
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildInsert(StringBuilder sb)
        {
            string commaSeparatedParameters = Functions.GetCommaDelimitedInsertOrUdateMethodParamsWithSystemType(_table, "vb");
            StringBuilder columns = new StringBuilder();
            StringBuilder parameters = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                // A column is left out only when it is a primary key, IsPrimaryKeyUnique is set
                // and IsComputed is false. Every other column, computed ones included, becomes an
                // inserted column and a parameter.
                if (!column.IsPrimaryKey || !(column.IsPrimaryKeyUnique) || column.IsComputed)
                {
                    columns.AppendLine("            sb.Append(\"[" + column.NameOriginal + "], \")");
                    parameters.AppendLine("            sb.Append(\"@" + column.NameCamelStyle + ",\")");
                }
            }
            // Removes only the last comma in the accumulated lines, the one inside the final
            // literal, so "[Col], " becomes "[Col] ". With no qualifying columns LastIndexOf
            // returns -1 and StringBuilder.Replace throws ArgumentOutOfRangeException.
            columns.Replace(",", "", columns.ToString().LastIndexOf(","), 1);
            parameters.Replace(",", "", parameters.ToString().LastIndexOf(","), 1);

            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function Insert() As String");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(\"INSERT INTO [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");
            sb.AppendLine("            sb.Append(\"(\") ");
            sb.Append(columns.ToString());
            sb.AppendLine("            sb.Append(\") \") ");
            // The OUTPUT clause is added only for a single-column primary key. Its position
            // between the column list and VALUES is where T-SQL requires it, and it returns the
            // key of the inserted row.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("            sb.Append(\"OUTPUT inserted.[" + _table.FirstPrimaryKeyNameOriginal + "] \") ");
            }
            sb.AppendLine("            sb.Append(\"VALUES \") ");
            sb.AppendLine("            sb.Append(\"(\") ");
            sb.Append(parameters.ToString());
            sb.AppendLine("            sb.Append(\")\") ");
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildUpdate(StringBuilder sb)
        {
            string commaSeparatedParameters = Functions.GetCommaDelimitedInsertOrUdateMethodParamsWithSystemType(_table, "vb");
            string whereStatement = GetWhereStatement();
            StringBuilder columns = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                // Same inclusion rule as Insert, so the SET list and the insert column list cover
                // the same columns.
                if (!column.IsPrimaryKey || !(column.IsPrimaryKeyUnique) || column.IsComputed)
                {
                    columns.AppendLine("            sb.Append(\"[" + column.NameOriginal + "] = @" + column.NameCamelStyle + ",\")");
                }
            }
            // Drops the comma after the final assignment. As in Insert, an empty SET list makes
            // the index -1 and Replace throws.
            columns.Replace(",", "", columns.ToString().LastIndexOf(","), 1);
            
            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function Update() As String");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(\"UPDATE [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");
            sb.AppendLine("            sb.Append(\"SET \") ");
            sb.Append(columns.ToString());
            // The primary-key WHERE always follows SET, so each generated Update targets rows by
            // their full key.
            sb.Append(whereStatement);
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildDelete(StringBuilder sb)
        {
            string whereStatement = GetWhereStatement();

            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function Delete() As String ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            sb.AppendLine("            sb.Append(\"DELETE FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");
            // Delete matches on every primary-key column through the same fragment used by Update
            // and SelectByPrimaryKey.
            sb.Append(whereStatement);
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        private void BuildSelectStatement(StringBuilder sb)
        {
            string selectStatement = GetSelectStatement();

            sb.AppendLine("");
            sb.AppendLine("        Public Shared Function GetSelectStatement() As String ");
            sb.AppendLine("            Dim sb As New StringBuilder() ");
            sb.AppendLine("");
            // The VB lines from GetSelectStatement become the body of the generated
            // GetSelectStatement function. AppendLine supplies the newline that the fragment's
            // last line lacks.
            sb.AppendLine(selectStatement);
            sb.AppendLine("");
            sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }
        /// <summary>
        /// Returns VB lines rather than SQL. Each line appends one column, and the last line
        /// appends FROM with Append, so callers must end that line themselves.
        /// </summary>
        private string GetSelectStatement()
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder selectColumns = new StringBuilder();
            string stringAs;

            selectStatement.AppendLine("            sb.Append(\"SELECT \") ");
            foreach (Column column in _table.Columns)
            {
                stringAs = string.Empty;
                // A column is aliased only when its Name differs from NameOriginal. For example,
                // NameOriginal "Unit Price" with Name "UnitPrice" yields [Unit Price] AS
                // [UnitPrice].
                if (column.NameOriginal != column.Name)
                {
                    stringAs = " AS [" + column.Name + "]";
                }

                selectColumns.AppendLine("            sb.Append(\"[" + column.NameOriginal + "]" + stringAs + ", \") ");
            }
            // FROM has not yet been added, so the last comma is the one after the final column.
            // Removing it keeps the SELECT list valid; an empty column list makes the index -1 and
            // Replace throws.
            selectColumns.Replace(",", "", selectColumns.ToString().LastIndexOf(","), 1);
            selectStatement.Append(selectColumns.ToString());
            selectStatement.Append("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");

            return selectStatement.ToString();
        }
        private string GetSelectStatementForTotals()
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder selectColumns = new StringBuilder();
            
            selectStatement.AppendLine("            sb.Append(\"SELECT \")");

            foreach (Column column in _table.Columns)
            {
                if (column.IsMoneyOrDecimalField)
                {
                    // Each money or decimal column is summed and aliased as its Name followed by
                    // MyConstants.WordTotal.
                    selectColumns.AppendLine("            sb.Append(\"SUM([" + column.NameOriginal + "]) AS [" + column.Name + MyConstants.WordTotal + "], \")");
                }
            }
            selectStatement.Append(Functions.RemoveTheVeryLastComma(selectColumns.ToString()));
            selectStatement.AppendLine("");
            selectStatement.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "]\")");
            return selectStatement.ToString();
        }
        /// <summary>
        /// Produces the inner query for the ROW_NUMBER paging form. The foreign-key filter is added
        /// by the caller after FROM, not here.
        /// </summary>
        private string GetSelectSkipAndTakeStatement(Column fkColumn = null)
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder selectColumns = new StringBuilder();
            StringBuilder orderByCaseWhenStatements = new StringBuilder();
            string asStatement;

            selectStatement.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column column in _table.Columns)
            {
                asStatement = string.Empty;
                if (column.NameOriginal != column.Name)
                {
                    asStatement = " AS [" + column.Name + "]";
                }
                selectColumns.AppendLine("            sb.Append(\"[" + column.NameOriginal + "]" + asStatement + ", \")");
            }
            // Follows the last column's ", ", so that comma separates the column list from
            // ROW_NUMBER and needs no removal.
            selectColumns.AppendLine("            sb.Append(\"ROW_NUMBER() OVER \")");
            selectStatement.Append(selectColumns.ToString());
            // Opens the OVER parenthesis, which is closed by the ") AS 'RowNum'" line after the
            // ORDER BY cases.
            selectStatement.AppendLine("            sb.Append(\"(\")");
            selectStatement.AppendLine("            sb.Append(\"ORDER BY \")");
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    // Two CASE expressions per column. Only the one whose label equals
                    // @sortByExpression returns values; every other CASE yields NULL for all rows
                    // and leaves the order unchanged. For example, 'Price desc' activates only
                    // Price's DESC expression.
                    orderByCaseWhenStatements.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + column.Name + "' THEN [" + column.NameOriginal + "] END, \")");
                    orderByCaseWhenStatements.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + column.Name + " desc' THEN [" + column.NameOriginal + "] END DESC, \")");
                    orderByCaseWhenStatements.AppendLine("");
                }
            }
            selectStatement.Append(Functions.RemoveTheVeryLastComma(orderByCaseWhenStatements.ToString()));
            selectStatement.AppendLine("");
            selectStatement.AppendLine("            sb.Append(\") AS 'RowNum' \")");
            selectStatement.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
            return selectStatement.ToString();
        }
        /// <summary>
        /// Produces a complete SELECT, FROM, optional foreign-key WHERE and ORDER BY for
        /// OFFSET/FETCH paging. The caller appends the OFFSET and FETCH lines.
        /// </summary>
        private string GetSelectSkipAndTakeStatementForSQL2012OrHigher(Column fkColumn = null)
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder selectColumns = new StringBuilder();
            StringBuilder orderByCaseWhenStatements = new StringBuilder();
            string asStatement;

            selectStatement.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column column in _table.Columns)
            {
                asStatement = string.Empty;
                if (column.NameOriginal != column.Name)
                {
                    asStatement = " AS [" + column.Name + "]";
                }
                selectColumns.AppendLine("            sb.Append(\"[" + column.NameOriginal + "]" + asStatement + ", \")");
            }
            selectStatement.Append(Functions.RemoveTheVeryLastComma(selectColumns.ToString()));
            selectStatement.AppendLine("");
            selectStatement.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
            // Only this variant places the foreign-key filter itself, because the WHERE must come
            // before ORDER BY here.
            if (fkColumn != null)
            {
                selectStatement.AppendLine("            sb.Append(\"WHERE [" + fkColumn.NameOriginal + "] = @" + fkColumn.NameCamelStyle + " \")");
            }
            selectStatement.AppendLine("            sb.Append(\"ORDER BY \")");
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    orderByCaseWhenStatements.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + column.Name + "' THEN [" + column.NameOriginal + "] END, \")");
                    orderByCaseWhenStatements.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + column.Name + " desc' THEN [" + column.NameOriginal + "] END DESC, \")");
                    orderByCaseWhenStatements.AppendLine("");
                }
            }

            selectStatement.Append(Functions.RemoveTheVeryLastComma(orderByCaseWhenStatements.ToString()));
            selectStatement.AppendLine("");
            return selectStatement.ToString();
        }
        /// <summary>
        /// Builds " WHERE " followed by one equality per primary-key column, joined by AND lines.
        /// With no key columns the result is just the WHERE line followed by blank lines.
        /// </summary>
        private string GetWhereStatement()
        {
            int whereCounter = 0;
            StringBuilder whereStatement = new StringBuilder();
            StringBuilder whereParameters = new StringBuilder();

            foreach (Column column in _table.PrimaryKeyColumns)
            {
                // Every key after the first is preceded by an AND line, so two keys give [A] = @a
                // AND [B] = @b, with each parameter named by NameCamelStyle.
                if (whereCounter > 0)
                {
                    whereParameters.AppendLine("");
                    whereParameters.AppendLine("            sb.Append(\" AND \") ");
                }
                whereParameters.Append("            sb.Append(\"[" + column.NameOriginal + "] = @" + column.NameCamelStyle + " \") ");
                whereCounter++;
            }

            whereStatement.AppendLine("            sb.Append(\" WHERE \") ");
            whereStatement.AppendLine(whereParameters.ToString());
            whereStatement.AppendLine("");
            return whereStatement.ToString();
        }
        private string GetWhereParameterStatementForDynamicWhere()
        {
            StringBuilder whereParameters = new StringBuilder();
            string fieldType;
            
            // The leading empty line ends any preceding Append line the caller left open, such as
            // GetSelectStatement's FROM line.
            whereParameters.AppendLine("");
            whereParameters.AppendLine("            sb.Append(\" WHERE \")");
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    fieldType = Functions.GetFieldType(column);
                    if (fieldType == "String")
                    {
                        whereParameters.AppendLine("            sb.Append(\"([" + column.NameOriginal + "] LIKE '%' + @" + column.NameCamelStyle + " + '%' OR @" + column.NameCamelStyle + " IS NULL) AND \")");
                    }
                    else
                    {
                        whereParameters.AppendLine("            sb.Append(\"([" + column.NameOriginal + "] = @" + column.NameCamelStyle + " OR @" + column.NameCamelStyle + " IS NULL) AND \")");
                    }
                }
            }
            
            // Each condition ends in AND, and the result goes through Functions.RemoveLastAnd
            // before it is returned.
            return Functions.RemoveLastAnd(whereParameters.ToString());
        }
        /// <summary>
        /// Produces the same per-column CASE ordering as the paging helpers, preceded by its own
        /// ORDER BY line, for the dynamic-where paging function.
        /// </summary>
        private string GetOrderByCaseWhenStatement()
        {
            StringBuilder caseWhenStatement = new StringBuilder();
            StringBuilder orderByCaseWhenStatements = new StringBuilder();

            caseWhenStatement.AppendLine("            sb.Append(\"ORDER BY \")");
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    orderByCaseWhenStatements.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + column.Name + "' THEN [" + column.NameOriginal + "] END, \")");
                    orderByCaseWhenStatements.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + column.Name + " desc' THEN [" + column.NameOriginal + "] END DESC, \")");
                    orderByCaseWhenStatements.AppendLine("");
                }
            }
            caseWhenStatement.Append(Functions.RemoveTheVeryLastComma(orderByCaseWhenStatements.ToString()));

            return caseWhenStatement.ToString();
        }
        /// <summary>
        /// Produces the SELECT list ending in ROW_NUMBER() OVER with no FROM. The caller adds the
        /// OVER ordering, the RowNum alias, FROM and the dynamic WHERE in that order.
        /// </summary>
        private string GetSelectNoFromWithRowNumberStatement()
        {
            StringBuilder selectStatement = new StringBuilder();
            string asStatement;

            selectStatement.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column column in _table.Columns)
            {
                asStatement = string.Empty;
                if (column.NameOriginal != column.Name)
                {
                    asStatement = " AS [" + column.Name + "]";
                }
                selectStatement.AppendLine("            sb.Append(\"[" + column.NameOriginal + "]" + asStatement + ", \")");
            }
            selectStatement.AppendLine("            sb.Append(\"ROW_NUMBER() OVER \")");

            return selectStatement.ToString();
        }
    }
}
