/*
 * Checks the VB MVC grid views. The CRUD view for Orders must give every column a scripted field,
 * a model-bound control and a camel-case id. A foreign key becomes a drop-down only while its
 * referenced table is set, and the inline grid makes a non-identity key editable.
 */
using System.Text;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class MVCGridViewVBTests
    {
        [Fact]
        public void TheCrudDialogHasEveryFieldTheScriptFills()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryView + "Orders");
            ViewNames viewNames = new ViewNames { ListCrud = "ListCrud", UpdateRecord = "Update", RecordDetails = "Details" };

            new MVCGridViewVB(MVCGridViewType.CRUD, schema.Orders, schema.Selected, path, "Shop", viewNames, "ListCrud", "smoothness");

            string view = Schema.Read(path + MyConstants.DirectoryView + "Orders\\ListCrud.vbhtml");
            Assert.Contains("@ModelType Shop.ViewModels.OrdersViewModel", view);

            // For each column, the jQuery fill-in, the typed helper on OrdersModel and the element
            // id must all appear, so the script and the dialog agree on ids: CustomerID gives
            // customerID, as the drop-down assertion below also shows.
            foreach (Column c in schema.Orders.Columns)
            {
                Assert.Contains("$(\"#" + c.NameCamelStyle + "\").val(", view);
                Assert.Contains("(Function(model) model.OrdersModel." + c.Name + ", ", view);
                Assert.Contains(".id = \"" + c.NameCamelStyle + "\"", view);
            }

            Assert.Contains("@Using Html.BeginForm()", view);
            Assert.Contains("name=\"inputSubmit\" value=\"Update\"", view);
        }

        [Fact]
        public void AForeignKeyIsADropDownOnlyWhenItsTableIsSelected()
        {
            Schema schema = new Schema();
            StringBuilder selected = new StringBuilder(), notSelected = new StringBuilder();

            // The same builder runs twice, each time into its own StringBuilder, before and after
            // the foreign key loses its referenced table, so that link is the only difference
            // between the two outputs.
            Functions.AppendAddEditRecordMVC_VB(selected, schema.Orders, schema.Selected, AppendAddEditRecordType.GridView, AppendAddEditRecordContentType.AddEditGridView, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNETMVC5);
            schema.Orders.Columns.Find(c => c.IsForeignKey).ForeignKeyTable = null;
            Functions.AppendAddEditRecordMVC_VB(notSelected, schema.Orders, schema.Selected, AppendAddEditRecordType.GridView, AppendAddEditRecordContentType.AddEditGridView, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNETMVC5);

            // The drop-down lists Customers data valued by CustomerID and shows CompanyName, the
            // column Customers reports as its DataTextField, with an empty first choice.
            Assert.Contains("@Html.DropDownListFor(Function(model) model.OrdersModel.CustomerID, New SelectList(Model.CustomersDropDownListData, \"CustomerID\", \"CompanyName\"), \"\", New With {.id = \"customerID\"})", selected.ToString());
            Assert.Contains("@Html.TextBoxFor(Function(model) model.OrdersModel.CustomerID, New With {.id = \"customerID\"})", notSelected.ToString());
            Assert.DoesNotContain("DropDownListFor", notSelected.ToString());
        }

        [Fact]
        public void InlineGridLetsTheUserTypeAKeyTheDatabaseDoesNotAssign()
        {
            Schema schema = new Schema();
            // With IsIdentity cleared, CustomerID is a key the user must type, so the inline grid
            // is expected to read it from the row's input and mark its column editable.
            schema.Customers.Columns[0].IsIdentity = false;
            string path = Schema.NewFolder(MyConstants.DirectoryView + "Customers");
            ViewNames viewNames = new ViewNames { ListInline = "ListInline" };

            new MVCGridViewVB(MVCGridViewType.Inline, schema.Customers, schema.Selected, path, "Shop", viewNames, "ListInline", "smoothness");

            string view = Schema.Read(path + MyConstants.DirectoryView + "Customers\\ListInline.vbhtml");
            Assert.Contains("var customerID = $('#' + currentId + '_CustomerID').val();", view);
            Assert.Contains("{ name: 'CustomerID', index: 'CustomerID', align: 'right', editable: true }", view);
        }
    }
}
