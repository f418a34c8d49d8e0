/*
 * Runs the AddEdit web form generator on the Orders table of a Schema fixture and checks the
 * generated .aspx page and its code-behind by substring search. WriteOrders takes a folder from
 * Schema.NewFolder, calls AddEdit with flat prefixes, and reads back both files. Each test changes
 * one input (language, application type, unbound mode, a cleared foreign key table, a non-identity
 * key or jQuery validation) and asserts which controls, validators and bindings appear.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class AddEditTests
    {
        /// <summary>The prefixes of flat (not organized) web forms.</summary>
        internal static OrganizeWebForm Prefixes()
        {
            // Only prefixes are set and the folder properties stay null. The method is internal
            // static, so other classes in the test assembly can call it without an instance.
            return new OrganizeWebForm
            {
                PrefixForCheckedWebFormAddEdit = "AddEdit", PrefixForCheckedWebFormGridView = "GridView",
                PrefixForCheckedWebFormGridViewAddEdit = "GridViewAddEdit", PrefixForCheckedWebFormRecordDetails = "Details",
                PrefixForCheckedWebFormGridViewGrouping = "Grouping", PrefixForCheckedWebFormUnbound = "Unbound",
                PrefixForCheckedWebFormGridViewMoreInfo = "MoreInfo"
            };
        }

        /// <summary>Runs AddEdit on Orders and returns the page and its code-behind.</summary>
        private static string[] WriteOrders(Schema schema, Language language, ApplicationType appType, bool isUseJQueryValidation = false, bool isUnbound = false, bool isUseFriendlyUrls = false)
        {
            // The trailing backslash is trimmed because the page path below adds one, and keeping
            // it would put a double backslash into the path.
            string folder = Schema.NewFolder().TrimEnd('\\');
            string extension = language == Language.CSharp ? ".cs" : ".vb";
            // The generator writes its files into the folder; the test keeps no reference to the
            // AddEdit object. The language name passed is "C#" or "VB", chosen to match the
            // language.
            new AddEdit(schema.Orders, schema.Selected, schema.ForeignKeys, extension, "Shop", language, language == Language.CSharp ? "C#" : "VB",
                        isUseJQueryValidation, folder, false, Prefixes(), ApplicationVersion.Professional, appType, isUnbound, isUseFriendlyUrls);
            // The page name is the prefix, then the table name, then .aspx: "AddEdit" + "Orders"
            // gives AddEditOrders.aspx, or UnboundOrders.aspx when isUnbound is true.
            string page = folder + "\\" + (isUnbound ? "Unbound" : "AddEdit") + "Orders.aspx";
            // The tests rely on this order: index 0 is the page and index 1 is the code-behind,
            // whose path is the page path plus .cs or .vb, for example AddEditOrders.aspx.cs.
            return new[] { Schema.Read(page), Schema.Read(page + extension) };
        }

        [Fact]
        public void DeclaresEveryControlTheCodeBehindUses()
        {
            Schema schema = new Schema(Language.CSharp);
            string[] files = WriteOrders(schema, Language.CSharp, ApplicationType.ASPNET);
            string page = files[0], code = files[1];

            // Each column must appear as an exact ID attribute in the page. In the code-behind
            // only a plain substring match is checked, so any mention of the control ID passes.
            foreach (Column column in schema.Orders.Columns)
            {
                Assert.Contains("ID=\"" + column.WebControlID + "\"", page);
                Assert.Contains(column.WebControlID, code);
            }

            // The data source ID is Ods + the foreign table name + DropDownListData. The text
            // field CompanyName is what Table.DataTextField gives for Customers: its first string
            // column that is not a key.
            Assert.Contains("<asp:DropDownList ID=\"DdlCustomerID\" DataSourceID=\"OdsCustomersDropDownListData\" DataValueField=\"CustomerID\" DataTextField=\"CompanyName\"", page);
            Assert.Contains("<asp:ObjectDataSource ID=\"OdsCustomersDropDownListData\"", page);
            // The panel is expected here but is absent in
            // KeyTheUserTypesIsValidatedOutsideThePrimaryKeyPanel, which turns identity off on the
            // first column.
            Assert.Contains("<asp:Panel ID=\"PnlPrimaryKey\"", page);
            Assert.Contains("PnlPrimaryKey.Visible = false;", code);
            Assert.Contains("<asp:Label ID=\"LblTitle\"", page);
            Assert.Contains("ID=\"BtnAddRecord\" Text=\"Add Record\" OnClick=\"BtnAddRecord_Click\"", page);
            Assert.Contains("protected void BtnAddRecord_Click", code);
            Assert.Contains("ID=\"BtnUpdateRecord\" Text=\"Update Record\" OnClick=\"BtnUpdateRecord_Click\"", page);
            Assert.Contains("<asp:CompareValidator ID=\"CvFreight\" Operator=\"DataTypeCheck\" Type=\"Double\"", page);
            Assert.Contains("NavigateUrl=\"~/GridViewOrders.aspx\"", page);
        }

        [Fact]
        public void AspNet45BindsDropDownsInCodeAndVBWiresButtonsWithHandles()
        {
            // With ASPNET45 the drop-downs are bound in the code-behind and no ObjectDataSource is
            // written. With VB the buttons carry no OnClick attribute and are wired by Handles
            // instead.
            string[] files = WriteOrders(new Schema(Language.VB), Language.VB, ApplicationType.ASPNET45, isUseFriendlyUrls: true);

            Assert.Contains("<asp:DropDownList ID=\"DdlCustomerID\" DataValueField=\"CustomerID\"", files[0]);
            Assert.DoesNotContain("ObjectDataSource", files[0]);
            Assert.Contains("DdlCustomerID.DataSource = ", files[1]);
            Assert.Contains("<asp:Button ID=\"BtnAddRecord\" Text=\"Add Record\" ValidationGroup=\"OrdersAddEdit\" runat=\"server\" />", files[0]);
            Assert.Contains("Handles BtnAddRecord.Click", files[1]);
            // Friendly URLs drop the extension: the same link as ~/GridViewOrders.aspx in the flat
            // ASPNET case.
            Assert.Contains("NavigateUrl=\"~/GridViewOrders\"", files[0]);
        }

        [Fact]
        public void UnboundFormKeepsItsControlsButBindsNothing()
        {
            // Unbound mode also changes the page file name to UnboundOrders.aspx, through the path
            // built in WriteOrders.
            string[] files = WriteOrders(new Schema(Language.CSharp), Language.CSharp, ApplicationType.ASPNET, isUnbound: true);

            Assert.Contains("<asp:DropDownList ID=\"DdlCustomerID\" DataValueField=\"CustomerID\"", files[0]);
            Assert.DoesNotContain("DataSourceID", files[0]);
            Assert.DoesNotContain("HlnkCancel", files[0]);
            Assert.Contains("ID=\"BtnUpdateRecord\"", files[0]);
            Assert.Contains("protected void BtnUpdateRecord_Click", files[1]);
        }

        [Fact]
        public void ForeignKeyToATableNotSelectedIsTypedInATextBox()
        {
            Schema schema = new Schema(Language.CSharp);
            // Clearing the foreign table of Columns[1], asserted here as CustomerID, makes it an
            // ordinary integer field: a TextBox with an Integer type check instead of a drop-down.
            schema.Orders.Columns[1].ForeignKeyTable = null;
            string[] files = WriteOrders(schema, Language.CSharp, ApplicationType.ASPNET);

            Assert.Contains("<asp:TextBox ID=\"TxtCustomerID\" runat=\"server\" />", files[0]);
            Assert.Contains("<asp:CompareValidator ID=\"CvCustomerID\" Operator=\"DataTypeCheck\" Type=\"Integer\"", files[0]);
            Assert.Contains("TxtCustomerID.Text", files[1]);
            Assert.DoesNotContain("DropDownList", files[0]);
        }

        [Fact]
        public void KeyTheUserTypesIsValidatedOutsideThePrimaryKeyPanel()
        {
            Schema schema = new Schema(Language.CSharp);
            // With the first key no longer an identity, the user types OrderID. It gets a required
            // validator and is converted with Convert.ToInt32 when saved.
            schema.Orders.Columns[0].IsIdentity = false;
            string[] files = WriteOrders(schema, Language.CSharp, ApplicationType.ASPNET);

            Assert.DoesNotContain("PnlPrimaryKey", files[0] + files[1]);
            Assert.Contains("<asp:RequiredFieldValidator ID=\"RfvOrderID\" ErrorMessage=\"Order ID is required!\" ControlToValidate=\"TxtOrderID\"", files[0]);
            Assert.Contains("objOrders.OrderID = Convert.ToInt32(TxtOrderID.Text);", files[1]);
        }

        [Fact]
        public void JQueryValidationPutsTheRulesInTheMetadataClass()
        {
            Schema schema = new Schema(Language.CSharp);
            // Making Columns[4], asserted as ShipName, non-nullable is what makes the required
            // rule appear in its CssClass.
            schema.Orders.Columns[4].IsNullable = false;
            string page = WriteOrders(schema, Language.CSharp, ApplicationType.ASPNET, isUseJQueryValidation: true)[0];

            Assert.Contains("<asp:TextBox ID=\"TxtShipName\" MaxLength=\"40\" CssClass=\"{required:true, messages:{required:'Ship Name is required!'}}\" runat=\"server\" />", page);
            Assert.Contains("<asp:TextBox ID=\"TxtOrderDate\" CssClass=\"{date:true}\" runat=\"server\" />", page);
            // The plain substring "Validator" covers every asp validator kind, so this proves
            // jQuery mode writes no server-side validators at all.
            Assert.DoesNotContain("Validator", page);
            Assert.Contains("InitializeValidation();", page);
        }
    }
}
