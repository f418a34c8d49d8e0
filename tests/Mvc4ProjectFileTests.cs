/*
 * Checks the VB project file that Mvc4ProjectFile writes for the two tables. It covers the project
 * type GUIDs, the Compile entries for the API controller and fields classes under their generator
 * folders, and the Content entries for the Home and Shared views as .vbhtml.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class Mvc4ProjectFileTests
    {
        [Fact]
        public void ListsTheWebApiAndFieldsFilesUnderTheFoldersTheirGeneratorsWriteTo()
        {
            Schema schema = new Schema();
            string file = Schema.NewFolder() + "ShopWeb.vbproj";

            // Both trailing booleans are true here, and with that setting Compile entries are
            // expected for the API controllers and the fields classes of each table.
            new Mvc4ProjectFile(schema.Selected, file, Language.VB, "ShopWeb", "1234", DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.ProfessionalPlus,
                true, new IsCheckedView(), new ViewNames(), ".vb", true);

            string project = Schema.Read(file);
            // The three type GUIDs are written in braces, separated by semicolons, in the order
            // MVC 4 type, flavor properties, VB solution project.
            Assert.Contains("{" + MyConstants.ProjectTypeGuidsMVC4 + "};{" + MyConstants.FlavorPropertiesGuid + "};{" + MyConstants.SolutionProjectGuidVB + "}", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryApiController + "CustomersApiController.vb\" />", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryApiControllerBase + "CustomersApiControllerBase.vb\" />", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryFields + "OrdersFields.vb\" />", project);
            Assert.Contains("<Compile Include=\"" + MyConstants.DirectoryFieldsBase + "OrdersFieldsBase.vb\" />", project);
        }

        [Fact]
        public void AVbProjectListsTheHomeAndSharedViewsAsVbhtml()
        {
            Schema schema = new Schema();
            string file = Schema.NewFolder() + "ShopWeb.vbproj";

            // Both trailing booleans are false and VB is chosen, so no .cshtml entry may appear
            // anywhere in the file.
            new Mvc4ProjectFile(schema.Selected, file, Language.VB, "ShopWeb", "1234", DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.ProfessionalPlus,
                false, new IsCheckedView(), new ViewNames(), ".vb", false);

            string project = Schema.Read(file);
            Assert.Contains("<Content Include=\"Views\\Home\\Index.vbhtml\" />", project);
            Assert.Contains("<Content Include=\"Views\\Shared\\_Layout.vbhtml\" />", project);
            Assert.DoesNotContain(".cshtml", project);
        }
    }
}
