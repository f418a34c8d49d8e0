/*
 * Generates the search and add-record helper code of a data-entry web page for the selected table,
 * appending C# or Visual Basic text to a caller-supplied StringBuilder. Each generator walks the
 * primary key columns first and then the remaining columns, skipping primary keys on the second
 * pass so none is handled twice. It collects per-column fragments into separate builders and then
 * stitches them into whole emitted methods. The shared per-column helpers choose their syntax from
 * _language, so their fragments match a fixed-language wrapper only when _language agrees with it.
 * The emitted code expects page members such as GridView1, LitCurrentPage, LitSortExpression,
 * _validationErrors and BuildPager to exist.
 */
using System;
using System.Linq;
using System.Text;

namespace CodeGenAPI451
{
    public partial class GridView
    {
        #region Private Methods

        #region Search

        /// <summary>
        /// Emits the two VB image-button handlers. The search handler runs the search only when the
        /// emitted IsSearchFieldsValid passes, and then reveals the cancel button. Otherwise it
        /// shows the text that IsSearchFieldsValid left in _validationErrors. The cancel handler
        /// hides itself, blanks every search control, drops the sort state, refills the grid,
        /// rebuilds the pager from the full record count and resets the sort images.
        /// </summary>
        private void AppendSearchButtonEventsVB(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnSearch_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            sb.AppendLine("           If IsSearchFieldsValid() Then");
            sb.AppendLine("               FillGridViewDataSourceUsingSearch(True)");
            sb.AppendLine("");
            sb.AppendLine("               If Not IBtnCancelSearch.Visible Then");
            sb.AppendLine("                   IBtnCancelSearch.Visible = True");
            sb.AppendLine("               End If");
            sb.AppendLine("           Else");
            // _validationErrors is filled by the emitted IsSearchFieldsValid just before this line
            // runs, so the modal shows that call's messages.
            sb.AppendLine("               Functions.ShowModalHtmlError(_validationErrors, Me, \"Validation error occured\")");
            sb.AppendLine("           End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnCancelSearch_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            sb.AppendLine("           IBtnCancelSearch.Visible = False");
            sb.AppendLine("");
            sb.AppendLine("           ' clear control values");

            // Primary key controls
            foreach (Column c in _table.PrimaryKeyColumns)
            {
                // Binary and spatial columns get no clear line, which matches the search fragments
                // below that also skip them.
                if (!c.IsBinaryOrSpatialDataType)
                {
                    // A foreign key whose lookup table is selected is searched through a
                    // Txt-prefixed text box, so that text box is what gets cleared rather than the
                    // column's usual control.
                    if (c.IsForeignKeyAndFKTableIsSelected)
                    {
                        sb.AppendLine("           Txt" + c.Name + ".Text = String.Empty");
                    }
                    else
                    {
                        sb.AppendLine("           " + c.WebControlFieldAssignmentReverseClearValues);
                    }
                }
            }

            // remainding controls
            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey && !c.IsBinaryOrSpatialDataType)
                {
                    // Bit columns are searched through a Ddl-prefixed dropdown; an empty
                    // SelectedValue means "any", which is also what the emptiness check in
                    // IsSearchFieldsValid tests.
                    if (c.SQLDataType == SQLType.bit)
                    {
                        sb.AppendLine("           Ddl" + c.Name + ".SelectedValue = String.Empty");
                    }
                    else if (c.IsForeignKeyAndFKTableIsSelected)
                    {
                        sb.AppendLine("           Txt" + c.Name + ".Text = String.Empty");
                    }
                    else
                    {
                        sb.AppendLine("           " + c.WebControlFieldAssignmentReverseClearValues);
                    }
                }
            }
            sb.AppendLine("");
            // The sort literals are cleared before FillGridView runs, so the refilled grid is not
            // left holding the old search's ordering.
            sb.AppendLine("           ' clear sorting and paging");
            sb.AppendLine("           LitSortExpression.Text = String.Empty");
            sb.AppendLine("           LitSortDirection.Text = String.Empty");
            sb.AppendLine("");
            sb.AppendLine("           FillGridView(String.Empty)");
            sb.AppendLine("");
            sb.AppendLine("           ' reset paging");
            // The count here is the whole table's, because the search filters were just cleared.
            // Example: 25 records with PageSize 10 gives (24) \ 10 + 1 = 3 pages; 0 records gives
            // (-1) \ 10 + 1 = 1 page, since integer division truncates toward zero.
            sb.AppendLine("           Dim pageCount As Integer = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) \\ GridView1.PageSize + 1");
            sb.AppendLine("           BuildPager(pageCount)");
            sb.AppendLine("");
            sb.AppendLine("           ' clear sort images");

            // Primary key controls
            foreach (Column c in _table.PrimaryKeyColumns)
            {
                // Every primary key column's sort image is reset here, binary ones included,
                // because this loop has no data-type filter.
                sb.AppendLine("           ImgSort" + c.Name + ".ImageUrl = \"~/Images/Spacer.gif\"");
            }

            // remainding columns
            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey) // so we don't get dupes
                    sb.AppendLine("           ImgSort" + c.Name + ".ImageUrl = \"~/Images/Spacer.gif\"");
            }
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits C# IsSearchFieldsValid and FillGridViewDataSourceUsingSearch. Four builders are
        /// filled in one pass over the searchable columns: an emptiness test chain, variable
        /// resets, guarded conversions from controls, and TryParse validations. They are then
        /// placed into the two method bodies.
        /// </summary>
        private void AppendSearchPrivateMethods(StringBuilder sb)
        {
            // Shared by reference across both loops so that only the very first searchable column
            // is written without a leading && operator.
            bool isFirstColumn = true;

            StringBuilder stringIsNull = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder assignment = new StringBuilder();
            StringBuilder convertTo = new StringBuilder();

            // Primary key controls
            foreach (Column c in _table.PrimaryKeyColumns)
            {
                if (!c.IsBinaryOrSpatialDataType)
                {
                    // Each searchable column adds to the emptiness chain, a line resetting its
                    // search variable and a guarded conversion; the validation call follows only
                    // for non-foreign-key columns.
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, c);
                    assignment.AppendLine("            " + c.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, c);

                    if (!c.IsForeignKey) // for foreign key handled in previous function (looks up value in db)
                        AppendSearchPrivateMethodsValidation(validation, c);
                }
            }
            // remainding columns
            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey && !c.IsBinaryOrSpatialDataType)
                {
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, c);
                    assignment.AppendLine("            " + c.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, c);

                    if (!c.IsForeignKey) // for foreign key handled in previous function (looks up value in db)
                        AppendSearchPrivateMethodsValidation(validation, c);
                }
            }

            // Validation private method
            sb.AppendLine("");
            sb.AppendLine("        private bool IsSearchFieldsValid()");
            sb.AppendLine("        {");
            sb.AppendLine("            bool isValid = true;");
            sb.AppendLine("            StringBuilder sb = new StringBuilder();");
            sb.AppendLine("            _validationErrors = String.Empty;");
            sb.AppendLine("");
            sb.AppendLine("            // check if at least one control has a value");
            // stringIsNull joins one IsNullOrEmpty test per searchable column with &&. The emitted
            // condition is therefore true only when every search control is empty, which triggers
            // the "at least one value" message.
            sb.AppendLine("            if(" + stringIsNull.ToString() + ")");
            sb.AppendLine("            {");
            sb.AppendLine("                sb.Append(\"- At least one search value must be filled<br>\");");
            sb.AppendLine("                isValid = false;");
            sb.AppendLine("            }");
            sb.AppendLine("            else");
            sb.AppendLine("            {");
            // Per-column type checks run only in the else branch, so an all-empty form reports
            // just the single missing-value message.
            sb.Append(validation.ToString());
            sb.AppendLine("            }");
            sb.AppendLine("");
            sb.AppendLine("            if (!isValid)");
            sb.AppendLine("                _validationErrors = sb.ToString();");
            sb.AppendLine("");
            sb.AppendLine("            return isValid;");
            sb.AppendLine("        }");

            // FillGridViewUsingSearch Method
            sb.AppendLine("");
            sb.AppendLine("        private void FillGridViewDataSourceUsingSearch(bool isFromSearchButton = false)");
            sb.AppendLine("        {");
            sb.AppendLine("            // everything is nullable, only items being searched for should be filled");
            // Order matters: the reset lines come first so that every search variable starts
            // cleared. The conversion lines then fill only the variables whose controls hold a
            // value; unset ones are passed on in their cleared state.
            sb.Append(assignment.ToString());
            sb.AppendLine("");
            sb.Append(convertTo.ToString());
            // Example: "Name" and "DESC" give "Name DESC"; two empty literals give " ", which Trim
            // turns into an empty string.
            sb.AppendLine("            string sortExpression = (LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim();");
            sb.AppendLine("            string parameter = Request[\"__EVENTARGUMENT\"];");
            sb.AppendLine("            int totalRowCount;");
            sb.AppendLine("            int startRowIndex;");
            sb.AppendLine("");
            // ASP.NET puts a "Sort$" command in __EVENTARGUMENT when a grid header is clicked. A
            // new search or a re-sort restarts at page 1; any other postback keeps the page stored
            // in LitCurrentPage.
            sb.AppendLine("            if (isFromSearchButton || (!String.IsNullOrEmpty(parameter) && parameter.Contains(\"Sort$\")))");
            sb.AppendLine("            {");
            sb.AppendLine("                startRowIndex = 0;");
            sb.AppendLine("                LitCurrentPage.Text = \"1\";");
            sb.AppendLine("            }");
            sb.AppendLine("            else");
            // Converts the 1-based page number to a 0-based row offset; page 3 with PageSize 10
            // gives a startRowIndex of 20.
            sb.AppendLine("                startRowIndex = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize;");
            sb.AppendLine("");
            // The search values go first as a comma-delimited argument list, then the paging and
            // sort arguments. totalRowCount comes back through the out parameter and drives the
            // pager below.
            sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ", GridView1.PageSize, startRowIndex, out totalRowCount, sortExpression);");
            sb.AppendLine("            GridView1.DataBind();");
            sb.AppendLine("");
            // Example: 0 matching rows with PageSize 10 gives (-1) / 10 + 1 = 1, so the pager
            // always shows at least one page.
            sb.AppendLine("            int pageCount = (totalRowCount - 1) / GridView1.PageSize + 1;");
            sb.AppendLine("            BuildPager(pageCount);");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB counterpart of AppendSearchPrivateMethods. It fills the same four builders, but it
        /// builds the search argument list itself in dynamicWhereVariables instead of using the
        /// shared function.
        /// </summary>
        private void AppendSearchPrivateMethodsVB(StringBuilder sb)
        {
            bool isFirstColumn = true;

            StringBuilder stringIsNull = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder assignment = new StringBuilder();
            StringBuilder convertTo = new StringBuilder();
            StringBuilder dynamicWhereVariables = new StringBuilder();

            // Primary key controls
            foreach (Column c in _table.PrimaryKeyColumns)
            {
                if (!c.IsBinaryOrSpatialDataType)
                {
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, c);
                    assignment.AppendLine("            " + c.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, c);

                    if (!c.IsForeignKey) // for foreign key handled in previous function (looks up value in db)
                        AppendSearchPrivateMethodsValidation(validation, c);
                }
            }
            // remainding columns
            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey && !c.IsBinaryOrSpatialDataType)
                {
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, c);
                    assignment.AppendLine("            " + c.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, c);

                    if (!c.IsForeignKey) // for foreign key handled in previous function (looks up value in db)
                        AppendSearchPrivateMethodsValidation(validation, c);
                }
            }

            // This pass walks _table.Columns in table order with primary keys included, not
            // primary keys first. The resulting argument order is the order in which the values
            // are passed to SelectSkipAndTakeDynamicWhere.
            foreach (Column c in _table.Columns)
            {
                if (!c.IsBinaryOrSpatialDataType)
                {
                    // A column whose name equals the table name, ignoring case, is passed as its
                    // camel-style name plus "1", the same suffix
                    // AppendSearchPrivateMethodsConvertTo writes for bit columns.
                    if (c.Name.ToLower() == _table.Name.ToLower())
                        dynamicWhereVariables.Append(c.NameCamelStyle + "1, ");
                    else
                        dynamicWhereVariables.Append(c.NameCamelStyle + ", ");
                }
            }

            // Validation private method
            sb.AppendLine("");
            sb.AppendLine("        Private Function IsSearchFieldsValid() As Boolean");
            sb.AppendLine("            Dim isValid As Boolean = True");
            sb.AppendLine("            Dim sb As New StringBuilder()");
            sb.AppendLine("            _validationErrors = String.Empty");
            sb.AppendLine("");
            sb.AppendLine("            ' check if at least one control has a value");
            // Same all-empty test as the C# version, joined with AndAlso; the [String] brackets
            // let VB use the keyword String as a type name.
            sb.AppendLine("            If " + stringIsNull.ToString() + " Then");
            sb.AppendLine("                sb.Append(\"- At least one search value must be filled<br>\")");
            sb.AppendLine("                isValid = False");
            sb.AppendLine("            Else");
            sb.Append(validation.ToString());
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            If Not isValid Then");
            sb.AppendLine("                _validationErrors = sb.ToString()");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return isValid");
            sb.AppendLine("        End Function");

            // FillGridViewUsingSearch Method
            sb.AppendLine("");
            sb.AppendLine("        Private Sub FillGridViewDataSourceUsingSearch(Optional ByVal isFromSearchButton As Boolean = False)");
            sb.AppendLine("            ' everything is nullable, only items being searched for should be filled");
            sb.Append(assignment.ToString());
            sb.AppendLine("");
            sb.Append(convertTo.ToString());
            sb.AppendLine("            Dim sortExpression As String = (LitSortExpression.Text & \" \" & LitSortDirection.Text).Trim()");
            sb.AppendLine("            Dim parameter As String = Request(\"__EVENTARGUMENT\")");
            sb.AppendLine("            Dim totalRowCount As Integer");
            sb.AppendLine("            Dim startRowIndex As Integer");
            sb.AppendLine("");
            sb.AppendLine("            If isFromSearchButton Or (Not [String].IsNullOrEmpty(parameter) AndAlso parameter.Contains(\"Sort$\")) Then");
            sb.AppendLine("                startRowIndex = 0");
            sb.AppendLine("                LitCurrentPage.Text = \"1\"");
            sb.AppendLine("            Else");
            sb.AppendLine("                startRowIndex = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            // Each entry in dynamicWhereVariables already ends in ", ", so the list joins directly
            // to GridView1.PageSize. totalRowCount is filled through the VB ByRef parameter, with
            // no out keyword.
            sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeDynamicWhere(" + dynamicWhereVariables + "GridView1.PageSize, startRowIndex, totalRowCount, sortExpression)");
            sb.AppendLine("            GridView1.DataBind()");
            sb.AppendLine("");
            // Same page-count formula as the C# version, with VB's integer-division operator.
            sb.AppendLine("            Dim pageCount As Integer = (totalRowCount - 1) \\ GridView1.PageSize + 1");
            sb.AppendLine("            BuildPager(pageCount)");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits a TryParse check only for numeric and date system types; strings, bits and other
        /// types get no format check. The date test is lowercased, like the numeric tests.
        /// </summary>
        private void AppendSearchPrivateMethodsValidation(StringBuilder validation, Column column)
        {
            // After lowercasing, Contains("int") matches names such as "Int16", "Int32", "Int64"
            // and "UInt32", and Contains("date") matches "DateTime" and "DateTimeOffset". The
            // other numeric names must match exactly.
            if (column.SystemType.ToLower().Contains("int") || column.SystemType.ToLower() == "decimal" ||
                column.SystemType.ToLower() == "single" || column.SystemType.ToLower() == "long" ||
                column.SystemType.ToLower() == "short" || column.SystemType.ToLower() == "double" ||
                column.SystemType.ToLower().Contains("date"))
            {
                if (_language == Enum.Language.CSharp)
                {
                    // The emitted check skips empty controls, so a blank field is never reported
                    // here; only a filled value that fails to parse adds a message and sets
                    // isValid to false.
                    validation.AppendLine("                if (!String.IsNullOrEmpty(" + column.WebControllValue + "))");
                    validation.AppendLine("                {");
                    validation.AppendLine("                    " + column.SystemType + " " + column.NameCamelStyle + ";");
                    // The local is declared as column.SystemType while TryParse is called on
                    // column.SystemTypeNative, so both must name types for which that call
                    // compiles.
                    validation.AppendLine("                    bool is" + column.Name + "Valid = " + column.SystemTypeNative + ".TryParse(" + column.WebControllValue + ", out " + column.NameCamelStyle + ");");
                    validation.AppendLine("");
                    validation.AppendLine("                    if (!is" + column.Name + "Valid)");
                    validation.AppendLine("                    {");

                    // The message wording depends only on whether the type name contains "date";
                    // every other matched type is reported as an invalid number.
                    if (column.SystemType.ToLower().Contains("date"))
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\");");
                    else
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\");");

                    validation.AppendLine("                        isValid = false;");
                    validation.AppendLine("                    }");
                    validation.AppendLine("                }");
                    validation.AppendLine("");
                }
                else
                {
                    // The VB branch passes the target variable without out, because VB passes it
                    // ByRef to TryParse implicitly.
                    validation.AppendLine("                If Not [String].IsNullOrEmpty(" + column.WebControllValue + ") Then");
                    validation.AppendLine("                    Dim " + column.NameCamelStyle + " As " + column.SystemType);
                    validation.AppendLine("                    Dim is" + column.Name + "Valid As Boolean = " + column.SystemTypeNative + ".TryParse(" + column.WebControllValue + ", " + column.NameCamelStyle + ")");
                    validation.AppendLine("");
                    validation.AppendLine("                    If Not is" + column.Name + "Valid Then");

                    if (column.SystemType.ToLower().Contains("date"))
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\")");
                    else
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\")");

                    validation.AppendLine("                        isValid = False");
                    validation.AppendLine("                    End If");
                    validation.AppendLine("                End If");
                    validation.AppendLine("");
                }
            }
        }

        /// <summary>
        /// Appends one emptiness test for the column's search control to the chain. The control
        /// expression is picked with the same rules as the clearing and conversion code: a bit
        /// column uses its dropdown's SelectedValue, a foreign key with a selected lookup table
        /// uses its Txt text box, and any other column uses column.WebControllValue.
        /// </summary>
        private void AppendSearchPrivateMethodsStringIsNullOrEmpty(ref bool isFirstColumn, StringBuilder stringIsNull, Column column)
        {
            string webControllValue = column.WebControllValue;

            if (column.SQLDataType == SQLType.bit)
                webControllValue = "Ddl" + column.Name + ".SelectedValue";
            else if (column.IsForeignKeyAndFKTableIsSelected)
                webControllValue = "Txt" + column.Name + ".Text";

            if (_language == Enum.Language.CSharp)
            {
                // After the first column sets isFirstColumn to false, every later test is prefixed
                // with the joining operator, giving e.g. "String.IsNullOrEmpty(a) &&
                // String.IsNullOrEmpty(b)".
                if (isFirstColumn)
                {
                    stringIsNull.Append("String.IsNullOrEmpty(" + webControllValue + ")");
                    isFirstColumn = false;
                }
                else
                    stringIsNull.Append(" && String.IsNullOrEmpty(" + webControllValue + ")");
            }
            else
            {
                if (isFirstColumn)
                {
                    stringIsNull.Append("[String].IsNullOrEmpty(" + webControllValue + ")");
                    isFirstColumn = false;
                }
                else
                    stringIsNull.Append(" AndAlso [String].IsNullOrEmpty(" + webControllValue + ")");
            }
        }

        /// <summary>
        /// Appends one search argument followed by ", ". In C# it is always the camel-style name.
        /// In VB, a column named like the table, ignoring case, gets a "1" suffix, matching the
        /// inline loop in AppendSearchPrivateMethodsVB and the bit-column conversion.
        /// </summary>
        private void AppendSearchPrivateMethodsDynamicVariables(StringBuilder dynamicWhereVariables, Column column)
        {
            if (_language == Enum.Language.CSharp)
            {
                dynamicWhereVariables.Append(column.NameCamelStyle + ", ");
            }
            else
            {
                if (column.Name.ToLower() == _table.Name.ToLower())
                    dynamicWhereVariables.Append(column.NameCamelStyle + "1, ");
                else
                    dynamicWhereVariables.Append(column.NameCamelStyle + ", ");
            }
        }

        /// <summary>
        /// Emits a guarded line that copies a search control into its variable only when the
        /// control is non-empty; otherwise the variable keeps the cleared value set by the earlier
        /// reset lines. The control choice follows the same bit / foreign key / other rule as
        /// AppendSearchPrivateMethodsStringIsNullOrEmpty.
        /// </summary>
        private void AppendSearchPrivateMethodsConvertTo(StringBuilder convertTo, Column column)
        {
            if (_language == Enum.Language.CSharp)
            {
                if (column.SQLDataType == SQLType.bit)
                {
                    convertTo.AppendLine("            if (!String.IsNullOrEmpty(Ddl" + column.Name + ".SelectedValue))");
                    convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.ToBoolean(Ddl" + column.Name + ".SelectedValue);");
                }
                else if (column.IsForeignKeyAndFKTableIsSelected)
                {
                    convertTo.AppendLine("            if (!String.IsNullOrEmpty(Txt" + column.Name + ".Text))");
                    // String foreign keys are copied as text; others go through Convert.To plus
                    // SystemTypeNative, so a native name of "Int32" yields Convert.ToInt32.
                    if (column.IsStringField)
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Txt" + column.Name + ".Text;");
                    else
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text);");
                }
                else
                {
                    convertTo.AppendLine("            if (!String.IsNullOrEmpty(" + column.WebControllValue + "))");
                    convertTo.AppendLine("                " + column.VariableFieldAssignment);
                }
            }
            else
            {
                if (column.SQLDataType == SQLType.bit)
                {
                    convertTo.AppendLine("            If Not [String].IsNullOrEmpty(Ddl" + column.Name + ".SelectedValue) Then");

                    // The "1" suffix is applied here only for bit columns; other columns get their
                    // variable name from VariableFieldAssignment.
                    if (column.Name.ToLower() == _table.Name.ToLower())
                        convertTo.AppendLine("                " + column.NameCamelStyle + "1 = Convert.ToBoolean(Ddl" + column.Name + ".SelectedValue)");
                    else
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.ToBoolean(Ddl" + column.Name + ".SelectedValue)");

                    convertTo.AppendLine("            End If");
                }
                else if (column.IsForeignKeyAndFKTableIsSelected)
                {
                    convertTo.AppendLine("            If Not [String].IsNullOrEmpty(Txt" + column.Name + ".Text) Then");

                    if (column.IsStringField)
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Txt" + column.Name + ".Text");
                    else
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text)");

                    convertTo.AppendLine("            End If");
                }
                else
                {
                    convertTo.AppendLine("            If Not [String].IsNullOrEmpty(" + column.WebControllValue + ") Then");
                    convertTo.AppendLine("                " + column.VariableFieldAssignment);
                    convertTo.AppendLine("            End If");
                }
            }
            // A blank line after every column keeps each emitted guard block visually separate.
            convertTo.AppendLine("");
        }

        #endregion

        #region AddNewRecord

        /// <summary>
        /// Emits the lines that copy form values onto the new record object before it is saved. Bit
        /// columns are tested first and assigned without an emptiness guard, even when also flagged
        /// as identity or computed. Other columns flagged IsIdentity, IsComputed,
        /// IsUniqueIdWithNewId or IsDateWithGetDate get no line at all, and the remaining ones are
        /// assigned only when their control is non-empty.
        /// </summary>
        private void AppendAddNewRecordConvertTo(StringBuilder convertTo, Column column)
        {
            if (_language == Enum.Language.CSharp)
            {
                if (column.SQLDataType == SQLType.bit)
                {
                    convertTo.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = " + column.WebControllValue + ";");
                }
                else if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    if (column.IsForeignKeyAndFKTableIsSelected)
                    {
                        // String foreign keys take the text box value directly; others are
                        // converted with Convert.To plus SystemTypeNative, e.g. Convert.ToInt32.
                        if (column.IsStringField)
                        {
                            convertTo.AppendLine("                    if (!String.IsNullOrEmpty(Txt" + column.Name + ".Text))");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Txt" + column.Name + ".Text;");
                        }
                        else
                        {
                            convertTo.AppendLine("                    if (!String.IsNullOrEmpty(Txt" + column.Name + ".Text))");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text);");
                        }
                    }
                    else
                    {
                        convertTo.AppendLine("                    if (!String.IsNullOrEmpty(" + column.WebControllValue + "))");
                        convertTo.AppendLine("                        " + column.WebControlFieldAssignment);
                    }
                }
            }
            else
            {
                // VB branch with the same rules; each guard is closed with an explicit End If.
                if (column.SQLDataType == SQLType.bit)
                {
                    convertTo.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = " + column.WebControllValue);
                }
                else if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    if (column.IsForeignKeyAndFKTableIsSelected)
                    {
                        if (column.IsStringField)
                        {
                            convertTo.AppendLine("                    If Not [String].IsNullOrEmpty(Txt" + column.Name + ".Text) Then");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Txt" + column.Name + ".Text");
                            convertTo.AppendLine("                    End If");
                        }
                        else
                        {
                            convertTo.AppendLine("                    If Not [String].IsNullOrEmpty(Txt" + column.Name + ".Text) Then");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text)");
                            convertTo.AppendLine("                    End If");
                        }
                    }
                    else
                    {
                        convertTo.AppendLine("                    If Not [String].IsNullOrEmpty(" + column.WebControllValue + ") Then");
                        convertTo.AppendLine("                        " + column.WebControlFieldAssignment);
                        convertTo.AppendLine("                    End If");
                    }
                }
            }
            convertTo.AppendLine("");
        }

        /// <summary>
        /// Emits the C# add-panel helpers, ClearControlValues and IsFormValid. Primary key columns
        /// are included only when IsPrimaryKeyUnique is false. All other columns follow, so every
        /// builder accumulates entries in that order.
        /// </summary>
        private void AppendAddNewRecordPrivateMethods(StringBuilder sb)
        {
            StringBuilder reverseClearValues = new StringBuilder();
            StringBuilder requiredValidation = new StringBuilder();
            StringBuilder dataTypeValidation = new StringBuilder();
            StringBuilder funcParams = new StringBuilder();
            StringBuilder assignments = new StringBuilder();
            StringBuilder parameters = new StringBuilder();
            StringBuilder variableDeclarations = new StringBuilder();

            foreach (Column c in _table.PrimaryKeyColumns)
            {
                if (!c.IsPrimaryKeyUnique)
                {
                    // Only columns a user can type into get a clear line; identity, computed,
                    // NEWID-flagged and GETDATE-flagged columns are left out of
                    // ClearControlValues.
                    if (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelected)
                            reverseClearValues.AppendLine("            Txt" + c.Name + ".Text = String.Empty;");
                        else
                            reverseClearValues.AppendLine("            " + c.WebControlFieldAssignmentReverseClearValues);
                    }

                    // The required-value and data-type helpers receive the same builders and flags
                    // for every column. They run for each included column, whether or not it was
                    // given a clear line above; funcParams gathers the parameter list used for
                    // IsFormValid below.
                    AppendAddNewRecordRequiredValidation(requiredValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                }
            }

            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey)
                {
                    if (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelected)
                            reverseClearValues.AppendLine("            Txt" + c.Name + ".Text = String.Empty;");
                        else
                            reverseClearValues.AppendLine("            " + c.WebControlFieldAssignmentReverseClearValues);
                    }

                    AppendAddNewRecordRequiredValidation(requiredValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                }
            }

            sb.AppendLine("");
            // The grid header is hidden while the add panel is shown and restored when it is
            // hidden, so the two helpers must be used as a pair.
            sb.AppendLine("        private void ShowAddPanel()");
            sb.AppendLine("        {");
            sb.AppendLine("            GridView1.ShowHeader = false;");
            sb.AppendLine("            PnlAddNewRecord.Visible = true;");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void HideAddPanel()");
            sb.AppendLine("        {");
            sb.AppendLine("            GridView1.ShowHeader = true;");
            sb.AppendLine("            PnlAddNewRecord.Visible = false;");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void ClearControlValues()");
            sb.AppendLine("        {");
            sb.Append(reverseClearValues.ToString());
            sb.AppendLine("        }");
            sb.AppendLine("");
            // The per-column parameters collected in funcParams are passed through
            // Functions.RemoveLastComma to form the emitted parameter list.
            sb.AppendLine("        private bool IsFormValid(" + Functions.RemoveLastComma(funcParams.ToString()) + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            bool isValid = true;");
            sb.AppendLine("            StringBuilder sb = new StringBuilder();");
            sb.AppendLine("            _validationErrors = String.Empty;");
            sb.AppendLine("");

            // Each section header is written only when its fragment has non-whitespace content, so
            // a table with nothing to check gets no empty header.
            if (!String.IsNullOrWhiteSpace(requiredValidation.ToString()))
            {
                sb.AppendLine("            // validate required fields");
                sb.Append(requiredValidation.ToString());
            }

            if (!String.IsNullOrWhiteSpace(dataTypeValidation.ToString()))
            {
                sb.AppendLine("            // validate field data type");
                sb.Append(dataTypeValidation.ToString());
            }

            // The emitted method publishes its messages in _validationErrors only on failure; on
            // success that field stays empty, as set at the top.
            sb.AppendLine("            if (!isValid)");
            sb.AppendLine("                _validationErrors = sb.ToString();");
            sb.AppendLine("");
            sb.AppendLine("            return isValid;");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB counterpart of AppendAddNewRecordPrivateMethods, with the same column selection,
        /// ordering and builder use. The shared validation helpers still pick their syntax from
        /// _language.
        /// </summary>
        private void AppendAddNewRecordPrivateMethodsVB(StringBuilder sb)
        {
            StringBuilder reverseClearValues = new StringBuilder();
            StringBuilder requiredValidation = new StringBuilder();
            StringBuilder dataTypeValidation = new StringBuilder();
            StringBuilder funcParams = new StringBuilder();
            StringBuilder assignments = new StringBuilder();
            StringBuilder parameters = new StringBuilder();
            StringBuilder variableDeclarations = new StringBuilder();

            foreach (Column c in _table.PrimaryKeyColumns)
            {
                if (!c.IsPrimaryKeyUnique)
                {
                    if (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        // Clear lines here have no trailing semicolon, unlike the C# version.
                        if (c.IsForeignKeyAndFKTableIsSelected)
                            reverseClearValues.AppendLine("            Txt" + c.Name + ".Text = String.Empty");
                        else
                            reverseClearValues.AppendLine("            " + c.WebControlFieldAssignmentReverseClearValues);
                    }

                    AppendAddNewRecordRequiredValidation(requiredValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                }
            }

            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey)
                {
                    if (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelected)
                            reverseClearValues.AppendLine("            Txt" + c.Name + ".Text = String.Empty");
                        else
                            reverseClearValues.AppendLine("            " + c.WebControlFieldAssignmentReverseClearValues);
                    }

                    AppendAddNewRecordRequiredValidation(requiredValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, assignments, funcParams, parameters, variableDeclarations, c, true, false, true, false, false, -1);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        Private Sub ShowAddPanel()");
            sb.AppendLine("            GridView1.ShowHeader = False");
            sb.AppendLine("            PnlAddNewRecord.Visible = True");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Private Sub HideAddPanel()");
            sb.AppendLine("            GridView1.ShowHeader = True");
            sb.AppendLine("            PnlAddNewRecord.Visible = False");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Private Sub ClearControlValues()");
            sb.Append(reverseClearValues.ToString());
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Private Function IsFormValid(" + Functions.RemoveLastComma(funcParams.ToString()) + ") As Boolean");
            sb.AppendLine("            Dim isValid As Boolean = True");
            sb.AppendLine("            Dim sb As New StringBuilder()");
            sb.AppendLine("            _validationErrors = String.Empty");
            sb.AppendLine("");

            // The same non-whitespace guards as the C# version decide whether each validation
            // section and its header appear.
            if (!String.IsNullOrWhiteSpace(requiredValidation.ToString()))
            {
                sb.AppendLine("            ' validate required fields");
                sb.Append(requiredValidation.ToString());
            }

            if (!String.IsNullOrWhiteSpace(dataTypeValidation.ToString()))
            {
                sb.AppendLine("            ' validate field data type");
                sb.Append(dataTypeValidation.ToString());
            }

            sb.AppendLine("            If Not isValid Then");
            sb.AppendLine("                _validationErrors = sb.ToString()");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return isValid");
            sb.AppendLine("        End Function");
        }

        #endregion

        #endregion
    }
}
