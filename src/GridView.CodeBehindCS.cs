/*
 * Writes the C# code-behind for a generated ASP.NET Web Forms page that hosts a grid named
 * GridView1, choosing its content from the grid type and the application type. GenerateCodeCS
 * builds the whole source in one StringBuilder: the using directives, the partial page class,
 * type-specific fields and Page_Load, the row events, a model-binding GetGridData method for
 * ASP.NET 4.5, and then blocks added by the Append helpers. It then writes the result to a single
 * file. The generated paging calls depend on the SQL Server version flag, which sets how the start
 * row is passed to the business object's SelectSkipAndTake methods.
 */
using System;
using System.Linq;
using System.Text;

namespace CodeGenAPI451
{
    public partial class GridView
    {
        #region GenerateCodeCS
        private void GenerateCodeCS()
        {
            string _completeFileName = _fileName + _fileExtension;
            string className = _fileNameOnly;
            // This holds C# expression text, not a number; it is pasted into every generated
            // SelectSkipAndTake call, so older servers get a call such as
            // SelectSkipAndTake(maximumRows, startRowIndex + 1, ...) that refers to the generated
            // method's own parameter.
            string startRowIndex = "startRowIndex";

            // Starting with SQL 2012, the first row is 0
            if (!_isSqlVersion2012OrHigher)
                startRowIndex = "startRowIndex + 1";

            // The StreamWriter creates the file or truncates an existing one as soon as it opens.
            // Nothing is written until the final Write, so a failure while building the text
            // leaves an empty file on disk.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(_completeFileName))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.AppendLine("using System;");

                // Each grid type gets only the namespaces its generated code refers to, such as
                // the BusinessObject namespace for the data classes and System.Web.Services for
                // the generated members of these page types.
                if (_gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.MoreInfoOnly || _gridViewType == GridViewType.AddEdit)
                {
                    sb.AppendLine("using System.Web.UI;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    sb.AppendLine("using System.Web.Services;");
                }
                else if (_gridViewType == GridViewType.Totals)
                {
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    sb.AppendLine("using System.Web.UI.WebControls;");
                }
                else if (_gridViewType == GridViewType.FilterBy)
                {
                    // FilterBy needs System.Web.ModelBinding for the [Control] attribute on the
                    // generated GetGridData parameter, and that method and its Page_Load are only
                    // emitted for ASP.NET 4.5, so other app types get no extra usings here.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("using System.Web.ModelBinding;");
                        sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    }
                }
                else if (_gridViewType == GridViewType.ReadOnly)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    }
                }
                else if (_gridViewType == GridViewType.Inline)
                {
                    // The Inline and Search lists include System.Text and WebControls because
                    // their appended methods, such as the Search pager, use StringBuilder and grid
                    // event types.
                    sb.AppendLine("using System.Collections.Generic;");
                    sb.AppendLine("using System.ComponentModel.DataAnnotations;");
                    sb.AppendLine("using System.Text;");
                    sb.AppendLine("using System.Web.UI.WebControls;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                }
                else if (_gridViewType == GridViewType.Search)
                {
                    sb.AppendLine("using System.Text;");
                    sb.AppendLine("using System.Web.UI;");
                    sb.AppendLine("using System.Web.UI.WebControls;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                }

                sb.AppendLine("");

                sb.AppendLine("namespace " + _nameSpace);
                sb.AppendLine("{");
                // The class is partial and is named after the file name without its extension, so
                // it has to match the class name that the page's markup and designer file use.
                sb.AppendLine("    public partial class " + className + " : System.Web.UI.Page");
                sb.AppendLine("    {");

                if (_gridViewType == GridViewType.Totals)
                {
                    // For Totals, the generated GetGridData further down adds each money or
                    // decimal value into a field named with MyConstants.WordUnderScoreTotal plus
                    // the column name.
                    AppendTotalVariables(sb);
                }
                else
                {
                    if (_gridViewType == GridViewType.FilterBy || _gridViewType == GridViewType.AddEdit)
                    {
                        // Page_Load is only written for FilterBy and AddEdit under ASP.NET 4.5.
                        // The dropdowns bind only when IsPostBack is false, so on a postback they
                        // keep their items and the user's selection.
                        if (_appType == ApplicationType.ASPNET45)
                        {
                            sb.AppendLine("");
                            sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
                            sb.AppendLine("        {");
                            sb.AppendLine("            if (!IsPostBack)");
                            sb.AppendLine("            {");

                            if (_gridViewType == GridViewType.FilterBy)
                            {
                                // Under ASP.NET 4.5 the dropdown ID Ddl plus the foreign-key table
                                // name must match the GetGridData parameter name emitted below,
                                // because a [Control] parameter with no ID is bound to the control
                                // with the same name.
                                sb.AppendLine("                Ddl" + _fkTable.Name + ".DataSource = " + _fkTable.NameFullyQualifiedBusinessObject + ".Select" + _fkTable.Name + MyConstants.WordDropDownListData + "();");
                                sb.AppendLine("                Ddl" + _fkTable.Name + ".DataBind();");
                            }

                            if (_gridViewType == GridViewType.AddEdit)
                            {
                                foreach (Column column in _table.Columns)
                                {
                                    // Only foreign-key columns whose related table is selected and
                                    // has a single primary key get a dropdown, so a table with no
                                    // such column gets an empty if (!IsPostBack) block.
                                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                                    {
                                        sb.AppendLine("                Ddl" + column.Name + ".DataSource = " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "();");
                                        sb.AppendLine("                Ddl" + column.Name + ".DataBind();");
                                        sb.AppendLine("");
                                    }
                                }
                            }

                            sb.AppendLine("            }");
                            sb.AppendLine("        }");
                            sb.AppendLine("");
                        }
                    }
                    else if (_gridViewType == GridViewType.Search)
                    {
                        // Search pages do their own paging and sorting. Page_Load reads
                        // __EVENTARGUMENT, which the grid's sort links and the pager links built
                        // below set to Sort$column or Page$n. SetSortImage runs first so that the
                        // sort expression is already updated when SetPaging refills the grid.
                        sb.AppendLine("        private string _validationErrors = String.Empty;");
                        sb.AppendLine("");
                        sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            string parameter = Request[\"__EVENTARGUMENT\"];");
                        sb.AppendLine("");
                        sb.AppendLine("            SetSortImage(parameter);");
                        sb.AppendLine("            SetPaging(parameter);");
                        sb.AppendLine("        }");
                        sb.AppendLine("");
                        sb.AppendLine("        private void SetSortImage(string parameter)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            if (!String.IsNullOrEmpty(parameter) && parameter.Contains(\"Sort$\"))");
                        sb.AppendLine("            {");
                        // The Sort$ prefix is stripped and the column name is HTML-encoded before
                        // it is stored. The direction is cleared here and then set by the chain of
                        // conditions the helper emits below.
                        sb.AppendLine("                LitSortExpression.Text = Server.HtmlEncode(parameter.Replace(\"Sort$\", \"\"));");
                        sb.AppendLine("                LitSortDirection.Text = String.Empty;");
                        sb.AppendLine("");

                        {
                            // These flags are passed by ref so the helper can carry state from one
                            // call to the next across both loops. Primary-key columns go first,
                            // and the second loop skips them, so each column is handled once.
                            bool first = true;
                            string ifOrElseIf = "if";

                            foreach (Column column in _table.PrimaryKeyColumns)
                            {
                                AppendSearchSortDirection(sb, ref first, ref ifOrElseIf, column);
                            }

                            foreach (Column column in _table.Columns)
                            {
                                if (!column.IsPrimaryKey)
                                {
                                    AppendSearchSortDirection(sb, ref first, ref ifOrElseIf, column);
                                }
                            }
                        }
                        sb.AppendLine("");

                        sb.AppendLine("                // set all ImgSort images to spacer.gif");
                        // Images are reset in the same order as the direction chain: primary keys
                        // first, then the rest.
                        foreach (Column column in _table.PrimaryKeyColumns)
                        {
                            AppendSearchSearchSortImageToSpacer(sb, column);
                        }
                        {
                            foreach (Column column in _table.Columns)
                            {
                                if (!column.IsPrimaryKey)
                                {
                                    AppendSearchSearchSortImageToSpacer(sb, column);
                                }
                            }
                        }

                        sb.AppendLine("            }");
                        sb.AppendLine("        }"); // end SetSortImage
                        sb.AppendLine("");
                        sb.AppendLine("        private void SetPaging(string parameter)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            int requestedPage;");
                        // A Page$ argument that is not a valid integer makes TryParse fail, so
                        // LitCurrentPage keeps its previous value and the grid stays on the same
                        // page.
                        sb.AppendLine("            if (!String.IsNullOrEmpty(parameter) && parameter.Contains(\"Page$\") && Int32.TryParse(parameter.Replace(\"Page$\", \"\"), out requestedPage))");
                        sb.AppendLine("                LitCurrentPage.Text = requestedPage.ToString();");
                        sb.AppendLine("");
                        // ListLastParam stores the last argument handled, so a repeat of the same
                        // argument does not query again. While a search is active (the
                        // cancel-search button is visible), the search fill runs instead, and
                        // neither ListLastParam nor the pager is updated.
                        sb.AppendLine("            if (parameter != ListLastParam.Text)");
                        sb.AppendLine("            {");
                        sb.AppendLine("                if (IBtnCancelSearch.Visible)");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    FillGridViewDataSourceUsingSearch();");
                        sb.AppendLine("                }");
                        sb.AppendLine("                else");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim());");
                        sb.AppendLine("                    ListLastParam.Text = parameter;");
                        sb.AppendLine("");
                        // This is a ceiling division using integer math. With a page size of 10,
                        // 25 records give 24 / 10 + 1 = 3 pages, 30 records give 29 / 10 + 1 = 3,
                        // and 0 records give -1 / 10 + 1 = 0 + 1 = 1, because C# integer division
                        // truncates toward zero.
                        sb.AppendLine("                    int pageCount = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) / GridView1.PageSize + 1;");
                        sb.AppendLine("                    BuildPager(pageCount);");
                        sb.AppendLine("                }");
                        sb.AppendLine("            }");
                        sb.AppendLine("        }"); // end SetPaging
                        sb.AppendLine("");
                        sb.AppendLine("        private void BuildPager(int pageCount)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            int currentPage = Convert.ToInt32(LitCurrentPage.Text);");
                        // The generated pager shows a block of ten page numbers ending at
                        // nearestTen. For example, if nearestTen is 20 and there are 25 pages, it
                        // renders First and ... (to page 10), then pages 11 to 20, then ... (to
                        // page 21) and Last (to page 25).
                        sb.AppendLine("            int nearestTen = Functions.RoundToNearestTens(currentPage);");
                        sb.AppendLine("");
                        sb.AppendLine("            StringBuilder pager = new StringBuilder();");
                        sb.AppendLine("            pager.Append(\"<table><tr>\");");
                        sb.AppendLine("");
                        sb.AppendLine("            if (nearestTen > 10)");
                        sb.AppendLine("            {");
                        sb.AppendLine("                int previousPage = nearestTen - 10;");
                        // Each link calls __doPostBack with GridView1's fixed client name and a
                        // Page$n argument, which Page_Load then passes to SetPaging. The &#39;
                        // entities keep the JavaScript quotes from closing the single-quoted href
                        // attribute.
                        sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$1&#39;)' style='color:#333333;'>< First</a></td>\");");
                        sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + previousPage + \"&#39;)' style='color:#333333;'>...</a></td>\");");
                        sb.AppendLine("            }");
                        sb.AppendLine("");
                        sb.AppendLine("            for (int i = (nearestTen - 9); i <= nearestTen; i++)");
                        sb.AppendLine("            {");
                        sb.AppendLine("                if (i == currentPage)");
                        sb.AppendLine("                    pager.Append(\"<td><span style='font-size:12px;'>\" + i + \"</span></td>\");");
                        sb.AppendLine("                else");
                        sb.AppendLine("                    pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + i + \"&#39;)' style='color:#333333;'>\" + i + \"</a></td>\");");
                        sb.AppendLine("");
                        // The loop stops at the last real page, so with 13 pages and nearestTen at
                        // 20 the links end at 13 and no empty page numbers are shown.
                        sb.AppendLine("                if (nearestTen > pageCount && i == pageCount)");
                        sb.AppendLine("                    break;");
                        sb.AppendLine("            }");
                        sb.AppendLine("");
                        sb.AppendLine("            if (pageCount > nearestTen)");
                        sb.AppendLine("            {");
                        sb.AppendLine("                int nextPage = nearestTen + 1;");
                        sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + nextPage + \"&#39;)' style='color:#333333;'>...</a></td>\");");
                        sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + pageCount + \"&#39;)' style='color:#333333;'>Last ></a></td>\");");
                        sb.AppendLine("            }");
                        sb.AppendLine("");
                        sb.AppendLine("            pager.Append(\"</tr></table>\");");
                        sb.AppendLine("            LitPager.Text = pager.ToString();");
                        sb.AppendLine("        }"); // end BuildPager
                        sb.AppendLine("");
                        sb.AppendLine("        private void FillGridView(string sortExpression)");
                        sb.AppendLine("        {");
                        // The offset here is zero-based. Page 3 with a page size of 10 gives 20,
                        // and it is passed one-based to servers older than SQL 2012.
                        sb.AppendLine("            int startRowIndex = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize;");
                        // The inserted text is the startRowIndex expression chosen above, so the
                        // call uses the zero-based offset on SQL 2012 or later and the offset plus
                        // one on older servers.
                        sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(GridView1.PageSize, " + startRowIndex + ", sortExpression);");
                        sb.AppendLine("            GridView1.DataBind();");
                        sb.AppendLine("        }"); // end FillGridView
                        sb.AppendLine("");
                    }
                    else if (_gridViewType == GridViewType.Inline)
                    {
                        // Inline pages only get a validation-error field here; their behaviour
                        // comes from the helper blocks appended near the end.
                        sb.AppendLine("        private string _validationErrors = String.Empty;");
                        sb.AppendLine("");
                    }
                }

                // start RowDataBound
                sb.AppendLine("        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)");
                sb.AppendLine("        {");
                // Every grid type gets this shared row-data-bound call. Totals adds its own footer
                // handling after it, inside the same handler.
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1);");

                if (_gridViewType == GridViewType.Totals)
                {
                    AppendTotalRowDataBound(sb);
                }
                sb.AppendLine("        }"); // end GridView1_RowDataBound

                // start GridView_RowCreated
                if (_gridViewType != GridViewType.Search)
                {
                    sb.AppendLine("");
                    sb.AppendLine("        protected void GridView1_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)");
                    sb.AppendLine("        {");
                    if (_gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy)
                    {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 0);");
                    }
                    else
                    {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 1);");
                    }
                    sb.AppendLine("        }"); // end GridView1_RowCreated
                }

                // GetGridData is the select method for ASP.NET 4.5 model binding. Its maximumRows,
                // startRowIndex, totalRowCount and sortByExpression parameters are filled by the
                // grid's paging and sorting. Search is left out because it fills the grid itself
                // through FillGridView.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
                {
                    sb.AppendLine("");
                    if (_gridViewType == GridViewType.FilterBy)
                    {
                        string convertedFromNullable = String.Empty;
                        string nullable = String.Empty;
                        // For value-type keys the parameter is made nullable and unwrapped with
                        // .Value in the call, while string, binary, object and XElement keys are
                        // passed as they are. An int key, for example, gives the parameter type
                        // int? and the argument Ddl<table>.Value.
                        if (_fkColumn.SystemType.ToLower() != "string" && _fkColumn.SystemType != "System.Data.Linq.Binary" && _fkColumn.SystemType != "object" && _fkColumn.SystemType != "System.Xml.Linq.XElement")
                        {
                            nullable = "?";
                            convertedFromNullable = ".Value";
                        }

                        sb.AppendLine("        public " + _table.Name + MyConstants.WordCollection + " GetGridData([Control]" + _fkColumn.SystemType + nullable + " Ddl" + _fkTable.Name + ", int maximumRows, int startRowIndex, out int totalRowCount, string sortByExpression)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeBy" + _fkColumn.Name + "(maximumRows, " + startRowIndex + ", out totalRowCount, sortByExpression, Ddl" + _fkTable.Name + convertedFromNullable + ");");
                        sb.AppendLine("        }"); // end GetGridData
                    }
                    else if (_gridViewType != GridViewType.ReadOnly || _generateFrom != DatabaseObjectToGenerateFrom.Views)
                    {
                        sb.AppendLine("        public " + _table.NameFullyQualifiedBusinessObject + MyConstants.WordCollection + " GetGridData(int maximumRows, int startRowIndex, out int totalRowCount, string sortByExpression)");
                        sb.AppendLine("        {");

                        if (_gridViewType == GridViewType.Totals)
                        {
                            int columnCount = 0;
                            // The Totals version stores the page of records in a variable so it
                            // can show the total count (formatted with "n0", for example 1234 as
                            // 1,234 in an English culture) and sum the money columns before
                            // returning the records.
                            sb.AppendLine("            " + _table.Name + MyConstants.WordCollection + " " + _table.VariableObjCollectionName + " = " + _table.Name + ".SelectSkipAndTake(maximumRows, " + startRowIndex + ", out totalRowCount, sortByExpression);");
                            sb.AppendLine("            LblNumberOfRecords.Text = totalRowCount.ToString(\"n0\");");

                            sb.AppendLine("");
                            sb.AppendLine("            foreach (" + _table.Name + " " + _table.VariableObjName + " in " + _table.VariableObjCollectionName + ")");
                            sb.AppendLine("            {");

                            foreach (Column column in _table.Columns)
                            {
                                // Only decimal, money and smallmoney columns are summed. For
                                // nullable columns, the generated check on HasValue skips null
                                // values instead of reading .Value.
                                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                                {
                                    if (column.IsNullable)
                                    {
                                        sb.AppendLine("                if (" + _table.VariableObjName + "." + column.Name + ".HasValue)");
                                        sb.AppendLine("                    " + MyConstants.WordUnderScoreTotal + column.Name + " += " + _table.VariableObjName + "." + column.Name + ".Value;");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                " + MyConstants.WordUnderScoreTotal + column.Name + " += " + _table.VariableObjName + "." + column.Name + ";");
                                    }
                                }

                                columnCount++;
                            }

                            sb.AppendLine("            }");
                            sb.AppendLine(" ");

                            sb.AppendLine("            return " + _table.VariableObjCollectionName + ";");
                        }
                        else
                        {
                            sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(maximumRows, " + startRowIndex + ", out totalRowCount, sortByExpression);");
                        }
                        sb.AppendLine("        }");
                    }

                    // The Inline and AddEdit helper methods added here are only written under
                    // ASP.NET 4.5. Search gets its dropdown binding methods further down, whatever
                    // the app type.
                    if (_gridViewType == GridViewType.Inline)
                    {
                        AppendGridViewRowUpdatedEvent(sb);
                    }

                    if (_gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                    {
                        AppendDropDownListDataModelBinding(sb);
                    }
                }

                // The ObjectDataSource deleted handler is added for these three types under any
                // application type.
                if (_gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                {
                    AppendObjectDataSourceDeletedEvent(sb);
                }

                if (_gridViewType == GridViewType.AddEdit)
                {
                    AppendAddEditOperations(sb);
                }

                if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendMoreInfoOperations(sb);
                }

                // Under ASP.NET 4.5, totals are summed inside GetGridData, so the separate totals
                // operations are only appended for other application types.
                if (_gridViewType == GridViewType.Totals && _appType != ApplicationType.ASPNET45)
                {
                    AppendTotalsOperations(sb);
                }

                if (_gridViewType == GridViewType.Inline)
                {
                    AppendUpdateItemMethod(sb);
                    AppendAddNewRecordButtonEvents(sb);
                    AppendCheckImageButtonClickEvent(sb);
                    AppendAddNewRecordPrivateMethods(sb);
                }

                // The sorting, row-deleting and search handlers added here work together with the
                // SetSortImage, SetPaging and FillGridView methods emitted earlier for Search.
                if (_gridViewType == GridViewType.Search)
                {
                    AppendGridViewSortingEvent(sb);
                    AppendGridViewRowDeletingEvent(sb);
                    AppendSearchButtonEvents(sb);
                    AppendSearchPrivateMethods(sb);

                    AppendDropDownListDataModelBinding(sb);
                }

                sb.AppendLine("    }");
                sb.AppendLine("}");

                // The complete source is written in one call, and the writer is flushed and closed
                // when the using block ends.
                file.Write(sb.ToString());
            }
        }
        #endregion
   }
}
