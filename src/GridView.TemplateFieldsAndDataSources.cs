/*
 * Writes ASP.NET Web Forms markup and a few code-behind members, line by line, into a
 * caller-supplied StringBuilder for a generated GridView page. Per-column output is either a
 * read-only BoundField or a TemplateField whose hidden tooltip lists every column of a referenced
 * table. Row-action output covers edit, delete, update, cancel and more-info buttons or links
 * keyed by the table's primary keys, and the rest covers a search pager plus ObjectDataSource
 * declarations or model-binding getter methods. Shared instance settings (_appType, _language,
 * _gridViewType and the URL options) pick the binding syntax and the link form.
 * AppendForeignKeyTemplateFields also reads and updates _delimitedForeignKeyTableNames and
 * _delimitedForeignKeyCtr, so its results depend on the order in which columns are passed to it.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
	/// <summary>
	/// GridView Class (WebForm).
	/// </summary>
    public partial class GridView
    {
        #region Methods

        // Methods from here:
        /// <summary>
        /// Gets the "TemplateFields" (WebForm) for a "ForeignKey".
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
        /// <param name="column">The Column object.</param>
		/// <returns>N/A</returns> 
        private void AppendForeignKeyTemplateFields(StringBuilder sb, Column column)
        {
            // Only a foreign key whose referenced table was selected can get the tooltip field;
            // anything else falls to the plain read-only BoundField at the end of the method.
            if (column.IsForeignKeyAndFKTableIsSelected)
            {
                // A referenced table with exactly one primary key gets a TemplateField; one with
                // more keys gets the aligned BoundField in the else branch.
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // col is the name of the property the bound item exposes for the referenced
                    // object, starting as the referenced table's name.
                    string col = column.ForeignKeyTable.Name;

                    // The comma-delimited list of referenced tables already emitted persists
                    // across calls, so a later foreign key to the same table gets a numbered name.
                    // For example, if the list holds "Customer," and the counter is 0, the counter
                    // becomes 1 and col becomes "Customer1". The counter is shared by every
                    // referenced table and this method never resets it.
                    if (_delimitedForeignKeyTableNames.ToString().Contains(column.ForeignKeyTable.Name + ","))
                    {
                        _delimitedForeignKeyCtr++;
                        col = col + _delimitedForeignKeyCtr.ToString();
                    }

					// The header shows the spaced name while sorting uses the raw column name. The
					// cell is a narrow centered tag div: its anchor shows the key value and a
					// hidden div holds the tooltip table.
					sb.AppendLine("                    <asp:TemplateField HeaderText=\"" + column.NameWithSpaces + "\" SortExpression=\"" + column.Name + "\" HeaderStyle-Wrap=\"false\">");
					sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
					sb.AppendLine("                        <ItemTemplate>");
					sb.AppendLine("                            <div class=\"tag\">");

                    // ASPNET45 output uses strongly typed Item binding with the HTML-encoding <%#:
                    // syntax; other app types fall back to late-bound Eval by column name.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // A nullable value-type key is tested with HasValue, so a missing key
                        // renders as null or Nothing instead of being dereferenced. C# output uses
                        // the ternary operator and VB output uses If().
                        if (column.IsNullable && !(column.IsStringField))
                        {
                            if (_language == Language.CSharp)
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: Item." + column.Name + ".HasValue ? Item." + column.Name + " : null %></a>");
                            }
                            else
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: If(Item." + column.Name + ".HasValue, Item." + column.Name + ", Nothing) %></a>");
                            }
                        }
                        else if (column.IsNullable && column.IsStringField)
                        {
                            // A nullable string key is tested with String.IsNullOrEmpty instead,
                            // because strings have no HasValue. VB output brackets String because
                            // String is a keyword there.
                            if (_language == Language.CSharp)
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: !String.IsNullOrEmpty(Item." + column.Name + ") ? Item." + column.Name + " : null %></a>");
                            }
                            else
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: If(Not [String].IsNullOrEmpty(Item." + column.Name + "), Item." + column.Name + ", Nothing) %></a>");
                            }
                        }
                        else
                        {
                            // Non-nullable keys are written with no guard.
                            sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: Item." + column.Name + " %></a>");
                        }
                    }
                    else
                    {
                        // Eval takes the column name as a string, so this one line serves both C#
                        // and VB pages.
                        sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%# Eval(\"" + column.Name + "\")%></a>");
                    }

                    sb.AppendLine("                                <div id=\"tooltip\" style=\"display: none;\">");
					// Only ASPNET45 output left-aligns the tooltip table with an inline style.
					if (_appType == ApplicationType.ASPNET45)
					{
						sb.AppendLine("                                    <table style=\"text-align: left;\">");
					}
					else
					{
						sb.AppendLine("                                    <table>");
					}

                    // One tooltip row is written per column of the referenced table, pairing a
                    // bold spaced label with that column's value, which is reached through the
                    // property named by col.
                    foreach (Column fkColumn in column.ForeignKeyTable.Columns)
                    {
                        sb.AppendLine("                                        <tr>");
                        sb.AppendLine("                                            <td style=\"white-space: nowrap;\"><b>" + fkColumn.NameWithSpaces + ":</b>&nbsp;</td>");

                        if (_appType == ApplicationType.ASPNET45)
                        {
                            // The branch is chosen by the nullability and type of the foreign key
                            // column itself, not of fkColumn; fkColumn only decides the fallback
                            // literal.
                            if (column.IsNullable && !(column.IsStringField))
                            {
                                // The fallback is shown when the key has no value. A bit fkColumn
                                // gives false (False in VB), the listed integer, decimal and money
                                // types give 0, date or time types give DateTime.MinValue, and
                                // anything else gives null (Nothing in VB). For example, a VB page
                                // with a money fkColumn yields 0.
                                string defaultValue = "null";
                                if (_language == Language.VB) { defaultValue = "Nothing"; }
                                if (fkColumn.SQLDataType == SQLType.bit) { if (_language == Language.CSharp) { defaultValue = "false"; } else { defaultValue = "False"; } }
                                else if ((fkColumn.SQLDataType == SQLType.integer) || (fkColumn.SQLDataType == SQLType.bigint) || (fkColumn.SQLDataType == SQLType.smallint) || (fkColumn.SQLDataType == SQLType.tinyint) || (fkColumn.SQLDataType == SQLType.numeric) || (fkColumn.SQLDataType == SQLType.decimalnumber) || (fkColumn.SQLDataType == SQLType.money) || (fkColumn.SQLDataType == SQLType.smallmoney)) { defaultValue = "0"; }
                                else if (fkColumn.IsDateOrTimeField) { defaultValue = "DateTime.MinValue"; }

                                if (_language == Language.CSharp)
                                {
                                    // A self-referencing key, where the table points at itself,
                                    // reaches the related object through a property named col plus
                                    // the key column name. For a table Employee with key ManagerID
                                    // and an unsuffixed col, that is Item.EmployeeManagerID. Other
                                    // tables use col alone, for example Item.Customer.
                                    if (_table.Name == column.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: Item." + column.Name + ".HasValue ? Item." + col + column.Name + ".Value." + fkColumn.Name + " : " + defaultValue + " %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: Item." + column.Name + ".HasValue ? Item." + col + ".Value." + fkColumn.Name + " : " + defaultValue + " %></td>");
                                    }
                                }
                                else
                                {
                                    // This is the same self-reference split as above, written with
                                    // VB's If(condition, a, b).
                                    if (_table.Name == column.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Item." + column.Name + ".HasValue, Item." + col + column.Name + ".Value." + fkColumn.Name + ", " + defaultValue + ") %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Item." + column.Name + ".HasValue, Item." + col + ".Value." + fkColumn.Name + ", " + defaultValue + ") %></td>");
                                    }
                                }
                            }
                            else if (column.IsNullable && column.IsStringField)
                            {
                                // The fallback literal follows the same rules as for nullable
                                // value types; only the emptiness test on the key differs.
                                string defaultValue = "null";
                                if (_language == Language.VB) { defaultValue = "Nothing"; }
                                if (fkColumn.SQLDataType == SQLType.bit) { if (_language == Language.CSharp) { defaultValue = "false"; } else { defaultValue = "False"; } }
                                else if ((fkColumn.SQLDataType == SQLType.integer) || (fkColumn.SQLDataType == SQLType.bigint) || (fkColumn.SQLDataType == SQLType.smallint) || (fkColumn.SQLDataType == SQLType.tinyint) || (fkColumn.SQLDataType == SQLType.numeric) || (fkColumn.SQLDataType == SQLType.decimalnumber) || (fkColumn.SQLDataType == SQLType.money) || (fkColumn.SQLDataType == SQLType.smallmoney)) { defaultValue = "0"; }
                                else if (fkColumn.IsDateOrTimeField) { defaultValue = "DateTime.MinValue"; }

                                if (_language == Language.CSharp)
                                {
                                    if (_table.Name == column.ForeignKeyTable.Name)
                                    {
                                        // The guard here is a non-empty key string, so an empty
                                        // string is treated like a missing key and shows the
                                        // fallback.
                                        sb.AppendLine("                                            <td><%#: !String.IsNullOrEmpty(Item." + column.Name + ") ? Item." + col + column.Name + ".Value." + fkColumn.Name + " : " + defaultValue + " %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: !String.IsNullOrEmpty(Item." + column.Name + ") ? Item." + col + ".Value." + fkColumn.Name + " : " + defaultValue + " %></td>");
                                    }
                                }
                                else
                                {
                                    if (_table.Name == column.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Not [String].IsNullOrEmpty(Item." + column.Name + "), Item." + col + column.Name + ".Value." + fkColumn.Name + " , " + defaultValue + ") %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Not [String].IsNullOrEmpty(Item." + column.Name + "), Item." + col + ".Value." + fkColumn.Name + ", " + defaultValue + ") %></td>");
                                    }
                                }
                            }
                            else
                            {
                                // Non-nullable keys are dereferenced with no guard or fallback, so
                                // the same markup serves both languages.
                                if (_table.Name == column.ForeignKeyTable.Name)
                                {
                                    sb.AppendLine("                                            <td><%#: Item." + col + column.Name + ".Value." + fkColumn.Name + " %></td>");
                                }
                                else
                                {
                                    sb.AppendLine("                                            <td><%#: Item." + col + ".Value." + fkColumn.Name + " %></td>");
                                }
                            }
                        }
                        else if (_table.Name == column.ForeignKeyTable.Name)
                        {
                            // Without typed binding, a self-referencing table evaluates fkColumn's
                            // name on the current row itself, while other tables use a dotted Eval
                            // path through col and Value.
                            sb.AppendLine("                                            <td><%# Eval(\"" + fkColumn.Name + "\")%></td>");
                        }
                        else
                        {
                            sb.AppendLine("                                            <td><%# Eval(\"" + col + ".Value." + fkColumn.Name + "\")%></td>");
                        }

                        sb.AppendLine("                                        </tr>");
                    }
                    sb.AppendLine("                                    </table>");
                    sb.AppendLine("                                </div>");
                    sb.AppendLine("                            </div>");
					sb.AppendLine("                        </ItemTemplate>");
					sb.AppendLine("                    </asp:TemplateField> ");
                    // The name is recorded only after the field is written, so the first foreign
                    // key to a table keeps the plain name and later ones get numbered. The
                    // trailing comma delimits entries for the Contains test above.
                    _delimitedForeignKeyTableNames.Append(column.ForeignKeyTableName + ",");
                }
                else
                {
					// The referenced table is selected but has more than one primary key, so this
					// writes a read-only BoundField that carries the column's horizontal-alignment
					// attribute text.
					sb.AppendLine("			        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\" SortExpression=\"" + column.Name + "\" " + column.GridViewItemStyleHorizontalAlign + " />");
                }
            }
            else
            {
				// The column is not a foreign key to a selected table, so this writes a read-only
				// BoundField with default alignment.
				sb.AppendLine("			        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\" SortExpression=\"" + column.Name + "\" />");
            }
        }


        /// <summary>
        /// Gets the "TemplateFields" (WebForm) for Add/Edit/Delete.
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendAddEditDeleteTemplateFields(StringBuilder sb)
        {
            // Writes two TemplateFields: an edit column whose content depends on _gridViewType,
            // then a delete column that every grid type gets.
            sb.AppendLine("                    <asp:TemplateField>");
            // Search grids get a 60px edit column; every other grid type gets 30px.
            if (_gridViewType == GridViewType.Search) { sb.AppendLine("                        <ItemStyle Width=\"60px\" HorizontalAlign=\"Center\" />"); }
            else { sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />"); }
            sb.AppendLine("                        <ItemTemplate>");

            // eval holds the primary key values as Eval expressions and item holds them as typed
            // Item expressions, both in _language syntax, for the AlternateText bindings below.
            string eval = Functions.GetDelimitedEvalPrimaryKeys(_table, _language);
            string item = Functions.GetDelimitedItemPrimaryKeys(_table, _language);

            // MoreInfo and Search grids link to a separate add/edit page instead of using a
            // client-side button.
            if ((_gridViewType == GridViewType.MoreInfo) || (_gridViewType == GridViewType.Search))
            {
                // By default the target is the prefixed page in the same folder: prefix, then the
                // table name, then the aspx constant. When generated pages are organized into
                // folders, it becomes the folder, a slash, the table name, the web word and the
                // aspx constant.
                string folderAndFileName = _organizeWebForm.PrefixForCheckedWebFormAddEdit + _table.Name + MyConstants.WordDotAspx;
                if (_isOrganizeGeneratedWebForms)
                {
                    folderAndFileName = _organizeWebForm.FolderForCheckedWebFormAddEdit + "/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                }

                // Friendly URLs drop the .aspx extension, so a path ending in Orders.aspx becomes
                // one ending in Orders and can carry routed segments.
                if (_isUseFriendlyUrls) { folderAndFileName = folderAndFileName.Replace(".aspx", ""); }

                // Typed Item keys are used only for ASPNET45 grids that are not Search grids;
                // Search grids and older app types read keys through Eval.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
                {
					// With friendly URLs the keys follow /update as path segments; otherwise they
					// go in the query string after operation=update. _dotDotSlash prefixes both
					// the page path and the image path.
					if (_isUseFriendlyUrls)
					{
						string forwardSlashDelimitedItemPrimaryKeys = Functions.GetForwardSlashDelimitedItemPrimaryKeys(_table);
						sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderAndFileName + "/update" + forwardSlashDelimitedItemPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
					}
					else
					{
						string ampDelimitedItemPrimaryKeys = Functions.GetAmpDelimitedItemPrimaryKeys(_table);
						sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderAndFileName + "?operation=update&" + ampDelimitedItemPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
					}
				}
				else
				{
					// These are the same two URL forms as above, with the keys read through Eval.
					if (_isUseFriendlyUrls)
					{
						string forwardSlashDelimitedEvalPrimaryKeys = Functions.GetForwardSlashDelimitedEvalPrimaryKeys(_table);
						sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderAndFileName + "/update" + forwardSlashDelimitedEvalPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
					}
					else
					{
						string ampDelimitedEvalPrimaryKeys = Functions.GetAmpDelimitedEvalPrimaryKeys(_table);
						sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderAndFileName + "?operation=update&" + ampDelimitedEvalPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
					}
				}
			}
            else if (_gridViewType == GridViewType.AddEdit)
            {
                // AddEdit grids edit on the client. Clicking calls editItem with the key names and
                // the image's alt text, which carries the row's key values, and the script's
                // return value decides whether the postback goes ahead.
                sb.AppendLine("                            <asp:ImageButton ID=\"IBtnEdit\" runat=\"server\" ToolTip=\"Click to edit\"");
                // Key names arrive separated by comma and space and are rejoined with pipes, so
                // "OrderID, ProductID" becomes "OrderID|ProductID".
                sb.AppendLine("					   	        OnClientClick=\"javascript:return editItem('" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false).Replace(", ", "|") + "', this.alt);\"");
                sb.AppendLine("					   	        BorderStyle=\"None\" BackColor=\"Transparent\"");

                // AlternateText binds the key values with encoded Item syntax on ASPNET45 and with
                // Eval syntax otherwise.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("					   	        ImageUrl=\"~/Images/Edit.gif\" AlternateText='<%#: " + item + " %>'/>");
                }
                else
                {
                    sb.AppendLine("					   	        ImageUrl=\"~/Images/Edit.gif\" AlternateText='<%# " + eval + " %>'/>");
                }
            }
            // Grid types other than MoreInfo, Search and AddEdit reach this point with an empty
            // ItemTemplate.
            sb.AppendLine("                        </ItemTemplate>");
            sb.AppendLine("                    </asp:TemplateField>");
			sb.AppendLine("			        <asp:TemplateField>");
			sb.AppendLine("				        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
			sb.AppendLine("				        <ItemTemplate>");
            // The delete button posts CommandName Delete with only the first primary key as its
            // CommandArgument. AlternateText carries all key values for deleteItem, which receives
            // the button's name and alt text and whose return value decides whether the postback
            // happens.
            if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
            {
                sb.AppendLine("					        <asp:ImageButton ID=\"IBtnDelete\" runat=\"server\" ToolTip=\"Click to delete\"");
                sb.AppendLine("						        CommandArgument='<%#: Item." + _table.FirstPrimaryKeyName + " %>' BorderStyle=\"None\" BackColor=\"Transparent\"");
                sb.AppendLine("						        OnClientClick=\"javascript:return deleteItem(this.name, this.alt);\"");
                sb.AppendLine("						        ImageUrl=\"~/Images/Delete.png\" AlternateText='<%#: " + item + " %>'");
                sb.AppendLine("						        Width=\"16\" Height=\"16\"");
                sb.AppendLine("						        CommandName=\"Delete\" />");
                
            }
            else
            {
				// Search grids and non-ASPNET45 apps bind the same attributes through Eval.
				sb.AppendLine("					        <asp:ImageButton ID=\"IBtnDelete\" runat=\"server\" ToolTip=\"Click to delete\"");
				sb.AppendLine("						        CommandArgument='<%# Eval(\"" + _table.FirstPrimaryKeyName + "\") %>' BorderStyle=\"None\" BackColor=\"Transparent\"");
				sb.AppendLine("						        OnClientClick=\"javascript:return deleteItem(this.name, this.alt);\"");
				sb.AppendLine("						        ImageUrl=\"~/Images/Delete.png\" AlternateText='<%# " + eval + " %>'");
				sb.AppendLine("						        Width=\"16\" Height=\"16\"");
				sb.AppendLine("						        CommandName=\"Delete\" />");
			}
            sb.AppendLine("				        </ItemTemplate>");
            sb.AppendLine("			        </asp:TemplateField>");
        }


        /// <summary>
        /// Gets the "TemplateFields" (WebForm) for AddGridViewInlineEdit.
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendAddGridViewInlineEditUpdateCancelDeleteTemplateFields(StringBuilder sb)
        {
            // Typed Item binding is used here whatever _appType is.
            string item = Functions.GetDelimitedItemPrimaryKeys(_table, _language);

            // The ItemTemplate shows Edit; in edit mode the EditItemTemplate swaps in Update and
            // Cancel. Edit, Update and Cancel are the CommandName values GridView recognizes for
            // its built-in row editing.
            sb.AppendLine("                    <asp:TemplateField ShowHeader=\"False\" ItemStyle-Width=\"60px\" ItemStyle-HorizontalAlign=\"Center\">");
            sb.AppendLine("                        <ItemTemplate>");
			sb.AppendLine("                            <asp:ImageButton ID=\"IBtnEdit\" runat=\"server\" ToolTip=\"Click to Edit\"");
			sb.AppendLine("                    			ImageUrl=\"~/Images/Edit.gif\" Width=\"16\" Height=\"16\"");
			sb.AppendLine("                    			BorderStyle=\"None\" BackColor=\"Transparent\"");
			sb.AppendLine("                    			CommandName=\"Edit\" />");
			sb.AppendLine("                        </ItemTemplate>");
            sb.AppendLine("                        <EditItemTemplate>");
			sb.AppendLine("                            <asp:ImageButton ID=\"IBtnUpdate\" runat=\"server\" ToolTip=\"Click to Update\"");
			sb.AppendLine("                    			ImageUrl=\"~/Images/Checked.gif\" Width=\"16\" Height=\"16\"");
			sb.AppendLine("                    			BorderStyle=\"None\" BackColor=\"Transparent\"");
			sb.AppendLine("                    			CommandName=\"Update\" />");
            sb.AppendLine("");
			sb.AppendLine("                            <asp:ImageButton ID=\"IBtnCancel\" runat=\"server\" ToolTip=\"Click to Cancel\"");
			sb.AppendLine("                    		    ImageUrl=\"~/Images/Unchecked.gif\" Width=\"16\" Height=\"16\"");
			sb.AppendLine("                    			BorderStyle=\"None\" BackColor=\"Transparent\"");
			sb.AppendLine("                    			CommandName=\"Cancel\" />");
			sb.AppendLine("                        </EditItemTemplate>");
            sb.AppendLine("                    </asp:TemplateField>");
            // This is a separate delete column with the same shape as the ASPNET45 delete field in
            // AppendAddEditDeleteTemplateFields.
            sb.AppendLine("                    <asp:TemplateField>");
            sb.AppendLine("                    	<ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
            sb.AppendLine("                    	<ItemTemplate>");
			sb.AppendLine("					        <asp:ImageButton ID=\"IBtnDelete\" runat=\"server\" ToolTip=\"Click to delete\"");
			sb.AppendLine("						        CommandArgument='<%#: Item." + _table.FirstPrimaryKeyName + " %>' BorderStyle=\"None\" BackColor=\"Transparent\"");
			sb.AppendLine("						        OnClientClick=\"javascript:return deleteItem(this.name, this.alt);\"");
			sb.AppendLine("						        ImageUrl=\"~/Images/Delete.png\" AlternateText='<%#: " + item + " %>'");
			sb.AppendLine("						        Width=\"16\" Height=\"16\"");
			sb.AppendLine("						        CommandName=\"Delete\" />");
			sb.AppendLine("                    	</ItemTemplate>");
            sb.AppendLine("                    </asp:TemplateField>");
        }


        /// <summary>
        /// Gets the "TemplateFields" (WebForm) for MoreInfo.
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendMoreInfoTemplateField(StringBuilder sb)
        {
            // The key values form an ampersand-joined query string of Eval bindings.
            string eval = Functions.GetAmpDelimitedEvalPrimaryKeys(_table);

			// Only the field's ItemStyle and ItemTemplate are written, not the enclosing
			// asp:TemplateField tags, so the caller must open and close the field around this
			// output.
			sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
			sb.AppendLine("                        <ItemTemplate>");
            // Links one folder up into ViewRecord, to the table's page with the row's keys in the
            // query string.
            sb.AppendLine("                            <a href=\"../ViewRecord/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx + "?" + eval + "\" title=\"Click for more info\"><img src=\"../Images/MoreInfo.gif\" alt=\"\" style=\"border: none;\" /></a>");
			sb.AppendLine("                        </ItemTemplate>");
        }


        /// <summary>
        /// Gets the "TemplateFields" (WebForm) for MoreInfo Slide.
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendMoreInfoSlideTemplateField(StringBuilder sb)
        {
            // Keys are bound into AlternateText as typed Item expressions inside <%#, regardless
            // of _appType.
            string item = Functions.GetDelimitedItemPrimaryKeys(_table, _language);

			sb.AppendLine("                    <asp:TemplateField>");
			sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
			sb.AppendLine("                        <ItemTemplate>");
			sb.AppendLine("                            <asp:ImageButton ID=\"IBtnMoreInfo\" runat=\"server\" ToolTip=\"Click for more info\"");
			// viewItem receives the pipe-joined key names and the alt text holding the row's key
			// values, and its return value decides whether the button posts back.
			sb.AppendLine("					   	        OnClientClick=\"javascript:return viewItem('" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false).Replace(", ", "|") + "', this.alt);\"");
			sb.AppendLine("					   	        ImageUrl=\"~/Images/MoreInfo.gif\" AlternateText='<%# " + item + " %>'");
			sb.AppendLine("					   	        BorderStyle=\"None\" BackColor=\"Transparent\" Width=\"16\" Height=\"16\" />");
			sb.AppendLine("                        </ItemTemplate>");
			sb.AppendLine("			        </asp:TemplateField>");
        }


        /// <summary>
        /// Gets the "Search Results Pager" (WebForm).
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendSearchPager(StringBuilder sb)
        {
            // Color for GridView Header
            string backgroundColor = Functions.GetGridViewHeaderColorByTheme(_gridViewStyle);

            // Alignment (Left, Center, or Right) of the pager row
            string alignment = Functions.GetPagerAlignmentByTheme(_gridViewStyle);

            // The "Width" of the Search Pager (gridviewGridLines, which is <table>) is the fixed grid width.
            sb.AppendLine("	        <table class=\"gridviewGridLines\" cellspacing=\"0\" cellpadding=\"8\" rules=\"all\" border=\"1\" style=\"color:Black; width: " + _fixedGridWidth + "px;border-collapse:collapse;\">");
            // Pager row alignment and background come from the theme helpers above. The single
            // cell holds a server-side Literal named LitPager.
            sb.AppendLine("	            <tr class=\"gridviewPagerStyle\" align=\"" + alignment + "\" style=\"" + backgroundColor + "\">");
            sb.AppendLine("	                <td><asp:Literal ID=\"LitPager\" runat=\"server\" /></td>");
            sb.AppendLine("	            </tr>");
            sb.AppendLine("	        </table>");
        }


        /// <summary>
        /// Gets the "ObjectDataSource" (WebForm) - "WithDelete".
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendObjectDataSourceWithDelete(StringBuilder sb)
        {
            // Binds to the generated business-object type named after the table under
            // _nameSpace.BusinessObject. SelectAll is sorted through a parameter named
            // sortExpression, and deletes call Delete with one parameter per primary key, then
            // raise ObjectDataSource1_Deleted.
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"SelectAll\" SortParameterName=\"sortExpression\"");
            sb.AppendLine("        DeleteMethod=\"Delete\" ondeleted=\"ObjectDataSource1_Deleted\">");
            sb.AppendLine("        <DeleteParameters>");

            string systemTypeInDataSource;
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                // Guid keys are declared as String parameters; other keys keep their native type
                // name, so Int32 stays Int32.
                systemTypeInDataSource = column.SystemTypeNative == "Guid" ? "String" : column.SystemTypeNative;
                sb.AppendLine("	       <asp:Parameter Name=\"" + column.Name + "\" Type=\"" + systemTypeInDataSource + "\" />");
            }
            sb.AppendLine("        </DeleteParameters>");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }


        /// <summary>
        /// Gets the "ObjectDataSource" (WebForm) - "NoDelete".
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendObjectDataSourceNoDelete(StringBuilder sb)
        {
            // This is the read-only variant: the same type and sorted SelectAll, with no delete.
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"SelectAll\" SortParameterName=\"sortExpression\">");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }


        /// <summary>
        /// Gets the "ObjectDataSource" (WebForm) - "WithOnSelected".
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendObjectDataSourceWithOnSelected(StringBuilder sb)
        {
            // This is the read-only variant plus an onselected handler,
            // ObjectDataSource1_Selected, which is raised after each select.
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"SelectAll\" SortParameterName=\"sortExpression\"");
            sb.AppendLine("        onselected=\"ObjectDataSource1_Selected\">");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }


        /// <summary>
        /// Gets the "ObjectDataSource" (WebForm) - SelectMethod="Select...SelectParameters" form.
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
        /// <returns>N/A</returns> 
        private void AppendObjectDataSourceWithOnSelectParameters(StringBuilder sb)
        {
            // This variant filters the grid by the foreign-key table held in _fkTable and the
            // column held in _fkColumn.
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            // The select method name is built from both tables, for example Select, then Orders,
            // then the collection word, then By, then Customer.
            sb.AppendLine("        SelectMethod=\"Select" + _table.Name + MyConstants.WordCollection + "By" + _fkTable.Name + "\" SortParameterName=\"sortExpression\">");
            sb.AppendLine("        <SelectParameters>");
            // The sortExpression parameter matches the SortParameterName set above.
            sb.AppendLine("            <asp:Parameter Name=\"sortExpression\" Type=\"String\" />");
            // The filter value is the SelectedValue of a DropDownList named Ddl plus the
            // foreign-key table name. It is typed with the key's native type and passed under the
            // foreign-key column name.
            sb.AppendLine("            <asp:ControlParameter ControlID=\"Ddl" + _fkTable.Name + "\" Type=\"" + _fkColumn.ForeignKeySystemTypeNative + "\" PropertyName=\"SelectedValue\" Name=\"" + _fkColumn.ForeignKeyColumnName + "\" />");
            sb.AppendLine("        </SelectParameters>");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }


        /// <summary>
        /// Gets the "DropDownList ObjectDataSource" (WebForm).
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendDropDownListDataSource(StringBuilder sb)
        {
            // sbddl is a comma-delimited record of the data sources already written, so each
            // referenced table gets one ObjectDataSource even when several columns point at it.
            StringBuilder sbddl = new StringBuilder();
            string objectDSName;
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // The ID is Ods plus the referenced table name plus the drop-down-data word.
                    // For example, two columns referencing Status produce one declaration on the
                    // first column, and the second is skipped.
                    objectDSName = "Ods" + column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    if (!(sbddl.ToString().Contains(objectDSName + ",")))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("    <asp:ObjectDataSource ID=\"" + objectDSName +"\" runat=\"server\"");
                        // Calls Select plus the table name plus DropDownListData on that table's
                        // business-object type.
                        sb.AppendLine("        SelectMethod=\"Select" + column.ForeignKeyTableName + "DropDownListData\"");
                        sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + column.ForeignKeyTableName + "\"");
                        sb.AppendLine("        OldValuesParameterFormatString=\"original_{0}\" />");
                        sbddl.Append(objectDSName + ",");
                    }
                }
            }
        }


        /// <summary>
        /// Gets the "DataModelBinding" "Get" (WebForm) for "DropDownList-ObjectDataSource".
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendDropDownListDataModelBinding(StringBuilder sb)
        {
            // Emits one C# getter per distinct referenced table, using the same comma-delimited
            // dedupe as AppendDropDownListDataSource.
            StringBuilder sbddl = new StringBuilder();
            string dataName;
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // The getter name is Get plus the referenced table name plus the
                    // drop-down-data word. Its body returns the result of the matching
                    // Select...DropDownListData call made through the fully qualified
                    // business-object name.
                    dataName = "Get" + column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    if (!(sbddl.ToString().Contains(dataName + ",")))
                    {
                        sb.AppendLine("");
                        // The return type is the referenced table's collection type, built from
                        // the table name and the collection word.
                        sb.AppendLine("        public " + column.ForeignKeyTable.Name + MyConstants.WordCollection + " " + dataName + "()");
                        sb.AppendLine("        {");
                        sb.AppendLine("            return " + column.ForeignKeyTableNameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTableName + MyConstants.WordDropDownListData + "();");
                        sb.AppendLine("        }");
                        sbddl.Append(dataName + ",");
                    }
                }
            }
        }


        /// <summary>
        /// Gets the "DataModelBinding" "Get" (WebForm) VB.NET for "DropDownList-ObjectDataSource".
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendDropDownListDataModelBindingVB(StringBuilder sb)
        {
            // This is the VB.NET counterpart of AppendDropDownListDataModelBinding, with the same
            // names and dedupe, written as a Public Function.
            StringBuilder sbddl = new StringBuilder();
            string dataName;
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    dataName = "Get" + column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    if (!(sbddl.ToString().Contains(dataName + ",")))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("        Public Function " + dataName + "() As " + column.ForeignKeyTable.Name + MyConstants.WordCollection);
                        sb.AppendLine("            Return " + column.ForeignKeyTableNameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTableName + MyConstants.WordDropDownListData + "()");
                        sb.AppendLine("        End Function");
                        sbddl.Append(dataName + ",");
                    }
                }
            }
        }


        /// <summary>
        /// Gets the "DropDownList ObjectDataSource For FilterBy" (WebForm).
        /// </summary>
        /// <param name="sb">The StringBuilder.</param>
		/// <returns>N/A</returns> 
        private void AppendDropDownListDataSourceForFilterBy(StringBuilder sb)
        {
            StringBuilder sbddl = new StringBuilder();
            // Emits one drop-down ObjectDataSource for _fkTable, the table the grid is filtered
            // by. It has the same ID pattern and shape as those from AppendDropDownListDataSource.
            string objectDSName = "Ods" + _fkTable.Name + MyConstants.WordDropDownListData;
            if (!(sbddl.ToString().Contains(objectDSName + ",")))
            {
                sb.AppendLine("");
                sb.AppendLine("    <asp:ObjectDataSource ID=\"" + objectDSName + "\" runat=\"server\"");
                sb.AppendLine("        SelectMethod=\"Select" + _fkTable.Name + "DropDownListData\"");
                sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _fkTable.Name + "\"");
                sb.AppendLine("        OldValuesParameterFormatString=\"original_{0}\" />");
                sbddl.Append(objectDSName + ",");
            }
        }

        #endregion
    }
}
