/*
 * Checks that FieldsBaseVB writes OrdersFieldsBase.vb with a private field and a property per
 * column, a nullable Date for OrderDate, and an extra FreightTotal property for the money column.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class FieldsBaseVBTests
    {
        [Fact]
        public void WritesAFieldAndPropertyPerColumnWithATotalForMoney()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryFieldsBase);

            new FieldsBaseVB(schema.Orders, path, "ShopWeb");

            string code = Schema.Read(path + MyConstants.DirectoryFieldsBase + "OrdersFieldsBase.vb");
            Assert.Contains("Namespace Fields.Base", code);
            Assert.Contains("Public Class OrdersFieldsBase", code);
            Assert.Contains("Private _orderDate As Date?", code);
            Assert.Contains("Public Property ShipName() As String", code);
            Assert.Contains("Public Property FreightTotal() As Decimal", code);
        }
    }
}
