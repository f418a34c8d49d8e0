/*
 * Checks that the VB MVC5 home view lists the three generated files for each selected table: its
 * base, data layer base and SQL class.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class BusinessAndDataObjectsViewTests
    {
        [Fact]
        public void ListsTheClassesGeneratedForEachTable()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryView + "Home\\");

            // Most arguments are defaults. The path is passed both as the output folder and as the
            // last argument.
            new BusinessAndDataObjectsView(schema.Selected, path, Language.VB, "Shop", DatabaseObjectToGenerateFrom.Table, ApplicationVersion.MVC5,
                false, new IsCheckedView(), new ViewNames(), false, ApplicationType.ASPNETMVC5, true, 0, "", "", path);

            string code = Schema.Read(path + MyConstants.DirectoryView + "Home\\BusinessAndDataObjects.vbhtml");
            // Every selected table, not only Orders, must show all three entries.
            foreach (Table table in schema.Selected)
            {
                Assert.Contains("<li>" + table.Name + MyConstants.WordBase + ".vb</li>", code);
                Assert.Contains("<li>" + table.Name + MyConstants.WordDataLayerBase + ".vb</li>", code);
                Assert.Contains("<li>" + table.Name + MyConstants.WordSQL + ".vb</li>", code);
            }
        }
    }
}
