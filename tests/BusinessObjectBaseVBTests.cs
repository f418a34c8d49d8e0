/*
 * Checks VB business-object base classes and the shared writer of related-table code.
 * BusinessObjectBaseVB writes a base class per table, with a lazy parent property on the child
 * table (Orders to Customers) and a lazy child collection on the parent.
 * Functions.WriteRelatedTableStringBuilder is also called directly for one part at a time. It
 * should write nothing for parts, frameworks or links that do not apply. It should number a second
 * foreign key that refers to the same table.
 */
using System.Text;
using System.Text.RegularExpressions;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class BusinessObjectBaseVBTests
    {
        /// <summary>
        /// Writes one table's base class with fixed options and returns the file's text. Only the
        /// table and the framework change between calls.
        /// </summary>
        private static string Generate(Table table, Schema schema, TargetFramework targetFramework)
        {
            string path = Schema.NewFolder(MyConstants.DirectoryBusinessObjectBase);
            new BusinessObjectBaseVB(table, schema.Selected, schema.ForeignKeys, "Shop", path, targetFramework,
                DatabaseObjectToGenerateFrom.TableView, false, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNET45, "Shop");
            return Schema.Read(path + MyConstants.DirectoryBusinessObjectBase + table.Name + MyConstants.WordBase + ".vb");
        }

        [Fact]
        public void WritesTheBaseClassWithItsRelatedTables()
        {
            Schema schema = new Schema();

            // Both tables are generated so that each side of the relation can be checked.
            string orders = Generate(schema.Orders, schema, TargetFramework.DotNetFramework4);
            string customers = Generate(schema.Customers, schema, TargetFramework.DotNetFramework4);

            Assert.Contains("Public Class " + schema.Orders.Name + MyConstants.WordBase, orders);
            Assert.Contains("Private _customers As Customers", orders);
            Assert.Contains("Public ReadOnly Property Customers() As Lazy(Of Customers)", orders);
            // The Lazy defers the select by key until the parent object is first read.
            Assert.Contains("Return New Lazy(Of Customers)(Function() BusinessObject.Customers.SelectByPrimaryKey(value))", orders);
            Assert.Contains("Public ReadOnly Property OrdersCollection() As Lazy(Of OrdersCollection)", customers);
        }

        [Theory]
        [InlineData(TargetFramework.DotNetFramework4)]
        [InlineData(TargetFramework.DotNetFramework35)]
        public void WritesTheRelatedParentPropertyOnceForEveryFramework(TargetFramework targetFramework)
        {
            Schema schema = new Schema();

            string orders = Generate(schema.Orders, schema, targetFramework);

            // Exactly one match: on either framework the parent property must not be written
            // twice.
            Assert.Single(Regex.Matches(orders, "Property Customers\\(\\) As Lazy"));
        }

        /// <summary>
        /// Each row expects empty output: two parts that write nothing for this input, properties
        /// on .NET 3.5, and properties when Orders' link to Customers is cleared.
        /// </summary>
        [Theory]
        [InlineData(RelatedTablePart.BusinessObjectBaseWritePrivateMembers, TargetFramework.DotNetFramework4, true)]
        [InlineData(RelatedTablePart.DataLayerBaseWriteSelectSharedMethod, TargetFramework.DotNetFramework4, true)]
        [InlineData(RelatedTablePart.BusinessObjectBaseWriteProperties, TargetFramework.DotNetFramework35, true)]
        [InlineData(RelatedTablePart.BusinessObjectBaseWriteProperties, TargetFramework.DotNetFramework4, false)]
        public void WritesNothingForOtherPartsFrameworkOrAnUnselectedTable(RelatedTablePart part, TargetFramework targetFramework, bool isCustomersSelected)
        {
            Schema schema = new Schema();

            if (!isCustomersSelected)
            {
                // Clearing the foreign key table on CustomerID leaves Orders with no related table
                // to write.
                schema.Orders.Columns[1].ForeignKeyTable = null;
            }

            StringBuilder sb = new StringBuilder();
            Functions.WriteRelatedTableStringBuilder(schema.Orders, sb, part, schema.Selected, schema.ForeignKeys, targetFramework, Language.VB);

            Assert.Equal("", sb.ToString());
        }

        [Fact]
        public void NumbersASecondForeignKeyToTheSameTableAndLoadsANonNullableKeyDirectly()
        {
            Schema schema = new Schema();
            // Adds a second foreign key from Orders to Customers, BillToID. It sets no
            // nullability.
            schema.Orders.Columns.Add(new Column
            {
                NameOriginal = "BillToID", TableNameOriginal = "Orders", TableOwnerOriginal = "dbo", SQLDataType = SQLType.integer, Language = Language.VB,
                IsForeignKey = true, ForeignKeyTableOwnerOriginal = "dbo", ForeignKeyTableNameOriginal = "Customers", ForeignKeyColumnNameOriginal = "CustomerID", ForeignKeyTable = schema.Customers
            });

            StringBuilder sb = new StringBuilder();
            Functions.WriteRelatedTableStringBuilder(schema.Orders, sb, RelatedTablePart.BusinessObjectBaseWriteProperties, schema.Selected, schema.ForeignKeys, TargetFramework.DotNetFramework4, Language.VB);
            string code = sb.ToString();

            Assert.Contains("Public ReadOnly Property Customers() As Lazy(Of Customers)", code);
            // The second property to the same table is named with a "1" suffix so the names do not
            // clash.
            Assert.Contains("Public ReadOnly Property Customers1() As Lazy(Of Customers)", code);
            // The lambda passes BillToID itself, while the first property loads through a separate
            // value variable.
            Assert.Contains("Return New Lazy(Of Customers)(Function() BusinessObject.Customers.SelectByPrimaryKey(BillToID))", code);
        }
    }
}
