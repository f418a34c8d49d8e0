/*
 * Checks that DbaseFileVB joins server, database, user and password into one connection string
 * inside the Dbase class. It also checks that the MVC 5 application type drops the project name
 * from the namespace.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DbaseFileVBTests
    {
        [Fact]
        public void WritesTheConnectionHelperInTheProjectNamespace()
        {
            string file = Schema.NewFolder() + "Dbase.vb";

            new DbaseFileVB(file, "Shop", "srv", "Northwind", "sa", "pw");

            string code = Schema.Read(file);
            Assert.Contains("Namespace Shop.DataLayer", code);
            Assert.Contains("Public NotInheritable Class Dbase", code);
            Assert.Contains("\"Data Source=srv;Initial Catalog=Northwind;User ID=sa;Password=pw\"", code);
        }

        [Fact]
        public void UsesABareNamespaceForMvc()
        {
            string file = Schema.NewFolder() + "Dbase.vb";

            new DbaseFileVB(file, "Shop", "srv", "Northwind", "sa", "pw", ApplicationType.ASPNETMVC5, "ShopWeb");

            string code = Schema.Read(file);
            Assert.Contains("Namespace DataLayer", code);
            // This confirms "Shop.DataLayer" appears nowhere in the file, imports included, not
            // just that the bare namespace line is present.
            Assert.DoesNotContain("Shop.DataLayer", code);
        }
    }
}
