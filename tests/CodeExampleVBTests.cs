/*
 * Checks the VB example class written for a table. Insert, update, select and delete calls are
 * generated with sample values. A connection string that no database answers makes the generator
 * use sample data, such as key 10248 for Orders. On .NET 3.5 the sort example uses the
 * collection's comparison field.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class CodeExampleVBTests
    {
        /// <summary>
        /// Points at port 1 on the local machine with a two-second timeout, so the connection fails
        /// quickly.
        /// </summary>
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=Shop;Integrated Security=False;User ID=u;Password=p;Connect Timeout=2";

        [Fact]
        public void InsertAndDeleteUseTheSampleKeyWhenNoDatabaseAnswers()
        {
            Schema schema = new Schema();
            // a key the caller assigns, so Insert writes it too
            schema.Orders.Columns[0].IsIdentity = false;
            string path = Schema.NewFolder(MyConstants.DirectoryExamples);

            // Generation has to succeed even though the connection given here fails.
            new CodeExampleVB(schema.Orders, schema.Selected, schema.ForeignKeys, "Shop", path, TargetFramework.DotNetFramework4, false, NoServer, DatabaseObjectToGenerateFrom.TablesOrSPsOrMixed);

            string code = Schema.Read(path + MyConstants.DirectoryExamples + "OrdersExample.vb");
            Assert.Contains("Public NotInheritable Class OrdersExample", code);
            Assert.Contains("Imports Shop.BusinessObject", code);
            Assert.Contains("Dim objOrdersCol As OrdersCollection = Orders.SelectAll()", code);
            Assert.Contains("Dim objOrders As Orders = Orders.SelectByPrimaryKey(10248)", code);
            // Limits the search to the Insert method, from its start up to the Update method.
            string insert = code.Substring(code.IndexOf("Private Sub Insert()"), code.IndexOf("Private Sub Update()") - code.IndexOf("Private Sub Insert()"));
            Assert.Contains("objOrders.OrderID = 10248", insert);
            Assert.Contains("objOrders.ShipName = \"Vins et alcools\"", code);
            Assert.Contains("Orders.Delete(10248)", code);
        }

        [Fact]
        public void SortsWithTheComparisonFieldOnDotNet35()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryExamples);

            new CodeExampleVB(schema.Customers, schema.Selected, schema.ForeignKeys, "Shop", path, TargetFramework.DotNetFramework35, false, NoServer, DatabaseObjectToGenerateFrom.TablesOrSPsOrMixed);

            // On .NET 3.5 the example sorts with the Customers.ByCompanyName comparison.
            Assert.Contains("objCustomersCol.Sort(Customers.ByCompanyName)", Schema.Read(path + MyConstants.DirectoryExamples + "CustomersExample.vb"));
        }
    }
}
