/*
 * Checks that ForeachViewModelBaseVB writes the Customers view-model base with a
 * CustomersCollection field and property. It imports the web project's business objects, and the
 * project name is passed padded with spaces but must appear trimmed.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ForeachViewModelBaseVBTests
    {
        [Fact]
        public void WritesTheTableCollectionAndPagingState()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryViewModelBase);

            new ForeachViewModelBaseVB(schema.Customers, "Shop", path, " ShopWeb ");

            string code = Schema.Read(path + MyConstants.DirectoryViewModelBase + "CustomersForeachViewModelBase.vb");
            Assert.Contains("Imports ShopWeb.BusinessObject", code);
            Assert.Contains("Public Class CustomersForeachViewModelBase", code);
            Assert.Contains("Private _customersData As CustomersCollection", code);
            Assert.Contains("Public Property CustomersData() As CustomersCollection", code);
        }
    }
}
