/*
 * Generates an ASP.NET Web Forms detail page for one database table: an .aspx markup file and its
 * code-behind class in C# or VB, both written to disk while the object is being constructed. The
 * constructor stores the settings and picks master-page and placeholder names by application type.
 * It then resolves the two row styles, writes the markup, and finally writes the code-behind. The
 * markup step sets _fileName and _fileNameOnly, and the code-behind step depends on both, so that
 * order must hold. At runtime the generated Page_Load reads the primary key values, loads the
 * record through the business object, fills the labels and points the back link at the referrer.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Nearly all work happens in the full constructor. The parameterless one leaves every field
    /// unset and writes nothing, so ViewRecord called on such an instance emits rows as "&lt;tr
    /// &gt;" because the null style strings concatenate as empty.
    /// </summary>
    public class Detail
    {
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        /// <summary>
        /// Appended to the .aspx file name to form the code-behind path and the CodeFile attribute;
        /// with ".cs", the code-behind of Customer.aspx becomes Customer.aspx.cs.
        /// </summary>
        private string _fileExtension;
        private string _nameSpace;
        /// <summary>
        /// Always the given path plus one backslash, so file names are built by plain concatenation
        /// without Path.Combine.
        /// </summary>
        private string _directory;
        private Language _language;
        private string _languageAbbreviation;
        private GridViewStyle _gridViewStyle;
        /// <summary>
        /// Complete style="..." attribute texts, set once by GetTrStyle and pasted into alternating
        /// &lt;tr&gt; tags by ViewRecord.
        /// </summary>
        private string _trStyle;
        private string _trAlternateStyle;
        private bool _isOrganizeGeneratedWebForms;
        /// <summary>
        /// Full path of the .aspx file; the code-behind path is this plus _fileExtension.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// The page name without directory or extension; it is the generated class name and the
        /// last part of the Inherits attribute.
        /// </summary>
        private string _fileNameOnly;
        private OrganizeWebForm _organizeWebForm;
        private ApplicationType _appType;
        /// <summary>
        /// Defaults set in the constructor and replaced for ASPNET45; the generated Page directive
        /// and Content controls refer to these names.
        /// </summary>
        private string _masterPageName;
        private string _headContentPlaceHolderName;
        private string _mainContentPlaceHolderName;
        private bool _isUseFriendlyUrls;

        public Detail() { }

        /// <summary>
        /// Creates or overwrites two files as a side effect, and any IO exception from StreamWriter
        /// escapes from the constructor. isUseFriendlyUrls only changes C# output.
        /// </summary>
        public Detail(Table table, Tables selectedTables, DataTable referencedTables, string fileExtension, string nameSpace, Language language, string languageAbbreviation, string path, GridViewStyle gridViewStyle, bool isOrganizeGeneratedWebForms, OrganizeWebForm organizeWebForm, ApplicationType appType, bool isUseFriendlyUrls = false)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            // A path that already ends in a backslash ends up with two.
            _directory = path + @"\";
            _language = language;
            _languageAbbreviation = languageAbbreviation;
            _gridViewStyle = gridViewStyle;
            _isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            _organizeWebForm = organizeWebForm;
            _appType = appType;
            _masterPageName = "MasterPage";
            _headContentPlaceHolderName = "head";
            _mainContentPlaceHolderName = "ContentPlaceHolder1";
            _isUseFriendlyUrls = isUseFriendlyUrls;

            // ASPNET45 projects get Site.master with HeadContent and MainContent; every other
            // application type keeps MasterPage.master, head and ContentPlaceHolder1.
            if (_appType == ApplicationType.ASPNET45)
            {
                _masterPageName = "Site";
                _headContentPlaceHolderName = "HeadContent";
                _mainContentPlaceHolderName = "MainContent";
            }

            // GetTrStyle must run before GenerateWebForm because ViewRecord reads the style
            // fields. GenerateWebForm must run before the code-behind writers because it sets the
            // file name fields they use.
            GetTrStyle();
            GenerateWebForm();

            // Any language value other than CSharp produces VB.
            if (_language == Language.CSharp)
                GenerateCodeCS();
            else
                GenerateCodeVB();
        }

        /// <summary>
        /// Chooses the page name, stores it in _fileName and _fileNameOnly, then builds the whole
        /// markup in a StringBuilder and writes it in one call.
        /// </summary>
        private void GenerateWebForm()
        {
            // When organized, the name is the table name followed by MyConstants.WordWeb.
            // Otherwise it is the configured prefix followed by the table name; a prefix "Details"
            // with table "Customer" gives DetailsCustomer.
            if (_isOrganizeGeneratedWebForms)
            {
                _fileName = _directory + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                _fileNameOnly = _table.Name + MyConstants.WordWeb;
            }
            else
            {
                var prefixForCheckedWebFormRecordDetails = _organizeWebForm.PrefixForCheckedWebFormRecordDetails;
                _fileName = _directory + prefixForCheckedWebFormRecordDetails + _table.Name + MyConstants.WordDotAspx;
                _fileNameOnly = prefixForCheckedWebFormRecordDetails + _table.Name;
            }

            // StreamWriter(string) replaces any existing file at this path.
            using (var sw = new StreamWriter(_fileName))
            {
                var sb = new StringBuilder();

                // CodeFile matches the path the code-behind writer uses, and Inherits is
                // namespace.fileNameOnly, the same name the writer gives its partial class, so the
                // page and class stay paired.
                sb.AppendLine(@"<%@ Page Title=""" + _table.Name + @""" Language=""" + _languageAbbreviation + @""" MasterPageFile=""~/" + _masterPageName + @".master"" AutoEventWireup=""true"" CodeFile=""" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + @""" Inherits=""" + _nameSpace + "." + _fileNameOnly + @""" %>");
                sb.AppendLine("");
                // The head placeholder gets an empty Content block so the master page's head
                // region is explicitly provided.
                sb.AppendLine(@"<asp:Content ID=""Content1"" ContentPlaceHolderID=""" + _headContentPlaceHolderName + @""" Runat=""Server"">");
                sb.AppendLine("");
                sb.AppendLine(@"</asp:Content>");
                sb.AppendLine("");
                sb.AppendLine(@"<asp:Content ID=""Content2"" ContentPlaceHolderID=""" + _mainContentPlaceHolderName + @""" Runat=""Server"">");
                // The main placeholder holds the heading, the column table and the back link
                // produced by ViewRecord.
                ViewRecord(sb, _table, _selectedTables, AppendAddEditRecordType.AddEdit);
                sb.AppendLine(@"</asp:Content>");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the C# partial class next to the .aspx. Its body comes from AppendDetails, which
        /// relies on the usings emitted here.
        /// </summary>
        private void GenerateCodeCS()
        {
            var filePath = _fileName + _fileExtension;
            var fileName = _fileNameOnly;

            using (var sw = new StreamWriter(filePath))
            {
                var sb = new StringBuilder();

                sb.AppendLine(@"using System;");
                sb.AppendLine(@"using System.Web.UI;");
                sb.AppendLine(@"using " + _nameSpace + @".BusinessObject;");
                sb.AppendLine(@"using System.Web.Services;");

                // IList<string> and GetFriendlyUrlSegments, used in the friendly-URL form of
                // Page_Load, need these two namespaces.
                if (_isUseFriendlyUrls)
                {
                    sb.AppendLine(@"using System.Collections.Generic;");
                    sb.AppendLine(@"using Microsoft.AspNet.FriendlyUrls;");
                }

                sb.AppendLine("");
                sb.AppendLine(@"namespace " + _nameSpace);
                sb.AppendLine(@"{");
                // The class name must equal the Inherits value written into the Page directive.
                sb.AppendLine(@"    public partial class " + fileName + @" : System.Web.UI.Page");
                sb.AppendLine(@"    {");
                AppendDetails(sb);
                sb.AppendLine(@"    }");
                sb.AppendLine(@"}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the VB partial class. VB output has no friendly-URL variant: AppendDetailsVB
        /// reads keys by name whatever _isUseFriendlyUrls holds.
        /// </summary>
        private void GenerateCodeVB()
        {
            var filePath = _fileName + _fileExtension;
            var fileName = _fileNameOnly;

            using (var sw = new StreamWriter(filePath))
            {
                var sb = new StringBuilder();

                sb.AppendLine(@"Imports System");
                sb.AppendLine(@"Imports System.Web.UI");
                sb.AppendLine(@"Imports " + _nameSpace + @".BusinessObject");
                sb.AppendLine(@"Imports System.Web.Services");

                sb.AppendLine("");
                sb.AppendLine(@"Namespace " + _nameSpace);
                // In VB the base class goes on its own Inherits line inside the class.
                sb.AppendLine(@"    Partial Public Class " + fileName);
                sb.AppendLine(@"        Inherits System.Web.UI.Page");
                sb.AppendLine("");
                AppendDetailsVB(sb);
                sb.AppendLine(@"    End Class");
                sb.AppendLine(@"End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Emits the read-only markup for a table: a heading label, one two-cell row per column and
        /// a back link. It takes the table as a parameter but the row styles from this instance.
        /// </summary>
        public void ViewRecord(StringBuilder sb, Table table, Tables selectedTables, AppendAddEditRecordType appendAddEditRecordType)
        {
            // Toggles per row, so the first row gets _trStyle and the second the alternate. With
            // three columns the order is style, alternate, style; with no columns the table has no
            // rows.
            var isTrStyle = false;

            sb.AppendLine(@"    <h3 id=""h3AddEditRecord"" class=""ui-widget-header""><asp:Label ID=""LblDetailsTitle"" Text=""" + table.Name + @" Details"" runat=""server"" /></h3>");
            sb.AppendLine(@"    <table class=""gridviewGridLines"" cellspacing=""0"" cellpadding=""6"" rules=""all"" border=""1"" style=""color: Black; border-collapse: collapse;"">");

            foreach (var column in table.Columns)
            {
                if (isTrStyle)
                {
                    sb.AppendLine("\t    <tr " + _trAlternateStyle + @">");
                    isTrStyle = false;
                }
                else
                {
                    sb.AppendLine("\t    <tr " + _trStyle + @">");
                    isTrStyle = true;
                }

                // The left cell holds the spaced column caption and the right cell a label named
                // "Lbl" plus the raw column name.
                sb.AppendLine("\t\t    <td><b>" + column.NameWithSpaces + @":</b>&nbsp;</td>");
                sb.AppendLine("\t\t    <td><asp:Label ID=\"Lbl" + column.Name + @""" runat=""server"" /></td>");
                sb.AppendLine("\t    </tr>");
            }

            sb.AppendLine(@"    </table> ");
            sb.AppendLine(@"    <br /><br />");
            // NavigateUrl is left unset here; the generated Page_Load fills it from the referrer,
            // and without a referrer the link keeps no target.
            sb.AppendLine(@"    <asp:HyperLink ID=""HlnkBack"" Text=""<-- Go Back"" runat=""server"" />");
        }

        /// <summary>
        /// Maps the chosen grid style to row colors. Several styles, such as Autumn or
        /// AppleOrchard, use identical strings for both rows, so their rows do not visibly
        /// alternate.
        /// </summary>
        private void GetTrStyle()
        {
            switch (_gridViewStyle)
            {
                case GridViewStyle.Slate:
                    _trStyle = @"style=""color:#4A3C8C; background-color:#E7E7FF;""";
                    _trAlternateStyle = @"style=""color:#4A3C8C; background-color:#F7F7F7;""";
                    break;

                case GridViewStyle.Colorful:
                    _trStyle = @"style=""color: #333333; background-color: #FFFBD6;""";
                    _trAlternateStyle = @"style=""color: #333333; background-color: White;""";
                    break;

                case GridViewStyle.Classic:
                    _trStyle = @"style=""background-color: #EFF3FB;""";
                    _trAlternateStyle = @"style=""background-color: White;""";
                    break;

                case GridViewStyle.Simple:
                    _trStyle = @"style=""background-color: #E3EAEB;""";
                    _trAlternateStyle = @"style=""background-color: White;""";
                    break;

                case GridViewStyle.Professional:
                    _trStyle = @"style=""color: #333333; background-color: #F7F6F3;""";
                    _trAlternateStyle = @"style=""color: #284775; background-color: White;""";
                    break;

                case GridViewStyle.Autumn:
                    _trStyle = @"style=""color: #330099; background-color: White;""";
                    _trAlternateStyle = @"style=""color: #330099; background-color: White;""";
                    break;

                case GridViewStyle.Oceanica:
                    _trStyle = @"style=""color: #003399; background-color: White;""";
                    _trAlternateStyle = @"style=""color: #003399; background-color: White;""";
                    break;

                case GridViewStyle.BrownSugar:
                    _trStyle = @"style=""color: #8C4510; background-color: #FFF7E7;""";
                    _trAlternateStyle = @"style=""color: #8C4510; background-color: #FFF7E7;""";
                    break;

                case GridViewStyle.SandAndSky:
                    _trStyle = @"style=""background-color: LightGoldenrodYellow;""";
                    _trAlternateStyle = @"style=""background-color: PaleGoldenrod;""";
                    break;

                case GridViewStyle.RainyDay:
                    _trStyle = @"style=""background-color: #EEEEEE;""";
                    _trAlternateStyle = @"style=""background-color: #DCDCDC;""";
                    break;

                case GridViewStyle.SnowPine:
                    _trStyle = @"style=""color: #000066;""";
                    _trAlternateStyle = @"style=""color: #000066;""";
                    break;

                case GridViewStyle.LilacsInMist:
                    _trStyle = @"style=""background-color: #DEDFDE;""";
                    _trAlternateStyle = @"style=""background-color: #DEDFDE;""";
                    break;

                case GridViewStyle.BlackAndBlue:
                    _trStyle = @"style=""background-color: White;""";
                    _trAlternateStyle = @"style=""background-color: #CCCCCC;""";
                    break;

                case GridViewStyle.CloverField:
                    _trStyle = @"style=""color: #333333; background-color: White;""";
                    _trAlternateStyle = @"style=""color: #333333; background-color: White;""";
                    break;

                case GridViewStyle.AppleOrchard:
                    _trStyle = @"style=""background-color: White;""";
                    _trAlternateStyle = @"style=""background-color: White;""";
                    break;

                case GridViewStyle.Mocha:
                    _trStyle = @"style=""background-color: #F7F7DE;""";
                    _trAlternateStyle = @"style=""background-color: White;""";
                    break;

                // Unknown values fall back to the Professional colors.
                default:   // Professional
                    _trStyle = @"style=""color: #333333; background-color: #F7F6F3;""";
                    _trAlternateStyle = @"style=""color: #284775; background-color: White;""";
                    break;
            }
        }

        /// <summary>
        /// Emits the C# Page_Load. On the first request only, not on postbacks, it sets the back
        /// link, gets the key values, loads the record and fills the labels.
        /// </summary>
        private void AppendDetails(StringBuilder sb)
        {
            int pkCtr = 0;
            string whereExpr = string.Empty;

            sb.AppendLine(@"        protected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine(@"        {");
            sb.AppendLine(@"            if (!IsPostBack)");
            sb.AppendLine(@"            {");
            sb.AppendLine(@"                if (Request.UrlReferrer != null)");
            sb.AppendLine(@"                {");
            // With friendly URLs the back link drops ".aspx" so it uses the extensionless route;
            // Replace removes every occurrence, not just a trailing one.
            if (_isUseFriendlyUrls)
                sb.AppendLine(@"                    string referrer = Request.UrlReferrer.OriginalString.Replace("".aspx"", """");");
            else
                sb.AppendLine(@"                    string referrer = Request.UrlReferrer.OriginalString;");
            sb.AppendLine(@"                    HlnkBack.NavigateUrl = referrer;");
            sb.AppendLine(@"                }");
            sb.AppendLine(@"");

            if (_isUseFriendlyUrls)
            {
                sb.AppendLine(@"                IList<string> queryStrings = Request.GetFriendlyUrlSegments();");
            }
            else
            {
                // Each key is read from Request by its lowercase column name and gets its own
                // string variable.
                sb.AppendLine(@"                // retrieve id(s) to view");
                foreach (var pkcolumn in _table.PrimaryKeyColumns)
                {
                    pkCtr++;
                    // Both branches emit the same declaration. They differ only in how the guard
                    // is built: one key assigns it, several keys join checks with &&. For keys
                    // with camel names orderId and productId the guard becomes
                    // !String.IsNullOrEmpty(orderId) && !String.IsNullOrEmpty(productId).
                    if (_table.PrimaryKeyCount == 1)
                    {
                        sb.AppendLine(@"                string " + pkcolumn.NameCamelStyle + @" = (string)Request[""" + pkcolumn.Name.ToLower() + @"""];");
                        whereExpr = @"!String.IsNullOrEmpty(" + pkcolumn.NameCamelStyle + ")";
                    }
                    else
                    {
                        sb.AppendLine(@"                string " + pkcolumn.NameCamelStyle + @" = (string)Request[""" + pkcolumn.Name.ToLower() + @"""];");
                        if (pkCtr > 1)
                            whereExpr += " && ";

                        whereExpr += @"!String.IsNullOrEmpty(" + pkcolumn.NameCamelStyle + ")";
                    }
                }
            }
            sb.AppendLine(@"");

            if (_isUseFriendlyUrls)
            {
                // The record loads only when the segment count equals the key count exactly, so
                // /CustomerDetails/5 works for a one-key table while an extra segment skips
                // loading.
                sb.AppendLine(@"                if (queryStrings.Count == " + _table.PrimaryKeyCount + ")");
            }
            else
            {
                sb.AppendLine(@"                if (" + whereExpr + ")");
            }
            sb.AppendLine(@"                {");

            if (_isUseFriendlyUrls)
            {
                // Here pkCtr is the segment index, so the first key reads queryStrings[0]. URL
                // segments must follow PrimaryKeyColumns order.
                pkCtr = 0;
                sb.AppendLine(@"                    // retrieve id(s) to view");
                foreach (var pkcolumn in _table.PrimaryKeyColumns)
                {
                    sb.AppendLine("                    string " + pkcolumn.NameCamelStyle + " = queryStrings[" + pkCtr + "];");
                    pkCtr++;
                }
                sb.AppendLine(@"");
            }

            // The key variables declared above are passed through the shared helper, which builds
            // the argument list for C#.
            sb.AppendLine(@"                    " + _table.Name + @" " + _table.VariableObjName + @" = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, Language.CSharp, true) + ");");
            sb.AppendLine(@"");
            // When no row matches, the labels stay empty and only the back link works.
            sb.AppendLine(@"                    if (" + _table.VariableObjName + @" != null)");
            sb.AppendLine(@"                    {");

            // First pass: columns assigned without a guard, meaning non-nullable ones and strings.
            // The type name is lowercased, so "String" and "string" both count as string.
            foreach (var column in _table.Columns)
            {
                if (!column.IsNullable || column.SystemTypeNative.ToLower() == "string")
                    sb.AppendLine(@"                        " + column.WebControlFieldAssignmentLabelReverse);
            }

            // Second pass: nullable non-string columns, each wrapped in a null check, so they
            // appear after all unguarded assignments whatever their column order.
            foreach (var column in _table.Columns)
            {
                if (column.IsNullable && column.SystemTypeNative.ToLower() != "string")
                {
                    sb.AppendLine(@"");
                    sb.AppendLine(@"                        if(" + _table.VariableObjName + @"." + column.Name + @" != null)");
                    sb.AppendLine(@"                            " + column.WebControlFieldAssignmentLabelReverse);
                }
            }

            sb.AppendLine(@"                    }");
            sb.AppendLine(@"                }");
            sb.AppendLine(@"            }");
            sb.AppendLine(@"        }");
            sb.AppendLine(@"");
        }

        /// <summary>
        /// VB counterpart of AppendDetails with the same flow. It always reads keys by name and
        /// keeps the referrer unchanged.
        /// </summary>
        private void AppendDetailsVB(StringBuilder sb)
        {
            int pkCtr = 0;
            string whereExpr = string.Empty;

            sb.AppendLine(@"        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
            sb.AppendLine(@"            If Not IsPostBack Then");
            sb.AppendLine(@"                If Request.UrlReferrer IsNot Nothing Then");
            sb.AppendLine(@"                    Dim referrer As String = Request.UrlReferrer.OriginalString");
            sb.AppendLine(@"                    HlnkBack.NavigateUrl = referrer");
            sb.AppendLine(@"                End If");
            sb.AppendLine(@"");
            sb.AppendLine(@"                ' retrieve id(s) to view");
            foreach (var pkcolumn in _table.PrimaryKeyColumns)
            {
                pkCtr++;
                // The adjusted variable name is used for both the Dim and the guard, so the two
                // refer to the same variable.
                var nameCamelStyleWithoutSameName = Functions.GetVariableNameForVB(pkcolumn.NameCamelStyle, _table.Name);
                if (_table.PrimaryKeyCount == 1)
                {
                    sb.AppendLine(@"                Dim " + nameCamelStyleWithoutSameName + @" As String = Request(""" + pkcolumn.Name.ToLower() + @""")");
                    whereExpr = @"Not String.IsNullOrEmpty(" + nameCamelStyleWithoutSameName + ")";
                }
                else
                {
                    sb.AppendLine(@"                Dim " + nameCamelStyleWithoutSameName + @" As String = Request(""" + pkcolumn.Name.ToLower() + @""")");
                    // VB's And evaluates every check, which is harmless here because IsNullOrEmpty
                    // has no side effects.
                    if (pkCtr > 1)
                        whereExpr += " And ";

                    whereExpr += @"Not String.IsNullOrEmpty(" + nameCamelStyleWithoutSameName + ")";
                }
            }
            sb.AppendLine(@"");
            sb.AppendLine(@"                If " + whereExpr + " Then");
            // The fully qualified business object loads the record, with key arguments built by
            // the helper for VB.
            sb.AppendLine(@"                    Dim " + _table.VariableObjName + @" As " + _table.Name + @" = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, Language.VB, true) + ")");
            sb.AppendLine(@"");
            sb.AppendLine(@"                    If " + _table.VariableObjName + @" IsNot Nothing Then");

            foreach (var column in _table.Columns)
            {
                if (!column.IsNullable || column.SystemTypeNative.ToLower() == "string")
                    sb.AppendLine(@"                        " + column.WebControlFieldAssignmentLabelReverse);
            }

            foreach (var column in _table.Columns)
            {
                if (column.IsNullable && column.SystemTypeNative.ToLower() != "string")
                {
                    sb.AppendLine(@"");
                    // A multi-line If needs its End If, unlike the one-line C# guard above.
                    sb.AppendLine(@"                        If " + _table.VariableObjName + @"." + column.Name + @" IsNot Nothing Then");
                    sb.AppendLine(@"                            " + column.WebControlFieldAssignmentLabelReverse);
                    sb.AppendLine(@"                        End If");
                }
            }

            sb.AppendLine(@"                    End If");
            sb.AppendLine(@"                End If");
            sb.AppendLine(@"            End If");
            sb.AppendLine(@"        End Sub");
            sb.AppendLine(@"");
        }
    }
}
