/*
 * Generates the GridView RowUpdated event handler in C# or VB. It walks the table's key columns
 * and then its other columns, and asks two helpers which columns must be read from the grid and
 * checked. Each helper inspects one column's flags and system type. It appends text to whichever
 * shared StringBuilders its boolean arguments switch on, and skips entries already present, so
 * both helpers can run on the same column with the same builders. The running index handed to them
 * becomes the e.NewValues position read in the handler, and the gathered variable names become the
 * IsFormValid arguments.
 */
using System;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public partial class GridView
    {
        /// <summary>
        /// Handles the required (non-empty) check for one column. A column qualifies only when it
        /// is not a unique primary key, not nullable, not bit, not identity, computed,
        /// NEWID-defaulted or GETDATE-defaulted, and not a foreign key whose referenced table is
        /// selected; for any other column nothing is appended. Each boolean switches on one of the
        /// five builders, and fieldValueAssignmentIndex is the e.NewValues position used in the
        /// emitted assignment.
        /// </summary>
        private void AppendAddNewRecordRequiredValidation(StringBuilder validation, StringBuilder fieldValueVariables, StringBuilder fieldValueVariablesWithStringDataType, StringBuilder fieldValueAssignments, StringBuilder controlValues, Column column, bool isFillValidation = true, bool isFillFieldValueVariables = true, bool isFillFieldValueVariablesWithStringDataType = false, bool isFillFieldValueAssignments = false, bool isFillControlValues = false, int fieldValueAssignmentIndex = -1)
        {
            bool useTextBox = true;

            // A foreign key to a selected table sets useTextBox false, which stops every append
            // below for that column.
            if (column.IsForeignKeyAndFKTableIsSelected)
            {
                useTextBox = false;
            }

            // Only non-nullable columns get a required check here; bit columns and columns the
            // database fills itself (identity, computed, NEWID or GETDATE defaults) are skipped.
            if (!(column.IsPrimaryKeyUnique || column.IsNullable || column.SQLDataType == SQLType.bit || column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate))
            {
                if (useTextBox)
                {
                    if (isFillValidation)
                    {
                        if (_language == Language.CSharp)
                        {
                            // The emitted C# adds a line to the generated page's sb and clears
                            // isValid; for NameWithSpaces "Unit Price" the message is "- Unit
                            // Price is required<br>". The tested variable is the camel-style name
                            // plus "Value", the same name emitted into fieldValueVariables and
                            // fieldValueAssignments, so the three must stay in step.
                            validation.AppendLine("            if (String.IsNullOrEmpty(" + column.NameCamelStyle + "Value))");
                            validation.AppendLine("            {");
                            validation.AppendLine("                sb.Append(\"- " + column.NameWithSpaces + " is required<br>\");");
                            validation.AppendLine("                isValid = false;");
                            validation.AppendLine("            }");
                            validation.AppendLine("");
                        }
                        else
                        {
                            // VB form of the same check; String is bracketed because it is a VB
                            // keyword.
                            validation.AppendLine("            If [String].IsNullOrEmpty(" + column.NameCamelStyle + "Value) Then");
                            validation.AppendLine("                sb.Append(\"- " + column.NameWithSpaces + " is required<br>\")");
                            validation.AppendLine("                isValid = False");
                            validation.AppendLine("            End If");
                            validation.AppendLine("");
                        }
                    }

                    if (isFillFieldValueVariables)
                    {
                        // The duplicate test is a substring search over everything appended so
                        // far, so a name already added by either helper is not added again.
                        if (!fieldValueVariables.ToString().Contains(column.NameCamelStyle + "Value"))
                        {
                            fieldValueVariables.Append(column.NameCamelStyle + "Value, ");
                        }
                    }

                    if (isFillFieldValueVariablesWithStringDataType)
                    {
                        // C# parameters take the form "string xValue, " and VB ones "xValue As
                        // String, "; each language's form is checked separately for duplicates.
                        if (_language == Language.CSharp)
                        {
                            if (!fieldValueVariablesWithStringDataType.ToString().Contains("string " + column.NameCamelStyle + "Value"))
                            {
                                fieldValueVariablesWithStringDataType.Append("string " + column.NameCamelStyle + "Value, ");
                            }
                        }
                        else
                        {
                            if (!fieldValueVariablesWithStringDataType.ToString().Contains(column.NameCamelStyle + "Value As String"))
                            {
                                fieldValueVariablesWithStringDataType.Append(column.NameCamelStyle + "Value As String, ");
                            }

                        }
                    }

                    if (isFillFieldValueAssignments)
                    {
                        // Every column that reaches this point is non-nullable and already
                        // screened for identity, computed, NEWID and GETDATE, with useTextBox
                        // true, so this condition holds for all of them and each gets an
                        // assignment.
                        if ((column.SystemType.ToLower().Contains("int") || column.SystemType.ToLower() == "decimal" ||
                                column.SystemType.ToLower() == "single" || column.SystemType.ToLower() == "long" ||
                                column.SystemType.ToLower() == "short" || column.SystemType.ToLower() == "double" ||
                                column.SystemType.ToLower().ToLower().Contains("date") || !column.IsNullable
                            ) && useTextBox && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                        {
                            if (_language == Language.CSharp)
                            {
                                // Emits a string read of the submitted grid value; with index 2
                                // and camel name price the line is string priceValue =
                                // (string)e.NewValues[2];. The exact line is searched for first,
                                // so a second call for the same column and index adds nothing.
                                if (!fieldValueAssignments.ToString().Contains("string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];"))
                                {
                                    fieldValueAssignments.AppendLine("            string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];");
                                }
                            }
                            else
                            {
                                if (!fieldValueAssignments.ToString().Contains("Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)"))
                                {
                                    fieldValueAssignments.AppendLine("            Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)");
                                }
                            }
                        }
                    }

                    // Control values collect each column's WebControllValue expression, each
                    // followed by ", " and de-duplicated by the same substring test.
                    if (isFillControlValues)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelected)
                        {
                            if (!controlValues.ToString().Contains("Txt" + column.Name + ".Text"))
                            {
                                controlValues.Append("Txt" + column.Name + ".Text, ");
                            }
                        }
                        else
                        {
                            if (!controlValues.ToString().Contains(column.WebControllValue))
                            {
                                controlValues.Append(column.WebControllValue + ", ");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the type check for one column whose lower-cased SystemType contains "int" or
        /// "date" or equals decimal, single, long, short or double. Unlike the required check,
        /// nullable and key columns are included; only foreign keys to a selected table and
        /// identity, computed, NEWID and GETDATE columns are left out. Builders, flags and
        /// duplicate rules work as in AppendAddNewRecordRequiredValidation, so both helpers can
        /// append to the same builders.
        /// </summary>
        private void AppendAddNewRecordDataTypeValidation(StringBuilder validation, StringBuilder fieldValueVariables, StringBuilder fieldValueVariablesWithStringDataType, StringBuilder fieldValueAssignments, StringBuilder controlValues, Column column, bool isFillValidation = true, bool isFillFieldValueVariables = true, bool isFillFieldValueVariablesWithStringDataType = false, bool isFillFieldValueAssignments = false, bool isFillControlValues = false, int fieldValueAssignmentIndex = -1)
        {
            bool useTextBox = true;
            Table fkTable = null;

            if (column.IsForeignKeyAndFKTableIsSelected)
            {
                useTextBox = false;
            }

            // "int" and "date" are substring tests, so int16, int32, int64 and datetime qualify as
            // well as int and date.
            if (column.SystemType.ToLower().Contains("int") || column.SystemType.ToLower() == "decimal" ||
                column.SystemType.ToLower() == "single" || column.SystemType.ToLower() == "long" ||
                column.SystemType.ToLower() == "short" || column.SystemType.ToLower() == "double" ||
                column.SystemType.ToLower().Contains("date"))
            {
                if (useTextBox && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    if (isFillValidation)
                    {
                        if (_language == Language.CSharp)
                        {
                            // The emitted check runs only on a non-empty value, leaving blanks to
                            // the required check. It parses with SystemTypeNative.TryParse into a
                            // local of SystemType named after the column, so a decimal column
                            // Price yields a decimal local and a bool isPriceValid.
                            validation.AppendLine("            if (!String.IsNullOrEmpty(" + column.NameCamelStyle + "Value))");
                            validation.AppendLine("            {");
                            validation.AppendLine("                " + column.SystemType + " " + column.NameCamelStyle + ";");
                            validation.AppendLine("                bool is" + column.Name + "Valid = " + column.SystemTypeNative + ".TryParse(" + column.NameCamelStyle + "Value, out " + column.NameCamelStyle + ");");
                            validation.AppendLine("");
                            validation.AppendLine("                if (!is" + column.Name + "Valid)");
                            validation.AppendLine("                {");

                            // Types matched by "date" get the invalid date message; every other
                            // qualifying type gets the invalid number message.
                            if (column.SystemType.ToLower().Contains("date"))
                            {
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\");");
                            }
                            else
                            {
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\");");
                            }

                            validation.AppendLine("                    isValid = false;");
                            validation.AppendLine("                }");
                            validation.AppendLine("            }");
                            validation.AppendLine("");
                        }
                        else
                        {
                            validation.AppendLine("            If Not [String].IsNullOrEmpty(" + column.NameCamelStyle + "Value) Then");
                            validation.AppendLine("                Dim " + column.NameCamelStyle + " As " + column.SystemType);
                            // VB has no out keyword; the local is passed by position and TryParse
                            // fills it through its ByRef parameter.
                            validation.AppendLine("                Dim is" + column.Name + "Valid As Boolean = " + column.SystemTypeNative + ".TryParse(" + column.NameCamelStyle + "Value, " + column.NameCamelStyle + ")");
                            validation.AppendLine("");
                            validation.AppendLine("                If Not is" + column.Name + "Valid Then");

                            if (column.SystemType.ToLower().Contains("date"))
                            {
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\")");
                            }
                            else
                            {
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\")");
                            }

                            validation.AppendLine("                    isValid = False");
                            validation.AppendLine("                End If");
                            validation.AppendLine("            End If");
                            validation.AppendLine("");
                        }
                    }

                    if (isFillFieldValueVariables)
                    {
                        if (!fieldValueVariables.ToString().Contains(column.NameCamelStyle + "Value"))
                        {
                            fieldValueVariables.Append(column.NameCamelStyle + "Value, ");
                        }
                    }

                    if (isFillFieldValueVariablesWithStringDataType)
                    {
                        if (_language == Language.CSharp)
                        {
                            if (!fieldValueVariablesWithStringDataType.ToString().Contains("string " + column.NameCamelStyle + "Value"))
                            {
                                fieldValueVariablesWithStringDataType.Append("string " + column.NameCamelStyle + "Value, ");
                            }
                        }
                        else
                        {
                            if (!fieldValueVariablesWithStringDataType.ToString().Contains(column.NameCamelStyle + "Value As String"))
                            {
                                fieldValueVariablesWithStringDataType.Append(column.NameCamelStyle + "Value As String, ");
                            }
                        }
                    }

                    if (isFillFieldValueAssignments)
                    {
                        // This repeats the outer type and editability test, so it is true for
                        // every column that reaches it; nullable numeric and date columns
                        // therefore also get an assignment, from this helper only.
                        if ((column.SystemType.ToLower().Contains("int") || column.SystemType.ToLower() == "decimal" ||
                                column.SystemType.ToLower() == "single" || column.SystemType.ToLower() == "long" ||
                                column.SystemType.ToLower() == "short" || column.SystemType.ToLower() == "double" ||
                                column.SystemType.ToLower().Contains("date")
                            ) && useTextBox && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                        {
                            if (_language == Language.CSharp)
                            {
                                if (!fieldValueAssignments.ToString().Contains("string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];"))
                                {
                                    fieldValueAssignments.AppendLine("            string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];");
                                }
                            }
                            else
                            {
                                if (!fieldValueAssignments.ToString().Contains("Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)"))
                                {
                                    fieldValueAssignments.AppendLine("            Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)");
                                }
                            }
                        }
                    }

                    if (column.IsForeignKey && fkTable == null)
                    {
                        if (!controlValues.ToString().Contains("Txt" + column.Name + ".Text"))
                        {
                            controlValues.Append("Txt" + column.Name + ".Text, ");
                        }
                    }
                    else
                    {
                        if (!controlValues.ToString().Contains(column.WebControllValue))
                        {
                            controlValues.Append(column.WebControllValue + ", ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the C# handler. Both passes share one counter that starts at -1, so the first
        /// column handed to the helpers gets index 0. The key pass takes key columns that are not
        /// IsPrimaryKeyUnique. The second pass takes every non-key column, even ones for which the
        /// helpers emit nothing, so the index keeps pace with the column's position. The helpers
        /// run with validation, typed-parameter and control-value output off, so only
        /// fieldValueVariables and fieldValueAssignments reach the handler.
        /// </summary>
        private void AppendGridViewRowUpdatedEvent(StringBuilder sb)
        {
            int column_pk_fk_count = -1;

            StringBuilder fieldValueVariables = new StringBuilder();
            StringBuilder requiredValidation = new StringBuilder();
            StringBuilder dataTypeValidation = new StringBuilder();
            StringBuilder fieldValueAssignments = new StringBuilder();
            StringBuilder fieldValueVariablesWithStringDataType = new StringBuilder();
            StringBuilder controlValues = new StringBuilder();
            
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    column_pk_fk_count += 1;

                    //validations
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    //end validations
                }
            }

            // The counter goes on from the key pass: the editable key columns come first in the
            // grid, so the non-key columns follow them in e.NewValues.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    // Example: non-key columns Name (non-null string) and Price (non-null decimal)
                    // get indices 0 and 1. Name's variable is read from e.NewValues[0]. Price's
                    // line comes from the required helper, and the identical line from the type
                    // helper is skipped.
                    column_pk_fk_count += 1;

                    //validations
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    //end validations
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        protected void GridView1_RowUpdated(object sender, GridViewUpdatedEventArgs e)");
            sb.AppendLine("        {");
            // Assignments come first, so every variable in the IsFormValid argument list is
            // declared before the call.
            sb.Append(fieldValueAssignments.ToString());
            sb.AppendLine("");
            
            // The gathered variable list passes through Functions.RemoveLastComma before becoming
            // the IsFormValid arguments; when the check fails, the page's _validationErrors are
            // shown through Functions.ShowModalHtmlError.
            sb.AppendLine("            if (!IsFormValid(" + Functions.RemoveLastComma(fieldValueVariables.ToString()) + "))");
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, this, \"An error occured on item update!\");");

            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB counterpart of AppendGridViewRowUpdatedEvent, with the same two passes and counter.
        /// The helpers pick syntax from _language rather than from which wrapper runs, so the
        /// assignment lines match this VB wrapper only when _language is not CSharp.
        /// </summary>
        private void AppendGridViewRowUpdatedEventVB(StringBuilder sb)
        {
            int column_pk_fk_count = -1;

            StringBuilder fieldValueVariables = new StringBuilder();
            StringBuilder requiredValidation = new StringBuilder();
            StringBuilder dataTypeValidation = new StringBuilder();
            StringBuilder fieldValueAssignments = new StringBuilder();
            StringBuilder fieldValueVariablesWithStringDataType = new StringBuilder();
            StringBuilder controlValues = new StringBuilder();
            
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    column_pk_fk_count += 1;

                    //validations
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    //end validations
                }
            }

            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    column_pk_fk_count += 1;

                    //validations
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, fieldValueVariables, fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, false, true, false, true, false, column_pk_fk_count);
                    //end validations
                }
            }

            sb.AppendLine("");
            // The handler is wired with a Handles clause on GridView1.RowUpdated, and its If block
            // is closed with End If before End Sub.
            sb.AppendLine("        Protected Sub GridView1_RowUpdated(sender As Object, e As GridViewUpdatedEventArgs) Handles GridView1.RowUpdated");
            sb.Append(fieldValueAssignments.ToString());
            sb.AppendLine("");

            sb.AppendLine("            If Not IsFormValid(" + Functions.RemoveLastComma(fieldValueVariables.ToString()) + ") Then");
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, Me, \"An error occured on item update!\")");

            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }
    }
}
