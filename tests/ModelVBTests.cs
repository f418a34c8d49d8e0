/*
 * Checks the VB model that ModelVB writes for Orders: an OrdersModel class that inherits the
 * generated OrdersModelBase and imports its base namespace from the project name, or from the
 * namespace for WebForms 4.5.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ModelVBTests
    {
        [Fact]
        public void WritesTheModelThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryModel);

            new ModelVB(schema.Orders, path, "ShopWeb", "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryModel + "OrdersModel.vb");
            Assert.Contains("Imports ShopWeb.Models.Base", code);
            Assert.Contains("Public Class OrdersModel", code);
            Assert.Contains("Inherits OrdersModelBase", code);
        }

        [Fact]
        public void UsesTheProjectNamespaceForWebForms45()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryModel);

            // ApplicationType.ASPNET45 moves both the import and the class namespace from the
            // project name ShopWeb to the namespace Shop.
            new ModelVB(schema.Orders, path, "ShopWeb", "Shop", ApplicationType.ASPNET45);

            string code = Schema.Read(path + MyConstants.DirectoryModel + "OrdersModel.vb");
            Assert.Contains("Imports Shop.Models.Base", code);
            Assert.Contains("Namespace Shop.Models", code);
        }
    }
}
