/*
 * Checks the ToolStripHelper class writer. In C# it is an internal class with an internal static
 * MoveToFirst inside the app namespace. In VB it is a Friend class with no namespace at all.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class ToolStripHelperClassTests
    {
        [Fact]
        public void WritesTheCSharpHelperInTheAppNamespace()
        {
            string file = Schema.NewFolder() + "ToolStripHelper.cs";

            new ToolStripHelperClass(file, "ShopApp", Language.CSharp);

            string code = Schema.Read(file);
            Assert.Contains("namespace ShopApp", code);
            Assert.Contains("internal class ToolStripHelper", code);
            Assert.Contains("internal static void MoveToFirst(", code);
        }

        [Fact]
        public void WritesAFriendClassWithoutANamespaceForVb()
        {
            string file = Schema.NewFolder() + "ToolStripHelper.vb";

            // The app name is passed in, yet it must not appear in the VB file.
            new ToolStripHelperClass(file, "ShopApp", Language.VB);

            string code = Schema.Read(file);
            Assert.Contains("Friend Class ToolStripHelper", code);
            Assert.DoesNotContain("ShopApp", code);
        }
    }
}
