using System.IO;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class GridViewTests
    {
        [Fact]
        public void AddEditGridHoldsTheFormItsCodeBehindSaves()
        {
            Schema schema = new Schema(Language.CSharp);
            string folder = Schema.NewFolder().TrimEnd('\\');

            new GridView(GridViewType.AddEdit, GridViewStyle.Classic, schema.Orders, schema.Selected, schema.ForeignKeys, ".cs", "Shop", Language.CSharp, "C#",
                         folder, false, AddEditTests.Prefixes(), ApplicationVersion.Professional, false);

            string[] pages = Directory.GetFiles(folder.Replace('\\', '/'), "*.aspx");
            Assert.Single(pages);
            string page = File.ReadAllText(pages[0]);
            string code = File.ReadAllText(pages[0] + ".cs");

            Assert.Contains("<div id=\"divAddEditRecord\"", page);
            Assert.Contains("<asp:HiddenField ID=\"HfldOrderID\" runat=\"server\" />", page);
            Assert.Contains("$(\"#<%=HfldOrderID.ClientID %>\")", page);
            Assert.Contains("DataSourceID=\"OdsCustomersDropDownListData\"", page);
            Assert.Contains("<asp:ObjectDataSource ID=\"OdsCustomersDropDownListData\"", page);
            Assert.Contains("OnClick=\"BtnAddRecord_Click\"", page);
            Assert.Contains("protected void BtnAddRecord_Click", code);
            Assert.Contains("protected void BtnUpdateRecord_Click", code);
            Assert.Contains("GridView1.DataBind();", code);

            // no required validator on the key: the page script disables its box when editing
            Assert.DoesNotContain("RfvOrderID", page);
        }
    }
}
