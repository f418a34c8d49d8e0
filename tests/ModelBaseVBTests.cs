/*
 * Checks the VB model base classes that ModelBaseVB writes for Orders: each column becomes a
 * private field and a public property with data-annotation attributes. The WebForms 4.5 type
 * changes the namespace and the imports, and a column renamed to Checked gets a field with a Value
 * suffix.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ModelBaseVBTests
    {
        [Fact]
        public void WritesAnAnnotatedPropertyPerColumn()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryModelBase);

            new ModelBaseVB(schema.Orders, path, "ShopWeb", "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryModelBase + "OrdersModelBase.vb");
            Assert.Contains("Namespace Models.Base", code);
            Assert.Contains("Private _customerID As System.Nullable(Of Integer)", code);
            // ShipName's Length of 40 becomes the StringLength limit; the {0} and {1} placeholders
            // are left for the display name and the maximum length.
            Assert.Contains("<StringLength(40, ErrorMessage:=\"{0} must be a maximum of {1} characters long!\")> _", code);
            Assert.Contains("<Display(Name:=\"Ship Name\")> _", code);
            // Freight is a money column, so besides its own property a FreightTotal property of
            // type Decimal is expected.
            Assert.Contains("Public Property FreightTotal() As Decimal", code);
        }

        [Fact]
        public void UsesTheProjectNamespaceAndExtensionAttributesForWebForms45()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryModelsBase);

            // Passing ApplicationType.ASPNET45 takes the namespace from Shop rather than ShopWeb
            // and imports the extension attributes used for the Date check.
            new ModelBaseVB(schema.Orders, path, "ShopWeb", "Shop", ApplicationType.ASPNET45);

            string code = Schema.Read(path + MyConstants.DirectoryModelsBase + "OrdersModelBase.vb");
            Assert.Contains("Imports DataAnnotationsExtensions", code);
            Assert.Contains("Namespace Shop.Models.Base", code);
            Assert.Contains("<[Date](ErrorMessage:=\"{0} must be a valid date!\")> _", code);
        }

        [Fact]
        public void APropertyReadsTheFieldDeclaredForAKeywordName()
        {
            Schema schema = new Schema();
            // Column 3 is Freight, and renaming it to Checked keeps the money type, so the field
            // is a nullable Decimal and the Total property returns _checkedValueTotal.
            schema.Orders.Columns[3].NameOriginal = "Checked";
            string path = Schema.NewFolder(MyConstants.DirectoryModelBase);

            new ModelBaseVB(schema.Orders, path, "ShopWeb", "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryModelBase + "OrdersModelBase.vb");
            Assert.Contains("Private _checkedValue As System.Nullable(Of Decimal)", code);
            Assert.Contains("Return _checkedValue" + System.Environment.NewLine, code);
            Assert.Contains("Return _checkedValueTotal", code);
        }
    }
}
