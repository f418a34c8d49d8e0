/*
 * Checks the VB dynamic-SQL generator, which writes OrdersSql.vb with methods that build statement
 * text in a StringBuilder. The two tests differ only in the boolean passed before the project
 * name. With true, the file must hold a select-all per foreign key plus the insert. With false,
 * the test checks how the dynamic where clause ends.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class DynamicSqlVBTests
    {
        [Fact]
        public void WritesTheSqlClassWithASelectPerForeignKey()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryDynamicSQL);

            new DynamicSqlVB(schema.Orders, schema.Selected, "Shop", path, DatabaseObjectToGenerateFrom.Table, ApplicationType.ASPNET45, true, "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryDynamicSQL + "OrdersSql.vb");
            Assert.Contains("Namespace Shop.DataLayer.Base", code);
            // The parameter name customerID is the camel-cased form of the CustomerID column, and
            // its VB type is Integer.
            Assert.Contains("Public Shared Function SelectAllByCustomerID(ByVal customerID As Integer) As String", code);
            Assert.Contains("sb.Append(\"WHERE [CustomerID] = \" & customerID) ", code);
            Assert.Contains("INSERT INTO [dbo].[Orders]", code);
        }

        [Fact]
        public void TheDynamicWhereEndsItsLineBeforeTheStatementAfterIt()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryDynamicSQL);

            new DynamicSqlVB(schema.Orders, schema.Selected, "Shop", path, DatabaseObjectToGenerateFrom.Table, ApplicationType.ASPNET45, false, "Shop");

            string code = Schema.Read(path + MyConstants.DirectoryDynamicSQL + "OrdersSql.vb");
            // Replacing Environment.NewLine with CRLF lets the two-line snippet match on any
            // platform. It checks that the last condition's Append ends its line before the
            // closing parenthesis is appended.
            Assert.Contains("OR @shipName IS NULL)\")\r\n            sb.Append(\") \")", code.Replace(System.Environment.NewLine, "\r\n"));
        }
    }
}
