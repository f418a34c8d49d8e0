/*
 * Checks the Web Forms pages that GridView writes. Each test constructs GridView for a table of
 * the test Schema in a new temp folder, finds the .aspx it wrote, and asserts on fragments of the
 * markup and of the code-behind, whose path is the page path plus the language extension. Write
 * does this for tests that need only the page and its code-behind, while the other tests call
 * GridView directly so they can change the schema or the flag before the prefixes. Folder paths
 * lose their trailing backslash and have their backslashes turned into forward slashes before
 * files are listed.
 */
using System.IO;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class GridViewTests
    {
        [Fact]
        public void AddEditGridHoldsTheFormItsCodeBehindSaves()
        {
            Schema schema = new Schema(Language.CSharp);
            // GridView is given the folder without the backslash that NewFolder appends.
            string folder = Schema.NewFolder().TrimEnd('\\');

            new GridView(GridViewType.AddEdit, GridViewStyle.Classic, schema.Orders, schema.Selected, schema.ForeignKeys, ".cs", "Shop", Language.CSharp, "C#",
                         folder, false, AddEditTests.Prefixes(), ApplicationVersion.Professional, false);

            // AddEdit is expected to write exactly one page.
            string[] pages = Directory.GetFiles(folder.Replace('\\', '/'), "*.aspx");
            Assert.Single(pages);
            string page = File.ReadAllText(pages[0]);
            // The code-behind is the page path with ".cs", the extension passed to GridView.
            string code = File.ReadAllText(pages[0] + ".cs");

            Assert.Contains("<div id=\"divAddEditRecord\"", page);
            // The hidden field holds the OrderID key, and the page script reaches it through its
            // ClientID.
            Assert.Contains("<asp:HiddenField ID=\"HfldOrderID\" runat=\"server\" />", page);
            Assert.Contains("$(\"#<%=HfldOrderID.ClientID %>\")", page);
            // The CustomerID foreign key becomes a drop-down bound to an ObjectDataSource of
            // Customers drop-down data.
            Assert.Contains("DataSourceID=\"OdsCustomersDropDownListData\"", page);
            Assert.Contains("<asp:ObjectDataSource ID=\"OdsCustomersDropDownListData\"", page);
            Assert.Contains("OnClick=\"BtnAddRecord_Click\"", page);
            Assert.Contains("protected void BtnAddRecord_Click", code);
            Assert.Contains("protected void BtnUpdateRecord_Click", code);
            Assert.Contains("GridView1.DataBind();", code);

            // no required validator on the key: the page script disables its box when editing
            Assert.DoesNotContain("RfvOrderID", page);
        }

        /// <summary>Runs GridView on a table and returns its only page and code-behind.</summary>
        private static string[] Write(GridViewType type, Language language, ApplicationType appType, bool orders = true)
        {
            Schema schema = new Schema(language);
            string folder = Schema.NewFolder().TrimEnd('\\');
            // The extension picks both the code-behind file GridView writes and the one read back.
            string extension = language == Language.CSharp ? ".cs" : ".vb";
            // When orders is false the page is generated for Customers instead.
            new GridView(type, GridViewStyle.Classic, orders ? schema.Orders : schema.Customers, schema.Selected, schema.ForeignKeys, extension, "Shop", language,
                         language == Language.CSharp ? "C#" : "VB", folder, false, AddEditTests.Prefixes(), ApplicationVersion.Professional, false, appType);
            // Takes the first page found, since these grid types are expected to write one.
            string page = Directory.GetFiles(folder.Replace('\\', '/'), "*.aspx")[0];
            // Returns the markup first and the code-behind second.
            return new[] { File.ReadAllText(page), File.ReadAllText(page + extension) };
        }

        [Fact]
        public void ModelBoundGridGetsTheSelectAndDeleteMethodsItNames()
        {
            // With ASPNET45 the grid names model-binding methods in its code-behind, while with
            // ASPNET in VB, below, it handles the ObjectDataSource Deleted event instead.
            string[] cs = Write(GridViewType.Create_Read_Update_Delete_Single_Table, Language.CSharp, ApplicationType.ASPNET45);
            Assert.Contains("SelectMethod=\"GetGridData\" DeleteMethod=\"DeleteGridItem\"", cs[0]);
            // The collection type is qualified as namespace Shop, then BusinessObject, then Orders
            // plus Collection.
            Assert.Contains("public Shop.BusinessObject.OrdersCollection GetGridData(int maximumRows", cs[1]);
            Assert.Contains("public void DeleteGridItem(int orderID)", cs[1]);

            string[] vb = Write(GridViewType.Create_Read_Update_Delete_Single_Table, Language.VB, ApplicationType.ASPNET);
            Assert.Contains("ondeleted=\"ObjectDataSource1_Deleted\"", vb[0]);
            Assert.Contains("Protected Sub ObjectDataSource1_Deleted(", vb[1]);
        }

        [Fact]
        public void TotalsSumIntoTheFieldsTheyDeclare()
        {
            string cs = Write(GridViewType.Totals, Language.CSharp, ApplicationType.ASPNET45)[1];
            // Freight is the money column of Orders, and since it is nullable its value is read
            // through .Value.
            Assert.Contains("private decimal _TotalFreight = 0;", cs);
            Assert.Contains("_TotalFreight += objOrders.Freight.Value;", cs);

            string vb = Write(GridViewType.Totals, Language.VB, ApplicationType.ASPNET)[1];
            Assert.Contains("Protected Sub ObjectDataSource1_Selected(sender As Object", vb);
            // VB output must not carry C# event syntax.
            Assert.DoesNotContain("protected void", vb);
        }

        [Fact]
        public void InlineAddRowPassesItsValuesAndVBNamesTheEventArgs()
        {
            // The C# case runs on Customers, whose add row checks CompanyName.
            Assert.Contains("if (IsFormValid(TxtCompanyName.Text))", Write(GridViewType.Inline, Language.CSharp, ApplicationType.ASPNET45, false)[1]);
            Assert.Contains("IBtnAddNewRecord_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)", Write(GridViewType.Inline, Language.VB, ApplicationType.ASPNET45)[1]);
        }

        [Fact]
        public void InlineUpdateReadsTheColumnsAfterTheKeysOfACompositeKey()
        {
            // the key columns are edited in the grid too, so e.NewValues holds them first
            Schema schema = new Schema(Language.CSharp);
            // Clearing identity on CustomerID and making CompanyName a key gives the composite key
            // (CustomerID, CompanyName), and City becomes non-nullable.
            schema.Customers.Columns[0].IsIdentity = false;
            schema.Customers.Columns[1].IsPrimaryKey = true;
            schema.Customers.Columns[2].IsNullable = false;
            string folder = Schema.NewFolder().TrimEnd('\\');

            new GridView(GridViewType.Inline, GridViewStyle.Classic, schema.Customers, schema.Selected, schema.ForeignKeys, ".cs", "Shop", Language.CSharp, "C#",
                         folder, false, AddEditTests.Prefixes(), ApplicationVersion.Professional, false, ApplicationType.ASPNET45);

            string code = File.ReadAllText(Directory.GetFiles(folder.Replace('\\', '/'), "*.aspx.cs")[0]);
            // e.NewValues holds CustomerID at 0, CompanyName at 1 and City at 2.
            Assert.Contains("string companyNameValue = (string)e.NewValues[1];", code);
            Assert.Contains("string cityValue = (string)e.NewValues[2];", code);
        }

        [Fact]
        public void SearchRowHoldsTheForeignKeyBoxItsCodeBehindReads()
        {
            string[] files = Write(GridViewType.Search, Language.CSharp, ApplicationType.ASPNET45);
            // The CustomerID foreign key gets a search text box, and because it is an integer
            // column the code-behind converts it with ToInt32.
            Assert.Contains("<asp:TextBox ID=\"TxtCustomerID\"", files[0]);
            Assert.Contains("customerID = Convert.ToInt32(TxtCustomerID.Text);", files[1]);
        }

        [Fact]
        public void MoreInfoScriptCallsTheWebMethodOfItsOwnPage()
        {
            // The page class is MoreInfoOrders, and its script posts to the GetOrders web method
            // of that same page, which takes the key as a string.
            string[] files = Write(GridViewType.MoreInfoOnly, Language.CSharp, ApplicationType.ASPNET45);
            Assert.Contains("Inherits=\"Shop.MoreInfoOrders\"", files[0]);
            Assert.Contains("var urlAndMethod = \"MoreInfoOrders.aspx/GetOrders\";", files[0]);
            Assert.Contains("public static Orders GetOrders(string orderID)", files[1]);
        }

        [Fact]
        public void OrganizedPageClassDoesNotHideTheBusinessObjectOfItsTable()
        {
            Schema schema = new Schema(Language.CSharp);
            string folder = Schema.NewFolder().TrimEnd('\\');

            // With true here the page file and its class are Orders followed by
            // MyConstants.WordWeb, so they differ from the Orders business object.
            new GridView(GridViewType.ReadOnly, GridViewStyle.Classic, schema.Orders, schema.Selected, schema.ForeignKeys, ".cs", "Shop", Language.CSharp, "C#",
                         folder, true, AddEditTests.Prefixes(), ApplicationVersion.Professional, false);

            string page = Schema.Read(folder + "\\Orders" + MyConstants.WordWeb + ".aspx");
            Assert.Contains("Inherits=\"Shop.OrdersWeb\"", page);
        }

        [Fact]
        public void SearchPageAsksOlderServersForOneBasedRowsAndChecksDates()
        {
            // Both languages are expected to produce the same fragments.
            foreach (Language language in new[] { Language.CSharp, Language.VB })
            {
                string code = Write(GridViewType.Search, language, ApplicationType.ASPNET45)[1];
                // startRowIndex from the grid is zero-based, so 1 is added: a start row of 20 is
                // asked for as 21.
                Assert.Contains(".SelectSkipAndTake(GridView1.PageSize, startRowIndex + 1, sortExpression)", code);
                // OrderDate, a datetime column, gets a date check whose message splits the name
                // into Order Date.
                Assert.Contains("sb.Append(\"- Order Date is an invalid date<br>\")", code);
            }
        }
    }
}
