/*
 * Checks the VB counterpart of the WinForms details generator. FormDetailsOrders.vb takes the key
 * in Sub New, loads the record and fills its text boxes. The designer declares the boxes and the
 * close button with WithEvents, and the resx must carry its version header.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DetailsWinFormVBTests
    {
        [Fact]
        public void WritesAReadOnlyFormThatFillsItsTextBoxesByKey()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormDetails);

            new DetailsWinFormVB(schema.Orders, schema.Selected, path, "FormDetails", "Shop");

            string file = path + MyConstants.DirectoryWinFormDetails + "FormDetailsOrders";
            string code = Schema.Read(file + ".vb");
            Assert.Contains("Sub New(orderID As Integer)", code);
            Assert.Contains("Dim objOrders As Shop.BusinessObject.Orders = Shop.BusinessObject.Orders.SelectByPrimaryKey(_orderID)", code);
            Assert.Contains("TxtShipName.Text = objOrders.ShipName", code);
            Assert.Contains("TxtCustomerID.Text = objOrders.CustomerID.ToString()", code);
            // VB wires the button with a Handles clause in the code file, which requires BtnClose
            // to be declared WithEvents in the designer, as asserted below.
            Assert.Contains("Handles BtnClose.Click", code);

            string designer = Schema.Read(file + ".Designer.vb");
            foreach (string control in new[] { "TxtOrderID", "TxtCustomerID", "TxtOrderDate", "TxtFreight", "TxtShipName" })
                Assert.Contains("Friend WithEvents " + control + " As System.Windows.Forms.TextBox", designer);
            Assert.Contains("Public WithEvents BtnClose As System.Windows.Forms.Button", designer);
            Assert.Contains("Me.Text = \"Orders Details\"", designer);

            Assert.Contains("<resheader name=\"version\">", Schema.Read(file + ".resx"));
        }
    }
}
