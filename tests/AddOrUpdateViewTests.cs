/*
 * Checks that AddOrUpdateView writes a Razor view that titles the page and renders the table's
 * add/edit partial.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class AddOrUpdateViewTests
    {
        [Fact]
        public void WritesTheViewThatShowsTheTablesAddEditPartial()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryView + "Orders");

            // The title is passed with surrounding spaces, yet the test expects the file
            // Update.cshtml and the heading "Update Record", so the generator must trim it.
            new AddOrUpdateView(schema.Orders, path, " Update ");

            string view = Schema.Read(path + MyConstants.DirectoryView + "Orders\\Update.cshtml");
            Assert.Contains("<h2>Update Record</h2>", view);
            Assert.Contains("@Html.Partial(\"_AddEditOrdersPartial\")", view);
        }
    }
}
