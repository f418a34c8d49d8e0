/*
 * Checks the C# generator for the WinForms host forms that embed an add/edit user control. Each
 * test builds the sample Schema, runs AddOrEditWinForm for Orders in Add, Update or Unbound mode,
 * and reads the FormOrders files it writes. The tests cover the mode-specific load code: the key
 * placeholder for Add, the key constructor for Update, and the empty handler for Unbound. They
 * also check that combo boxes are filled for each foreign key and that the .resx headers parse as
 * XML.
 */
using System.Xml;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class AddOrEditWinFormTests
    {
        /// <summary>
        /// Writes FormOrders for the given mode into a fresh folder and returns its path without an
        /// extension.
        /// </summary>
        private static string Generate(AddOrUpdateType type, string folder)
        {
            Schema schema = new Schema(Language.CSharp);
            string path = Schema.NewFolder(folder);
            // "Form" becomes the prefix of the form name and "Shop" the namespace of the embedded
            // control, as the expected "FormOrders" and "Shop.AddEditOrders" show.
            new AddOrEditWinForm(schema.Orders, schema.Selected, path, "Form", "Shop", type);
            return path + folder + "FormOrders";
        }

        [Fact]
        public void AddFormFillsTheCustomerComboBoxAndWritesDesignerAndResx()
        {
            string file = Generate(AddOrUpdateType.Add, MyConstants.DirectoryWinFormAdd);

            string code = Schema.Read(file + ".cs");
            Assert.Contains("public partial class FormOrders : Form", code);
            Assert.Contains("objAddEditOrders.Operation = Domain.CrudOperation.Add;", code);
            // The identity key cannot be typed on add, so its text box shows a placeholder
            // instead.
            Assert.Contains("objAddEditOrders.TxtOrderID.Text = \"** Automatically Generated **\";", code);
            // The customer combo is filled from Customers' drop-down list data and shows
            // CompanyName.
            Assert.Contains("CustomersCollection objCustomersCol = Shop.BusinessObject.Customers.SelectCustomersDropDownListData();", code);
            Assert.Contains("objAddEditOrders.DdlCustomerID.DisplayMember = \"CompanyName\";", code);

            string designer = Schema.Read(file + ".Designer.cs");
            Assert.Contains("this.objAddEditOrders = new Shop.AddEditOrders();", designer);
            Assert.Contains("this.objAddEditOrders.Load += new System.EventHandler(this.objAddEditOrders_Load);", designer);
            Assert.Contains("private AddEditOrders objAddEditOrders;", designer);
            Assert.Contains("this.Text = \"Add New Orders\";", designer);

            // Loading the resx with XmlDocument also proves that it is well-formed XML before its
            // headers are queried by XPath.
            XmlDocument resx = new XmlDocument();
            resx.LoadXml(Schema.Read(file + ".resx"));
            Assert.Equal("text/microsoft-resx", resx.SelectSingleNode("/root/resheader[@name='resmimetype']/value").InnerText);
            Assert.Equal("2.0", resx.SelectSingleNode("/root/resheader[@name='version']/value").InnerText);
            Assert.StartsWith("System.Resources.ResXResourceReader, System.Windows.Forms", resx.SelectSingleNode("/root/resheader[@name='reader']/value").InnerText);
            Assert.StartsWith("System.Resources.ResXResourceWriter, System.Windows.Forms", resx.SelectSingleNode("/root/resheader[@name='writer']/value").InnerText);
        }

        [Fact]
        public void UpdateFormTakesTheKeyAndLoadsTheRecordAfterTheLists()
        {
            string code = Schema.Read(Generate(AddOrUpdateType.Update, MyConstants.DirectoryWinFormEdit) + ".cs");

            Assert.Contains("public FormOrders(int orderID)", code);
            Assert.Contains("objAddEditOrders.OrderID = _orderID;", code);
            Assert.DoesNotContain("Automatically Generated", code);
            // The combo's data source must be set before the record is loaded, so the loaded
            // CustomerID can select an existing item.
            Assert.True(code.IndexOf("DdlCustomerID.DataSource") < code.IndexOf("objAddEditOrders.GetOrdersToEdit();"));
        }

        [Fact]
        public void UnboundFormUsesTheUnboundControlWithAnEmptyLoad()
        {
            string file = Generate(AddOrUpdateType.Unbound, MyConstants.DirectoryWinFormUnbound);

            string code = Schema.Read(file + ".cs");
            Assert.Contains("private void objUnboundAddEditOrders_Load(object sender, EventArgs e)", code);
            Assert.Contains("// place your code here", code);
            // The unbound form sets no Add or Update operation on its control.
            Assert.DoesNotContain("Operation", code);
            Assert.Contains("private UnboundAddEditOrders objUnboundAddEditOrders;", Schema.Read(file + ".Designer.cs"));
            Assert.Contains("<resheader name=\"writer\">", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void AKeyChosenFromAListIsEnabledThroughTheComboBoxOfTheUserControl()
        {
            Schema schema = new Schema(Language.CSharp);
            // Making CustomerID part of the primary key means the update form has to enable its
            // combo box.
            schema.Orders.Columns[1].IsPrimaryKey = true;
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormEdit);

            new AddOrEditWinForm(schema.Orders, schema.Selected, path, "Form", "Shop", AddOrUpdateType.Update);

            Assert.Contains("objAddEditOrders.DdlCustomerID.Enabled = true;", Schema.Read(path + MyConstants.DirectoryWinFormEdit + "FormOrders.cs"));
        }

        [Fact]
        public void EachColumnReferringToTheSameTableGetsItsOwnList()
        {
            Schema schema = new Schema(Language.CSharp);
            // Adds two more columns that refer to Customers. Each one gets its own numbered
            // collection, so the lists do not share one data source.
            schema.AddCustomerReference("BillToID");
            schema.AddCustomerReference("ShipToID");
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormAdd);

            new AddOrEditWinForm(schema.Orders, schema.Selected, path, "Form", "Shop", AddOrUpdateType.Add);

            string code = Schema.Read(path + MyConstants.DirectoryWinFormAdd + "FormOrders.cs");
            Assert.Contains("objAddEditOrders.DdlBillToID.DataSource = objCustomersCol1;", code);
            Assert.Contains("objAddEditOrders.DdlShipToID.DataSource = objCustomersCol2;", code);
        }
    }
}
