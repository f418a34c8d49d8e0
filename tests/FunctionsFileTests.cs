/*
 * Checks the shared helper file generator in two settings. VB for MVC 5 imports the web project's
 * Domain namespace, declares no project namespace and includes GetWhereValue. C# for ASP.NET 4.5
 * sits in the project namespace with ShowModalError and no GetWhereValue.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class FunctionsFileTests
    {
        [Fact]
        public void WritesTheMvc5HelpersWithoutANamespace()
        {
            string file = Schema.NewFolder() + "Functions.vb";

            new FunctionsFile(file, "Shop", Language.VB, ApplicationType.ASPNETMVC5, "ShopWeb");

            string code = Schema.Read(file);
            Assert.Contains("Imports ShopWeb.Domain", code);
            Assert.DoesNotContain("Namespace Shop", code);
            Assert.Contains("Public Shared Function GetWhereValue(", code);
        }

        [Fact]
        public void WritesTheWebFormsHelpersInCSharp()
        {
            string file = Schema.NewFolder() + "Functions.cs";

            // No web project name is passed here because the Web Forms output uses only the
            // project namespace.
            new FunctionsFile(file, "Shop", Language.CSharp, ApplicationType.ASPNET45);

            string code = Schema.Read(file);
            Assert.Contains("namespace Shop", code);
            Assert.Contains("public static void ShowModalError(", code);
            Assert.DoesNotContain("GetWhereValue", code);
        }
    }
}
