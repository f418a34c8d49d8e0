/*
 * Checks the VB API controller generator. The generated controller inherits the table's base
 * controller, and an existing file is left untouched.
 */
using System.IO;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ApiControllerVBTests
    {
        [Fact]
        public void WritesTheApiControllerThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryApiController);

            new ApiControllerVB(schema.Orders, path, "ShopWeb");

            string code = Schema.Read(path + MyConstants.DirectoryApiController + "OrdersApiController.vb");
            Assert.Contains("Imports ShopWeb.ApiControllers.Base", code);
            Assert.Contains("Public Class OrdersApiController", code);
            Assert.Contains("Inherits OrdersApiControllerBase", code);
        }

        [Fact]
        public void KeepsAnExistingController()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryApiController);
            string file = path + MyConstants.DirectoryApiController + "OrdersApiController.vb";
            // The built path uses backslashes. They are changed to forward slashes only for this
            // direct write, and the generator and Schema.Read take the original path.
            File.WriteAllText(file.Replace('\\', '/'), "edited");

            new ApiControllerVB(schema.Orders, path, "ShopWeb");

            // The pre-written content survives, so the generator does not overwrite an existing
            // controller.
            Assert.Equal("edited", Schema.Read(file));
        }
    }
}
