/*
 * Generates master/detail accordion pages. For a table with one primary key, it writes an .aspx
 * page plus a C# or VB code-behind for each selected table that references it through a foreign
 * key. The constructor stores its arguments and runs Generate at once. Generate sets
 * _referencingTable and _referencingColumnName for each matching row, then calls GenerateWebForm,
 * which sets _fileName and _fileNameOnly, before the code-behind generator that reads them, so
 * that order is required. The page lists master rows in a Repeater, each item holding a GridView
 * of detail rows, shown as a jQuery UI accordion.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public class GridViewAccordion
    {
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private string _fileExtension;
        private string _nameSpace;
        private string _directory;
        private Language _language;
        private string _languageAbbreviation;
        private GridViewStyle _gridViewStyle;
        private string _gridViewSkinId;
        /// <summary>
        /// Hold the detail table and column name for the foreign-key row being processed in
        /// Generate; the generators read them instead of taking parameters.
        /// </summary>
        private Table _referencingTable;
        private string _referencingColumnName;
        private bool _isOrganizeGeneratedWebForms;
        /// <summary>
        /// _fileName is the full .aspx path and _fileNameOnly the bare page and class name;
        /// GenerateWebForm sets both and the code-behind generators reuse them.
        /// </summary>
        private string _fileName;
        private string _fileNameOnly;
        private OrganizeWebForm _organizeWebForm;
        private ApplicationType _appType;
        private string _masterPageName;
        private string _headContentPlaceHolderName;
        private string _mainContentPlaceHolderName;
        /// <summary>
        /// Prefix of the script path in non-ASP.NET 4.5 pages. GenerateWebForm clears it for
        /// unorganized pages, and as an instance field it stays cleared for later pages of the same
        /// instance.
        /// </summary>
        string _dotDotSlash = "../";
        StringBuilder _delimitedForeignKeyTableNames = new StringBuilder();

        public GridViewAccordion()
        {
        }

        /// <summary>
        /// For Master/Detail Accordion Style interface.
        /// </summary>
        public GridViewAccordion(GridViewStyle gridViewStyle, Table table, Tables selectedTables, DataTable referencedTables, string fileExtension, string nameSpace, Language language, string languageAbbreviation, string path, OrganizeWebForm organizeWebForm, bool isOrganizeGeneratedWebForms, ApplicationType appType)
        {
            _gridViewStyle = gridViewStyle;
            // The skin id is "GridView" plus the style name, so a style named X gives GridViewX;
            // the ASP.NET 4.5 markup adds NoPagingNoSorting to it.
            _gridViewSkinId = "GridView" + _gridViewStyle.ToString();
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            // File names are appended straight after this backslash, so path is joined without a
            // separator of its own.
            _directory = path + "\\";
            _language = language;
            _languageAbbreviation = languageAbbreviation;
            _referencingTable = null;
            _isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            _organizeWebForm = organizeWebForm;
            _appType = appType;
            // Defaults name MasterPage.master with placeholders head and ContentPlaceHolder1;
            // ASPNET45 switches to Site.master with HeadContent and MainContent.
            _masterPageName = "MasterPage";
            _headContentPlaceHolderName = "head";
            _mainContentPlaceHolderName = "ContentPlaceHolder1";
            
            if (_appType == ApplicationType.ASPNET45)
            {
                _masterPageName = "Site";
                _headContentPlaceHolderName = "HeadContent";
                _mainContentPlaceHolderName = "MainContent";
            }

            // All files are written during construction; the parameterless constructor writes
            // nothing and leaves every field at its default.
            Generate();
        }

        /// <summary>
        /// Generate Accordion Style interface.
        /// </summary>
        private void Generate()
        {
            // Tables whose PrimaryKeyCount is not 1 produce no pages, since the detail lookup
            // passes a single key value.
            if (_table.PrimaryKeyCount == 1)
            {
                StringBuilder tableNamesGenerated = new StringBuilder();

                if (_referencedTables != null && _referencedTables.Rows.Count > 0)
                {
                    // Each row describes one foreign key and applies when its columns 4 and 5
                    // equal this table's original owner and name. Columns 1, 2 and 3,
                    // Pascal-cased, give the referencing table's owner, its name, and the column
                    // used in the generated Select...By method name.
                    foreach (DataRow r in _referencedTables.Rows)
                    {
                        _referencingTable = null;

                        if (_table.OwnerOriginal == r[4].ToString() && _table.NameOriginal == r[5].ToString())
                        {
                            string fkOwner = Functions.ConvertToPascal(r[1].ToString());
                            string fkTableName = Functions.ConvertToPascal(r[2].ToString());
                            string pkNameOnFKTable = Functions.ConvertToPascal(r[3].ToString());
                            string constraintName = Functions.ConvertToPascal(r[6].ToString());

                            // tableNamesGenerated holds "Name," entries, so a detail table with
                            // several foreign keys to this table gets pages only from its first
                            // matching row. A table missing from _selectedTables is not recorded
                            // and is looked up again on later rows.
                            if (!tableNamesGenerated.ToString().Contains(fkTableName + ","))
                            {
                                _referencingTable = Functions.GetTableFromSelectedTables(fkOwner, fkTableName, _selectedTables);

                                if (_referencingTable != null)
                                {
                                    _referencingColumnName = pkNameOnFKTable;

                                    GenerateWebForm();

                                    if (_language == Language.CSharp)
                                    {
                                        GenerateCodeCS();
                                    }
                                    else
                                    {
                                        GenerateCodeVB();
                                    }

                                    tableNamesGenerated.Append(fkTableName + ",");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generate WebForm.
        /// </summary>
        private void GenerateWebForm()
        {
            if (_isOrganizeGeneratedWebForms)
            {
                // With organizing on, the name is detail + "By" + master + MyConstants.WordWeb;
                // for detail OrderLine and master Order the base is OrderLineByOrder. Otherwise
                // the OrganizeWebForm prefix goes in front, WordWeb is not added, and _dotDotSlash
                // is cleared.
                _fileName = _directory + _referencingTable.Name + "By" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                _fileNameOnly = _referencingTable.Name + "By" + _table.Name + MyConstants.WordWeb;
            }
            else
            {
                string prefix = _organizeWebForm.PrefixForCheckedWebFormGridViewGrouping;

                _fileName = _directory + prefix + _referencingTable.Name + "By" + _table.Name + MyConstants.WordDotAspx;
                _fileNameOnly = prefix + _referencingTable.Name + "By" + _table.Name;
                _dotDotSlash = string.Empty;
            }

            // StreamWriter on a path creates the file or overwrites an existing one.
            using (StreamWriter sw = new StreamWriter(_fileName))
            {
                StringBuilder sb = new StringBuilder();

                // CodeFile is _fileNameOnly + .aspx + extension, the same file GenerateCodeCS/VB
                // write as _fileName + _fileExtension. Inherits is the namespace plus
                // _fileNameOnly, the class those generators declare.
                sb.AppendLine("<%@ Page Title=\"" + _referencingTable.Name + " By " + _table.Name + "\" Language=\"" + _languageAbbreviation + "\" MasterPageFile=\"~/" + _masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\" Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
                sb.AppendLine("");
                sb.AppendLine("<asp:Content ID=\"Content1\" ContentPlaceHolderID=\"" + _headContentPlaceHolderName + "\" Runat=\"Server\">");
                
                // ASP.NET 4.5 pages load the accordion script through Scripts.Render with an
                // app-relative path; others use a script tag whose path starts with _dotDotSlash.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-accordion-script.js\") %>");
                }
                else
                {
                    sb.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-accordion-script.js\" type=\"text/javascript\"></script>");
                }

                sb.AppendLine("    <script type=\"text/javascript\">");
                sb.AppendLine("        $(function () {");
                // Turns the divItems element from AppendMasterDetailGridViewContent into an
                // accordion, where each h3 is a header and the div after it is its panel.
                sb.AppendLine("            $(\"#divItems\").accordion();");
                sb.AppendLine("        });");
                sb.AppendLine("    </script>");
                sb.AppendLine("</asp:Content>");
                sb.AppendLine("");

                sb.AppendLine("<asp:Content ID=\"Content2\" ContentPlaceHolderID=\"" + _mainContentPlaceHolderName + "\" Runat=\"Server\">");

                AppendMasterDetailGridViewContent(sb);

                sb.AppendLine("</asp:Content>");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Generate CS Code.
        /// </summary>
        private void GenerateCodeCS()
        {
            string filename = _fileName + _fileExtension;
            string fileNameOnly = _fileNameOnly;
            
            using (StreamWriter sw = new StreamWriter(filename))
            {
                StringBuilder sb = new StringBuilder();
                string questionMark = "?";
                // Defaults suit a value-type key: the parameter is made nullable with ?, and the
                // key is read from .Value after a HasValue test. For an int key OrderId this gives
                // int? HfOrderId and (int)HfOrderId.Value. A string key drops the ?, tests
                // String.IsNullOrEmpty and passes the string unchanged.
                string hiddenFieldValueAsCastedType = "(" + _table.FirstPrimaryKeySystemType + ")Hf" + _table.FirstPrimaryKeyName + ".Value";
                string hiddenFieldCondition = "if (Hf" + _table.FirstPrimaryKeyName + ".HasValue)";

                if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                {
                    questionMark = "";
                    hiddenFieldValueAsCastedType = "Hf" + _table.FirstPrimaryKeyName;
                    hiddenFieldCondition = "if (!String.IsNullOrEmpty(Hf" + _table.FirstPrimaryKeyName + "))";
                }

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Web.ModelBinding;");
                sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace + "");
                sb.AppendLine("{");
                sb.AppendLine("    public partial class " + fileNameOnly + " : System.Web.UI.Page");
                sb.AppendLine("    {");
                sb.AppendLine("        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)");
                sb.AppendLine("        {");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1);");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // GetRepeaterData returns every master row through SelectAll and backs the ASP.NET
                // 4.5 Repeater's SelectMethod.
                sb.AppendLine("        public " + _table.Name + MyConstants.WordCollection + " GetRepeaterData()");
                sb.AppendLine("        {");
                sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectAll();");
                sb.AppendLine("        }");
                sb.AppendLine("");

                // [Control] model binding fills the parameter from the control whose ID matches
                // its name, so the parameter is Hf plus the key name, the ID of the HiddenField in
                // each repeater item. With no key value the method returns null.
                sb.AppendLine("        public " + _referencingTable.Name + MyConstants.WordCollection + " GetGridData([Control]" + _table.FirstPrimaryKeySystemType + questionMark + " Hf" + _table.FirstPrimaryKeyName + ")");
                sb.AppendLine("        {");
                sb.AppendLine("            " + hiddenFieldCondition);
                sb.AppendLine("                return " + _referencingTable.NameFullyQualifiedBusinessObject + ".Select" + _referencingTable.Name + MyConstants.WordCollection + "By" + _referencingColumnName + "(" + hiddenFieldValueAsCastedType + ");");
                sb.AppendLine("            else");
                sb.AppendLine("                return null;");
                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Generate VB Code.
        /// </summary>
        private void GenerateCodeVB()
        {
            string filename = _fileName + _fileExtension;
            string fileNameOnly = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(filename))
            {
                StringBuilder sb = new StringBuilder();
                string questionMark = "?";
                // Unlike the C# version, the VB version converts with Convert.To<native type>.
                string hiddenFieldValueAsCastedType = "Convert.To"+ _table.FirstPrimaryKeySystemTypeNative + "(Hf" + _table.FirstPrimaryKeyName + ".Value)";
                // Same shape as the C# output: a nullable value-type parameter tested with
                // HasValue, or for string keys a String.IsNullOrEmpty test and no conversion.
                string hiddenFieldCondition = "If Hf" + _table.FirstPrimaryKeyName + ".HasValue Then";

                if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                {
                    questionMark = "";
                    hiddenFieldValueAsCastedType = "Hf" + _table.FirstPrimaryKeyName;
                    hiddenFieldCondition = "If Not [String].IsNullOrEmpty(Hf" + _table.FirstPrimaryKeyName + ") Then";
                }


                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Web.ModelBinding");
                sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + _nameSpace + "");
                sb.AppendLine("    Partial Public Class " + fileNameOnly);
                sb.AppendLine("        Inherits System.Web.UI.Page");
                sb.AppendLine("");
                sb.AppendLine("        Protected Sub GridView1_RowDataBound(sender As Object, e As System.Web.UI.WebControls.GridViewRowEventArgs)");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1)");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Public Function GetRepeaterData() As " + _table.Name + MyConstants.WordCollection);
                sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectAll()");
                sb.AppendLine("        End Function");
                sb.AppendLine("");

                // <Control> is VB attribute syntax for the same model-binding attribute; the
                // return type is the detail collection.
                sb.AppendLine("        Public Function GetGridData(<Control> Hf" + _table.FirstPrimaryKeyName + " As " + _table.FirstPrimaryKeySystemType + questionMark + ") As " + _referencingTable.Name + MyConstants.WordCollection);
                sb.AppendLine("            " + hiddenFieldCondition + "");
                sb.AppendLine("                Return " + _referencingTable.NameFullyQualifiedBusinessObject + ".Select" + _referencingTable.Name + MyConstants.WordCollection + "By" + _referencingColumnName + "(" + hiddenFieldValueAsCastedType + ")");
                sb.AppendLine("            Else");
                sb.AppendLine("                Return Nothing");
                sb.AppendLine("            End If");
                sb.AppendLine("        End Function");

                sb.AppendLine("    End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Append GridView content.
        /// </summary>
        /// <param name="sb">StringBuilder object.</param>
        private void AppendMasterDetailGridViewContent(StringBuilder sb)
        {
            // The header label comes from the column picked by
            // Functions.GetNextNonPrimaryKeyColumnForDesc, shown as its spaced name and the row's
            // value, followed by the detail row count.
            Column nextNonPkColumn = Functions.GetNextNonPrimaryKeyColumnForDesc(_table);
            string cellPadding = "4";
            
            // ASP.NET 4.5 output uses typed model binding: the Repeater sets ItemType and
            // SelectMethod, each item carries a HiddenField with its key, and the inner GridView's
            // GetGridData binds to that field. Padding is 8 here and 4 otherwise.
            if (_appType == ApplicationType.ASPNET45)
            {
                cellPadding = "8";
                sb.AppendLine("    <div id=\"divItems\">");
                sb.AppendLine("        <asp:Repeater ID=\"Repeater1\" ItemType=\"" + _nameSpace + "." + MyConstants.WordBusinessObject + "." + _table.Name + "\" SelectMethod=\"GetRepeaterData\" runat=\"server\">");
                sb.AppendLine("            <ItemTemplate>");
                sb.AppendLine("                <h3><a href=\"#\">" + nextNonPkColumn.NameWithSpaces + ": <%#: Item." + nextNonPkColumn.Name + " %> (<%#: Item." + _referencingTable.Name + MyConstants.WordCollection + ".Value.Count %>)</a><asp:HiddenField ID=\"Hf" + _table.FirstPrimaryKeyName + "\" Value=\"<%#: Item." + _table.FirstPrimaryKeyName + " %>\" runat=\"server\" /></h3>");
                sb.AppendLine("                <div>");
                sb.AppendLine("                   <asp:GridView ID=\"GridView1\" runat=\"server\" SelectMethod=\"GetGridData\"");
                sb.AppendLine("                        AutoGenerateColumns=\"False\" SkinID=\"" + _gridViewSkinId + "NoPagingNoSorting\"");
                sb.AppendLine("                        CellPadding=\"" + cellPadding + "\" ForeColor=\"Black\" GridLines=\"Both\" CssClass=\"gridviewGridLines\"");
                sb.AppendLine("                        onrowdatabound=\"GridView1_RowDataBound\">");
                sb.AppendLine("                        <Columns>");

                // Every detail column gets a field from GridViewColumnFieldNoSortNoHyperLink,
                // including the foreign-key column itself.
                foreach (Column c in _referencingTable.Columns)
                {
                    sb.AppendLine("                            " + c.GridViewColumnFieldNoSortNoHyperLink);
                }

                sb.AppendLine("                        </Columns>");
                sb.AppendLine("                    </asp:GridView>");
                sb.AppendLine("                </div>");
                sb.AppendLine("            </ItemTemplate>");
                sb.AppendLine("        </asp:Repeater>");
                sb.AppendLine("    </div>");
            }
            else
            {
                // Other targets bind the Repeater to ObjectDataSource1, which calls SelectAll on
                // the master business object. Each inner GridView is fed from the item's detail
                // collection through Eval of its Value property, with paging and sorting turned
                // off.
                sb.AppendLine("    <div id=\"divItems\">");
                sb.AppendLine("        <asp:Repeater ID=\"Repeater1\" DataSourceID=\"ObjectDataSource1\" runat=\"server\">");
                sb.AppendLine("            <ItemTemplate>");
                sb.AppendLine("                <h3><a href=\"#\">" + nextNonPkColumn.NameWithSpaces + ": <%# Eval(\"" + nextNonPkColumn.Name + "\") %> (<%# Eval(\"" + _referencingTable.Name + MyConstants.WordCollection + ".Value.Count\") %>)</a></h3>");
                sb.AppendLine("                <div>");
                sb.AppendLine("                   <asp:GridView ID=\"GridView1\" runat=\"server\" DataSource='<%# Eval(\"" + _referencingTable.Name + MyConstants.WordCollection + ".Value\") %>'");
                sb.AppendLine("                        AllowPaging=\"False\" AllowSorting=\"False\" AutoGenerateColumns=\"False\" SkinID=\"" + _gridViewSkinId + "\"");
                sb.AppendLine("                        CellPadding=\"" + cellPadding + "\" ForeColor=\"Black\" GridLines=\"Both\" CssClass=\"gridviewGridLines\"");
                sb.AppendLine("                        onrowdatabound=\"GridView1_RowDataBound\">");
                sb.AppendLine("                        <Columns>");

                foreach (Column c in _referencingTable.Columns)
                {
                    sb.AppendLine("                            " + c.GridViewColumnFieldNoSortNoHyperLink);
                }

                sb.AppendLine("                        </Columns>");
                sb.AppendLine("                    </asp:GridView>");
                sb.AppendLine("                </div>");
                sb.AppendLine("            </ItemTemplate>");
                sb.AppendLine("        </asp:Repeater>");
                sb.AppendLine("    </div>");
                sb.AppendLine("");
                sb.AppendLine("\t<asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
                sb.AppendLine("\t\tTypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
                sb.AppendLine("\t\tSelectMethod=\"SelectAll\">");
                sb.AppendLine("\t</asp:ObjectDataSource>");
            }
        }
    }
}
