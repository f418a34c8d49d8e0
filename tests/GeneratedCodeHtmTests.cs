/*
 * Checks the generated index page that lists output files. With the first settings, each table's
 * classes are linked under their folders beneath the given root, and the helper classes row is
 * absent. With the Professional edition and stored procedures switched on, the page also lists
 * each table's procedures under the given prefix, plus helper files.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class GeneratedCodeHtmTests
    {
        [Fact]
        public void LinksEachTableClassUnderItsFolder()
        {
            Schema schema = new Schema();
            string file = Schema.NewFolder() + "GeneratedCode.htm";

            // The root path is written into each link unchanged, followed by the class folder and
            // file name.
            new GeneratedCodeHtm(file, "ShopGen", schema.Selected, schema.ForeignKeys, Language.VB, "C:\\Shop\\", false, 0, "", "", DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.ProfessionalPlus);

            string page = Schema.Read(file);
            Assert.Contains("<title>ShopGen Generated Web Forms</title>", page);
            Assert.Contains("<li><a href=\"C:\\Shop\\" + MyConstants.DirectoryBusinessObjectBase + "OrdersBase.vb\">OrdersBase.vb</a></li>", page);
            Assert.Contains("<li><a href=\"C:\\Shop\\" + MyConstants.DirectoryExamples + "CustomersExample.vb\">CustomersExample.vb</a></li>", page);
            Assert.DoesNotContain("<td>Helper Classes</td>", page);
        }

        [Fact]
        public void TheProfessionalEditionListsTheStoredProceduresOfEachTable()
        {
            Schema schema = new Schema();
            string file = Schema.NewFolder() + "GeneratedCode.htm";

            // True switches on stored procedures, and index 0 with "usp_" makes the listed names
            // start with that prefix.
            new GeneratedCodeHtm(file, "ShopGen", schema.Selected, schema.ForeignKeys, Language.VB, "C:\\Shop\\", true, 0, "usp_", "", DatabaseObjectToGenerateFrom.Table, ApplicationVersion.Professional);

            string page = Schema.Read(file);
            Assert.Contains("<td>Stored Procedures</td>", page);
            Assert.Contains("<li>usp_Orders_Delete</li>", page);
            // The Update entry ends with two line breaks, which the asserted Delete entry lacks.
            Assert.Contains("<li>usp_Orders_Update<br/><br/></li>", page);
            Assert.Contains("<li>FieldType.vb</li>", page);
        }
    }
}
