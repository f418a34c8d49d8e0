/*
 * Checks that the VB business object for Orders is written as a class that inherits OrdersBase.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class BusinessObjectVBTests
    {
        [Fact]
        public void WritesTheBusinessObjectThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryBusinessObject);

            new BusinessObjectVB(schema.Orders, "Shop", path);

            string code = Schema.Read(path + MyConstants.DirectoryBusinessObject + "Orders.vb");
            Assert.Contains("Public Class Orders", code);
            Assert.Contains("Inherits OrdersBase", code);
        }
    }
}
