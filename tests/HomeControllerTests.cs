/*
 * Checks that the HomeController generator writes its file into the given folder in the chosen
 * language. The C# file carries the full ShopWeb.Controllers namespace. The VB file declares only
 * Controllers, leaves the project name out and inherits the MVC Controller.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class HomeControllerTests
    {
        [Fact]
        public void WritesTheCSharpHomeController()
        {
            string path = Schema.NewFolder();

            // The constructor does the writing; the object itself is never kept.
            new HomeController(path, Language.CSharp, "ShopWeb");

            string code = Schema.Read(path + "HomeController.cs");
            Assert.Contains("namespace ShopWeb.Controllers", code);
            Assert.Contains("public class HomeController : Controller", code);
        }

        [Fact]
        public void WritesAVbFileWhoseNamespaceTheRootNamespacePrefixes()
        {
            string path = Schema.NewFolder();

            new HomeController(path, Language.VB, "ShopWeb");

            string code = Schema.Read(path + "HomeController.vb");
            Assert.Contains("Namespace Controllers", code);
            Assert.DoesNotContain("ShopWeb", code);
            Assert.Contains("Inherits System.Web.Mvc.Controller", code);
        }
    }
}
