/*
 * Writes C# and VB.NET code-behind source text into a caller-supplied StringBuilder for a
 * generated Web Forms page that shows one database table in GridView1. Every method reads the
 * shared _table, _language, _appType and _selectedTables state and appends text only; nothing is
 * returned. Most features come as a C# method plus a VB twin with the same structure, and the
 * twins must be kept in step when either changes. Three of the pieces depend on each other: the
 * total fields, the ObjectDataSource1_Selected handler that sums into them, and the footer block
 * that prints them. All three must use the same column filter and field names.
 */
using System;

namespace CodeGenAPI451
{
    public partial class GridView
    {
        /// <summary>
        /// Emits the C# add/edit handlers, a shared AddOrUpdateRecord routine and a static page
        /// method that fetches one record. The text goes out in order: the two button handlers, the
        /// record load or create, the required-field assignments, the nullable-field assignments,
        /// the save, the grid rebind and then the WebMethod. Reordering the appends reorders the
        /// generated statements.
        /// </summary>
        private void AppendAddEditOperations(System.Text.StringBuilder sb)
        {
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
            // Both buttons funnel into this one generated routine, and the "add"/"update" string
            // literal chooses the branch. The literals in the handlers and in every emitted
            // comparison must match exactly.
            sb.AppendLine("        private void AddOrUpdateRecord(string operation)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (IsValid)");
            sb.AppendLine("            {");
            // The variable is only declared here; the if/else emitted below assigns it on both
            // paths, so the generated code compiles without an initializer.
            sb.AppendLine("                " + _table.Name + " " + _table.VariableObjName + ";");

            sb.AppendLine("");
            sb.AppendLine("                if (operation == \"update\")");
            // On update the existing row is reloaded by primary key, with key values read from the
            // page's web controls through the helper's argument list. The fields set below then
            // overwrite the loaded values, and columns that are not touched keep their stored
            // values.
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _language, true) + ");");

            sb.AppendLine("                else");
            sb.AppendLine("                {");
            // On add a fresh object is built. Only primary-key columns that are not flagged
            // IsPrimaryKeyUnique get a value from the page here, so a key flagged unique is not
            // assigned by this code on add.
            sb.AppendLine("                    " + _table.VariableObjName + " = new " + _table.Name + "();");

            // Key assignments are emitted only in the add branch, because on update the keys were
            // already used for the lookup. For example, a two-column key with neither column
            // flagged unique produces two assignment lines inside the else braces.
            foreach (var column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    // Foreign-key columns get their assignment text from a helper that is also
                    // given _selectedTables. Other columns use the column's own precomputed
                    // WebControlFieldAssignment. The same split repeats in every loop in this
                    // file.
                    if (column.IsForeignKey)
                    {
                        var fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                    " + fieldAssignment);
                    }
                    else
                    {
                        sb.AppendLine("                    " + column.WebControlFieldAssignment);
                    }
                }
            }

            sb.AppendLine("                }");
            sb.AppendLine("");

            // Counts the direct assignments only so that a separating blank line is emitted when
            // at least one was written.
            var columnCount = 0;

            foreach (var column in _table.Columns)
            {
                // The condition sends every non-nullable column and every bit column here,
                // nullable or not. The second loop uses the exact negation (nullable and not bit),
                // so no column is emitted by both loops.
                if (column.IsNullable == false || column.SQLDataType == SQLType.bit)
                {
                    // Columns whose values come from the database or are fixed elsewhere are
                    // skipped: keys, identity, newid defaults, getdate defaults and computed
                    // columns. Assigning them from controls would emit writes that the first two
                    // branches do not make.
                    if (!column.IsPrimaryKey &&
                        !column.IsIdentity &&
                        !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate && !column.IsComputed)
                    {
                        if (column.IsForeignKey)
                        {
                            var fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                            sb.AppendLine("                " + fieldAssignment);
                        }
                        else
                        {
                            sb.AppendLine("                " + column.WebControlFieldAssignment);
                        }

                        columnCount++;
                    }
                }
            }

            if (columnCount > 0)
                sb.AppendLine("");

            // Nullable non-bit columns get a guard in the generated code: an empty control value
            // stores null, and anything else goes through the normal assignment.
            foreach (var column in _table.Columns)
            {
                if (column.IsNullable && column.SQLDataType != SQLType.bit)
                {
                    if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                    {
                        // The helper returns the expression the generated code tests with
                        // String.IsNullOrEmpty. It is the control-value text for this column,
                        // resolved with the selected tables for foreign keys.
                        var validationColumn = Functions.GetWebControllValue(_table, column, _selectedTables);

                        sb.AppendLine("                if (String.IsNullOrEmpty(" + validationColumn + "))");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = null;");
                        // The emitted else has no braces, so the assignment appended next must be
                        // a single statement, or only its first statement would be conditional.
                        sb.AppendLine("                else");

                        if (column.IsForeignKey)
                        {
                            var fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                            sb.AppendLine("                    " + fieldAssignment);
                        }
                        else
                        {
                            sb.AppendLine("                    " + column.WebControlFieldAssignment);
                        }

                        sb.AppendLine("");
                    }
                }
            }

            // With a single-column key the generated code captures Insert's return value in a
            // variable typed by FirstPrimaryKeySystemType. The same PrimaryKeyCount == 1 test is
            // repeated where Insert is emitted, and the two must agree or the generated code would
            // refer to an undeclared variable.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("                // the insert method returns the newly created primary key");
                sb.AppendLine("                " + _table.FirstPrimaryKeySystemType + " newlyCreatedPrimaryKey;");
                sb.AppendLine("");
            }

            // For the ASPNET45 target the save is wrapped in try/catch, and failures are shown
            // through Functions.ShowModalError with a message chosen by operation. The other
            // target emits the same if/else with no exception handling.
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("                try");
                sb.AppendLine("                {");
                sb.AppendLine("                    if (operation == \"update\")");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                    else");

                // With a composite key Insert is called as a plain statement, because no single
                // variable can hold the new key.
                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
                else
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert();");

                sb.AppendLine("                }");
                sb.AppendLine("                catch (Exception ex)");
                sb.AppendLine("                {");
                sb.AppendLine("                    if (operation == \"update\")");
                sb.AppendLine("                        Functions.ShowModalError(ex, this, \"An error occured during item update!\");");
                sb.AppendLine("                    else");
                sb.AppendLine("                        Functions.ShowModalError(ex, this, \"An error occured during item addition!\");");
                sb.AppendLine("                }");
            }
            else
            {
                sb.AppendLine("                if (operation == \"update\")");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
                else
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert();");
            }

            sb.AppendLine("");
            // The grid is rebound after the save attempt, inside the IsValid block. On ASPNET45 it
            // runs even when the catch handled an error, so the grid refreshes either way.
            sb.AppendLine("                GridView1.DataBind();");
            sb.AppendLine("            }");
            sb.AppendLine("        }");

            sb.AppendLine("");
            // The emitted static page method takes the key values as typed parameters and returns
            // the matching record. The parameter list and the call arguments come from two helpers
            // that must produce keys in the same order.
            sb.AppendLine("        [WebMethod]");
            sb.AppendLine("        public static " + _table.Name + " Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ");");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB.NET twin of AppendAddEditOperations with the same branches and column filters. The
        /// differences are VB syntax: Handles clauses on the button subs, Dim declarations, Nothing
        /// for null, and explicit End If blocks in place of brace-less else statements.
        /// </summary>
        private void AppendAddEditOperationsVB(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnAddRecord_Click(sender As Object, e As EventArgs) Handles BtnAddRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"add\")");
            sb.AppendLine("        End Sub");

            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnUpdateRecord_Click(sender As Object, e As EventArgs) Handles BtnUpdateRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"update\")");
            sb.AppendLine("        End Sub");

            sb.AppendLine("");
            sb.AppendLine("        Private Sub AddOrUpdateRecord(operation As String)");
            sb.AppendLine("            If IsValid Then");
            sb.AppendLine("                Dim " + _table.VariableObjName + " As " + _table.Name);

            sb.AppendLine("");
            sb.AppendLine("                If operation = \"update\" Then");
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _language, true) + ")");
            sb.AppendLine("                Else");
            sb.AppendLine("                    " + _table.VariableObjName + " = New " + _table.Name + "()");

            // As in the C# version, only non-unique primary-key columns are assigned, and only in
            // the Else (add) branch, before End If closes it.
            foreach (var column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    if (column.IsForeignKey)
                    {
                        var fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                        sb.AppendLine("                    " + fieldAssignment);
                    }
                    else
                    {
                        sb.AppendLine("                    " + column.WebControlFieldAssignment);
                    }
                }
            }

            sb.AppendLine("                End If");
            sb.AppendLine("");

            var columnCount = 0;
            foreach (var column in _table.Columns)
            {
                // Same split as the C# method: non-nullable or bit columns are assigned directly
                // here, and the exact opposite condition in the next loop handles the rest.
                if (column.IsNullable == false || column.SQLDataType == SQLType.bit)
                {
                    if (!column.IsPrimaryKey && !column.IsIdentity && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate && !column.IsComputed)
                    {
                        if (column.IsForeignKey)
                        {
                            var fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                            sb.AppendLine("                " + fieldAssignment);
                        }
                        else
                        {
                            sb.AppendLine("                " + column.WebControlFieldAssignment);
                        }

                        columnCount++;
                    }
                }
            }

            if (columnCount > 0)
                sb.AppendLine("");

            foreach (var column in _table.Columns)
            {
                if (column.IsNullable && column.SQLDataType != SQLType.bit)
                {
                    if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                    {
                        var validationColumn = Functions.GetWebControllValue(_table, column, _selectedTables);

                        // [String] is bracketed because String is a VB keyword. The bracketed form
                        // refers to the String type so that its shared IsNullOrEmpty method can be
                        // called.
                        sb.AppendLine("                If [String].IsNullOrEmpty(" + validationColumn + ") Then");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = Nothing");
                        sb.AppendLine("                Else");

                        if (column.IsForeignKey)
                        {
                            var fieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, _language);
                            sb.AppendLine("                    " + fieldAssignment);
                        }
                        else
                        {
                            sb.AppendLine("                    " + column.WebControlFieldAssignment);
                        }

                        // VB needs an explicit End If here, so unlike the C# twin the Else branch
                        // may hold more than one statement.
                        sb.AppendLine("                End If");
                        sb.AppendLine("");
                    }
                }
            }

            // Declares the Insert result only for single-column keys; the test must match the one
            // on the Insert lines below.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("                ' the insert method returns the newly created primary key");
                sb.AppendLine("                Dim newlyCreatedPrimaryKey As " + _table.FirstPrimaryKeySystemType);
                sb.AppendLine("");
            }

            // ASPNET45 gets Try/Catch with operation-specific messages; other targets get the bare
            // If/Else save.
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("                Try");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                    Else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                else
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert()");

                sb.AppendLine("                    End If");
                sb.AppendLine("                Catch ex As Exception");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An error occured during item update!\")");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An error occured during item addition!\")");
                sb.AppendLine("                    End If");
                sb.AppendLine("                End Try");
            }
            else
            {
                sb.AppendLine("                If operation = \"update\" Then");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                Else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                else
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");

                sb.AppendLine("                End If");
            }

            sb.AppendLine("");
            sb.AppendLine("                GridView1.DataBind()");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");

            sb.AppendLine("");
            sb.AppendLine("        <WebMethod()> _");
            // Shared function with the same signature and body pattern as the C# WebMethod, marked
            // with the VB attribute syntax and a line-continuation underscore.
            sb.AppendLine("        Public Shared Function Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ") As " + _table.Name);
            sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ")");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Emits only the static lookup method used by pages that show a record's details. The text
        /// is identical to the WebMethod at the end of AppendAddEditOperations, so a page should
        /// get one of the two, not both, or the generated class would contain a duplicate method.
        /// </summary>
        private void AppendMoreInfoOperations(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        [WebMethod]");
            sb.AppendLine("        public static " + _table.Name + " Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ");");
            sb.AppendLine("        }");
        }

        private void AppendMoreInfoOperationsVB(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        <WebMethod()> _");
            sb.AppendLine("        Public Shared Function Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ") As " + _table.Name);
            // The VB version builds the qualified type name from _nameSpace,
            // MyConstants.WordBusinessObject and the table name rather than from
            // NameFullyQualifiedBusinessObject as the C# twin does. The two stay equivalent only
            // if those pieces produce the same qualified name.
            sb.AppendLine("            Return " + _nameSpace + "." + MyConstants.WordBusinessObject + "." + _table.Name + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ")");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Emits the ObjectDataSource1_Selected handler. It counts the returned records and adds
        /// every decimal, money and smallmoney column into the page-level total fields declared by
        /// AppendTotalVariables.
        /// </summary>
        private void AppendTotalsOperations(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        protected void ObjectDataSource1_Selected(object sender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs e)");
            sb.AppendLine("        {");
            // The generated handler does nothing when the select failed or returned null, so the
            // totals keep their previous values and the record count label is left untouched.
            sb.AppendLine("            if (e.Exception == null && e.ReturnValue != null)");
            sb.AppendLine("            {");

            // The return value is cast to the table's collection type, named from the table name
            // plus MyConstants.WordCollection. That name must match the type the data source's
            // select method actually returns, or the cast fails at run time.
            sb.AppendLine("                " + _table.Name + MyConstants.WordCollection + " " + _table.VariableObjCollectionName + " = (" + _table.Name + MyConstants.WordCollection + ")e.ReturnValue;");
            // The "n0" format gives a whole number with group separators; for example, 12345
            // records show as "12,345" under an en-US culture.
            sb.AppendLine("                LblNumberOfRecords.Text = " + _table.VariableObjCollectionName + ".Count.ToString(\"n0\");");

            sb.AppendLine("");
            // The loop body is built column by column below. If the table has no decimal, money or
            // smallmoney columns, the generated foreach is emitted with an empty body.
            sb.AppendLine("                foreach (var " + _table.VariableObjName + " in " + _table.VariableObjCollectionName + ")");
            sb.AppendLine("                {");

            foreach (var column in _table.Columns)
            {
                // This three-type filter must match the filters in AppendTotalVariables and
                // AppendTotalRowDataBound, because each matched column needs a declared field to
                // add into and a footer cell to display it.
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    // Nullable columns are null-checked and converted with Convert.ToDecimal
                    // before adding; null rows are skipped rather than counted as zero.
                    // Non-nullable columns are added directly.
                    if (column.IsNullable)
                    {
                        sb.AppendLine("                    if (" + _table.VariableObjName + "." + column.Name + " != null)");
                        sb.AppendLine("                        " + MyConstants.WordUnderScoreTotal + column.Name + " += Convert.ToDecimal(" + _table.VariableObjName + "." + column.Name + ");");
                    }
                    else
                    {
                        // The generated code only ever adds to these fields and never resets them.
                        // Their starting value is the zero initializer emitted by
                        // AppendTotalVariables.
                        sb.AppendLine("                    " + MyConstants.WordUnderScoreTotal + column.Name + " += " + _table.VariableObjName + "." + column.Name + ";");
                    }
                }
            }

            sb.AppendLine("                }");

            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of AppendTotalsOperations, using DirectCast for the collection cast and For
        /// Each/Next for the loop.
        /// </summary>
        private void AppendTotalsOperationsVB(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub ObjectDataSource1_Selected(sender As Object, e As System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs)");
            sb.AppendLine("            If e.Exception Is Nothing AndAlso e.ReturnValue IsNot Nothing Then");

            // DirectCast requires the return value to actually be of the collection type, matching
            // the C# cast's behavior when the types differ.
            sb.AppendLine("                Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = DirectCast(e.ReturnValue, " + _table.Name + MyConstants.WordCollection + ")");
            sb.AppendLine("                LblNumberOfRecords.Text = " + _table.VariableObjCollectionName + ".Count.ToString(\"n0\")");

            sb.AppendLine("");
            sb.AppendLine("                For Each " + _table.VariableObjName + " In " + _table.VariableObjCollectionName);

            foreach (var column in _table.Columns)
            {
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    if (column.IsNullable)
                    {
                        sb.AppendLine("                    If " + _table.VariableObjName + "." + column.Name + " IsNot Nothing Then");
                        sb.AppendLine("                        " + MyConstants.WordUnderScoreTotal + column.Name + " += Convert.ToDecimal(" + _table.VariableObjName + "." + column.Name + ")");
                        sb.AppendLine("                    End If");
                    }
                    else
                    {
                        sb.AppendLine("                    " + MyConstants.WordUnderScoreTotal + column.Name + " += " + _table.VariableObjName + "." + column.Name);
                    }
                }
            }

            sb.AppendLine("                Next");

            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits only a block of statements, with no method header, that reads e.Row. The caller
        /// must place it inside a row data-bound handler body whose e exposes Row. It writes one
        /// footer cell for each money-like column.
        /// </summary>
        private void AppendTotalRowDataBound(System.Text.StringBuilder sb)
        {
            // i tracks each column's position in _table.Columns, and that position is used as the
            // footer cell index. The emitted text assumes grid cells appear in the same order as
            // the table's columns.
            var i = 0;
            sb.AppendLine("");
            sb.AppendLine("            if (e.Row.RowType == DataControlRowType.Footer)");
            sb.AppendLine("            {");
            sb.AppendLine("                // display totals in the footer");

            // Only ASPNET45 loads grand totals, through SelectTotals into a variable named like
            // the table object. The non-ASPNET45 footer shows only the page subtotal.
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("                " + _table.Name + " " + _table.VariableObjName + " = " + _table.Name + ".SelectTotals();");
            }

            foreach (var column in _table.Columns)
            {
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    // Money and smallmoney use the currency format "c"; decimal columns use "n2".
                    // For example, 1234.5 shows as "$1,234.50" with "c" or "1,234.50" with "n2"
                    // under en-US.
                    var format = "c";

                    if (column.SQLDataType == SQLType.decimalnumber)
                        format = "n2";

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // The cell shows the subtotal from the page field, then a line break and
                        // the grand total read from a property named from the column name plus
                        // MyConstants.WordTotal on the SelectTotals object. Both values use the
                        // same format.
                        sb.AppendLine("                e.Row.Cells[" + i + "].Text = \"Subtotal: \" + " + MyConstants.WordUnderScoreTotal + column.Name + ".ToString(\"" + format + "\") + \"<br/>Grand Total: \" + " + _table.VariableObjName + "." + column.Name + MyConstants.WordTotal + ".ToString(\"" + format + "\");");
                    }
                    else
                    {
                        sb.AppendLine("                e.Row.Cells[" + i + "].Text = " + MyConstants.WordUnderScoreTotal + column.Name + ".ToString(\"" + format + "\");");
                    }
                }

                // i increments for every column, not only matching ones. For example, with columns
                // Id, Name, Price (money) and Qty (decimal), Price writes cell 2 with "c" and Qty
                // writes cell 3 with "n2".
                i++;
            }

            sb.AppendLine("            }");
        }

        /// <summary>
        /// VB twin of AppendTotalRowDataBound with the same cell indexing, formats and ASPNET45
        /// split, using Cells(i) and &amp; for concatenation.
        /// </summary>
        private void AppendTotalRowDataBoundVB(System.Text.StringBuilder sb)
        {
            var i = 0;
            sb.AppendLine("");
            sb.AppendLine("            If e.Row.RowType = DataControlRowType.Footer Then");
            sb.AppendLine("                ' display totals in the footer");

            // The Dim here mirrors the C# SelectTotals load and is emitted only for ASPNET45.
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("                Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectTotals()");
            }

            foreach (var column in _table.Columns)
            {
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    var format = "c";

                    if (column.SQLDataType == SQLType.decimalnumber)
                        format = "n2";

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("                e.Row.Cells(" + i + ").Text = \"Subtotal: \" & " + MyConstants.WordUnderScoreTotal + column.Name + ".ToString(\"" + format + "\") & \"<br/>Grand Total: \" & " + _table.VariableObjName + "." + column.Name + MyConstants.WordTotal + ".ToString(\"" + format + "\")");
                    }
                    else
                    {
                        sb.AppendLine("                e.Row.Cells(" + i + ").Text = " + MyConstants.WordUnderScoreTotal + column.Name + ".ToString(\"" + format + "\")");
                    }
                }

                i++;
            }

            sb.AppendLine("            End If");
        }

        /// <summary>
        /// Declares one decimal field starting at zero for each decimal, money or smallmoney
        /// column. The emitted Selected handler adds into these fields and the footer block reads
        /// them.
        /// </summary>
        private void AppendTotalVariables(System.Text.StringBuilder sb)
        {
            foreach (var column in _table.Columns)
            {
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    // The field name is MyConstants.WordUnderScoreTotal plus the column name, the
                    // same composition the totals handler and footer code use. Changing the
                    // pattern in one place alone leaves the generated code referring to undeclared
                    // fields.
                    sb.AppendLine("        private decimal " + MyConstants.WordUnderScoreTotal + column.Name + " = 0;");
                }
            }

            sb.AppendLine("");
        }

        /// <summary>
        /// VB twin of AppendTotalVariables; it must use the same type filter and name pattern.
        /// </summary>
        private void AppendTotalVariablesVB(System.Text.StringBuilder sb)
        {
            foreach (var column in _table.Columns)
            {
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    sb.AppendLine("        Private " + MyConstants.WordUnderScoreTotal + column.Name + " As Decimal = 0");
                }
            }

            sb.AppendLine("");
        }

        /// <summary>
        /// Emits the delete logic. For ASPNET45 this is a DeleteGridItem method that deletes by key
        /// and reports errors through ShowModalError. Other targets get an
        /// ObjectDataSource1_Deleted handler that hands the event to
        /// Functions.ObjectDataSourceDeleted.
        /// </summary>
        private void AppendObjectDataSourceDeletedEvent(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");

            if (_appType == ApplicationType.ASPNET45)
            {
                // The parameter list is always built for C# here, while the argument list passed
                // to Delete uses _language. Both helpers must list the keys in the same order for
                // the call to line up.
                sb.AppendLine("        public void DeleteGridItem(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Enum.Language.CSharp) + ")");
                sb.AppendLine("        {");
                sb.AppendLine("            try");
                sb.AppendLine("            {");
                sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true) + ");");
                sb.AppendLine("            }");
                sb.AppendLine("            catch (Exception ex)");
                sb.AppendLine("            {");
                sb.AppendLine("                Functions.ShowModalError(ex, this);");
                sb.AppendLine("            }");
                sb.AppendLine("        }");
            }
            else
            {
                sb.AppendLine("        protected void ObjectDataSource1_Deleted(object sender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs e)");
                sb.AppendLine("        {");
                sb.AppendLine("            Functions.ObjectDataSourceDeleted(sender, e, this.Page);");
                sb.AppendLine("        }");
            }
        }

        /// <summary>
        /// VB twin of AppendObjectDataSourceDeletedEvent. Here both the parameter list and the
        /// Delete arguments are built with _language.
        /// </summary>
        private void AppendObjectDataSourceDeletedEventVB(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");

            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("        Public Sub DeleteGridItem(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")");
                sb.AppendLine("            Try");
                sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true) + ")");
                sb.AppendLine("            Catch ex As Exception");
                sb.AppendLine("                Functions.ShowModalError(ex, Me)");
                sb.AppendLine("            End Try");
                sb.AppendLine("        End Sub");
            }
            else
            {
                sb.AppendLine("        Protected Sub ObjectDataSource1_Deleted(sender As Object, e As System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs)");
                sb.AppendLine("            Functions.ObjectDataSourceDeleted(sender, e, Me.Page)");
                sb.AppendLine("        End Sub");
            }
        }

        /// <summary>
        /// Emits an ASPNET45-style UpdateItem method. It receives the object, refreshes it from the
        /// posted form with TryUpdateModel and saves it only when ModelState.IsValid holds. Update
        /// failures are shown through ShowModalError instead of propagating.
        /// </summary>
        private void AppendUpdateItemMethod(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        public void UpdateItem(" + _table.Name + " " + _table.VariableObjName + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            TryUpdateModel(" + _table.VariableObjName + ");");
            sb.AppendLine("");
            // TryUpdateModel records binding and validation failures in ModelState, so this check
            // stops Update from running when the posted values did not bind or validate.
            sb.AppendLine("            if (ModelState.IsValid)");
            sb.AppendLine("            {");
            sb.AppendLine("                try");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.VariableObjName + ".Update();");
            sb.AppendLine("                }");
            sb.AppendLine("                catch (Exception ex)");
            sb.AppendLine("                {");
            sb.AppendLine("                    Functions.ShowModalError(ex, this, \"An error occured on item update!\");");
            sb.AppendLine("                }");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of AppendUpdateItemMethod with the same bind-validate-save order.
        /// </summary>
        private void AppendUpdateItemMethodVB(System.Text.StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Public Sub UpdateItem(" + _table.VariableObjName + " As " + _table.Name + ")");
            sb.AppendLine("            TryUpdateModel(" + _table.VariableObjName + ")");
            sb.AppendLine("");
            sb.AppendLine("            If ModelState.IsValid Then");
            sb.AppendLine("                Try");
            sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    Functions.ShowModalError(ex, Me, \"An error occured on item update!\")");
            sb.AppendLine("                End Try");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits the handlers for an add panel: two triggers that show it, an add button that
        /// validates, builds, inserts and hides it, and a cancel button. First it collects
        /// per-column code into scratch builders by calling the helper methods.
        /// </summary>
        private void AppendAddNewRecordButtonEvents(System.Text.StringBuilder sb)
        {
            // The scratch builders are filled together for each column. save receives the field
            // assignments spliced into the generated try block, and formValidParameters receives
            // the argument list for IsFormValid.
            var save = new System.Text.StringBuilder();
            var formValidParameters = new System.Text.StringBuilder();
            var requiredValidations = new System.Text.StringBuilder();
            var dataTypeValidations = new System.Text.StringBuilder();

            var largestControlNameLength = new System.Text.StringBuilder();
            var largestFriendlyNameLength = new System.Text.StringBuilder();
            var largestControlTypeLength = new System.Text.StringBuilder();

            // Non-unique primary-key columns are processed first, then all non-key columns. The
            // save assignments and IsFormValid arguments follow that same order, so key fields
            // come first in both.
            foreach (var column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    AppendAddNewRecordConvertTo(save, column);
                    AppendAddNewRecordRequiredValidation(requiredValidations, largestControlNameLength, largestControlTypeLength, largestFriendlyNameLength, formValidParameters, column, false, false, false, false, true);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidations, largestControlNameLength, largestControlTypeLength, largestFriendlyNameLength, formValidParameters, column, false, false, false, false, true);
                }
            }

            // Every non-key column is passed to the helpers here without the identity, computed or
            // default-value checks used in AppendAddEditOperations. Which columns actually produce
            // text is decided inside those helpers.
            foreach (var column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    AppendAddNewRecordConvertTo(save, column);
                    AppendAddNewRecordRequiredValidation(requiredValidations, largestControlNameLength, largestControlTypeLength, largestFriendlyNameLength, formValidParameters, column, false, false, false, false, true);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidations, largestControlNameLength, largestControlTypeLength, largestFriendlyNameLength, formValidParameters, column, false, false, false, false, true);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            ShowAddPanel();");
            sb.AppendLine("        }");

            sb.AppendLine("");
            sb.AppendLine("        protected void LbtnAdd_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            ShowAddPanel();");
            sb.AppendLine("        }");

            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnAddNewRecord_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            // RemoveLastComma trims the trailing separator the helpers leave after the last
            // argument. For example, "a, b, " becomes an argument list of a and b.
            sb.AppendLine("            if (IsFormValid(" + Functions.RemoveLastComma(formValidParameters.ToString()) + "))");
            sb.AppendLine("            {");
            sb.AppendLine("                bool isErrorOccured = false;");
            sb.AppendLine("");
            sb.AppendLine("                try");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sb.AppendLine("");

            // The collected assignments sit between object creation and Insert, so every field is
            // set before the record is saved.
            sb.Append(save.ToString());

            sb.AppendLine("                    // save record");
            sb.AppendLine("                    " + _table.VariableObjName + ".Insert();");
            sb.AppendLine("");
            sb.AppendLine("                    ClearControlValues();");
            sb.AppendLine("                }");
            sb.AppendLine("                catch (Exception ex)");
            sb.AppendLine("                {");
            sb.AppendLine("                    Functions.ShowModalError(ex, this, \"An error occured on item addition!\");");
            // The flag records that Insert or an assignment threw. The panel then stays open with
            // the user's input, because ClearControlValues sits after Insert in the try block and
            // is skipped.
            sb.AppendLine("                    isErrorOccured = true;");
            sb.AppendLine("                }");
            sb.AppendLine("");
            // The panel is hidden only after a successful insert.
            sb.AppendLine("                if (!isErrorOccured)");
            sb.AppendLine("                    HideAddPanel();");
            sb.AppendLine("            }");
            sb.AppendLine("            else");
            sb.AppendLine("            {");
            // When validation fails the generated code shows _validationErrors as HTML in a modal,
            // without attempting the insert.
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, this, \"Validation error occured\");");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
            sb.AppendLine("");
            // Cancel clears the inputs before hiding the panel, so it reopens empty.
            sb.AppendLine("        protected void IBtnCancelAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            ClearControlValues();");
            sb.AppendLine("            HideAddPanel();");
            sb.AppendLine("        }");
        }
    }
}
