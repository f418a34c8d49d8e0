/*
 * Writes a BundleConfig source file for a generated ASP.NET web project, in C# or VB, that
 * registers script and style bundles. All the work happens inside the constructor: it stores the
 * output path, namespace text and theme name in fields, then picks one of four private generators
 * from the application type and language. Each generator builds the whole file in a StringBuilder
 * and writes it once through a StreamWriter, so the target file is created or overwritten on every
 * construction. The MVC5 generators emit a larger bundle set, including theme-dependent style
 * paths; the Web Forms generators emit Web Forms and MsAjax script bundles.
 */
using CodeGenAPI451.Enum;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    /// <summary>
    /// Holds no public state and exposes no methods, so constructing an instance is the only way to
    /// produce output.
    /// </summary>
    public class BundleConfig
    {
        /// <summary>
        /// Target file for the generated source; it goes straight to the StreamWriter constructor,
        /// so a null value throws ArgumentNullException and an empty one throws ArgumentException
        /// before anything is written.
        /// </summary>
        string _fullFileNamePath;
        /// <summary>
        /// Inserted verbatim after the namespace keyword, with no checks, so it must already be a
        /// valid namespace name in the target language. The VB MVC5 output ignores it because it
        /// emits no Namespace block.
        /// </summary>
        string _websiteName;
        /// <summary>
        /// Folder name under ~/Content/themes, used only by the two MVC5 generators. With
        /// "smoothness", the output contains "~/Content/themes/smoothness/jquery-ui.min.css".
        /// </summary>
        string _jqueryUITheme;


        /// <summary>
        /// Leaves every field null and calls no generator, so no file is written.
        /// </summary>
        public BundleConfig() { }

        /// <summary>
        /// Any language value other than CSharp produces VB output, and any application type other
        /// than ASPNETMVC5, including the ASPNET45 default, produces the Web Forms variant.
        /// </summary>
        public BundleConfig(string fullFileNamePath, string websiteName, Language language, ApplicationType appType = ApplicationType.ASPNET45, string jqueryUITheme = "")
        {
            _fullFileNamePath = fullFileNamePath;
            _websiteName = websiteName;
            _jqueryUITheme = jqueryUITheme;

            // Checks the MVC5 case first; the language test inside it picks between the two MVC5
            // generators.
            if (appType == ApplicationType.ASPNETMVC5)
            {
                if (language == Language.CSharp)
                    GenerateCodeCSMVC5();
                else
                    GenerateCodeVBMVC5();
                // Without this return, the Web Forms generator below would also run and overwrite
                // the MVC5 file just written to the same path.
                return;
            }

            // Reached for every application type except ASPNETMVC5.
            if (language == Language.CSharp)
                GenerateCodeCS();
            else
                GenerateCodeVB();
        }

        /// <summary>
        /// Emits a C# class with a static RegisterBundles method containing three script bundles:
        /// Web Forms scripts, MsAjax scripts and Modernizr.
        /// </summary>
        private void GenerateCodeCS()
        {
            // The using block disposes the writer, which flushes the text to disk; an exception
            // while opening the file propagates out of the constructor.
            using (StreamWriter oSW = new StreamWriter(_fullFileNamePath))
            {
                // Each AppendLine adds Environment.NewLine. Escaped quotes in these literals
                // become plain double quotes in the generated source.
                StringBuilder code = new StringBuilder();
                code.AppendLine("using System.Web.Optimization;");
                code.AppendLine("");
                // Produces a line such as "namespace MySite" when the website name is "MySite".
                code.AppendLine("namespace " + _websiteName);
                code.AppendLine("{");
                code.AppendLine("    public class BundleConfig");
                code.AppendLine("    {");
                code.AppendLine("        // For more information on Bundling, visit http://go.microsoft.com/fwlink/?LinkId=254726");
                code.AppendLine("        public static void RegisterBundles(BundleCollection bundles)");
                code.AppendLine("        {");
                // The bundle virtual path and the listed script paths are emitted as string
                // literals. Files inside a bundle are included in the order listed here.
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/WebFormsJs\").Include(");
                code.AppendLine("                  \"~/Scripts/WebForms/WebForms.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/WebUIValidation.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/MenuStandards.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/Focus.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/GridView.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/DetailsView.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/TreeView.js\",");
                code.AppendLine("                  \"~/Scripts/WebForms/WebParts.js\"));");
                code.AppendLine("");
                // These MsAjax scripts depend on one another, so their listed order must be kept;
                // the VB version says so in its own generated comment.
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/MsAjaxJs\").Include(");
                code.AppendLine("                \"~/Scripts/WebForms/MsAjax/MicrosoftAjax.js\",");
                code.AppendLine("                \"~/Scripts/WebForms/MsAjax/MicrosoftAjaxApplicationServices.js\",");
                code.AppendLine("                \"~/Scripts/WebForms/MsAjax/MicrosoftAjaxTimer.js\",");
                code.AppendLine("                \"~/Scripts/WebForms/MsAjax/MicrosoftAjaxWebForms.js\"));");
                code.AppendLine("");
                code.AppendLine("            // Use the Development version of Modernizr to develop with and learn from. Then, when you’re");
                code.AppendLine("            // ready for production, use the build tool at http://modernizr.com to pick only the tests you need");
                // The "modernizr-*" wildcard lets the bundle match a Modernizr file whatever its
                // version suffix.
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/modernizr\").Include(");
                code.AppendLine("                \"~/Scripts/modernizr-*\"));");
                code.AppendLine("        }");
                code.AppendLine("    }");
                code.AppendLine("}");
                // Writes the whole buffer in one call; StreamWriter's default encoding is UTF-8,
                // which also carries the curly apostrophe in the generated comment above.
                oSW.Write(code.ToString());
            }
        }

        /// <summary>
        /// Mirrors GenerateCodeCS in VB syntax, with the same three bundles and paths, so a change
        /// to one usually needs the same change in the other.
        /// </summary>
        private void GenerateCodeVB()
        {
            using (StreamWriter oSW = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder code = new StringBuilder();
                // VB lines end without semicolons and closing parentheses carry no trailing
                // semicolon, unlike the C# strings.
                code.AppendLine("Imports System.Web.Optimization");
                code.AppendLine("");
                code.AppendLine("Namespace " + _websiteName);
                code.AppendLine("");
                // A class is used here, so RegisterBundles is declared Shared to be callable
                // without an instance.
                code.AppendLine("    Public Class BundleConfig");
                code.AppendLine("        ' For more information on Bundling, visit http://go.microsoft.com/fwlink/?LinkId=254726");
                code.AppendLine("        Public Shared Sub RegisterBundles(ByVal bundles As BundleCollection)");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/WebFormsJs\").Include(");
                code.AppendLine("                            \"~/Scripts/WebForms/WebForms.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/WebUIValidation.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/MenuStandards.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/Focus.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/GridView.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/DetailsView.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/TreeView.js\",");
                code.AppendLine("                            \"~/Scripts/WebForms/WebParts.js\"))");
                code.AppendLine("");
                // This comment appears only in the VB output; the C# Web Forms output has no
                // equivalent line.
                code.AppendLine("            ' Order is very important for these files to work, they have explicit dependencies");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/MsAjaxJs\").Include(");
                code.AppendLine("                    \"~/Scripts/WebForms/MsAjax/MicrosoftAjax.js\",");
                code.AppendLine("                    \"~/Scripts/WebForms/MsAjax/MicrosoftAjaxApplicationServices.js\",");
                code.AppendLine("                    \"~/Scripts/WebForms/MsAjax/MicrosoftAjaxTimer.js\",");
                code.AppendLine("                    \"~/Scripts/WebForms/MsAjax/MicrosoftAjaxWebForms.js\"))");
                code.AppendLine("");
                code.AppendLine("            ' Use the Development version of Modernizr to develop with and learn from. Then, when you’re");
                code.AppendLine("            ' ready for production, use the build tool at http://modernizr.com to pick only the tests you need");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/modernizr\").Include(");
                code.AppendLine("                            \"~/Scripts/modernizr-*\"))");
                code.AppendLine("        End Sub");
                code.AppendLine("    End Class");
                code.AppendLine("");
                code.AppendLine("End Namespace");
                oSW.Write(code.ToString());
            }
        }


        /// <summary>
        /// Emits a C# BundleConfig with five script bundles (jQuery with jQuery UI, validation,
        /// jqGrid, Modernizr, Bootstrap) and two style bundles, one of which depends on the theme
        /// field.
        /// </summary>
        private void GenerateCodeCSMVC5()
        {
            using (StreamWriter oSW = new StreamWriter(_fullFileNamePath))
            {
                //Code that generates code, I know it's ugly, but it works.
                StringBuilder code = new StringBuilder();

                // System.Web is imported in the MVC5 output in addition to
                // System.Web.Optimization.
                code.AppendLine("using System.Web;");
                code.AppendLine("using System.Web.Optimization;");
                code.AppendLine("");
                code.AppendLine("namespace " + _websiteName);
                code.AppendLine("{");
                code.AppendLine("    public class BundleConfig");
                code.AppendLine("    {");
                code.AppendLine("        // For more information on bundling, visit http://go.microsoft.com/fwlink/?LinkId=301862");
                code.AppendLine("        public static void RegisterBundles(BundleCollection bundles)");
                code.AppendLine("        {");
                // Script file names are fixed literals with versions in them, so the generated
                // project must contain exactly these files under ~/Scripts.
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/jqueryandui\").Include(");
                code.AppendLine("                    \"~/Scripts/jquery-2.0.3.min.js\",");
                code.AppendLine("                    \"~/Scripts/jquery-ui-1.10.3.min.js\"));");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/jqueryval\").Include(");
                code.AppendLine("                    \"~/Scripts/jquery.validate.min.js\",");
                code.AppendLine("                    \"~/Scripts/jquery.validate.unobtrusive.min.js\"));");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/jqgrid\").Include(");
                code.AppendLine("                    \"~/Scripts/i18n/grid.locale-en.min.js\",");
                code.AppendLine("                    \"~/Scripts/jquery.jqGrid.min.js\"));");
                code.AppendLine("");
                code.AppendLine("            // Use the development version of Modernizr to develop with and learn from. Then, when you're");
                code.AppendLine("            // ready for production, use the build tool at http://modernizr.com to pick only the tests you need.");
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/modernizr\").Include(");
                code.AppendLine("                    \"~/Scripts/modernizr-*\"));");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(new ScriptBundle(\"~/bundles/bootstrap\").Include(");
                code.AppendLine("                    \"~/Scripts/bootstrap.min.js\",");
                code.AppendLine("                    \"~/Scripts/respond.min.js\"));");
                code.AppendLine("");
                // StyleBundle is used for CSS, unlike the ScriptBundle calls above; both register
                // under virtual paths that views reference.
                code.AppendLine("            bundles.Add(new StyleBundle(\"~/Content/css\").Include(");
                code.AppendLine("                    \"~/Content/bootstrap.min.css\",");
                code.AppendLine("                    \"~/Content/Site.css\"));");
                code.AppendLine("");
                // Site.css is listed in both style bundles, so a page that renders both will
                // include it twice.
                code.AppendLine("            bundles.Add(new StyleBundle(\"~/Content/cssanduitheme\").Include(");
                code.AppendLine("                    \"~/Content/Site.css\",");
                // The theme name is concatenated directly into the path with no escaping, so a
                // name containing quotes or backslashes would break the generated string literal.
                code.AppendLine("                    \"~/Content/themes/" + _jqueryUITheme + "/jquery-ui.min.css\",");
                code.AppendLine("                    \"~/Content/themes/" + _jqueryUITheme + "/jquery.ui.theme.min.css\"));");
                code.AppendLine("        }");
                code.AppendLine("    }");
                code.AppendLine("}");
                oSW.Write(code.ToString());
            }
        }

        /// <summary>
        /// Emits the VB counterpart of GenerateCodeCSMVC5 with the same bundles and paths, but
        /// wrapped in a Module instead of a namespaced class.
        /// </summary>
        private void GenerateCodeVBMVC5()
        {
            using (StreamWriter oSW = new StreamWriter(_fullFileNamePath))
            {
                //Code that generates code, I know it's ugly, but it works.
                StringBuilder code = new StringBuilder();

                code.AppendLine("Imports System.Web");
                code.AppendLine("Imports System.Web.Optimization");
                code.AppendLine("");
                // No Namespace line is written, so the module lands in the project's root
                // namespace and _websiteName is unused in this output.
                code.AppendLine("Public Module BundleConfig");
                code.AppendLine("        ' For more information on bundling, visit http://go.microsoft.com/fwlink/?LinkId=301862");
                // Module members are implicitly shared, so this Sub needs no Shared keyword,
                // unlike the Web Forms VB class.
                code.AppendLine("        Public Sub RegisterBundles(ByVal bundles As BundleCollection)");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/jqueryandui\").Include(");
                code.AppendLine("                    \"~/Scripts/jquery-2.0.3.min.js\",");
                code.AppendLine("                    \"~/Scripts/jquery-ui-1.10.3.min.js\"))");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/jqueryval\").Include(");
                code.AppendLine("                    \"~/Scripts/jquery.validate.min.js\",");
                code.AppendLine("                    \"~/Scripts/jquery.validate.unobtrusive.min.js\"))");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/jqgrid\").Include(");
                code.AppendLine("                    \"~/Scripts/i18n/grid.locale-en.min.js\",");
                code.AppendLine("                    \"~/Scripts/jquery.jqGrid.min.js\"))");
                code.AppendLine("");
                code.AppendLine("            ' Use the development version of Modernizr to develop with and learn from. Then, when you're");
                code.AppendLine("            ' ready for production, use the build tool at http://modernizr.com to pick only the tests you need.");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/modernizr\").Include(");
                code.AppendLine("                    \"~/Scripts/modernizr-*\"))");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(New ScriptBundle(\"~/bundles/bootstrap\").Include(");
                code.AppendLine("                    \"~/Scripts/bootstrap.min.js\",");
                code.AppendLine("                    \"~/Scripts/respond.min.js\"))");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(New StyleBundle(\"~/Content/css\").Include(");
                code.AppendLine("                    \"~/Content/bootstrap.min.css\",");
                code.AppendLine("                    \"~/Content/Site.css\"))");
                code.AppendLine("");
                code.AppendLine("            bundles.Add(New StyleBundle(\"~/Content/cssanduitheme\").Include(");
                code.AppendLine("                    \"~/Content/Site.css\",");
                // Uses the same theme concatenation as the C# MVC5 output, so the two outputs
                // produce identical theme paths for the same input.
                code.AppendLine("                    \"~/Content/themes/" + _jqueryUITheme + "/jquery-ui.min.css\",");
                code.AppendLine("                    \"~/Content/themes/" + _jqueryUITheme + "/jquery.ui.theme.min.css\"))");
                code.AppendLine("        End Sub");
                code.AppendLine("End Module");
                // Output is written only after the whole text is assembled, so an exception while
                // building the text leaves the file empty, because the StreamWriter has already
                // created or truncated it.
                oSW.Write(code.ToString());
            }
        }
    }
}
