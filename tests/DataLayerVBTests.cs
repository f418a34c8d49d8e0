/*
 * Checks the VB data-layer generator. One test reads back OrdersDataLayer.vb and checks its
 * import, namespace and base class. The other generates twice into the same folder to show the
 * first output survives.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DataLayerVBTests
    {
        [Fact]
        public void WritesTheDataLayerThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryDataLayer);

            new DataLayerVB(schema.Orders, "Shop", path);

            string code = Schema.Read(path + MyConstants.DirectoryDataLayer + "OrdersDataLayer.vb");
            Assert.Contains("Imports Shop.DataLayer.Base", code);
            Assert.Contains("Namespace Shop.DataLayer", code);
            Assert.Contains("Public Class OrdersDataLayer", code);
            Assert.Contains("Inherits OrdersDataLayerBase", code);
        }

        [Fact]
        public void KeepsAnExistingDataLayer()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryDataLayer);
            new DataLayerVB(schema.Orders, "Shop", path);

            // The second call passes MVC 5 and a web project name. Because the file already
            // exists, the asserts expect the first output's namespace and no "ShopWeb" anywhere.
            new DataLayerVB(schema.Orders, "Shop", path, ApplicationType.ASPNETMVC5, "ShopWeb");

            string code = Schema.Read(path + MyConstants.DirectoryDataLayer + "OrdersDataLayer.vb");
            Assert.Contains("Namespace Shop.DataLayer", code);
            Assert.DoesNotContain("ShopWeb", code);
        }
    }
}
