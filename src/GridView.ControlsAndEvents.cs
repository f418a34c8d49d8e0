/*
 * Generates source text for a grid-view web page: the markup for the search or inline-add table,
 * and C# or VB.NET code-behind handlers for adding a record, toggling bit columns through image
 * buttons, sorting, deleting rows, and running or cancelling a search. Every method is void and
 * appends to a StringBuilder passed in by the caller, reading the shared fields _table, _language,
 * _gridViewType, _gridViewStyle and _fixedGridWidth. Primary-key columns are visited first and the
 * other columns after them, so header cells, input cells and generated statements line up column
 * for column. Generated handlers refer to controls by the IDs the markup methods emit (Txt, Ddl,
 * ImgSort, IBtnCancelSearch), so those names must stay in step across methods.
 */
#region Using Directives

using CodeGenAPI451.Enum;
using System;
using System.Text;

#endregion

namespace CodeGenAPI451 {
    public partial class GridView {

        /// <summary>
        /// Builds the VB.NET add-record handlers in two passes. First, per-column fragments are
        /// gathered into separate builders through the AppendAddNewRecord helpers. Then the Sub
        /// bodies are written, and only paramValue and isFormValid are placed into the output here.
        /// The two open buttons, the save button and the cancel button each get their own Sub.
        /// </summary>
        private void AppendAddNewRecordButtonEventsVB(StringBuilder sb) {
            StringBuilder isFormValid = new StringBuilder();
            StringBuilder paramValue = new StringBuilder();
            StringBuilder validationRules = new StringBuilder();
            StringBuilder validationTypes = new StringBuilder();
            StringBuilder warningMessages = new StringBuilder();
            StringBuilder validationControls = new StringBuilder();
            StringBuilder validationMessages = new StringBuilder();
            // Key columns go first and the non-key columns follow. Keys flagged IsPrimaryKeyUnique
            // are skipped, so they get no assignment and no validation fragment.
            foreach (Column column in _table.PrimaryKeyColumns) {
                if (column.IsPrimaryKeyUnique) continue;

                AppendAddNewRecordConvertTo(paramValue, column);
                AppendAddNewRecordRequiredValidation(validationRules, validationControls, validationMessages, warningMessages, isFormValid, column, false, false, false, false, true, -1);
                AppendAddNewRecordDataTypeValidation(validationTypes, validationControls, validationMessages, warningMessages, isFormValid, column, false, false, false, false, true, -1);
            }

            // Non-key columns are appended after the keys, so assignments and IsFormValid
            // arguments follow the order keys-then-columns.
            foreach (Column column in _table.Columns) {
                if (!column.IsPrimaryKey) {
                    AppendAddNewRecordConvertTo(paramValue, column);
                    AppendAddNewRecordRequiredValidation(validationRules, validationControls, validationMessages, warningMessages, isFormValid, column, false, false, false, false, true, -1);
                    AppendAddNewRecordDataTypeValidation(validationTypes, validationControls, validationMessages, warningMessages, isFormValid, column, false, false, false, false, true, -1);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnAdd_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            sb.AppendLine("            ShowAddPanel()");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub LbtnAdd_Click(sender As Object, e As EventArgs)");
            sb.AppendLine("            ShowAddPanel()");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnAddNewRecord_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            // The accumulated validation argument text is passed through Functions.RemoveLastComma
            // before it is closed in parentheses as the argument list of IsFormValid.
            sb.AppendLine("            If IsFormValid(" + Functions.RemoveLastComma(isFormValid.ToString()) + ") Then");
            // In the generated code, if Insert throws, the flag stays True. ClearControlValues is
            // then skipped and HideAddPanel is not called, so the panel stays open with the
            // entered values next to the error modal.
            sb.AppendLine("                Dim isErrorOccured As Boolean = False");
            sb.AppendLine("");
            sb.AppendLine("                Try");
            sb.AppendLine("                    Dim " + _table.VariableObjName + " As New  " + _table.Name + "()");
            sb.AppendLine("");
            // Inserts whatever AppendAddNewRecordConvertTo produced for each column, between
            // creating the new object and calling Insert on it.
            sb.Append(paramValue.ToString());
            sb.AppendLine("                    ' save record");
            sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");
            sb.AppendLine("");
            sb.AppendLine("                    ClearControlValues()");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    Functions.ShowModalError(ex, Me, \"An error occured on item addition!\")");
            sb.AppendLine("                    isErrorOccured = True");
            sb.AppendLine("                End Try");
            sb.AppendLine("");
            sb.AppendLine("                If Not isErrorOccured Then");
            sb.AppendLine("                    HideAddPanel()");
            sb.AppendLine("                End If");
            sb.AppendLine("            Else");
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, Me, \"Validation error occured\")");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            // Cancel clears the inputs before hiding the panel, so reopening it starts empty.
            sb.AppendLine("        Protected Sub IBtnCancelAdd_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            sb.AppendLine("            ClearControlValues()");
            sb.AppendLine("            HideAddPanel()");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits one C# click handler per bit column, named IBtn&lt;Column&gt;_Click, and emits
        /// nothing when the table has no bit fields. The handler recovers the row key from the
        /// button's AlternateText, loads the record, flips the column value together with the
        /// checkbox image, and saves.
        /// </summary>
        private void AppendCheckImageButtonClickEvent(StringBuilder sb) {
            if (_table.IsContainsBitFields) {
                int index;
                foreach (Column column in _table.Columns) {
                    if (column.SQLDataType == SQLType.bit) {
                        sb.AppendLine("");
                        sb.AppendLine("        protected void IBtn" + column.Name + "_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            // toggle checked and unchecked image, then save");
                        sb.AppendLine("            ImageButton ibtn = sender as ImageButton;");

                        // With a composite key, AlternateText holds the key values joined by "|"
                        // in PrimaryKeyColumns order. For two keys, "12|AB" gives values[0] = "12"
                        // for the first key and values[1] = "AB" for the second.
                        if (_table.PrimaryKeyCount > 1) {
                            index = 0;
                            sb.AppendLine("            string[] values = ibtn.AlternateText.Split(\"|\".ToCharArray());");
                            foreach (Column pkColumn in _table.PrimaryKeyColumns) {
                                // The type test lowercases SystemTypeNative. Strings are taken
                                // as-is, guids are built with new Guid, and every other type goes
                                // through Convert.To followed by the native type name.
                                if (pkColumn.SystemTypeNative.ToLower() == "string") {
                                    sb.AppendLine("            " + pkColumn.SystemType + " " + pkColumn.NameCamelStyle + " = values[" + index + "];");
                                } else if (pkColumn.SystemTypeNative.ToLower() == "guid") {
                                    sb.AppendLine("            " + pkColumn.SystemType + " " + pkColumn.NameCamelStyle + " = new Guid(values[" + index + "]);");
                                } else {
                                    sb.AppendLine("            " + pkColumn.SystemType + " " + pkColumn.NameCamelStyle + " = Convert.To" + pkColumn.SystemTypeNative + "(values[" + index + "]);");
                                }
                                index++;
                            }

                            // The generated call passes the list built by
                            // Functions.GetCommaDelimitedPrimaryKeys. It only compiles if that
                            // list names the NameCamelStyle locals declared just above.
                            sb.AppendLine("            " + _table.Name + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false) + ");");
                        } else {
                            // With a single key, the whole AlternateText is the key. Only guid
                            // gets special handling here; any other native type, "String"
                            // included, is wrapped as Convert.To<type>(ibtn.AlternateText).
                            sb.AppendLine("            " + _table.Name + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + (_table.FirstPrimaryKeySystemTypeNative.ToLower() == "guid" ? "new Guid(ibtn.AlternateText)" : "Convert.To" + _table.FirstPrimaryKeySystemTypeNative + "(ibtn.AlternateText)") + ");");
                        }

                        sb.AppendLine("");
                        // If no row matches the key, the generated handler changes nothing, and
                        // the image is not toggled either.
                        sb.AppendLine("            if (" + _table.VariableObjName + " != null)");
                        sb.AppendLine("            {");
                        // The current state is read from the image URL. A URL containing
                        // CheckBoxTrue.png becomes false; any other URL is treated as unchecked
                        // and becomes true. Update then saves the new value.
                        sb.AppendLine("                if (ibtn.ImageUrl.Contains(\"CheckBoxTrue.png\"))");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxFalse.png\";");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = false;");
                        sb.AppendLine("                }");
                        sb.AppendLine("                else");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxTrue.png\";");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = true;");
                        sb.AppendLine("                }");
                        sb.AppendLine("");
                        sb.AppendLine("                " + _table.VariableObjName + ".Update();");
                        sb.AppendLine("            }");
                        sb.AppendLine("        }");
                    }
                }
            }
        }

        /// <summary>
        /// VB.NET counterpart of AppendCheckImageButtonClickEvent. It uses the same key parsing and
        /// toggling rules, with TryCast for the sender and parentheses for array indexing.
        /// </summary>
        private void AppendCheckImageButtonClickEventVB(StringBuilder sb) {
            if (_table.IsContainsBitFields) {
                int index;
                foreach (Column column in _table.Columns) {
                    if (column.SQLDataType == SQLType.bit) {
                        sb.AppendLine("");
                        sb.AppendLine("        Protected Sub IBtn" + column.Name + "_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
                        sb.AppendLine("            ' toggle checked and unchecked image, then save");
                        sb.AppendLine("            Dim ibtn As ImageButton = TryCast(sender, ImageButton)");

                        if (_table.PrimaryKeyCount > 1) {
                            index = 0;
                            // Composite keys are split on "|", and the index counter follows
                            // PrimaryKeyColumns order, just as in the C# version.
                            sb.AppendLine("            Dim values As String() = ibtn.AlternateText.Split(\"|\".ToCharArray())");
                            foreach (Column pkColumn in _table.PrimaryKeyColumns) {
                                if (pkColumn.SystemTypeNative.ToLower() == "string") {
                                    sb.AppendLine("            Dim " + pkColumn.NameCamelStyle + " As " + pkColumn.SystemType + " = values(" + index + ")");
                                } else if (pkColumn.SystemTypeNative.ToLower() == "guid") {
                                    sb.AppendLine("            Dim " + pkColumn.NameCamelStyle + " As " + pkColumn.SystemType + " = New Guid(values(" + index + "))");
                                } else {
                                    sb.AppendLine("            Dim " + pkColumn.NameCamelStyle + " As " + pkColumn.SystemType + " = Convert.To" + pkColumn.SystemTypeNative + "(values(" + index + "))");
                                }
                                index++;
                            }
                            sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false) + ")");
                        } else {
                            // With a single key, only guid is special-cased; other native types go
                            // through Convert.To on the whole AlternateText.
                            sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + (_table.FirstPrimaryKeySystemTypeNative.ToLower() == "guid" ? "New Guid(ibtn.AlternateText)" : "Convert.To" + _table.FirstPrimaryKeySystemTypeNative + "(ibtn.AlternateText)") + ")");
                        }

                        sb.AppendLine("");
                        sb.AppendLine("            If " + _table.VariableObjName + " IsNot Nothing Then");
                        sb.AppendLine("                If ibtn.ImageUrl.Contains(\"CheckBoxTrue.png\") Then");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxFalse.png\"");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = False");
                        sb.AppendLine("                Else");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxTrue.png\"");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = True");
                        sb.AppendLine("                End If");
                        sb.AppendLine("");
                        sb.AppendLine("                " + _table.VariableObjName + ".Update()");
                        sb.AppendLine("            End If");
                        sb.AppendLine("        End Sub");
                    }
                }
            }
        }

        /// <summary>
        /// Append add new buttons and panel for add new record.
        /// </summary>

        private void AppendAddButtonsAndTablePanel(StringBuilder sb) {
            // Both the image button and the link button post back with CausesValidation off, so
            // validators on the hidden inputs cannot block opening the panel. The panel starts
            // invisible and wraps the input table from AppendSearchOrInlineAddControls.
            sb.AppendLine("\t        <asp:ImageButton ID=\"IBtnAdd\" ImageUrl=\"~/Images/Add.gif\" AlternateText=\"Add New " + Functions.GetNameWithSpaces(_table.Name) + "\" OnClick=\"IBtnAdd_Click\" CausesValidation=\"false\" runat=\"server\"  />");
            sb.AppendLine("\t        <asp:LinkButton ID=\"LbtnAdd\" Text=\"Add New " + Functions.GetNameWithSpaces(_table.Name) + "\" OnClick=\"LbtnAdd_Click\" CausesValidation=\"false\" runat=\"server\"  />");
            sb.AppendLine("\t        <br /><br />");
            sb.AppendLine("\t        <asp:Panel ID=\"PnlAddNewRecord\" Visible=\"false\" runat=\"server\">");
            AppendSearchOrInlineAddControls(sb);
            sb.AppendLine("\t        </asp:Panel>");
        }

        /// <summary>
        /// Builds the one-row input table used for searching or for inline adding, chosen by
        /// _gridViewType. Search mode gets sortable header links; inline mode gets plain header
        /// cells. Either mode gets an input cell per key and non-key column, followed by an action
        /// cell and a 30px trailing cell.
        /// </summary>
        private void AppendSearchOrInlineAddControls(StringBuilder sb) {
            StringBuilder thWithSortImage = new StringBuilder();
            StringBuilder tdWebControl = new StringBuilder();
            StringBuilder tdWebControls = new StringBuilder();
            // The theme colour string is inserted directly into the header row's style attribute,
            // ahead of font-weight.
            string gridViewHeaderColor = Functions.GetGridViewHeaderColorByTheme(_gridViewStyle);

            foreach (Column pkColumn in _table.PrimaryKeyColumns) {
                if (_gridViewType == GridViewType.Search) {
                    // Search headers are added for every column, binary or spatial ones included,
                    // so every column also needs a matching input or placeholder cell.
                    AppendSearchControlsHeader(thWithSortImage, pkColumn);
                } else if (_gridViewType == GridViewType.Inline) {
                    tdWebControl.AppendLine("\t        \t    <th>" + pkColumn.NameWithSpaces + "</th>");
                }
                AppendSearchOrInlineWebControls(tdWebControls, pkColumn);
            }

            foreach (Column column in _table.Columns) {
                if (!column.IsPrimaryKey) {
                    if (_gridViewType == GridViewType.Search) {
                        AppendSearchControlsHeader(thWithSortImage, column);
                    } else if (_gridViewType == GridViewType.Inline) {
                        tdWebControl.AppendLine("\t        \t    <th>" + column.NameWithSpaces + "</th>");
                    }
                    AppendSearchOrInlineWebControls(tdWebControls, column);
                }
            }

            // Only the last column's cell loses its fixed 100px width. With three columns, the
            // first two stay 100px and the third takes the remaining width. Every branch of
            // AppendSearchOrInlineWebControls starts its cell with this exact text, so any table
            // with at least one column has a match.
            string search = "<td style=\"width:100px; text-align: center;\">";
            int index = tdWebControls.ToString().LastIndexOf(search);
            // The replacement is limited to the span starting at the found index, so earlier cells
            // keep their width.
            tdWebControls.Replace(search, "<td style=\"text-align: center;\">", index, search.Length);

            // The table width comes from _fixedGridWidth in pixels, and the header row then takes
            // the theme colour.
            sb.AppendLine("\t        <table class=\"gridviewGridLines\" cellspacing=\"0\" cellpadding=\"8\" rules=\"all\" border=\"1\" id=\"MainContent_GridView1\" style=\"color:Black; width: " + _fixedGridWidth + "px;border-collapse:collapse;\">");
            sb.AppendLine("\t            <tr style=\"" + gridViewHeaderColor + "font-weight:bold;\">");
            if (_gridViewType == GridViewType.Search) {
                sb.Append(thWithSortImage.ToString());
                // The two blank header cells sit above the action cell and the 30px trailing cell
                // of the input row.
                sb.AppendLine("\t        \t    <th scope=\"col\">&nbsp;</th>");
                sb.AppendLine("\t        \t    <th scope=\"col\">&nbsp;</th>");
            } else if (_gridViewType == GridViewType.Inline) {
                sb.Append(tdWebControl.ToString());
                sb.AppendLine("\t        \t    <th>&nbsp;</th>");
                sb.AppendLine("\t        \t    <th>&nbsp;</th>");
            }
            sb.AppendLine("\t            </tr>");
            sb.AppendLine("\t            <tr>");
            sb.Append(tdWebControls.ToString());
            sb.AppendLine("\t                <td style=\"width:60px; text-align: center;\">");
            // In search mode, the cancel button starts hidden. IBtnSearch_Click shows it, and its
            // visibility is what the sorting and deleting handlers test to detect an active
            // search.
            if (_gridViewType == GridViewType.Search) {
                sb.AppendLine("\t                    <asp:ImageButton ID=\"IBtnSearch\" runat=\"server\" ToolTip=\"Click to search\" ImageUrl=\"~/Images/Search.png\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnSearch_Click\" />");
                sb.AppendLine("\t                    <asp:ImageButton ID=\"IBtnCancelSearch\" Visible=\"false\" runat=\"server\" ToolTip=\"Cancel search\" ImageUrl=\"~/Images/Cancel.png\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnCancelSearch_Click\" CausesValidation=\"false\" />");
            } else {
                sb.AppendLine("\t                    <asp:ImageButton ID=\"IBtnAddNewRecord\" runat=\"server\" ToolTip=\"Click to Add New Record\" ImageUrl=\"~/Images/Add.gif\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnAddNewRecord_Click\" />");
                sb.AppendLine("\t                    <asp:ImageButton ID=\"IBtnCancelAdd\" runat=\"server\" ToolTip=\"Cancel\" ImageUrl=\"~/Images/Cancel.png\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnCancelAdd_Click\" CausesValidation=\"false\" />");
            }
            sb.AppendLine("\t                </td>");
            sb.AppendLine("\t                <td style=\"width:30px;\"></td>");
            sb.AppendLine("\t            </tr>");
            sb.AppendLine("\t        </table>");
        }

        /// <summary>
        /// The header link posts back to GridView1 with the argument "Sort$" plus the column name.
        /// AppendSearchSortDirection and AppendSearchSearchSortImageToSpacer compare against that
        /// same string. The server tag writes GridView1's unique ID at render time, and the ImgSort
        /// image starts as a spacer.
        /// </summary>
        private void AppendSearchControlsHeader(StringBuilder thWithSortImage, Column column) {
            thWithSortImage.AppendLine("\t        \t    <th scope=\"col\">");
            thWithSortImage.AppendLine("\t                    <a href=\"javascript:__doPostBack('<%=GridView1.UniqueID %>','Sort$" + column.Name + "');\" style=\"color:White;\">" + column.NameWithSpaces + "</a>");
            thWithSortImage.AppendLine("\t                    <asp:Image ID=\"ImgSort" + column.Name + "\" ImageUrl=\"~/Images/Spacer.gif\" AlternateText=\"\" runat=\"server\" />");
            thWithSortImage.AppendLine("\t        \t    </th>");
        }

        /// <summary>
        /// Picks the input cell for one column. In search mode, binary or spatial columns get an
        /// empty placeholder. In inline mode, every column reaches the inner checks regardless of
        /// its data type.
        /// </summary>
        private void AppendSearchOrInlineWebControls(StringBuilder webControls, Column column) {
            if ((!column.IsBinaryOrSpatialDataType && _gridViewType == GridViewType.Search) || _gridViewType == GridViewType.Inline) {
                if (column.IsForeignKey) {
                    // Every foreign key gets a text box: the search and add code-behinds read
                    // Txt<Column>.Text for it.
                    webControls.AppendLine("\t        \t    <td style=\"width:100px; text-align: center;\"><asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" runat=\"server\" /></td>");
                } else {
                    // Bit columns get a three-item dropdown in search mode. In inline mode they
                    // use the column's own WebControl markup.
                    if (column.SQLDataType == SQLType.bit) {
                        if (_gridViewType == GridViewType.Search) {
                            webControls.AppendLine("\t                <td style=\"width:100px; text-align: center;\">");
                            webControls.AppendLine("\t                    <asp:DropDownList ID=\"Ddl" + column.Name + "\" SkinID=\"DropDownInline\" runat=\"server\">");
                            // The first item has an empty value; IBtnCancelSearch_Click resets the
                            // dropdown to it by setting SelectedValue to String.Empty.
                            webControls.AppendLine("\t                        <asp:ListItem Value=\"\">Select One</asp:ListItem>");
                            webControls.AppendLine("\t                        <asp:ListItem Value=\"true\">True</asp:ListItem>");
                            webControls.AppendLine("\t                        <asp:ListItem Value=\"false\">False</asp:ListItem>");
                            webControls.AppendLine("\t                    </asp:DropDownList>");
                            webControls.AppendLine("\t                </td>");
                        } else {
                            webControls.AppendLine("\t                <td style=\"width:100px; text-align: center;\">" + column.WebControl + "</td>");
                        }
                    } else {
                        if (_gridViewType == GridViewType.Search) {
                            webControls.AppendLine("\t        \t    <td style=\"width:100px; text-align: center;\"><asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" runat=\"server\" /></td>");
                        } else {
                            // In inline mode, key-unique, identity, computed, NEWID-default and
                            // GETDATE-default columns get a blank cell, so no text box exists for
                            // entering their values.
                            if (column.IsPrimaryKeyUnique || column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate) {
                                webControls.AppendLine("\t        \t    <td style=\"width:100px; text-align: center;\">&nbsp;</td>");
                            } else {
                                webControls.AppendLine("\t        \t    <td style=\"width:100px; text-align: center;\"><asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" runat=\"server\" /></td>");
                            }
                        }
                    }
                }
            } else {
                // The placeholder keeps the cell count equal to the header count, because search
                // headers are emitted even for binary or spatial columns.
                webControls.AppendLine("\t        \t    <td style=\"width:100px; text-align: center;\">&nbsp;</td>");
            }
        }

        /// <summary>
        /// Emits one branch of the if/else-if chain in the generated sort handler. useIf is written
        /// as the branch keyword. After the first call it becomes "else if" (C#) or "Else If" (VB),
        /// and isFirstColumn becomes false. For columns Id then Name, this yields if (parameter ==
        /// "Sort$Id") followed by else if (parameter == "Sort$Name").
        /// </summary>
        private void AppendSearchSortDirection(StringBuilder sb, ref bool isFirstColumn, ref string useIf, Column column) {
            if (_language == Language.CSharp) {
                sb.AppendLine("                " + useIf + " (parameter == \"Sort$" + column.Name + "\")");
                sb.AppendLine("                {");
                // If the image shows the up arrow, it switches to the down arrow and
                // LitSortDirection is set to "desc". Otherwise it switches to the up arrow, and
                // LitSortDirection is left as it is.
                sb.AppendLine("                    if (ImgSort" + column.Name + ".ImageUrl.Contains(\"ArrowUp.png\"))");
                sb.AppendLine("                    {");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowDown.png\";");
                sb.AppendLine("                        LitSortDirection.Text = \"desc\";");
                sb.AppendLine("                    }");
                sb.AppendLine("                    else");
                sb.AppendLine("                    {");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowUp.png\";");
                sb.AppendLine("                    }");
                sb.AppendLine("                }");
                if (isFirstColumn) {
                    useIf = "else if";
                    isFirstColumn = false;
                }
            } else {
                // The VB branch writes no End If for the chain; each branch runs until the next
                // Else If.
                sb.AppendLine("                " + useIf + " parameter = \"Sort$" + column.Name + "\" Then");
                sb.AppendLine("                    If (ImgSort" + column.Name + ".ImageUrl.Contains(\"ArrowUp.png\"))");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowDown.png\"");
                sb.AppendLine("                        LitSortDirection.Text = \"desc\"");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowUp.png\"");
                sb.AppendLine("                    End If");
                if (isFirstColumn) {
                    useIf = "Else If";
                    isFirstColumn = false;
                }
            }
        }

        /// <summary>
        /// Emitted once per column, so every sort image except the clicked column's goes back to
        /// the spacer, and only the clicked column shows an arrow.
        /// </summary>
        private void AppendSearchSearchSortImageToSpacer(StringBuilder sb, Column column) {
            if (_language == Language.CSharp) {
                sb.AppendLine("                if (parameter != \"Sort$" + column.Name + "\")");
                sb.AppendLine("                    ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\";");
                sb.AppendLine("");
            } else {
                sb.AppendLine("                If parameter <> \"Sort$" + column.Name + "\" Then");
                sb.AppendLine("                    ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\"");
                sb.AppendLine("                End If");
                sb.AppendLine("");
            }
        }

        #region PKs and Sorting events

        /// <summary>
        /// The generated handler ignores the event's own sort data. When the cancel-search button
        /// is visible, a search is active and the grid is refilled from the search. Otherwise
        /// FillGridView gets the two literals joined and trimmed: "Name" and "" give "Name", and
        /// two empty literals give "".
        /// </summary>
        private void AppendGridViewSortingEvent(StringBuilder sb) {
            sb.AppendLine("");
            sb.AppendLine("        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (IBtnCancelSearch.Visible)");
            sb.AppendLine("                FillGridViewDataSourceUsingSearch();");
            sb.AppendLine("            else");
            sb.AppendLine("                FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim());");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB.NET counterpart of the sorting handler, with the same search-or-unfiltered choice.
        /// </summary>
        private void AppendGridViewSortingEventVB(StringBuilder sb) {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub GridView1_Sorting(sender As Object, e As GridViewSortEventArgs)");
            sb.AppendLine("            If IBtnCancelSearch.Visible Then");
            sb.AppendLine("                FillGridViewDataSourceUsingSearch()");
            sb.AppendLine("            Else");
            sb.AppendLine("                FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim())");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits the C# row-deleting handler. It reads the i-th primary key from cell i of the
        /// deleted row, so the grid's first cells must hold the key columns in PrimaryKeyColumns
        /// order. The Delete arguments come from
        /// Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert.
        /// </summary>
        private void AppendGridViewRowDeletingEvent(StringBuilder sb) {
            int index = 0;
            string parameterValue = Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert(_table, _language);
            sb.AppendLine("");
            sb.AppendLine("        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            try");
            sb.AppendLine("            {");
            foreach (Column column in _table.PrimaryKeyColumns) {
                sb.AppendLine("                TableCell " + column.NameCamelStyle + " = GridView1.Rows[e.RowIndex].Cells[" + index + "];");
                index++;
            }
            sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + parameterValue + ");");
            sb.AppendLine("");
            sb.AppendLine("                if (IBtnCancelSearch.Visible)");
            sb.AppendLine("                {");
            sb.AppendLine("                    FillGridViewDataSourceUsingSearch();");
            sb.AppendLine("                }");
            sb.AppendLine("                else");
            sb.AppendLine("                {");
            // Here the sort text is not trimmed; with both literals empty, SelectAll receives " ".
            sb.AppendLine("                    GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectAll(LitSortExpression.Text + \" \" + LitSortDirection.Text);");
            sb.AppendLine("                    GridView1.DataBind();");
            sb.AppendLine("                }");
            sb.AppendLine("");
            sb.AppendLine("            }");
            sb.AppendLine("            catch (Exception ex)");
            sb.AppendLine("            {");
            // If the delete or the rebind fails, the generated handler cancels the event and shows
            // the error in a modal.
            sb.AppendLine("                e.Cancel = true;");
            sb.AppendLine("                Functions.ShowModalError(ex, this);");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB.NET counterpart of the row-deleting handler. Each key cell is declared as the
        /// camel-style name with "TableCell" appended, still taken from cell index 0, 1, and so on.
        /// </summary>
        private void AppendGridViewRowDeletingEventVB(StringBuilder sb) {
            int index = 0;
            string parameterValue = Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert(_table, _language);
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub GridView1_RowDeleting(sender As Object, e As GridViewDeleteEventArgs)");
            sb.AppendLine("            Try");
            foreach (Column column in _table.PrimaryKeyColumns) {
                sb.AppendLine("                Dim " + column.NameCamelStyle + "TableCell As TableCell = GridView1.Rows(e.RowIndex).Cells(" + index + ")");
                index++;
            }
            sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + parameterValue + ")");
            sb.AppendLine("");
            sb.AppendLine("                If IBtnCancelSearch.Visible Then");
            sb.AppendLine("                    FillGridViewDataSourceUsingSearch()");
            sb.AppendLine("                Else");
            sb.AppendLine("                    GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectAll(LitSortExpression.Text + \" \" + LitSortDirection.Text)");
            sb.AppendLine("                    GridView1.DataBind()");
            sb.AppendLine("                End If");
            sb.AppendLine("");
            sb.AppendLine("            Catch ex As Exception");
            sb.AppendLine("                e.Cancel = True");
            sb.AppendLine("                Functions.ShowModalError(ex, Me)");
            sb.AppendLine("            End Try");
            sb.AppendLine("        End Sub");
        }
        #endregion

        #region Search events

        /// <summary>
        /// Emits the C# search and cancel-search handlers. A valid search fills the grid with the
        /// search argument true and reveals the cancel button, which marks the search as active. An
        /// invalid search shows _validationErrors in a modal instead.
        /// </summary>
        private void AppendSearchButtonEvents(StringBuilder sb) {
            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("           if (IsSearchFieldsValid())");
            sb.AppendLine("           {");
            sb.AppendLine("               FillGridViewDataSourceUsingSearch(true);");
            sb.AppendLine("");
            sb.AppendLine("               if (!IBtnCancelSearch.Visible)");
            sb.AppendLine("                   IBtnCancelSearch.Visible = true;");
            sb.AppendLine("           }");
            sb.AppendLine("           else");
            sb.AppendLine("           {");
            sb.AppendLine("               Functions.ShowModalHtmlError(_validationErrors, this, \"Validation error occured\");");
            sb.AppendLine("           }");
            sb.AppendLine("        }");
            sb.AppendLine("");
            // The generated cancel handler hides the cancel button, clears every search input,
            // clears the sort literals, refills the grid unfiltered, rebuilds the pager and resets
            // all sort images.
            sb.AppendLine("        protected void IBtnCancelSearch_Click(object sender, ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("           IBtnCancelSearch.Visible = false;");
            sb.AppendLine("");
            sb.AppendLine("           // clear control values");
            foreach (Column pkColumn in _table.PrimaryKeyColumns) {
                // Binary or spatial keys are skipped because search mode emits no input control
                // for them.
                if (!pkColumn.IsBinaryOrSpatialDataType) {
                    // A foreign key is a text box in the markup, so Txt<Name>.Text is cleared.
                    // The control IDs must match what AppendSearchOrInlineWebControls emits.
                    if (pkColumn.IsForeignKeyAndFKTableIsSelected) {
                        sb.AppendLine("           Txt" + pkColumn.Name + ".Text = String.Empty;");
                    } else {
                        // The column supplies a complete clearing statement, which is written
                        // as-is.
                        sb.AppendLine("           " + pkColumn.WebControlFieldAssignmentReverseClearValues);
                    }
                }
            }

            foreach (Column column in _table.Columns) {
                if (!column.IsPrimaryKey && !column.IsBinaryOrSpatialDataType) {
                    // Bit columns are dropdowns in search mode, so they are reset to the empty
                    // "Select One" item rather than cleared as text.
                    if (column.SQLDataType == SQLType.bit) {
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty;");
                    } else {
                        if (column.IsForeignKeyAndFKTableIsSelected) {
                            sb.AppendLine("           Txt" + column.Name + ".Text = String.Empty;");
                        } else {
                            sb.AppendLine("           " + column.WebControlFieldAssignmentReverseClearValues);
                        }
                    }
                }
            }
            sb.AppendLine("");
            sb.AppendLine("           // clear sorting and paging");
            sb.AppendLine("           LitSortExpression.Text = String.Empty;");
            sb.AppendLine("           LitSortDirection.Text = String.Empty;");
            sb.AppendLine("");
            sb.AppendLine("           FillGridView(String.Empty);");
            sb.AppendLine("");
            sb.AppendLine("           // reset paging");
            // Integer ceiling division. 45 records with PageSize 20 give 44 / 20 + 1 = 3 pages,
            // and 40 records give 39 / 20 + 1 = 2. Zero records give -1 / 20 + 1 = 1, because C#
            // integer division truncates toward zero.
            sb.AppendLine("           int pageCount = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) / GridView1.PageSize + 1;");
            sb.AppendLine("           BuildPager(pageCount);");
            sb.AppendLine("");
            sb.AppendLine("           // clear sort images");
            // Images are reset for every column, binary ones included, matching the header links,
            // which are emitted for all columns.
            foreach (Column column in _table.PrimaryKeyColumns) {
                sb.AppendLine("           ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\";");
            }
            foreach (Column column in _table.Columns) {
                if (!column.IsPrimaryKey) {
                    sb.AppendLine("           ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\";");
                }
            }
            sb.AppendLine("        }");
        }

        #endregion
    }
}
