/*
 * Checks the VB data-layer base generator against the Orders table. The first test covers the
 * class name, the select-by-key SQL call and the mapping from a DataRow to an Orders object. The
 * second adds a customer reference through a BillToID column and checks the generated filter case
 * and the totals query. Both tests read back the one file written under the data-layer base
 * folder.
 */
using System;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DataLayerBaseVBTests
    {
        [Fact]
        public void WritesTheDataLayerBaseThatFillsObjectsFromDataRows()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryDataLayerBase);

            // The positional options after the path are identical in both tests, so only the
            // schema differs between them.
            new DataLayerBaseVB(schema.Orders, schema.Selected, schema.ForeignKeys, "Shop", path, TargetFramework.DotNetFramework4, false, 0, "", "",
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNET45, "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryDataLayerBase + "Orders" + MyConstants.WordDataLayerBase + ".vb");
            // The object variable name is taken from the table rather than hard-coded, so the
            // mapping assert holds whatever name the table gives its object.
            string obj = schema.Orders.VariableObjName;
            Assert.Contains("Public Class Orders" + MyConstants.WordDataLayerBase, code);
            Assert.Contains("Dim dynamicSqlScript As String = OrdersSql.SelectByPrimaryKey()", code);
            Assert.Contains("Private Shared Function CreateOrdersFromDataRowShared(dr As DataRow) As Orders", code);
            Assert.Contains(obj + ".CustomerID = DirectCast(dr(\"CustomerID\"), Integer)", code);
        }

        [Fact]
        public void FiltersByTheReferringColumnAndFillsTotalsIntoANewObject()
        {
            Schema schema = new Schema();
            // With a second reference column, the generated select-by dispatcher gains a case
            // keyed by the camel-cased column name, billToID, which the asserts below look for.
            schema.AddCustomerReference("BillToID");
            string path = Schema.NewFolder(MyConstants.DirectoryDataLayerBase);

            new DataLayerBaseVB(schema.Orders, schema.Selected, schema.ForeignKeys, "Shop", path, TargetFramework.DotNetFramework4, false, 0, "", "",
                DatabaseObjectToGenerateFrom.Table, ApplicationVersion.ProfessionalPlus, ApplicationType.ASPNET45, "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryDataLayerBase + "Orders" + MyConstants.WordDataLayerBase + ".vb");
            Assert.Contains("Case \"billToID\"", code);
            Assert.Contains("Return SelectShared(dynamicSqlScript, \"billToID\", customerID)", code);
            // Environment.NewLine joins the two expected lines so the match follows the platform's
            // line ending. The indentation before the second line must match exactly.
            Assert.Contains("Dim objOrders As Orders = New Orders()" + Environment.NewLine + "              Dim dynamicSqlScript As String = OrdersSql.SelectTotals()", code);
        }
    }
}
