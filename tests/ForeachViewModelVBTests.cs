/*
 * Checks that ForeachViewModelVB writes CustomersForeachViewModel.vb inheriting its base class,
 * and that generation leaves an existing file with that name as it was.
 */
using System.IO;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ForeachViewModelVBTests
    {
        [Fact]
        public void WritesTheViewModelThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryViewModel);

            new ForeachViewModelVB(schema.Customers, path, "ShopWeb");

            string code = Schema.Read(path + MyConstants.DirectoryViewModel + "CustomersForeachViewModel.vb");
            Assert.Contains("Imports ShopWeb.ViewModels.Base", code);
            Assert.Contains("Public Class CustomersForeachViewModel", code);
            Assert.Contains("Inherits CustomersForeachViewModelBase", code);
        }

        [Fact]
        public void KeepsAnExistingViewModel()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryViewModel);
            string file = path + MyConstants.DirectoryViewModel + "CustomersForeachViewModel.vb";
            // Known text is written first so the assert can tell a skipped write from a rewrite.
            // Forward slashes let File.WriteAllText create the file where '\' is not a separator.
            File.WriteAllText(file.Replace('\\', '/'), "edited");

            new ForeachViewModelVB(schema.Customers, path, "ShopWeb");

            Assert.Equal("edited", Schema.Read(file));
        }
    }
}
