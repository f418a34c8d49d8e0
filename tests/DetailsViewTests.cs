/*
 * Checks the MVC view output for Orders. DetailsView writes a read-only Details.cshtml, and
 * Functions.AppendAddEditRecordMVC appends an add/edit form body to a StringBuilder. The read-only
 * view shows each column and replaces a foreign key with text looked up from the referenced
 * table's dropdown data. The form uses text boxes, and the MVC 5 and older MVC outputs are
 * compared only on the anti-forgery token.
 */
using System.Text;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DetailsViewTests
    {
        [Fact]
        public void WritesTheRecordReadOnlyWithTheReferencedText()
        {
            Schema schema = new Schema(Language.CSharp);
            string path = Schema.NewFolder(MyConstants.DirectoryView + "Orders");

            new DetailsView(schema.Orders, schema.Selected, path, "Shop", "Details", ApplicationVersion.ProfessionalPlus);

            string view = Schema.Read(path + MyConstants.DirectoryView + "Orders\\Details.cshtml");
            Assert.Contains("@model Shop.ViewModels.OrdersViewModel", view);

            foreach (Column c in schema.Orders.Columns)
                Assert.Contains("<td>" + c.NameWithSpaces + ":</td>", view);

            Assert.Contains("@Html.DisplayFor(model => model.OrdersModel.ShipName)", view);
            // CustomerID is shown as the CompanyName of the matching Customers entry rather than
            // the raw key. It is found with Where and FirstOrDefault, so a missing match yields
            // null instead of throwing.
            Assert.Contains("@(Model.CustomersDropDownListData.Where(i => object.Equals(i.CustomerID, Model.OrdersModel.CustomerID)).Select(i => i.CompanyName).FirstOrDefault())", view);
            // No BeginForm means the details view renders no form to post.
            Assert.DoesNotContain("BeginForm", view);
        }

        [Fact]
        public void AnAddEditPageIsAFormThatShowsTheDatabaseFilledKeyOnlyForAnExistingRecord()
        {
            Schema schema = new Schema(Language.CSharp);
            // Both outputs come from the same schema and arguments, so any difference the asserts
            // see comes from the application type alone.
            StringBuilder mvc5 = new StringBuilder(), mvc3 = new StringBuilder();

            Functions.AppendAddEditRecordMVC(mvc5, schema.Orders, schema.Selected, AppendAddEditRecordType.AddEdit, AppendAddEditRecordContentType.None, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNETMVC5);
            Functions.AppendAddEditRecordMVC(mvc3, schema.Orders, schema.Selected, AppendAddEditRecordType.AddEdit, AppendAddEditRecordContentType.None, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNETMVC);

            string page = mvc5.ToString();
            Assert.Contains("@using (Html.BeginForm())", page);
            Assert.Contains("@Html.AntiForgeryToken()", page);
            Assert.DoesNotContain("AntiForgeryToken", mvc3.ToString());
            Assert.Contains("@Html.Hidden(\"returnUrl\", Model.ViewReturnUrl)", page);
            // The key field sits inside a null check on the model, so it is written only when an
            // existing record is loaded. The key box is readonly because the database fills that
            // value.
            Assert.Contains("@if (Model.OrdersModel != null)", page);
            Assert.Contains("@Html.TextBoxFor(model => model.OrdersModel.OrderID, new { @readonly = \"readonly\" })", page);
            // OrderDate gets the datetextbox class, and ShipName gets a validation message on the
            // same line as its box.
            Assert.Contains("@Html.TextBoxFor(model => model.OrdersModel.OrderDate, new { @class = \"datetextbox\" })", page);
            Assert.Contains("@Html.TextBoxFor(model => model.OrdersModel.ShipName) @Html.ValidationMessageFor(model => model.OrdersModel.ShipName)", page);
            Assert.DoesNotContain("DisplayFor", page);
        }
    }
}
