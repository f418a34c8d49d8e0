/*
 * Checks the VB project file that MvcProjectFile writes for the two tables. Each table's
 * collection, data layer and model base class is listed under the folder its generator writes to.
 * The Express edition leaves out the list views, the dynamic SQL and the Dbase helper.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class MvcProjectFileTests
    {
        private static string Write(ApplicationVersion appVersion)
        {
            Schema schema = new Schema();
            string file = Schema.NewFolder() + "ShopWeb.vbproj";
            IsCheckedView isChecked = new IsCheckedView { ListCrud = true, ListGroupedBy = true, Unbound = true };
            ViewNames names = new ViewNames { ListCrud = "ListCrud", ListGroupedBy = "ListGroupedBy", Unbound = "Unbound" };

            // The project name is padded with spaces, and every view kind is checked with fixed
            // names, so only the edition changes between the tests.
            new MvcProjectFile(schema.Selected, file, Language.VB, " ShopWeb ", "1234", DatabaseObjectToGenerateFrom.Tables, appVersion, false, isChecked, names, ".vb");

            return Schema.Read(file);
        }

        [Fact]
        public void ListsEachTableFileUnderTheFolderItsGeneratorWritesTo()
        {
            string project = Write(ApplicationVersion.ProfessionalPlus);

            // The padding is trimmed before the name becomes the RootNamespace.
            Assert.Contains("<RootNamespace>ShopWeb</RootNamespace>", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryBusinessObjectCollection + "OrdersCollection.vb\" />", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryDataLayer + "OrdersDataLayer.vb\" />", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryModelBase + "OrdersModelBase.vb\" />", project);
            // Orders' CustomerID foreign key adds a grouped-by view named after that column.
            Assert.Contains("<Content Include=\"Views\\Orders\\ListGroupedByCustomerID.vbhtml\" />", project);
        }

        [Fact]
        public void TheExpressEditionListsOnlyUnboundViewsAndNoSqlOrHelpers()
        {
            string project = Write(ApplicationVersion.Express);

            Assert.Contains("<Content Include=\"Views\\Customers\\Unbound.vbhtml\" />", project);
            Assert.DoesNotContain("ListCrud.vbhtml", project);
            Assert.DoesNotContain(MyConstants.DirectoryDynamicSQL, project);
            Assert.DoesNotContain("Helper\\Dbase.vb", project);
        }
    }
}
