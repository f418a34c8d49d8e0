/*
 * Writes a helper source file whose class is named Functions, in C# or Visual Basic, to a given
 * path as soon as the full constructor runs. The constructor stores the path, namespace, language,
 * application type and site name in fields, then calls one of two generator methods that read
 * those fields instead of taking parameters. Each generator builds the whole text in a
 * StringBuilder, picks which helper members to include by the application type, and writes the
 * result in one call to a StreamWriter. Web Forms types get grid sorting, row hover and
 * error-display helpers, while the MVC types get SQL filter-text and pager-range helpers.
 */
using System;
using System.IO;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Holds its settings only for one generation run; nothing public changes them or regenerates
    /// later, so another output file needs another instance built with the full constructor.
    /// </summary>
    public class FunctionsFile
    {
        /// <summary>
        /// Passed straight to the StreamWriter, so an existing file at this path is replaced, and a
        /// missing directory makes the constructor throw DirectoryNotFoundException.
        /// </summary>
        private string _fullFileNamePath;
        /// <summary>
        /// Emitted verbatim after namespace or Namespace; nothing here checks it, so it has to
        /// already be a legal namespace name in the target language.
        /// </summary>
        private string _nameSpace;
        /// <summary>
        /// Only CSharp is tested for; every other Language value goes to the Visual Basic
        /// generator.
        /// </summary>
        private Language _language;
        /// <summary>
        /// Chooses the helper groups: ASPNET and ASPNET45 select the Web Forms members, ASPNETMVC
        /// and ASPNETMVC5 the filter and pager members, and ASPNETMVC5 also suppresses the
        /// Namespace block in the Visual Basic output.
        /// </summary>
        private ApplicationType _appType;
        /// <summary>
        /// Read only for the two MVC types, where it is the prefix of the imported Domain
        /// namespace; for the Web Forms types its value has no effect on the output.
        /// </summary>
        private string _websiteName;

        /// <summary>
        /// Leaves every field at its default and writes no file, since generation is triggered only
        /// by the other constructor.
        /// </summary>
        public FunctionsFile() { }

        /// <summary>
        /// Generation runs inside the constructor, so an I/O failure from the StreamWriter surfaces
        /// as an exception from the constructor call itself and the caller never receives the
        /// instance.
        /// </summary>
        public FunctionsFile(string fullFileNamePath, string nameSpace, Language language,
            ApplicationType appType = ApplicationType.ASPNET, string websiteName = "")
        {
            _fullFileNamePath = fullFileNamePath;
            _nameSpace = nameSpace;
            _language = language;
            _appType = appType;
            _websiteName = websiteName;

            // All five fields must be assigned before this dispatch, because both generators read
            // the fields directly.
            if (_language == Language.CSharp)
                GenerateCodeCS();
            else
                GenerateCodeVB();
        }

        /// <summary>
        /// Emits the C# text of the Functions class, choosing members by _appType and placing the
        /// class in _nameSpace.
        /// </summary>
        private void GenerateCodeCS()
        {
            // A StreamWriter built from a path alone writes UTF-8 without a byte-order mark and
            // creates or truncates the file at once; the using block flushes and closes it even if
            // building the text throws.
            using (StreamWriter writer = new StreamWriter(_fullFileNamePath))
            {
                // Assembling the whole file in memory keeps the writer to a single Write call at
                // the end.
                StringBuilder builder = new StringBuilder();

                builder.AppendLine("using System;");
                builder.AppendLine("using System.Web.UI.WebControls;");
                builder.AppendLine("using System.Configuration;");
                builder.AppendLine("using System.Text.RegularExpressions;");
                builder.AppendLine("using System.Web.UI;");
                builder.AppendLine("using System.IO;");

                // The MVC members emitted further down refer to FieldType, which the generated
                // file does not declare, so it has to resolve through this import or the enclosing
                // namespace.
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)
                {
                    builder.AppendLine("using " + _websiteName + ".Domain;");
                }

                builder.AppendLine("");
                builder.AppendLine("namespace " + _nameSpace);
                builder.AppendLine("{");
                // Sealed with a private constructor, the generated class cannot be instantiated or
                // derived from, so its members are reachable only as static methods.
                builder.AppendLine("    public sealed class Functions");
                builder.AppendLine("    {");
                builder.AppendLine("        private Functions()");
                builder.AppendLine("        {");
                builder.AppendLine("        }");


                // Web Forms branch: the grid helpers emitted here are shared by both Web Forms
                // types, and the nested test further down picks the remaining members.
                if (_appType == ApplicationType.ASPNET || _appType == ApplicationType.ASPNET45)
                {
                    builder.AppendLine("");
                    // Generated header handler acts only on the header row and adds the sort arrow
                    // only when the sorted column's index is below the column count minus
                    // nonSortableColumnCount, which treats the non-sortable columns as the
                    // trailing ones. With 6 columns and 2 non-sortable, columnCount is 4, so a
                    // sort on index 3 gets an arrow and a sort on index 5 does not.
                    builder.AppendLine("        public static void GridViewRowCreated(Object sender, GridViewRowEventArgs e, int nonSortableColumnCount)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            if (e != null)");
                    builder.AppendLine("            {");
                    builder.AppendLine("                if (e.Row.RowType == DataControlRowType.Header)");
                    builder.AppendLine("                {");
                    builder.AppendLine("                    GridView gridView = (GridView)sender;");
                    builder.AppendLine("                    int columnCount = gridView.Columns.Count - nonSortableColumnCount;");
                    builder.AppendLine("                    int sortColumnIndex = GetSortColumnIndex(gridView);");
                    builder.AppendLine("");
                    builder.AppendLine("                    if (sortColumnIndex != -1 && sortColumnIndex < columnCount)");
                    builder.AppendLine("                    {");
                    builder.AppendLine("                        AddSortImage(gridView, sortColumnIndex, e.Row);");
                    builder.AppendLine("                    }");
                    builder.AppendLine("                }");
                    builder.AppendLine("            }");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Generated lookup returns the index of the first column whose SortExpression
                    // equals the grid's; a null or empty grid sort expression, or no matching
                    // column, yields -1, which the header handler reads as no active sort.
                    builder.AppendLine("        private static int GetSortColumnIndex(GridView gridView)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            foreach (DataControlField field in gridView.Columns)");
                    builder.AppendLine("            {");
                    builder.AppendLine("                if (!String.IsNullOrEmpty(gridView.SortExpression))");
                    builder.AppendLine("                {");
                    builder.AppendLine("                    if (field.SortExpression == gridView.SortExpression)");
                    builder.AppendLine("                    {");
                    builder.AppendLine("                        return gridView.Columns.IndexOf(field);");
                    builder.AppendLine("                    }");
                    builder.AppendLine("                }");
                    builder.AppendLine("            }");
                    builder.AppendLine("");
                    builder.AppendLine("            return -1;");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Generated image takes its URL from the ArrowUp or ArrowDown appSettings key
                    // by sort direction and prefixes ~/ so it resolves from the application root;
                    // a missing key leaves the URL as just ~/ because concatenating null adds
                    // nothing.
                    builder.AppendLine("        private static void AddSortImage(GridView gridView, int columnIndex, GridViewRow headerRow)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            Image sortImage = new Image();");
                    builder.AppendLine("");
                    builder.AppendLine("            if (gridView.SortDirection == SortDirection.Ascending)");
                    builder.AppendLine("                sortImage.ImageUrl = \"~/\" + ConfigurationManager.AppSettings[\"ArrowUp\"];");
                    builder.AppendLine("            else");
                    builder.AppendLine("                sortImage.ImageUrl = \"~/\" + ConfigurationManager.AppSettings[\"ArrowDown\"];");
                    builder.AppendLine("");
                    builder.AppendLine("            // add the image to the appropriate header cell");
                    builder.AppendLine("            headerRow.Cells[columnIndex].Controls.Add(sortImage);");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Generated data-row handler wires mouse events to the client functions
                    // SetGridViewHoverOn and SetGridViewHoverOff, which the page's script has to
                    // define; header, footer and pager rows are left untouched.
                    builder.AppendLine("        public static void GridViewRowDataBound(Object sender, GridViewRowEventArgs e, int primaryKeyCount)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            if (e != null)");
                    builder.AppendLine("            {");
                    builder.AppendLine("                if (e.Row.RowType == DataControlRowType.DataRow)");
                    builder.AppendLine("                {");
                    builder.AppendLine("                    // set hover highlight for the gridview");
                    builder.AppendLine("                    e.Row.Attributes.Add(\"onmouseover\", \"SetGridViewHoverOn(this);\");");
                    builder.AppendLine("                    e.Row.Attributes.Add(\"onmouseout\", \"SetGridViewHoverOff(this);\");");                    
                    builder.AppendLine("                }");
                    builder.AppendLine("            }");
                    builder.AppendLine("        }");
                    builder.AppendLine("");

                    // ASPNET45 gets the modal error and rounding helpers, while plain ASPNET gets
                    // the ObjectDataSource delete handler instead, so exactly one of these two
                    // sets is emitted in this branch.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // Generated method reduces the exception message to letters, digits,
                        // spaces and hyphens so it cannot end the single-quoted script argument,
                        // then calls client ShowError. ScriptManager registers under the fixed key
                        // err_msg, and a second registration with the same type and key in one
                        // request is ignored, so only the first error of a request is shown.
                        builder.AppendLine("        public static void ShowModalError(Exception ex, Page page, string errorDialogTitle = \"\")");
                        builder.AppendLine("        {");
                        builder.AppendLine("            if (ex != null)");
                        builder.AppendLine("            {");
                        builder.AppendLine("                // show error");
                        builder.AppendLine("                string dialogTitle = String.Empty;");
                        builder.AppendLine("");
                        builder.AppendLine("                if (!String.IsNullOrEmpty(errorDialogTitle))");
                        // The title argument carries its own leading comma, so with no title
                        // ShowError receives one argument; a title of Save failed produces the
                        // suffix , 'Save failed'.
                        builder.AppendLine("                    dialogTitle = \", '\" + errorDialogTitle + \"'\";");
                        builder.AppendLine("");                        
                        builder.AppendLine("                string errorMessage = Functions.RemoveSpecialChars(ex.Message);");                        
                        builder.AppendLine("                ScriptManager.RegisterStartupScript(page, page.GetType(), \"err_msg\", \"ShowError('\" + errorMessage + \"'\" + dialogTitle + \");\", true);");
                        builder.AppendLine("            }");
                        builder.AppendLine("        }");
                        builder.AppendLine("");
                        // Generated HTML variant passes both strings through
                        // HttpUtility.JavaScriptStringEncode instead of stripping characters, so
                        // quotes and markup survive in escaped form for the client ShowHtmlError
                        // function to render; it shares the err_msg key with ShowModalError.
                        builder.AppendLine("        public static void ShowModalHtmlError(string errorMessage, Page page, string errorDialogTitle)");
                        builder.AppendLine("        {");
                        builder.AppendLine("            // show error");
                        builder.AppendLine("            string dialogTitle = String.Empty;");
                        builder.AppendLine("");
                        builder.AppendLine("            if (!String.IsNullOrEmpty(errorDialogTitle))");
                        builder.AppendLine("                dialogTitle = \", '\" + System.Web.HttpUtility.JavaScriptStringEncode(errorDialogTitle) + \"'\";");
                        builder.AppendLine("");
                        builder.AppendLine("            ScriptManager.RegisterStartupScript(page, page.GetType(), \"err_msg\", \"ShowHtmlError('\" + System.Web.HttpUtility.JavaScriptStringEncode(errorMessage) + \"'\" + dialogTitle + \");\", true);");
                        builder.AppendLine("        }");
                        builder.AppendLine("");
                        // Generated rounding adds 9 and uses integer division before multiplying
                        // back, which rounds up to the next multiple of ten for non-negative
                        // input: 41 gives 50 / 10 = 5, so 50, and 40 gives 49 / 10 = 4, so 40.
                        // Integer division truncates toward zero, so -15 gives -6 / 10 = 0, so 0.
                        builder.AppendLine("        public static int RoundToNearestTens(int number)");
                        builder.AppendLine("        {");
                        builder.AppendLine("            return (int)(Math.Round(Convert.ToDecimal((number + 9) / 10)) * 10);");
                        builder.AppendLine("        }");
                    }
                    else
                    {
                        // Generated delete handler shows the message of the InnerException, the
                        // exception wrapped inside the one the data source reports, through client
                        // ShowError, and sets ExceptionHandled so the data source does not rethrow
                        // it to the page.
                        builder.AppendLine("        public static void ObjectDataSourceDeleted(object sender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs e, Page page)");
                        builder.AppendLine("        {");
                        builder.AppendLine("            if (e.Exception != null)");
                        builder.AppendLine("            {");
                        builder.AppendLine("                // show delete error");
                        builder.AppendLine("                string errorMessage = Functions.RemoveSpecialChars(e.Exception.InnerException.Message);");
                        builder.AppendLine("                ScriptManager.RegisterStartupScript(page, page.GetType(), \"err_msg\", \"ShowError('\" + errorMessage + \"');\", true);");
                        builder.AppendLine("                e.ExceptionHandled = true;");
                        builder.AppendLine("            }");
                        builder.AppendLine("        }");
                    }
                }

                builder.AppendLine("");
                // Emitted for every application type. The pattern keeps ASCII letters, digits,
                // space and hyphen, the hyphen being literal because it ends the class; Can't
                // delete: FK_Order becomes Cant delete FKOrder. Regex.Replace throws
                // ArgumentNullException for a null text.
                builder.AppendLine("        private static string RemoveSpecialChars(string text)");
                builder.AppendLine("        {");
                builder.AppendLine("            Regex regex = new Regex(\"[^a-zA-Z0-9 -]\");");
                builder.AppendLine("            return regex.Replace(text, \"\");");
                builder.AppendLine("        }");

                // MVC branch: both MVC types get the same filter and pager helpers; they differ
                // only in the namespace wrapping of the Visual Basic output.
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)
                {
                    builder.AppendLine("");
                    // Generated builder returns one SQL condition for a bracket-quoted column. A
                    // closing bracket in the name is doubled so the identifier stays enclosed: a]b
                    // becomes [a]]b]. String fields give a substring match with quotes doubled by
                    // GetSqlText, so O'Neil on Name yields [Name] LIKE '%O''Neil%'.
                    builder.AppendLine("        public static string GetWhereValue(string fieldName, string data, FieldType fieldType)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            if (fieldName != null)");
                    builder.AppendLine("                fieldName = fieldName.Replace(\"]\", \"]]\");");
                    builder.AppendLine("");
                    builder.AppendLine("            switch (fieldType)");
                    builder.AppendLine("            {");
                    builder.AppendLine("                case FieldType.String:");
                    builder.AppendLine("                    return \"[\" + fieldName + \"] LIKE '%\" + GetSqlText(data) + \"%'\";");
                    builder.AppendLine("                case FieldType.Date:");
                    builder.AppendLine("                    return \"[\" + fieldName + \"] = '\" + GetSqlText(data) + \"'\";");
                    // Only the exact lowercase text false selects the false-or-null condition; any
                    // other value, including False or null, produces = 1.
                    builder.AppendLine("                case FieldType.Boolean:");
                    builder.AppendLine("                    if (data == \"false\")");
                    builder.AppendLine("                        return \"([\" + fieldName + \"] = 0 OR [\" + fieldName + \"] IS NULL)\";");
                    builder.AppendLine("                    else");
                    builder.AppendLine("                        return \"[\" + fieldName + \"] = 1\";");
                    // Numeric and Decimal treat a zero literal as also matching NULL columns, so 0
                    // on Qty gives ([Qty] = 0 OR [Qty] IS NULL) while 12 gives [Qty] = 12. Decimal
                    // recognizes only the spellings 0, 0.0 and 0.00, so 0.000 takes the
                    // GetSqlNumber path and matches zero alone.
                    builder.AppendLine("                case FieldType.Numeric:");
                    builder.AppendLine("                    if (data == \"0\")");
                    builder.AppendLine("                        return \"([\" + fieldName + \"] = \" + data + \" OR [\" + fieldName + \"] IS NULL)\";");
                    builder.AppendLine("                    else");
                    builder.AppendLine("                        return \"[\" + fieldName + \"] = \" + GetSqlNumber(data);");
                    builder.AppendLine("                case FieldType.Decimal:");
                    builder.AppendLine("                    if (data == \"0\" || data == \"0.0\" || data == \"0.00\")");
                    builder.AppendLine("                        return \"([\" + fieldName + \"] = \" + data + \" OR [\" + fieldName + \"] IS NULL)\";");
                    builder.AppendLine("                    else");
                    builder.AppendLine("                        return \"[\" + fieldName + \"] = \" + GetSqlNumber(data);");
                    // Any FieldType not listed, like Date above, becomes a quoted equality with
                    // quotes doubled.
                    builder.AppendLine("                default:");
                    builder.AppendLine("                    return \"[\" + fieldName + \"] = '\" + GetSqlText(data) + \"'\";");
                    builder.AppendLine("            }");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Null becomes the empty string, so a String filter with no data gives LIKE
                    // '%%'; otherwise each single quote is doubled to stay inside the SQL literal.
                    builder.AppendLine("        private static string GetSqlText(string text)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            if (text == null)");
                    builder.AppendLine("                return String.Empty;");
                    builder.AppendLine("");
                    builder.AppendLine("            return text.Replace(\"'\", \"''\");");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Generated normaliser round-trips the text through decimal with the invariant
                    // culture, so the emitted literal has a dot separator and no grouping:
                    // 1,500.50 parses to 1500.50 and is written as 1500.50. Non-numeric text makes
                    // Decimal.Parse throw FormatException and null throws ArgumentNullException,
                    // so the whole GetWhereValue call fails.
                    builder.AppendLine("        private static string GetSqlNumber(string text)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            return Decimal.Parse(text, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Generated pager start splits pages into blocks of numberOfPagesToShow and
                    // returns the first page of the block holding currentPage. With 5 per block,
                    // page 3 gives 1, page 7 gives (7 / 5) * 5 + 1 = 6, and page 10, an exact
                    // multiple, takes the middle branch: ((10 / 5) - 1) * 5 + 1 = 6, keeping 10 in
                    // the 6 to 10 block. A block size of zero with currentPage above zero reaches
                    // the modulo and throws DivideByZeroException.
                    builder.AppendLine("        public static int GetPagerStartPage(int currentPage, int numberOfPagesToShow, int totalPages)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            int startPage = 1;");
                    builder.AppendLine("");
                    builder.AppendLine("            if (currentPage <= numberOfPagesToShow)");
                    builder.AppendLine("                startPage = 1;");
                    builder.AppendLine("            else if ((currentPage > numberOfPagesToShow) && (currentPage % numberOfPagesToShow == 0))");
                    builder.AppendLine("                startPage = ((currentPage / numberOfPagesToShow) - 1) * numberOfPagesToShow + 1;");
                    builder.AppendLine("            else if (currentPage > numberOfPagesToShow)");
                    builder.AppendLine("                startPage = (currentPage / numberOfPagesToShow) * numberOfPagesToShow + 1;");
                    builder.AppendLine("");
                    builder.AppendLine("            return startPage;");
                    builder.AppendLine("        }");
                    builder.AppendLine("");
                    // Generated pager end is the last page of the block starting at startPage,
                    // capped at totalPages: startPage 6 with 5 per block gives 10, or 8 when
                    // totalPages is 8.
                    builder.AppendLine("        public static int GetPagerEndPage(int startPage, int currentPage, int numberOfPagesToShow, int totalPages)");
                    builder.AppendLine("        {");
                    builder.AppendLine("            int endPage = startPage + (numberOfPagesToShow - 1);");
                    builder.AppendLine("");
                    builder.AppendLine("            if (endPage >= totalPages)");
                    builder.AppendLine("                return totalPages;");
                    builder.AppendLine("            else");
                    builder.AppendLine("                return startPage + (numberOfPagesToShow - 1);");
                    builder.AppendLine("        }");
                }

                builder.AppendLine("    }");
                builder.AppendLine("}");

                // The single Write puts the complete class into the file; leaving the using block
                // then flushes and closes it.
                writer.Write(builder.ToString());
            }
        }

        /// <summary>
        /// Visual Basic counterpart of GenerateCodeCS, with the same member selection by
        /// application type and written to the same path in the same way.
        /// </summary>
        private void GenerateCodeVB()
        {
            using (StreamWriter writer = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendLine("Imports System");
                builder.AppendLine("Imports System.Web.UI.WebControls");
                builder.AppendLine("Imports System.Configuration");
                builder.AppendLine("Imports System.Text.RegularExpressions");
                builder.AppendLine("Imports System.Web.UI");
                builder.AppendLine("Imports System.IO");

                // Imports the site's Domain namespace for the MVC types, so the FieldType used by
                // GetWhereValue can resolve.
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)
                {
                    builder.AppendLine("Imports " + _websiteName + ".Domain");
                }

                builder.AppendLine("");

                // For ASPNETMVC5 no Namespace block is written, so the class falls into the
                // project's root namespace; this test and the one before End Namespace must stay
                // identical or the output will not compile.
                if (_appType != ApplicationType.ASPNETMVC5)
                {
                    builder.AppendLine("Namespace " + _nameSpace);
                    builder.AppendLine("");
                }

                // NotInheritable with a Private Sub New matches the C# sealed class with a private
                // constructor, so only the Shared members are usable.
                builder.AppendLine("    Public NotInheritable Class Functions");
                builder.AppendLine("        Private Sub New()");
                builder.AppendLine("        End Sub");

                // Same Web Forms grouping as the C# generator: grid helpers for both types, then
                // one of the two type-specific sets.
                if (_appType == ApplicationType.ASPNET || _appType == ApplicationType.ASPNET45)
                {
                    builder.AppendLine("");
                    builder.AppendLine("        Public Shared Sub GridViewRowCreated(sender As Object, e As GridViewRowEventArgs, nonSortableColumnCount As Integer)");
                    builder.AppendLine("            If e IsNot Nothing Then");
                    builder.AppendLine("                If e.Row.RowType = DataControlRowType.Header Then");
                    builder.AppendLine("                    Dim gridView As GridView = DirectCast(sender, GridView)");
                    builder.AppendLine("                    Dim columnCount As Integer = gridView.Columns.Count - nonSortableColumnCount");
                    builder.AppendLine("                    Dim sortColumnIndex As Integer = GetSortColumnIndex(gridView)");
                    builder.AppendLine("");
                    builder.AppendLine("                    If sortColumnIndex <> -1 AndAlso sortColumnIndex < columnCount Then");
                    builder.AppendLine("                        AddSortImage(gridView, sortColumnIndex, e.Row)");
                    builder.AppendLine("                    End If");
                    builder.AppendLine("                End If");
                    builder.AppendLine("            End If");
                    builder.AppendLine("        End Sub");
                    builder.AppendLine("");
                    builder.AppendLine("        Private Shared Function GetSortColumnIndex(gridView As GridView) As Integer");
                    builder.AppendLine("            For Each field As DataControlField In gridView.Columns");
                    builder.AppendLine("                If Not String.IsNullOrEmpty(gridView.SortExpression) Then");
                    builder.AppendLine("                    If field.SortExpression = gridView.SortExpression Then");
                    builder.AppendLine("                        Return gridView.Columns.IndexOf(field)");
                    builder.AppendLine("                    End If");
                    builder.AppendLine("                End If");
                    builder.AppendLine("            Next");
                    builder.AppendLine("");
                    builder.AppendLine("            Return -1");
                    builder.AppendLine("        End Function");
                    builder.AppendLine("");
                    builder.AppendLine("        Private Shared Sub AddSortImage(gridView As GridView, columnIndex As Integer, headerRow As GridViewRow)");
                    builder.AppendLine("            Dim sortImage As New Image()");
                    builder.AppendLine("");
                    builder.AppendLine("            If gridView.SortDirection = SortDirection.Ascending Then");
                    builder.AppendLine("                sortImage.ImageUrl = \"~/\" + ConfigurationManager.AppSettings(\"ArrowUp\")");
                    builder.AppendLine("            Else");
                    builder.AppendLine("                sortImage.ImageUrl = \"~/\" + ConfigurationManager.AppSettings(\"ArrowDown\")");
                    builder.AppendLine("            End If");
                    builder.AppendLine("");
                    builder.AppendLine("            ' add the image to the appropriate header cell");
                    builder.AppendLine("            headerRow.Cells(columnIndex).Controls.Add(sortImage)");
                    builder.AppendLine("        End Sub");
                    builder.AppendLine("");
                    builder.AppendLine("        Public Shared Sub GridViewRowDataBound(sender As Object, e As GridViewRowEventArgs, primaryKeyCount As Integer)");
                    builder.AppendLine("            If e IsNot Nothing Then");
                    builder.AppendLine("                If e.Row.RowType = DataControlRowType.DataRow Then");
                    builder.AppendLine("                    ' set hover highlight for the gridview");
                    builder.AppendLine("                    e.Row.Attributes.Add(\"onmouseover\", \"SetGridViewHoverOn(this);\")");
                    builder.AppendLine("                    e.Row.Attributes.Add(\"onmouseout\", \"SetGridViewHoverOff(this);\")");
                    builder.AppendLine("                End If");
                    builder.AppendLine("            End If");
                    builder.AppendLine("        End Sub");
                    builder.AppendLine("");

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        builder.AppendLine("        Public Shared Sub ShowModalError(ex As Exception, page As Page, Optional errorDialogTitle As String = \"\")");
                        builder.AppendLine("            If ex IsNot Nothing Then");
                        builder.AppendLine("                ' show error");
                        // Brackets around String escape the keyword so it names the System.String
                        // type.
                        builder.AppendLine("                Dim dialogTitle As String = [String].Empty");
                        builder.AppendLine("");
                        builder.AppendLine("                If Not [String].IsNullOrEmpty(errorDialogTitle) Then");
                        builder.AppendLine("                    dialogTitle = \", '\" + errorDialogTitle + \"'\"");
                        builder.AppendLine("                End If");
                        builder.AppendLine("");
                        builder.AppendLine("                Dim errorMessage As String = Functions.RemoveSpecialChars(ex.Message)");
                        builder.AppendLine("                ScriptManager.RegisterStartupScript(page, page.[GetType](), \"err_msg\", \"ShowError('\" + errorMessage + \"'\" + dialogTitle + \");\", True)");
                        builder.AppendLine("            End If");
                        builder.AppendLine("        End Sub");
                        builder.AppendLine("");
                        builder.AppendLine("        Public Shared Sub ShowModalHtmlError(errorMessage As String, page As Page, errorDialogTitle As String)");
                        builder.AppendLine("            ' show error");
                        builder.AppendLine("            Dim dialogTitle As String = [String].Empty");
                        builder.AppendLine("");
                        builder.AppendLine("            If Not [String].IsNullOrEmpty(errorDialogTitle) Then");
                        builder.AppendLine("                dialogTitle = \", '\" + System.Web.HttpUtility.JavaScriptStringEncode(errorDialogTitle) + \"'\"");
                        builder.AppendLine("            End If");
                        builder.AppendLine("");
                        builder.AppendLine("            ScriptManager.RegisterStartupScript(page, page.[GetType](), \"err_msg\", \"ShowHtmlError('\" + System.Web.HttpUtility.JavaScriptStringEncode(errorMessage) + \"'\" + dialogTitle + \");\", True)");
                        builder.AppendLine("        End Sub");
                        builder.AppendLine("");
                        builder.AppendLine("        Public Shared Function RoundToNearestTens(number As Integer) As Integer");
                        // The C# literal \\ emits one backslash, the Visual Basic integer-division
                        // operator, matching the truncating int division in the C# output so both
                        // round up the same way.
                        builder.AppendLine("            Return CInt(Math.Round(Convert.ToDecimal((number + 9) \\ 10)) * 10)");
                        builder.AppendLine("        End Function");
                    }
                    else
                    {
                        // Same delete handler as the C# Web Forms output, marking the exception
                        // handled after showing its inner message.
                        builder.AppendLine("        Public Shared Sub ObjectDataSourceDeleted(sender As Object, e As System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs, page As Page)");
                        builder.AppendLine("            If e.Exception IsNot Nothing Then");
                        builder.AppendLine("                ' show delete error");
                        builder.AppendLine("                Dim errorMessage As String = Functions.RemoveSpecialChars(e.Exception.InnerException.Message)");
                        builder.AppendLine("                ScriptManager.RegisterStartupScript(page, page.[GetType](), \"err_msg\", \"ShowError('\" + errorMessage + \"');\", True)");
                        builder.AppendLine("                e.ExceptionHandled = True");
                        builder.AppendLine("            End If");
                        builder.AppendLine("        End Sub");
                    }

                }

                builder.AppendLine("");
                // Emitted for every application type, as in the C# output.
                builder.AppendLine("        Private Shared Function RemoveSpecialChars(text As String) As String");
                builder.AppendLine("            Dim regex As New Regex(\"[^a-zA-Z0-9 -]\")");
                builder.AppendLine("            Return regex.Replace(text, \"\")");
                builder.AppendLine("        End Function");

                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)
                {
                    builder.AppendLine("");
                    // Select Case mirrors the C# switch; bracketed members such as
                    // FieldType.[String] escape names that are also Visual Basic keywords.
                    builder.AppendLine("        Public Shared Function GetWhereValue(fieldName As String, data As String, type As FieldType) As String");
                    builder.AppendLine("            If fieldName IsNot Nothing Then");
                    builder.AppendLine("                fieldName = fieldName.Replace(\"]\", \"]]\")");
                    builder.AppendLine("            End If");
                    builder.AppendLine("");
                    builder.AppendLine("            Select Case type");
                    builder.AppendLine("                Case FieldType.[String]");
                    builder.AppendLine("                    Return \"[\" & fieldName & \"] LIKE '%\" & GetSqlText(data) & \"%'\"");
                    builder.AppendLine("                Case FieldType.[Date]");
                    builder.AppendLine("                    Return \"[\" & fieldName & \"] = '\" & GetSqlText(data) & \"'\"");
                    builder.AppendLine("                Case FieldType.[Boolean]");
                    // Visual Basic = on strings follows the project's Option Compare setting, so
                    // whether False also matches here depends on that setting, unlike the fixed
                    // ordinal comparison in the C# output.
                    builder.AppendLine("                    If data = \"false\" Then");
                    builder.AppendLine("                        Return \"([\" & fieldName & \"] = 0 OR [\" & fieldName & \"] IS NULL)\"");
                    builder.AppendLine("                    Else");
                    builder.AppendLine("                        Return \"[\" & fieldName & \"] = 1\"");
                    builder.AppendLine("                    End If");
                    builder.AppendLine("                Case FieldType.Numeric");
                    builder.AppendLine("                    If data = \"0\" Then");
                    builder.AppendLine("                        Return \"([\" & fieldName & \"] = \" & data & \" OR [\" & fieldName & \"] IS NULL)\"");
                    builder.AppendLine("                    Else");
                    builder.AppendLine("                        Return \"[\" & fieldName & \"] = \" & GetSqlNumber(data)");
                    builder.AppendLine("                    End If");
                    builder.AppendLine("                Case FieldType.[Decimal]");
                    builder.AppendLine("                    If data = \"0\" OrElse data = \"0.0\" OrElse data = \"0.00\" Then");
                    builder.AppendLine("                        Return \"([\" & fieldName & \"] = \" & data & \" OR [\" & fieldName & \"] IS NULL)\"");
                    builder.AppendLine("                    Else");
                    builder.AppendLine("                        Return \"[\" & fieldName & \"] = \" & GetSqlNumber(data)");
                    builder.AppendLine("                    End If");
                    builder.AppendLine("                Case Else");
                    builder.AppendLine("                    Return \"[\" & fieldName & \"] = '\" & GetSqlText(data) & \"'\"");
                    builder.AppendLine("            End Select");
                    builder.AppendLine("        End Function");
                    builder.AppendLine("");
                    builder.AppendLine("        Private Shared Function GetSqlText(text As String) As String");
                    builder.AppendLine("            If text Is Nothing Then");
                    builder.AppendLine("                Return [String].Empty");
                    builder.AppendLine("            End If");
                    builder.AppendLine("");
                    builder.AppendLine("            Return text.Replace(\"'\", \"''\")");
                    builder.AppendLine("        End Function");
                    builder.AppendLine("");
                    builder.AppendLine("        Private Shared Function GetSqlNumber(text As String) As String");
                    builder.AppendLine("            Return [Decimal].Parse(text, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture)");
                    builder.AppendLine("        End Function");
                    builder.AppendLine("");
                    // Same block arithmetic as the C# pager, with \ as integer division and Mod as
                    // the remainder.
                    builder.AppendLine("        Public Shared Function GetPagerStartPage(currentPage As Integer, numberOfPagesToShow As Integer, totalPages  As Integer) As Integer");
                    builder.AppendLine("            Dim startPage As Integer = 1");
                    builder.AppendLine("");
                    builder.AppendLine("            If currentPage <= numberOfPagesToShow Then");
                    builder.AppendLine("                startPage = 1");
                    builder.AppendLine("            ElseIf (currentPage > numberOfPagesToShow) AndAlso (currentPage Mod numberOfPagesToShow = 0) Then");
                    builder.AppendLine("                startPage = ((currentPage \\ numberOfPagesToShow) - 1) * numberOfPagesToShow + 1");
                    builder.AppendLine("            Else if currentPage > numberOfPagesToShow Then");
                    builder.AppendLine("                startPage = (currentPage \\ numberOfPagesToShow) * numberOfPagesToShow + 1");
                    builder.AppendLine("            End If");
                    builder.AppendLine("");
                    builder.AppendLine("            Return startPage");
                    builder.AppendLine("        End Function");
                    builder.AppendLine("");
                    // Same capping at totalPages as the C# version.
                    builder.AppendLine("        Public Shared Function GetPagerEndPage(startPage As Integer, currentPage As Integer, numberOfPagesToShow As Integer, totalPages As Integer) As Integer");
                    builder.AppendLine("            Dim endPage As Integer = startPage + (numberOfPagesToShow - 1)");
                    builder.AppendLine("");
                    builder.AppendLine("            If endPage >= totalPages Then");
                    builder.AppendLine("                Return totalPages");
                    builder.AppendLine("            Else");
                    builder.AppendLine("                Return startPage + (numberOfPagesToShow - 1)");
                    builder.AppendLine("            End If");
                    builder.AppendLine("        End Function");
                }

                builder.AppendLine("    End Class");

                // Closes the Namespace only when the matching test above opened it.
                if (_appType != ApplicationType.ASPNETMVC5)
                {
                    builder.AppendLine("");
                    builder.AppendLine("End Namespace");
                }

                // Written once, as in the C# path, and flushed when the using block ends.
                writer.Write(builder.ToString());
            }
        }
    }
}
