/*
 * Checks the VB controller generator: ControllerVB writes CustomersController.vb under the
 * controller folder, and the second test shows that a file already at that path is left as it was.
 * Each test builds its own Schema and folder.
 */
using System.IO;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ControllerVBTests
    {
        [Fact]
        public void WritesTheControllerThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryController);

            // The web project name is passed with spaces around it, yet the Imports line is
            // expected to read "ShopWeb" with none, so this pins that the name is trimmed.
            new ControllerVB(schema.Customers, path, " ShopWeb ");

            string code = Schema.Read(path + MyConstants.DirectoryController + "CustomersController.vb");
            Assert.Contains("Imports ShopWeb.Controllers.Base", code);
            Assert.Contains("Public Class CustomersController", code);
            Assert.Contains("Inherits CustomersControllerBase", code);
        }

        [Fact]
        public void KeepsAnExistingController()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryController);
            string file = path + MyConstants.DirectoryController + "CustomersController.vb";
            // The built path uses backslashes, so they are turned into forward slashes to let
            // File.WriteAllText create the file where '\' is not a separator.
            File.WriteAllText(file.Replace('\\', '/'), "edited");

            new ControllerVB(schema.Customers, path, "ShopWeb");

            // The text must still be "edited", which shows the generator skipped the write instead
            // of replacing the file.
            Assert.Equal("edited", Schema.Read(file));
        }
    }
}
