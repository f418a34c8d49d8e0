/*
 * Checks the C# WinForms details generator, which writes FormDetailsOrders as a code file, a
 * designer file and a resource file. The code file takes the key in its constructor, loads the
 * record by that key and copies each value into a text box. The designer declares read-only text
 * boxes and a close button, and the resx is checked only for a standard header.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DetailsWinFormTests
    {
        [Fact]
        public void WritesAReadOnlyFormThatFillsItsTextBoxesByKey()
        {
            Schema schema = new Schema(Language.CSharp);
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormDetails);

            new DetailsWinForm(schema.Orders, schema.Selected, path, "FormDetails", "Shop");

            string file = path + MyConstants.DirectoryWinFormDetails + "FormDetailsOrders";
            string code = Schema.Read(file + ".cs");
            Assert.Contains("public FormDetailsOrders(int orderID)", code);
            Assert.Contains("Shop.BusinessObject.Orders objOrders = Shop.BusinessObject.Orders.SelectByPrimaryKey(_orderID);", code);
            Assert.Contains("TxtOrderID.Text = objOrders.OrderID.ToString();", code);
            // Freight is copied only after a null check, while the other asserted values are
            // assigned directly.
            Assert.Contains("if(objOrders.Freight != null)", code);
            Assert.Contains("TxtCustomerID.Text = objOrders.CustomerID.ToString();", code);

            string designer = Schema.Read(file + ".Designer.cs");
            // Each listed box must be both declared and set ReadOnly, so the form shows the record
            // without letting it be edited.
            foreach (string control in new[] { "TxtOrderID", "TxtCustomerID", "TxtOrderDate", "TxtFreight", "TxtShipName" })
            {
                Assert.Contains("internal System.Windows.Forms.TextBox " + control + ";", designer);
                Assert.Contains("this." + control + ".ReadOnly = true;", designer);
            }
            Assert.Contains("this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);", designer);
            Assert.Contains("this.Text = \"Orders Details\";", designer);

            Assert.Contains("<resheader name=\"resmimetype\">", Schema.Read(file + ".resx"));
        }
    }
}
