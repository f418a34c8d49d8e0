/*
 * Checks the VB Home index page that HomeIndexView writes under Views\Home. With every view kind
 * checked, it links each selected table's views and lists the table's generated model and
 * controller files. The Demo edition links only the Unbound views.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class HomeIndexViewTests
    {
        private static readonly ViewNames Names = new ViewNames { ListCrud = "ListCrud", ListGroupedBy = "ListGroupedBy", Unbound = "Unbound" };

        private static string Write(ApplicationVersion appVersion)
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryView + "Home");
            IsCheckedView isChecked = new IsCheckedView { ListCrud = true, ListGroupedBy = true, Unbound = true };

            // The project name is padded with spaces and VB is chosen, so the page is read back as
            // Index.vbhtml from the Home folder made under the given path.
            new HomeIndexView(schema.Selected, path, Language.VB, " ShopWeb ", DatabaseObjectToGenerateFrom.Tables, appVersion, false, isChecked, Names, true);

            return Schema.Read(path + MyConstants.DirectoryView + "Home\\Index.vbhtml");
        }

        [Fact]
        public void ListsTheViewsModelsAndControllersOfEachTable()
        {
            string page = Write(ApplicationVersion.ProfessionalPlus);

            Assert.Contains("@Code", page);
            Assert.Contains("<a href=\"/Orders/ListCrud\">Orders/ListCrud</a>", page);
            // Orders has the CustomerID foreign key, so its grouped-by link puts that column name
            // after the ListGroupedBy view name.
            Assert.Contains("<a href=\"/Orders/ListGroupedByCustomerID\">", page);
            Assert.Contains("CustomersModelBase.vb<br/>", page);
            Assert.Contains("OrdersApiController.vb<br/>", page);
        }

        [Fact]
        public void TheDemoEditionLinksOnlyTheUnboundViews()
        {
            string page = Write(ApplicationVersion.Demo);

            Assert.Contains("<a href=\"/Customers/Unbound\">", page);
            // The Demo page must hold no ListCrud link for either table, even though ListCrud is
            // checked.
            Assert.DoesNotContain("/ListCrud\"", page);
        }
    }
}
