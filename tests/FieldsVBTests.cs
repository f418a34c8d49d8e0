/*
 * Checks that FieldsVB writes OrdersFields.vb inheriting its base class, and that generation
 * leaves a file already at that path unchanged.
 */
using System.IO;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class FieldsVBTests
    {
        [Fact]
        public void WritesTheFieldsClassThatInheritsItsBase()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryFields);

            new FieldsVB(schema.Orders, path, "ShopWeb");

            string code = Schema.Read(path + MyConstants.DirectoryFields + "OrdersFields.vb");
            Assert.Contains("Imports ShopWeb.Fields.Base", code);
            Assert.Contains("Public Class OrdersFields", code);
            Assert.Contains("Inherits OrdersFieldsBase", code);
        }

        [Fact]
        public void KeepsAnExistingFieldsClass()
        {
            Schema schema = new Schema();
            string path = Schema.NewFolder(MyConstants.DirectoryFields);
            string file = path + MyConstants.DirectoryFields + "OrdersFields.vb";
            // Known text is written before generation so the final assert can tell a skipped write
            // from a rewrite. The slash swap lets the file be created where '\' is not a
            // separator.
            File.WriteAllText(file.Replace('\\', '/'), "edited");

            new FieldsVB(schema.Orders, path, "ShopWeb");

            Assert.Equal("edited", Schema.Read(file));
        }
    }
}
