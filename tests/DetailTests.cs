/*
 * Checks the C# Web Forms detail page generator. It writes DetailsOrders.aspx and its code-behind.
 * For every Orders column, the page must hold a captioned cell and a Lbl label, and the
 * code-behind must hold the statement that fills that label.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DetailTests
    {
        [Fact]
        public void ShowsEachColumnInTheLabelTheCodeBehindFills()
        {
            Schema schema = new Schema(Language.CSharp);
            // The trailing backslash is trimmed because the reads below add their own before each
            // file name.
            string folder = Schema.NewFolder().TrimEnd('\\');

            new Detail(schema.Orders, schema.Selected, schema.ForeignKeys, ".cs", "Shop", Language.CSharp, "C#", folder, GridViewStyle.Classic, false, AddEditTests.Prefixes(), ApplicationType.ASPNET);

            string page = Schema.Read(folder + "\\DetailsOrders.aspx");
            string code = Schema.Read(folder + "\\DetailsOrders.aspx.cs");
            Assert.Contains("Inherits=\"Shop.DetailsOrders\"", page);
            Assert.Contains("public partial class DetailsOrders", code);

            foreach (Column column in schema.Orders.Columns)
            {
                Assert.Contains("<td><b>" + column.NameWithSpaces + ":</b>&nbsp;</td>", page);
                Assert.Contains("<asp:Label ID=\"Lbl" + column.Name + "\"", page);
                // The expected statement is taken from the column itself, so the check follows
                // however Column renders its label assignment.
                Assert.Contains(column.WebControlFieldAssignmentLabelReverse, code);
            }
        }
    }
}
