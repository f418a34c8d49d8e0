/*
 * Checks that XTemplate, given Orders, the selected tables and the foreign-key rows, writes
 * OrdersGridAddEdit.aspx and its .vb code-behind into the folder and leaves both files empty.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class XTemplateTests
    {
        [Fact]
        public void WritesAnEmptyPageAndCodeBehindNamedAfterTheTable()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder();

            new XTemplate(schema.Orders, schema.Selected, schema.ForeignKeys, ".vb", "Shop", path, Language.VB, "vb", TargetFramework.DotNetFramework4);

            Assert.Equal("", Schema.Read(path + "OrdersGridAddEdit.aspx"));
            Assert.Equal("", Schema.Read(path + "OrdersGridAddEdit.aspx.vb"));
        }
    }
}
