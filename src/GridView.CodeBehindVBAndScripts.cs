/*
 * Generates text for a Web Forms grid page. GenerateCodeVB builds a whole VB.NET code-behind class
 * in a StringBuilder and writes it to disk in one go. Its imports and members are chosen by
 * _gridViewType and _appType, and whole sections come from helper Append methods. The other
 * methods write only client script or HTML fragments into a StringBuilder the caller passes in, so
 * the caller decides where they land in the markup. All of them read the same partial-class fields
 * (_table, _nameSpace, _appType and the rest), which must be set before any of them runs.
 */
using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451 {
    public partial class GridView {
        /// <summary>
        /// Writes the VB code-behind to _fileName + _fileExtension and names the generated class
        /// after _fileNameOnly, so the markup page that inherits it must use that same class name.
        /// Each grid type switches on its own imports, class-level members, event handlers and data
        /// methods.
        /// </summary>
        private void GenerateCodeVB() {
            string fileName = _fileName + _fileExtension;
            string fileNameOnly = _fileNameOnly;
            // need to add one since TSQL ROW_NUMBER() in Skip and Take is 1 based, not 0 based
            string startRowIndexWithOneOffset = "startRowIndex";
            // This string is pasted into the generated calls (FillGridView and GetGridData) as a
            // VB expression, not as a computed number. For example, on page 3 with PageSize 10,
            // the generated startRowIndex is 20. Against servers older than 2012 the call passes
            // 21; otherwise it passes 20 unchanged.
            if (!_isSqlVersion2012OrHigher) {
                startRowIndexWithOneOffset = "startRowIndex + 1";
            }

            // The StreamWriter opens, and creates or truncates, the file before any text is built.
            // If building throws, the using block still disposes the writer and the file is left
            // empty. Nothing reaches the file until the single Write at the end.
            using (StreamWriter sw = new StreamWriter(fileName)) {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");

                // Each grid type adds only the namespaces its emitted members use. Grid types not
                // named in this chain, such as Create_Read_Update_Delete_Single_Table, get only
                // System and System.Runtime.InteropServices.
                if (_gridViewType == GridViewType.WebAPI || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.MoreInfoOnly) {
                    sb.AppendLine("Imports System.Web.UI");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("Imports System.Web.Services");

                } else if (_gridViewType == GridViewType.Totals) {
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("Imports System.Web.UI.WebControls");

                } else if (_gridViewType == GridViewType.FilterBy) {
                    // FilterBy and ReadOnly import the business-object namespace only under
                    // ASPNET45. That is the only case in which the model-binding GetGridData below
                    // is emitted for them.
                    if (_appType == ApplicationType.ASPNET45) {
                        sb.AppendLine("Imports System.Web.ModelBinding");
                        sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    }

                } else if (_gridViewType == GridViewType.ReadOnly) {
                    if (_appType == ApplicationType.ASPNET45) {
                        sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    }

                } else if (_gridViewType == GridViewType.Inline) {
                    sb.AppendLine("Imports System.Collections.Generic");
                    sb.AppendLine("Imports System.ComponentModel.DataAnnotations");
                    sb.AppendLine("Imports System.Text");
                    sb.AppendLine("Imports System.Web.UI.WebControls");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");

                } else if (_gridViewType == GridViewType.Search) {
                    sb.AppendLine("Imports System.Text");
                    sb.AppendLine("Imports System.Web.UI");
                    sb.AppendLine("Imports System.Web.UI.WebControls");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");

                }

                // Added for every grid type because the emitted GetGridData methods mark
                // totalRowCount with <Out()>, and OutAttribute lives in this namespace.
                sb.AppendLine("Imports System.Runtime.InteropServices");
                sb.AppendLine("");

                sb.AppendLine("Namespace " + _nameSpace);
                sb.AppendLine("    Partial Public Class " + fileNameOnly);
                sb.AppendLine("        Inherits System.Web.UI.Page");
                sb.AppendLine("");

                // Class-level members come first, ahead of the shared grid event handlers emitted
                // below.
                if (_gridViewType == GridViewType.Totals) {
                    AppendTotalVariablesVB(sb);

                } else if (_gridViewType == GridViewType.FilterBy || _gridViewType == GridViewType.AddEdit) {
                    // Only ASPNET45 gets this Page_Load. The dropdowns are bound inside Not
                    // IsPostBack, so a user's selection is not reset by a rebind on every
                    // postback.
                    if (_appType == ApplicationType.ASPNET45) {
                        sb.AppendLine("");
                        sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
                        sb.AppendLine("            If Not IsPostBack Then");
                        if (_gridViewType == GridViewType.FilterBy) {
                            // The control is named Ddl plus the foreign-key table name. The
                            // <Control> parameter of the FilterBy GetGridData uses the same name,
                            // and model binding finds the control by that name, so the two must
                            // stay equal.
                            sb.AppendLine("                Ddl" + _fkTable.Name + ".DataSource = " + _fkTable.NameFullyQualifiedBusinessObject + ".Select" + _fkTable.Name + MyConstants.WordDropDownListData + "()");
                            sb.AppendLine("                Ddl" + _fkTable.Name + ".DataBind()");
                        }

                        if (_gridViewType == GridViewType.AddEdit) {
                            foreach (Column col in _table.Columns) {
                                // AddEdit emits one dropdown per qualifying column. Unlike
                                // FilterBy, these dropdowns are named after the column, not the
                                // foreign-key table.
                                if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK) {
                                    sb.AppendLine("                Ddl" + col.Name + ".DataSource = " + col.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + col.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "()");
                                    sb.AppendLine("                Ddl" + col.Name + ".DataBind()");
                                    sb.AppendLine("");
                                }
                            }
                        }

                        sb.AppendLine("            End If");
                        sb.AppendLine("        End Sub");
                        sb.AppendLine("");
                    }

                } else if (_gridViewType == GridViewType.Search) {
                    // Search pages do their own sorting and paging by reading the grid's postback
                    // argument, instead of using model binding.
                    sb.AppendLine("        Private _validationErrors As String = [String].Empty");
                    sb.AppendLine("");
                    sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
                    // __EVENTARGUMENT carries values such as "Sort$Name" or "Page$3". SetSortImage
                    // and SetPaging each act only on their own prefix, so both can safely receive
                    // every argument.
                    sb.AppendLine("            Dim parameter As String = Request(\"__EVENTARGUMENT\")");
                    sb.AppendLine("");
                    sb.AppendLine("            SetSortImage(parameter)");
                    sb.AppendLine("            SetPaging(parameter)");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub SetSortImage(parameter As String)");
                    sb.AppendLine("            If Not [String].IsNullOrEmpty(parameter) AndAlso parameter.Contains(\"Sort$\") Then");
                    sb.AppendLine("                LitSortExpression.Text = parameter.Replace(\"Sort$\", \"\")");
                    sb.AppendLine("                LitSortDirection.Text = [String].Empty");
                    sb.AppendLine("");

                    bool isFirstCheck = true;
                    string ifStatement = "If";

                    foreach (Column pkCol in _table.PrimaryKeyColumns) {
                        AppendSearchSortDirection(sb, ref isFirstCheck, ref ifStatement, pkCol);
                    }

                    foreach (Column col in _table.Columns) {
                        if (!col.IsPrimaryKey) {
                            AppendSearchSortDirection(sb, ref isFirstCheck, ref ifStatement, col);
                        }
                    }

                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                    sb.AppendLine("                ' set all ImgSort images to spacer.gif");
                    // Uses the same order as the sort-direction loops: key columns first, then
                    // non-key columns. Each column is visited once, provided every column in
                    // PrimaryKeyColumns also reports IsPrimaryKey.
                    foreach (Column pkCol in _table.PrimaryKeyColumns) {
                        AppendSearchSearchSortImageToSpacer(sb, pkCol);
                    }
                    foreach (Column col in _table.Columns) {
                        if (!col.IsPrimaryKey) {
                            AppendSearchSearchSortImageToSpacer(sb, col);
                        }
                    }
                    sb.AppendLine("            End If");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");

                    sb.AppendLine("        Private Sub SetPaging(parameter As String)");
                    sb.AppendLine("            If Not [String].IsNullOrEmpty(parameter) AndAlso parameter.Contains(\"Page$\") Then");
                    sb.AppendLine("                LitCurrentPage.Text = parameter.Replace(\"Page$\", \"\")");
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
                    // The generated code rebinds only when the argument differs from the one
                    // stored in ListLastParam. While a search is active (IBtnCancelSearch
                    // visible), it fills from the search and leaves both ListLastParam and the
                    // pager unchanged.
                    sb.AppendLine("            If parameter Is Nothing Or parameter <> ListLastParam.Text Then");
                    sb.AppendLine("                If IBtnCancelSearch.Visible Then");
                    sb.AppendLine("                    FillGridViewDataSourceUsingSearch()");
                    sb.AppendLine("                Else");
                    sb.AppendLine("                    FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim())");
                    sb.AppendLine("                    ListLastParam.Text = parameter");
                    sb.AppendLine("");
                    // The C# "\\" emits VB's integer-division operator. With 25 records and
                    // PageSize 10, (24 \ 10) + 1 = 3 pages; 30 records also gives 3. Because VB
                    // integer division truncates toward zero, 0 records gives (-1 \ 10) + 1 = 1
                    // page.
                    sb.AppendLine("                    Dim pageCount As Integer = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) \\ GridView1.PageSize + 1");
                    sb.AppendLine("                    BuildPager(pageCount)");
                    sb.AppendLine("                End If");
                    sb.AppendLine("            End If");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub BuildPager(pageCount As Integer)");
                    // The generated pager shows the ten page numbers from nearestTen - 9 to
                    // nearestTen. For example, a nearestTen of 20 shows pages 11 to 20. With
                    // pageCount 14, the loop exits after 14. First and the back "..." appear only
                    // when nearestTen > 10, and that "..." targets nearestTen - 10. Next and Last
                    // appear only when pageCount > nearestTen.
                    sb.AppendLine("            Dim currentPage As Integer = Convert.ToInt32(LitCurrentPage.Text)");
                    sb.AppendLine("            Dim nearestTen As Integer = Functions.RoundToNearestTens(currentPage)");
                    sb.AppendLine("");
                    sb.AppendLine("            Dim pager As New StringBuilder()");
                    sb.AppendLine("            pager.Append(\"<table><tr>\")");
                    sb.AppendLine("");
                    sb.AppendLine("            If nearestTen > 10 Then");
                    sb.AppendLine("                Dim previousPage As Integer = nearestTen - 10");
                    // The postback target is the literal unique ID ctl00$MainContent$GridView1, so
                    // these links only reach a grid with exactly that ID inside those naming
                    // containers. &#39; is an encoded single quote, needed because the href
                    // attribute itself is single-quoted.
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$1&#39;)' style='color:#333333;'>< First</a></td>\")");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & previousPage & \"&#39;)' style='color:#333333;'>...</a></td>\")");
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
                    sb.AppendLine("            For i As Integer = (nearestTen - 9) To nearestTen");
                    sb.AppendLine("                If i = currentPage Then");
                    sb.AppendLine("                    pager.Append(\"<td><span style='font-size:12px;'>\" & i & \"</span></td>\")");
                    sb.AppendLine("                Else");
                    sb.AppendLine("                    pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & i & \"&#39;)' style='color:#333333;'>\" & i & \"</a></td>\")");
                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                    sb.AppendLine("                If nearestTen > pageCount AndAlso i = pageCount Then");
                    sb.AppendLine("                    Exit For");
                    sb.AppendLine("                End If");
                    sb.AppendLine("            Next");
                    sb.AppendLine("");
                    sb.AppendLine("            If pageCount > nearestTen Then");
                    sb.AppendLine("                Dim nextPage As Integer = nearestTen + 1");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & nextPage & \"&#39;)' style='color:#333333;'>...</a></td>\")");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & pageCount & \"&#39;)' style='color:#333333;'>Last ></a></td>\")");
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
                    sb.AppendLine("            pager.Append(\"</tr></table>\")");
                    sb.AppendLine("            LitPager.Text = pager.ToString()");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub FillGridView(sortExpression As String)");
                    // Converts the 1-based page in LitCurrentPage to a 0-based row index: page 3
                    // with size 10 gives 20. The offset expression chosen at the top is then
                    // applied in the call.
                    sb.AppendLine("            Dim startRowIndex As Integer = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize");
                    sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(GridView1.PageSize, " + startRowIndexWithOneOffset + ", sortExpression)");
                    sb.AppendLine("            GridView1.DataBind()");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");

                } else if (_gridViewType == GridViewType.Inline) {
                    // The Inline type needs only the validation-error field at class level; its
                    // methods are appended later.
                    sb.AppendLine("        Private _validationErrors As String = [String].Empty");
                    sb.AppendLine("");
                }

                // Emitted for every grid type. The Totals type adds its own footer work inside the
                // same handler before End Sub.
                sb.AppendLine("        Protected Sub GridView1_RowDataBound(sender As Object, e As System.Web.UI.WebControls.GridViewRowEventArgs)");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1)");

                if (_gridViewType == GridViewType.Totals) {
                    AppendTotalRowDataBoundVB(sb);
                }

                sb.AppendLine("        End Sub");

                if (_gridViewType != GridViewType.Search) {
                    sb.AppendLine("");
                    sb.AppendLine("        Protected Sub GridView1_RowCreated(sender As Object, e As System.Web.UI.WebControls.GridViewRowEventArgs)");
                    // The third argument is 0 for ReadOnly, Totals and FilterBy, and 1 for every
                    // other type that reaches this point.
                    if (_gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy) {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 0)");
                    } else {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 1)");
                    }
                    sb.AppendLine("        End Sub");
                }

                // Search is excluded because it binds the grid itself through FillGridView. Only
                // ASPNET45 gets the model-binding select methods.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search) {
                    sb.AppendLine("");

                    if (_gridViewType == GridViewType.FilterBy) {
                        string question = string.Empty;
                        string deferencePK = string.Empty;
                        // For any type other than string, Binary, object and XElement, the
                        // parameter is made nullable and the call unwraps it. For example, Integer
                        // becomes "Integer?" and is passed as "DdlX.Value". Only the "string" test
                        // ignores case; the other three comparisons are exact.
                        if (_fkColumn.SystemType.ToLower() != "string" && _fkColumn.SystemType != "System.Data.Linq.Binary" && _fkColumn.SystemType != "object" && _fkColumn.SystemType != "System.Xml.Linq.XElement") {
                            deferencePK = ".Value";
                            question = "?";
                        }
                        // Model binding fills the <Control> parameter from the control whose ID
                        // matches the parameter name, which is why the parameter is named Ddl plus
                        // the foreign-key table name.
                        sb.AppendLine("        Public Function GetGridData(<Control> Ddl" + _fkTable.Name + " As " + _fkColumn.SystemType + question + ", maximumRows As Integer, startRowIndex As Integer, <Out()> ByRef totalRowCount As integer, sortByExpression As String) As " + _table.Name + MyConstants.WordCollection);
                        sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeBy" + _fkColumn.Name + "(maximumRows, " + startRowIndexWithOneOffset + ", totalRowCount, sortByExpression, Ddl" + _fkTable.Name + deferencePK + ")");
                        sb.AppendLine("        End Function");

                    } else if (_gridViewType != GridViewType.ReadOnly || _generateFrom != DatabaseObjectToGenerateFrom.Views) {
                        sb.AppendLine("        Public Function GetGridData(maximumRows As Integer, startRowIndex As Integer, <Out()> ByRef totalRowCount As Integer, sortByExpression As String) As " + _table.NameFullyQualifiedBusinessObject + MyConstants.WordCollection);
                        if (_gridViewType == GridViewType.Totals) {
                            int count = 0;
                            // The Totals variant fetches one page, shows the total record count,
                            // then adds each decimal, money and smallmoney value into a
                            // _total<Column> field. Those fields must be declared by the
                            // class-level section emitted earlier for Totals. The sums cover only
                            // the rows of the returned page.
                            sb.AppendLine("            Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.Name + ".SelectSkipAndTake(maximumRows, " + startRowIndexWithOneOffset + ", totalRowCount, sortByExpression)");
                            sb.AppendLine("            LblNumberOfRecords.Text = totalRowCount.ToString(\"n0\")");
                            sb.AppendLine("");
                            sb.AppendLine("            For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
                            foreach (Column col in _table.Columns) {
                                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney) {
                                    if (col.IsNullable) {
                                        // For nullable columns the generated code adds a value
                                        // only when HasValue is true, so null rows add nothing to
                                        // the total.
                                        sb.AppendLine("                If " + _table.VariableObjName + "." + col.Name + ".HasValue Then");
                                        sb.AppendLine("                    _total" + col.Name + " += " + _table.VariableObjName + "." + col.Name + ".Value");
                                        sb.AppendLine("                End If ");
                                        sb.AppendLine("");
                                    } else {
                                        sb.AppendLine("                _total" + col.Name + " += " + _table.VariableObjName + "." + col.Name);
                                    }
                                }
                                ++count;
                            }
                            sb.AppendLine("            Next");
                            sb.AppendLine(" ");
                            sb.AppendLine("            Return " + _table.VariableObjCollectionName);
                        } else {
                            sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(maximumRows, " + startRowIndexWithOneOffset + ", totalRowCount, sortByExpression)");
                        }
                        sb.AppendLine("        End Function");
                    }

                    if (_gridViewType == GridViewType.Inline) {
                        AppendGridViewRowUpdatedEventVB(sb);
                    }

                    if (_gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                        AppendDropDownListDataModelBindingVB(sb);
                }

                // The deleted handler does not depend on the application type, so non-ASPNET45
                // pages of these types get it too.
                if (_gridViewType == GridViewType.Create_Read_Update_Delete_Single_Table || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                    AppendObjectDataSourceDeletedEventVB(sb);

                if (_gridViewType == GridViewType.AddEdit)
                    AppendAddEditOperationsVB(sb);

                if (_gridViewType == GridViewType.MoreInfoOnly)
                    AppendMoreInfoOperationsVB(sb);

                // Non-ASPNET45 Totals pages have no GetGridData, so their total logic comes from
                // this helper instead.
                if (_gridViewType == GridViewType.Totals && _appType != ApplicationType.ASPNET45)
                    AppendTotalsOperationsVB(sb);

                if (_gridViewType == GridViewType.Inline) {
                    AppendUpdateItemMethodVB(sb);
                    AppendAddNewRecordButtonEventsVB(sb);
                    AppendCheckImageButtonClickEventVB(sb);
                    AppendAddNewRecordPrivateMethodsVB(sb);
                }

                if (_gridViewType == GridViewType.Search) {
                    AppendGridViewSortingEventVB(sb);
                    AppendGridViewRowDeletingEventVB(sb);
                    AppendSearchButtonEventsVB(sb);
                    AppendSearchPrivateMethodsVB(sb);
                    AppendDropDownListDataModelBindingVB(sb);
                }

                sb.AppendLine("    End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes nothing under ASPNET45. Otherwise it emits only the delete-confirmation startup
        /// call.
        /// </summary>
        private void AppendJavaScriptForAdminOnly(StringBuilder sb) {
            if (_appType != ApplicationType.ASPNET45) {
                sb.AppendLine("    <script type=\"text/javascript\">");
                sb.AppendLine("        $(function () {");
                sb.AppendLine("            InitializeDeleteConfirmation();");
                sb.AppendLine("        });");
                sb.AppendLine("    </script>");
            }
        }

        /// <summary>
        /// urlAndMethod points the client script at the page's Get&lt;Table&gt; method. When
        /// _isOrganizeGeneratedWebForms is false, the AddEdit prefix form replaces the default
        /// path.
        /// </summary>
        private void AppendJavaScriptForAddEdit(StringBuilder sb) {
            bool hasDatePicker = false;
            string webApiMethod = _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx + "/Get" + _table.Name;

            if (!_isUseJQueryValidation) {
                foreach (Column col in _table.Columns) {
                    if (col.SystemTypeNative == "DateTime") {
                        hasDatePicker = true;
                        break;
                    }
                }
            }

            if (!_isOrganizeGeneratedWebForms) {
                webApiMethod = _organizeWebForm.PrefixForCheckedWebFormGridViewAddEdit + _table.Name + MyConstants.WordDotAspx + "/Get" + _table.Name;
            }

            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        var addEditTitle = \"" + Functions.GetNameWithSpaces(_table.Name) + "\";");
            sb.AppendLine("        var urlAndMethod = \"" + webApiMethod + "\";");
            sb.AppendLine("");
            sb.AppendLine("        $(function () {");
            if ((!_isUseJQueryValidation && hasDatePicker != false) || _isUseJQueryValidation) {
                foreach (Column col in _table.Columns) {
                    if (col.SystemTypeNative == "DateTime") {
                        // The id$= selector matches the end of the rendered ID, because ASP.NET
                        // prefixes control IDs with their containers' names.
                        sb.AppendLine("            InitializeDatePicker(\"input[id$=" + col.WebControlID + "]\");");
                    }
                }
            }
            if (_appType != ApplicationType.ASPNET45) {
                sb.AppendLine("            InitializeDeleteConfirmation();");
            }
            sb.AppendLine("            InitializeAddEditRecord();");
            sb.AppendLine("            InitializeToolTip();");
            if (_isUseJQueryValidation) {
                sb.AppendLine("            InitializeValidation();");
            }
            sb.AppendLine("        });");
            sb.AppendLine("");
            // clearFields prepares the form for a new record. Key inputs are re-enabled, since
            // assignRetrievedItems disables them for edits. Foreign keys use the dropdown when
            // their table is selected and has one key, and Txt<Name> otherwise. Bits are
            // unchecked. Identity, computed, NEWID and GETDATE columns are left untouched.
            sb.AppendLine("        function clearFields() {");
            foreach (Column col in _table.Columns) {
                if (col.IsPrimaryKey) {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK) {
                        sb.AppendLine("\t        $(\"#<%=" + col.WebControlID + ".ClientID %>\").attr('disabled', false);");
                    }
                    else {
                        sb.AppendLine("\t        $(\"#<%=Txt" + col.Name + ".ClientID %>\").attr('disabled', false);");
                    }
                }
                if (col.IsForeignKey) {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK) {
                        sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val('');");
                    }
                    else {
                        sb.AppendLine("            $(\"#<%=Txt" + col.Name + ".ClientID %>\").val('');");
                    }
                }
                else if (col.SQLDataType == SQLType.bit && !col.IsComputed) {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").attr('checked', false);");
                }
                else if (!col.IsIdentity && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate) {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val('');");
                }
            }
            sb.AppendLine("        }");
            sb.AppendLine("");
            // msg.d holds the JSON object returned by the page method, with one property per
            // column name. Each key is copied to its Hfld hidden field and its input is disabled,
            // so an edit cannot change which record it targets.
            sb.AppendLine("        function assignRetrievedItems(msg) {");
            foreach (Column col in _table.Columns) {
                if (col.IsPrimaryKey) {
                    sb.AppendLine("\t        $(\"#<%=Hfld" + col.Name + ".ClientID %>\").val(msg.d." + col.Name + ");");
                    if (col.IsForeignKey) {
                        if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK) {
                            sb.AppendLine("\t        $(\"#<%=" + col.WebControlID + ".ClientID %>\").attr('disabled', true);");
                        }
                        else {
                            sb.AppendLine("\t        $(\"#<%=Txt" + col.Name + ".ClientID %>\").attr('disabled', true);");
                        }
                    }
                    else {
                        sb.AppendLine("\t        $(\"#<%=" + col.WebControlID + ".ClientID %>\").attr('disabled', true);");
                    }
                }
                // Each column takes only the first matching branch: foreign-key DateTime, then
                // foreign key, then date or time, then bit, then the rest. In the last branch,
                // identity key columns are shown, other identity columns are skipped, and
                // computed, NEWID and GETDATE columns are skipped.
                if (col.IsForeignKey && col.SystemTypeNative.ToLower() == "datetime") {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val(ConvertToDate(msg.d." + col.Name + "));");
                }
                else if (col.IsForeignKey) {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK) {
                        sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + col.Name + "));");
                    }
                    else {
                        sb.AppendLine("            $(\"#<%=Txt" + col.Name + ".ClientID %>\").val(ConvertNullToString(msg.d." + col.Name + "));");
                    }
                }
                else if (col.IsDateOrTimeField && !col.IsComputed && !col.IsDateWithGetDate) {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val(ConvertToDate(msg.d." + col.Name + "));");
                }
                else if (col.SQLDataType == SQLType.bit && !col.IsComputed) {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").attr('checked', ConvertNullToFalse(msg.d." + col.Name + "));");
                }
                else if (!col.IsIdentity || col.IsPrimaryKey) {
                    if (col.IsIdentity && col.IsPrimaryKey) {
                        sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + col.Name + "));");
                    }
                    else if (!col.IsIdentity && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate) {
                        sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + col.Name + "));");
                    }
                }
            }
            sb.AppendLine("        }");
            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Uses the same URL rule as AddEdit, but with the MoreInfo prefix. The close button hides
        /// divMoreInfo with jQuery UI's blind effect over 300 ms and returns false so the button
        /// does not post back. Unlike AddEdit, every column gets an assignment.
        /// </summary>
        private void AppendJavaScriptForMoreInfo(StringBuilder sb) {
            string webApiMethod = _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx + "/Get" + _table.Name;
            if (!_isOrganizeGeneratedWebForms) {
                webApiMethod = _organizeWebForm.PrefixForCheckedWebFormGridViewMoreInfo + _table.Name + MyConstants.WordDotAspx + "/Get" + _table.Name;
            }

            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        var urlAndMethod = \"" + webApiMethod + "\";");
            sb.AppendLine("");
            sb.AppendLine("        $(function () {");
            sb.AppendLine("            InitializeToolTip();");
            sb.AppendLine("");
            sb.AppendLine("            $(\"#inpClose\").click(function () {");
            sb.AppendLine("                var options = {};");
            sb.AppendLine("                $(\"#divMoreInfo\").hide('blind', options, 300);");
            sb.AppendLine("                return false;");
            sb.AppendLine("            });");
            sb.AppendLine("        });");
            sb.AppendLine("");
            sb.AppendLine("        function assignRetrievedItems(msg) {");
            foreach (Column col in _table.Columns) {
                if (col.IsForeignKey && col.SystemTypeNative.ToLower() == "datetime") {
                    // Foreign-key controls take their ID from Functions.GetWebControlID with its
                    // last argument true, rather than from col.WebControlID. Non-key DateTime
                    // columns use Txt<Name>.
                    var webControlID = Functions.GetWebControlID(_table, col, _selectedTables, true);
                    sb.AppendLine("            $(\"#<%=" + webControlID + ".ClientID %>\").val(ConvertToDate(msg.d." + col.Name + "));");
                }
                else if (col.IsForeignKey) {
                    var webControlID = Functions.GetWebControlID(_table, col, _selectedTables, true);
                    sb.AppendLine("            $(\"#<%=" + webControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + col.Name + "));");
                }
                else if (col.SystemTypeNative.ToLower() == "datetime") {
                    sb.AppendLine("            $(\"#<%=Txt" + col.Name + ".ClientID %>\").val(ConvertToDate(msg.d." + col.Name + "));");
                }
                else if (col.SQLDataType == SQLType.bit) {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").attr('checked', ConvertNullToFalse(msg.d." + col.Name + "));");
                }
                else {
                    sb.AppendLine("            $(\"#<%=" + col.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + col.Name + "));");
                }
            }
            sb.AppendLine("        }");
            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Emits only the tooltip setup; it has no data or delete behavior.
        /// </summary>
        private void AppendJavaScriptForReadOnly(StringBuilder sb) {
            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        $(function () {");
            sb.AppendLine("            InitializeToolTip();");
            sb.AppendLine("        });");
            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Produces the same output as AppendJavaScriptForReadOnly.
        /// </summary>
        private void AppendJavaScriptForTotalsAndFilterBy(StringBuilder sb) {
            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        $(function () {");
            sb.AppendLine("            InitializeToolTip();");
            sb.AppendLine("        });");
            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Builds the hidden details panel with one row per column: a spaced name plus that
        /// column's read-only control markup. The IDs divMoreInfo and inpClose must match the ones
        /// used by the script from AppendJavaScriptForMoreInfo, which hides the panel again.
        /// </summary>
        private void AppendMoreInfoOnRecord(StringBuilder sb) {
            sb.AppendLine("    <div id=\"divMoreInfo\" class=\"ui-widget-content\" style=\"display: none; width: 600px; padding: 0px 10px 20px 10px;\">");
            sb.AppendLine("        <h3 id=\"h3MoreInfo\" class=\"ui-widget-header\">" + _table.Name + " Details</h3>");
            sb.AppendLine("        <table>");
            foreach (Column col in _table.Columns) {
                sb.AppendLine("\t        <tr>");
                sb.AppendLine("\t\t        <td>" + col.NameWithSpaces + ":</td>");
                sb.AppendLine("                <td></td>");
                sb.AppendLine("\t\t        <td>" + col.WebControlReadOnly + "</td>");
                sb.AppendLine("\t        </tr>");
            }
            sb.AppendLine("\t        <tr>");
            sb.AppendLine("\t\t        <td colspan=\"2\"></td>");
            sb.AppendLine("\t\t        <td><input id=\"inpClose\" type=\"button\" value=\"Close\" /></td>");
            sb.AppendLine("\t        </tr>");
            sb.AppendLine("        </table> ");
            sb.AppendLine("    </div>");
            sb.AppendLine("    <br />");
        }
    }
}
