/*
 * Checks the VB generator for WinForms add/edit user controls. Each test builds the sample Schema
 * with its parameterless constructor and runs AddEditUserControlVB into a fresh folder. It then
 * reads back the .vb, .Designer.vb and .resx files and checks for exact fragments. These cases
 * mirror the C# tests, but events here are wired with Handles clauses and WithEvents fields.
 */
using System;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class AddEditUserControlVBTests
    {
        /// <summary>
        /// Returns the output path without an extension, so callers add ".vb", ".Designer.vb" or
        /// ".resx".
        /// </summary>
        private static string Generate(AppendAddEditRecordContentType contentType, string folder, string name)
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(folder);
            new AddEditUserControlVB(schema.Orders, schema.Selected, path, "Shop", contentType);
            return path + folder + name;
        }

        [Fact]
        public void WritesTheControlWithAComboBoxForTheCustomerForeignKey()
        {
            string file = Generate(AppendAddEditRecordContentType.None, MyConstants.DirectoryWinFormUserControl, "AddEditOrders");

            string code = Schema.Read(file + ".vb");
            Assert.Contains("Public Class AddEditOrders", code);
            Assert.Contains("Friend Sub GetOrdersToEdit()", code);
            Assert.Contains("objOrders.CustomerID = Convert.ToInt32(DdlCustomerID.SelectedValue)", code);
            // In VB the handlers attach through Handles clauses in the code file, not through
            // designer lines.
            Assert.Contains("Handles TxtOrderDate.ValueChanged", code);
            Assert.Contains("Handles BtnSave.Click", code);

            string designer = Schema.Read(file + ".Designer.vb");
            Assert.Contains("Friend WithEvents DdlCustomerID As System.Windows.Forms.ComboBox", designer);
            Assert.Contains("Friend WithEvents TxtOrderDate As System.Windows.Forms.DateTimePicker", designer);
            Assert.Contains("Friend WithEvents TxtFreight As System.Windows.Forms.MaskedTextBox", designer);
            Assert.Contains("Me.LblOrderIDAsterisk.Name = \"LblOrderIDAsterisk\"", designer);
            // The save button is the one control the designer declares Public rather than Friend.
            Assert.Contains("Public WithEvents BtnSave As System.Windows.Forms.Button", designer);

            Assert.Contains("<value>2.0</value>", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void UnboundControlKeepsTheLayoutButLeavesTheDataCodeToTheUser()
        {
            // Unbound output uses its own folder and the "Unbound" name prefix, and it leaves a
            // placeholder comment instead of data code.
            string file = Generate(AppendAddEditRecordContentType.Unbound, MyConstants.DirectoryWinFormUnboundUserControl, "UnboundAddEditOrders");

            string code = Schema.Read(file + ".vb");
            Assert.Contains("Public Class UnboundAddEditOrders", code);
            Assert.Contains("' place your code here", code);
            Assert.DoesNotContain("SelectByPrimaryKey", code);
            Assert.Contains("Friend WithEvents DdlCustomerID As System.Windows.Forms.ComboBox", Schema.Read(file + ".Designer.vb"));
            Assert.Contains("<resheader name=\"writer\">", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void AUserEnteredKeyIsSavedOnAddAndAFailedSaveKeepsTheFormOpen()
        {
            Schema schema = new Schema();
            // Turning off identity makes CustomerID a key the user enters, which the add branch
            // must assign from TxtCustomerID.
            schema.Customers.Columns[0].IsIdentity = false;
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormUserControl);

            new AddEditUserControlVB(schema.Customers, schema.Selected, path, "Shop", AppendAddEditRecordContentType.None);

            string code = Schema.Read(path + MyConstants.DirectoryWinFormUserControl + "AddEditCustomers.vb");
            // The exact newline and sixteen-space indent are part of the expected text.
            Assert.Contains("objCustomers = New Shop.BusinessObject.Customers()" + Environment.NewLine + "                objCustomers.CustomerID = Convert.ToInt32(TxtCustomerID.Text)", code);
            Assert.Contains("Public Property Operation() As CrudOperation", code);
            Assert.Contains("If AddOrUpdateCustomers() Then", code);
            // The search starts at the Catch block, so the Return False must follow it. A missing
            // Catch makes Substring throw.
            Assert.Contains("Return False", code.Substring(code.IndexOf("Catch ex As Exception")));
        }
    }
}
