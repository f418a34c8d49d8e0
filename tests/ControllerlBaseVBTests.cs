using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ControllerlBaseVBTests
    {
        [Fact]
        public void WritesTheActionsTheCheckedViewsPostToWithTheirDropDownData()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryControllerBase);
            IsCheckedView isChecked = new IsCheckedView { ListCrud = true, RecordDetails = true };
            ViewNames viewNames = new ViewNames { ListCrud = "ListCrud", RecordDetails = "Details" };

            new ControllerlBaseVB(schema.Orders, schema.Selected, "Shop", path, "Shop", false, true, isChecked, viewNames,
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus);

            string code = Schema.Read(path + MyConstants.DirectoryControllerBase + "OrdersControllerBase.vb");
            Assert.Contains("Public Class OrdersControllerBase", code);
            Assert.Contains("Public Function ListCrud(inputSubmit As String, viewModel As OrdersViewModel) As ActionResult", code);
            Assert.Contains("Public Function Details(id As " + schema.Orders.FirstPrimaryKeySystemType + ") As ActionResult", code);
            Assert.Contains("viewModel.CustomersDropDownListData = BusinessObject.Customers.SelectCustomersDropDownListData()", code);

            foreach (Column c in schema.Orders.Columns)
                Assert.Contains(schema.Orders.VariableObjName + "." + c.Name + " = model." + c.Name, code);
        }
            [Fact]
        public void ApiControllerBaseFromTablesGetsTheBusinessObjectMethods()
        {
            // ControllerlBaseVB hands its DatabaseObjectToGenerateFrom on to BusinessObjectBaseVB,
            // which names generation from tables TableView where the controller names it Table.
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryApiControllerBase);

            new ControllerlBaseVB(schema.Orders, schema.Selected, "Shop", path, "Shop", false, true, new IsCheckedView(), new ViewNames(),
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNETMVC5, ControllerBaseType.ApiControllerBase);

            string code = Schema.Read(path + MyConstants.DirectoryApiControllerBase + "OrdersApiControllerBase.vb");
            Assert.Contains("Function SelectByPrimaryKey(", code);
        }
    }
}
