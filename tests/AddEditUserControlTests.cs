/*
 * Checks the C# generator for WinForms add/edit user controls. Each test builds the sample Schema
 * in C#, runs the AddEditUserControl constructor into a fresh folder, and reads back the .cs,
 * .Designer.cs and .resx files it wrote. It then checks those files for exact code fragments. File
 * names are built from the returned folder, the content-type subfolder and the control name, so a
 * change to the generator's naming breaks every read here.
 */
using System;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class AddEditUserControlTests
    {
        /// <summary>
        /// Returns the output path without an extension, so each test adds ".cs", ".Designer.cs" or
        /// ".resx" itself.
        /// </summary>
        private static string Generate(AppendAddEditRecordContentType contentType, string folder, string name)
        {
            Schema schema = new Schema(Language.CSharp);
            string path = Schema.NewFolder(folder);
            // The constructor writes the files as a side effect, so the instance is discarded.
            new AddEditUserControl(schema.Orders, schema.Selected, path, "Shop", contentType);
            return path + folder + name;
        }

        [Fact]
        public void WritesTheControlWithAComboBoxForTheCustomerForeignKey()
        {
            // Content type None gives the bound control, whose name is "AddEdit" plus the table
            // name.
            string file = Generate(AppendAddEditRecordContentType.None, MyConstants.DirectoryWinFormUserControl, "AddEditOrders");

            string code = Schema.Read(file + ".cs");
            Assert.Contains("public partial class AddEditOrders : UserControl", code);
            Assert.Contains("internal void GetOrdersToEdit()", code);
            // CustomerID is a foreign key to Customers, so it appears as a combo box. Both loading
            // and saving go through its SelectedValue.
            Assert.Contains("DdlCustomerID.SelectedValue = objOrders.CustomerID.Value.ToString();", code);
            Assert.Contains("objOrders.CustomerID = Convert.ToInt32(DdlCustomerID.SelectedValue);", code);
            // Freight comes from a masked text box as a string and is converted to decimal on
            // save.
            Assert.Contains("objOrders.Freight = Convert.ToDecimal(mtbFreightString);", code);

            // every control the code reads is declared in the designer, with the handlers it wires
            string designer = Schema.Read(file + ".Designer.cs");
            Assert.Contains("internal System.Windows.Forms.TextBox TxtOrderID;", designer);
            Assert.Contains("internal System.Windows.Forms.ComboBox DdlCustomerID;", designer);
            Assert.Contains("internal System.Windows.Forms.DateTimePicker TxtOrderDate;", designer);
            Assert.Contains("internal System.Windows.Forms.MaskedTextBox TxtFreight;", designer);
            Assert.Contains("this.TxtFreight.Mask = \"CCCCCCCCCCCCCCCCCC\";", designer);
            Assert.Contains("this.LblOrderIDAsterisk.Name = \"LblOrderIDAsterisk\";", designer);
            Assert.Contains("this.TxtOrderDate.ValueChanged += new System.EventHandler(this.TxtOrderDate_ValueChanged);", designer);
            Assert.Contains("this.Load += new System.EventHandler(this.AddEditOrders_Load);", designer);

            Assert.Contains("<resheader name=\"resmimetype\">", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void UnboundControlKeepsTheLayoutButLeavesTheDataCodeToTheUser()
        {
            // The unbound variant goes to its own folder, and its control name gains the "Unbound"
            // prefix.
            string file = Generate(AppendAddEditRecordContentType.Unbound, MyConstants.DirectoryWinFormUnboundUserControl, "UnboundAddEditOrders");

            string code = Schema.Read(file + ".cs");
            Assert.Contains("public partial class UnboundAddEditOrders : UserControl", code);
            Assert.Contains("// place your code here", code);
            // No select-by-key call may appear, because the data code is left to the user.
            Assert.DoesNotContain("SelectByPrimaryKey", code);
            Assert.Contains("internal System.Windows.Forms.ComboBox DdlCustomerID;", Schema.Read(file + ".Designer.cs"));
            Assert.Contains("<resheader name=\"writer\">", Schema.Read(file + ".resx"));
        }

        [Fact]
        public void AUserEnteredKeyIsSavedOnAddAndAFailedSaveKeepsTheFormOpen()
        {
            Schema schema = new Schema(Language.CSharp);
            // With identity off, the user types the CustomerID key, so the add path must copy it
            // from the text box.
            schema.Customers.Columns[0].IsIdentity = false;
            string path = Schema.NewFolder(MyConstants.DirectoryWinFormUserControl);

            new AddEditUserControl(schema.Customers, schema.Selected, path, "Shop", AppendAddEditRecordContentType.None);

            string code = Schema.Read(path + MyConstants.DirectoryWinFormUserControl + "AddEditCustomers.cs");
            // The expected text includes a newline and sixteen spaces of indentation, so any
            // change to the generator's whitespace fails this check.
            Assert.Contains("objCustomers = new Shop.BusinessObject.Customers();" + Environment.NewLine + "                objCustomers.CustomerID = Convert.ToInt32(TxtCustomerID.Text);", code);
            Assert.Contains("if (AddOrUpdateCustomers())", code);
            // Only the text after the catch is searched, so the match must be the catch's own
            // return. If no catch were written, IndexOf would give -1 and Substring would throw.
            Assert.Contains("return false;", code.Substring(code.IndexOf("catch (Exception ex)")));
        }
    }
}
