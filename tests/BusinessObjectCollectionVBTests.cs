/*
 * Checks the VB collection class for a table. It is a List of the business object, placed in the
 * project's BusinessObject namespace by default and in a bare BusinessObject namespace in the MVC5
 * overload.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class BusinessObjectCollectionVBTests
    {
        [Fact]
        public void WritesAListOfTheBusinessObjectInTheProjectNamespace()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryBusinessObjectCollection);

            new BusinessObjectCollectionVB(schema.Orders, "Shop", path);

            string code = Schema.Read(path + MyConstants.DirectoryBusinessObjectCollection + "OrdersCollection.vb");
            Assert.Contains("Namespace Shop.BusinessObject", code);
            Assert.Contains("Public Class OrdersCollection", code);
            Assert.Contains("Inherits List(Of Orders)", code);
        }

        [Fact]
        public void RewritesTheFileWithABareNamespaceForMvc5()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryBusinessObjectCollection);
            // The file is first written with the default overload so the MVC5 call has an existing
            // file to replace.
            new BusinessObjectCollectionVB(schema.Orders, "Shop", path);

            // The MVC5 overload overwrites the same OrdersCollection.vb file.
            new BusinessObjectCollectionVB(schema.Orders, "Shop", path, ApplicationType.ASPNETMVC5, "ShopWeb");

            string code = Schema.Read(path + MyConstants.DirectoryBusinessObjectCollection + "OrdersCollection.vb");
            Assert.Contains("Namespace BusinessObject", code);
            // Nothing from the first write may remain.
            Assert.DoesNotContain("Shop.BusinessObject", code);
        }
    }
}
