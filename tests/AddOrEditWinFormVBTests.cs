/*
 * Checks the VB generator for the WinForms host forms that embed an add/edit user control. Each
 * test runs AddOrEditWinFormVB for Orders in Add, Update or Unbound mode and reads the FormOrders
 * .vb, .Designer.vb and .resx files. The cases match the C# form tests: placeholder and combo
 * setup on add, key constructor and record load on update, an empty handler for unbound, and
 * numbered lists when several columns refer to one table.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class AddOrEditWinFormVBTests
    {
        private static string Generate(AddOrUpdateType type, string folder)
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(folder);
            // Writes FormOrders for the given mode into a fresh folder and returns its path
            // without an extension.
            new AddOrEditWinFormVB(schema.Orders, schema.Selected, path, "Form", "Shop", type);
            return path + folder + "FormOrders";
        }

        [Fact]
        public void AddFormFillsTheCustomerComboBoxAndWritesDesignerAndResx()
        {
            string file = Generate(AddOrUpdateType.Add, MyConstants.DirectoryWinFormAdd);

            string code = Schema.Read(file + ".vb");
            Assert.Contains("Public Class FormOrders", code);
            // The form's own Load event, through MyBase.Load, drives all setup of the embedded
            // control.
            Assert.Contains("Private Sub objAddEditOrders_Load(sender As Object, e As EventArgs) Handles MyBase.Load", code);
            Assert.Contains("objAddEditOrders.Operation = Domain.CrudOperation.Add", code);
            Assert.Contains("objAddEditOrders.TxtOrderID.Text = \"** Automatically Generated **\"", code);
            // The combo's value is the Customers key, CustomerID, so SelectedValue holds the
            // foreign key.
            Assert.Contains("objAddEditOrders.DdlCustomerID.ValueMember = \"CustomerID\"", code);

            string designer = Schema.Read(file + ".Designer.vb");
            Assert.Contains("Partial Class FormOrders", designer);
            Assert.Contains("Friend WithEvents objAddEditOrders As Shop.AddEditOrders", designer);
            Assert.Contains("Me.Text = \"Add New Orders\"", designer);

            Assert.Contains("<value>text/microsoft-resx</value>", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void UpdateFormTakesTheKeyAndLoadsTheRecord()
        {
            string file = Generate(AddOrUpdateType.Update, MyConstants.DirectoryWinFormEdit);

            string code = Schema.Read(file + ".vb");
            // The update form receives the record key through its constructor and passes it to the
            // control before loading.
            Assert.Contains("Public Sub New(orderID As Integer)", code);
            Assert.Contains("objAddEditOrders.OrderID = _orderID", code);
            Assert.Contains("objAddEditOrders.GetOrdersToEdit()", code);
            // The window title changes with the mode, to "Update Orders" here and "Add New Orders"
            // on add.
            Assert.Contains("Me.Text = \"Update Orders\"", Schema.Read(file + ".Designer.vb"));
        }

        [Fact]
        public void UnboundFormUsesTheUnboundControlWithAnEmptyLoad()
        {
            string file = Generate(AddOrUpdateType.Unbound, MyConstants.DirectoryWinFormUnbound);

            string code = Schema.Read(file + ".vb");
            Assert.Contains("' place your code here", code);
            // The unbound form sets no operation on its control.
            Assert.DoesNotContain("Operation", code);
            Assert.Contains("Friend WithEvents objUnboundAddEditOrders As Shop.UnboundAddEditOrders", Schema.Read(file + ".Designer.vb"));
            Assert.Contains("<resheader name=\"reader\">", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void AKeyChosenFromAListIsEnabledThroughTheComboBoxOfTheUserControl()
        {
            Schema schema = new Schema();
            // When CustomerID is part of the key, the update form enables its combo box.
            schema.Orders.Columns[1].IsPrimaryKey = true;
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormEdit);

            new AddOrEditWinFormVB(schema.Orders, schema.Selected, path, "Form", "Shop", AddOrUpdateType.Update);

            Assert.Contains("objAddEditOrders.DdlCustomerID.Enabled = True", Schema.Read(path + MyConstants.DirectoryWinFormEdit + "FormOrders.vb"));
        }

        [Fact]
        public void EachColumnReferringToTheSameTableGetsItsOwnList()
        {
            Schema schema = new Schema();
            // Two extra columns refer to Customers, so two numbered collections are expected.
            schema.AddCustomerReference("BillToID");
            schema.AddCustomerReference("ShipToID");
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormAdd);

            new AddOrEditWinFormVB(schema.Orders, schema.Selected, path, "Form", "Shop", AddOrUpdateType.Add);

            string code = Schema.Read(path + MyConstants.DirectoryWinFormAdd + "FormOrders.vb");
            Assert.Contains("objAddEditOrders.DdlBillToID.DataSource = objCustomersCol1", code);
            Assert.Contains("objAddEditOrders.DdlShipToID.DataSource = objCustomersCol2", code);
        }
    }
}
