/*
 * Checks BundleConfig output in both languages. The VB MVC5 module includes the chosen jQuery UI
 * theme, and the C# call without an application type writes Web Forms bundles.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class BundleConfigTests
    {
        [Fact]
        public void WritesTheMvc5ModuleWithTheThemeBundle()
        {
            string file = Schema.NewFolder() + "BundleConfig.vb";

            // The theme name "sunny" is placed into both jQuery UI stylesheet paths of the bundle.
            new BundleConfig(file, "ShopWeb", Language.VB, ApplicationType.ASPNETMVC5, "sunny");

            string code = Schema.Read(file);
            Assert.Contains("Public Module BundleConfig", code);
            Assert.Contains("\"~/Content/themes/sunny/jquery-ui.min.css\",", code);
            Assert.Contains("\"~/Content/themes/sunny/jquery.ui.theme.min.css\"))", code);
        }

        [Fact]
        public void WritesTheWebFormsBundlesInCSharp()
        {
            string file = Schema.NewFolder() + "BundleConfig.cs";

            // This call gives no application type or theme. The output has Web Forms bundles and
            // no jqGrid.
            new BundleConfig(file, "ShopWeb", Language.CSharp);

            string code = Schema.Read(file);
            Assert.Contains("namespace ShopWeb", code);
            Assert.Contains("new ScriptBundle(\"~/bundles/WebFormsJs\")", code);
            Assert.DoesNotContain("jqgrid", code);
        }
    }
}
