/*
 * Checks the grouping page generator for Customers. For each table that references Customers, here
 * Orders, it writes a GroupingOrdersByCustomers page whose header shows the customer and its order
 * count. The code-behind loads the child rows by the key held in a hidden field. The C# test
 * checks the markup and every Orders column, while the VB test checks that the child select
 * converts the hidden value instead of casting it.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class GridViewAccordionTests
    {
        [Fact]
        public void WritesOnePagePerReferencingTable()
        {
            Schema schema = new Schema(Language.CSharp);
            string folder = Schema.NewFolder().TrimEnd('\\');

            new GridViewAccordion(GridViewStyle.Classic, schema.Customers, schema.Selected, schema.ForeignKeys, ".cs", "Shop", Language.CSharp, "C#", folder,
                                  AddEditTests.Prefixes(), false, ApplicationType.ASPNET45);

            string page = Schema.Read(folder + "\\GroupingOrdersByCustomers.aspx");
            string code = Schema.Read(folder + "\\GroupingOrdersByCustomers.aspx.cs");
            // The hidden field keeps each customer's key in its group so the code-behind can
            // select that customer's orders.
            Assert.Contains("<asp:HiddenField ID=\"HfCustomerID\" Value=\"<%#: Item.CustomerID %>\"", page);
            // The count in brackets comes from the Orders collection attached to each customer
            // item.
            Assert.Contains("Company Name: <%#: Item.CompanyName %> (<%#: Item.OrdersCollection.Value.Count %>)", page);
            // The [Control] attribute makes Web Forms model binding fill this argument from the
            // HfCustomerID control's value.
            Assert.Contains("GetGridData([Control]int? HfCustomerID)", code);
            Assert.Contains("return Shop.BusinessObject.Orders.SelectOrdersCollectionByCustomerID((int)HfCustomerID.Value);", code);

            foreach (Column column in schema.Orders.Columns)
                Assert.Contains(column.GridViewColumnFieldNoSortNoHyperLink, page);
        }

        [Fact]
        public void VBSelectsTheChildRowsByTheReferencingColumn()
        {
            Schema schema = new Schema();
            string folder = Schema.NewFolder().TrimEnd('\\');

            new GridViewAccordion(GridViewStyle.Classic, schema.Customers, schema.Selected, schema.ForeignKeys, ".vb", "Shop", Language.VB, "VB", folder,
                                  AddEditTests.Prefixes(), false, ApplicationType.ASPNET45);

            // VB converts the hidden value with Convert.ToInt32 where C# casts the nullable value
            // to int.
            Assert.Contains("Return Shop.BusinessObject.Orders.SelectOrdersCollectionByCustomerID(Convert.ToInt32(HfCustomerID.Value))",
                            Schema.Read(folder + "\\GroupingOrdersByCustomers.aspx.vb"));
        }
    }
}
