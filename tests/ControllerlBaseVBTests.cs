/*
 * Checks the VB controller base that ControllerlBaseVB writes for the Orders table of the test
 * Schema. Each test builds a fresh Schema and temp folder and constructs the generator, which
 * writes its file with nothing returned. The test then reads the file back and asserts on
 * fragments of its text. The checked-view flags and the names in ViewNames choose which actions
 * are written, and Generate runs the longer overload that also takes an application type, a
 * controller base type and a Web API flag.
 */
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
            // The subfolder is created up front because the generator writes into path plus
            // DirectoryControllerBase, and the file is read back from there.
            string path = Schema.NewFolder(MyConstants.DirectoryControllerBase);
            // Only these two views are checked, and their ViewNames become the action names in the
            // asserted signatures, ListCrud and Details.
            IsCheckedView isChecked = new IsCheckedView { ListCrud = true, RecordDetails = true };
            ViewNames viewNames = new ViewNames { ListCrud = "ListCrud", RecordDetails = "Details" };

            new ControllerlBaseVB(schema.Orders, schema.Selected, "Shop", path, "Shop", false, true, isChecked, viewNames,
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus);

            string code = Schema.Read(path + MyConstants.DirectoryControllerBase + "OrdersControllerBase.vb");
            Assert.Contains("Public Class OrdersControllerBase", code);
            Assert.Contains("Public Function ListCrud(inputSubmit As String, viewModel As OrdersViewModel) As ActionResult", code);
            // The key type comes from FirstPrimaryKeySystemType, so the assertion follows whatever
            // type the integer OrderID maps to in VB instead of hard-coding it.
            Assert.Contains("Public Function Details(id As " + schema.Orders.FirstPrimaryKeySystemType + ") As ActionResult", code);
            // CustomerID is the one foreign key of Orders and refers to Customers, so one
            // drop-down data property is expected, filled from Customers.
            Assert.Contains("viewModel.CustomersDropDownListData = BusinessObject.Customers.SelectCustomersDropDownListData()", code);

            // Every Orders column, the identity key included, is expected to be copied from model
            // onto objOrders, which makes five assertions with the default schema.
            foreach (Column c in schema.Orders.Columns)
                Assert.Contains(schema.Orders.VariableObjName + "." + c.Name + " = model." + c.Name, code);
        }

        /// <summary>
        /// The first case checks only ListInline and the second only ListMasterDetailGrid; the
        /// remaining InlineData values are gathered into members as the signatures each case
        /// expects.
        /// </summary>
        [Theory]
        [InlineData(false, "Private Function GetViewModel()", "Private Sub AddEditOrders(", "Public Function GridData(", "Public Function Delete(")]
        [InlineData(true, "Public Function GridDataWithFilters(", "Private Function GetFilteredData(", "Public Function GridData(", "Public Function ListMasterDetailGridCustomerID(")]
        public void AListViewAloneGetsTheActionsItsViewCalls(bool isMasterDetail, params string[] members)
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryControllerBase);
            // The two flags are opposite, so exactly one list view is checked in each case.
            IsCheckedView isChecked = new IsCheckedView { ListInline = !isMasterDetail, ListMasterDetailGrid = isMasterDetail };
            ViewNames viewNames = new ViewNames { ListInline = "ListInline", ListMasterDetailGrid = "ListMasterDetailGrid" };

            new ControllerlBaseVB(schema.Orders, schema.Selected, "Shop", path, "Shop", false, true, isChecked, viewNames,
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus);

            string code = Schema.Read(path + MyConstants.DirectoryControllerBase + "OrdersControllerBase.vb");

            foreach (string member in members)
                Assert.Contains(member, code);
        }

        /// <summary>
        /// Runs the overload with an application type and ControllerBaseType.ControllerBase, then
        /// returns the text of OrdersControllerBase.vb from the new folder.
        /// </summary>
        private static string Generate(Schema schema, IsCheckedView isChecked, ViewNames viewNames, ApplicationType appType, bool isUseWebApi = false)
        {
            string path = Schema.NewFolder(MyConstants.DirectoryControllerBase);
            new ControllerlBaseVB(schema.Orders, schema.Selected, "Shop", path, "Shop", false, true, isChecked, viewNames,
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus, appType, ControllerBaseType.ControllerBase, isUseWebApi);
            return Schema.Read(path + MyConstants.DirectoryControllerBase + "OrdersControllerBase.vb");
        }

        [Fact]
        public void TheWebApiCallJoinsTheKeyToItsUrlAsText()
        {
            // VB's + would read the URL as a number to add the integer key to
            string code = Generate(new Schema(), new IsCheckedView(), new ViewNames(), ApplicationType.ASPNETMVC5, true);
            // The call is expected even with IsCheckedView and ViewNames left empty, and orderID
            // is the Orders key in camel case.
            Assert.Contains("client.GetAsync(\"api/OrdersApi/SelectByPrimaryKey/\" & orderID)", code);
        }

        [Fact]
        public void EachReferenceToTheSameTableIsReadThroughItsOwnProperty()
        {
            Schema schema = new Schema();
            // Orders now has two nullable references to Customers, CustomerID and BillToID.
            schema.AddCustomerReference("BillToID");

            string code = Generate(schema, new IsCheckedView { ListGroupedBy = true }, new ViewNames { ListGroupedBy = "ListGroupedBy" }, ApplicationType.ASPNETMVC5);
            // The second reference reads through Customers1, so both references to Customers keep
            // a property of their own. A key of Nothing yields an empty string, and otherwise
            // CompanyName, the first nvarchar column of Customers that is not a key.
            Assert.Contains("If(objOrders.CustomerID Is Nothing, \"\", objOrders.Customers.Value.CompanyName)", code);
            Assert.Contains("If(objOrders.BillToID Is Nothing, \"\", objOrders.Customers1.Value.CompanyName)", code);
        }

        [Fact]
        public void AnOlderMvcSearchFiltersTheWholeCollectionItsGridDataPages()
        {
            // ApplicationType.ASPNETMVC, not ASPNETMVC5, is the case that has the search filter
            // the whole collection.
            string code = Generate(new Schema(), new IsCheckedView { ListSearch = true }, new ViewNames { ListSearch = "ListSearch" }, ApplicationType.ASPNETMVC);
            Assert.Contains("= GetFilteredData(sidx, sord, filters)", code);
            Assert.Contains("Private Function GetFilteredData(sidx As String, sord As String, filters As String) As OrdersCollection", code);
            // One argument per Orders column in column order, camel cased, followed by the sort
            // expression built from sidx and sord.
            Assert.Contains("Return Orders.SelectAllDynamicWhere(orderID, customerID, orderDate, freight, shipName, sidx + \" \" + sord)", code);
        }

        [Fact]
        public void TheApiBaseFromTablesWritesTheMethodsItsActionsCall()
        {
            // ControllerlBaseVB hands its DatabaseObjectToGenerateFrom on to BusinessObjectBaseVB,
            // which names generation from tables TableView where the controller names it Table;
            // the search action is written without the search view, so its filter is too.
            Schema schema = new Schema();
            // The API controller base writes into the DirectoryApiControllerBase subfolder, so
            // that folder is the one created.
            string path = Schema.NewFolder(MyConstants.DirectoryApiControllerBase);

            new ControllerlBaseVB(schema.Orders, schema.Selected, "Shop", path, "Shop", false, true, new IsCheckedView(), new ViewNames(),
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNETMVC5, ControllerBaseType.ApiControllerBase);

            string code = Schema.Read(path + MyConstants.DirectoryApiControllerBase + "OrdersApiControllerBase.vb");
            Assert.Contains("Function SelectByPrimaryKey(", code);
            // With no view checked, the filtered search call is still expected, with totalRecords
            // passed as well.
            Assert.Contains("GetFilteredData(sidx, sord, filters, totalRecords", code);
            Assert.Contains("Private Function GetFilteredData(", code);
        }
    }
}
