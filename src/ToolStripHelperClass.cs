/*
 * Writes a source file for a small WinForms helper class whose four static methods set the Enabled
 * state of four navigation ToolStripButtons: first, previous, next and last. All the work happens
 * in the constructor. It stores the target path and names, chooses C# or VB output from the
 * language argument, and writes the file at once. Each generator builds the whole text in a
 * StringBuilder and writes it in a single call. The file at the given path is created or
 * overwritten.
 */
using System.IO;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Nothing is kept for later use; a caller only needs to construct an instance to produce the
    /// file.
    /// </summary>
    public class ToolStripHelperClass
    {
        /// <summary>
        /// Becomes the namespace of the generated C# class; the VB output has no namespace block.
        /// </summary>
        private string _appName;
        private string _formName;
        private string _fullFileNamePath;

        public ToolStripHelperClass(string fullFileNamePath, string appName, Language language)
        {
            _appName = appName;
            // The generated class name is fixed, whatever form or application is passed in.
            _formName = "ToolStripHelper";
            _fullFileNamePath = fullFileNamePath;

            // Only Language.CSharp yields C#; every other enum value falls through to the VB
            // generator.
            if (language == Language.CSharp)
            {
                GenerateCS();
                // Returning here stops GenerateVB from also running and overwriting the same path
                // with VB text.
                return;
            }

            GenerateVB();
        }

        private void GenerateCS()
        {
            // StreamWriter(path) creates the file or truncates an existing one. Disposing it at
            // the end of the using block flushes the text to disk.
            using (var outputStream = new StreamWriter(_fullFileNamePath))
            {
                var sb = new StringBuilder();

                sb.AppendLine("using System.Windows.Forms;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _appName);
                sb.AppendLine("{");
                sb.AppendLine("    internal class " + _formName);
                sb.AppendLine("    {");
                // A private constructor in the output keeps the static-only helper from being
                // instantiated.
                sb.AppendLine("        private " + _formName + "()");
                sb.AppendLine("        {");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // Generated MoveToFirst: at the first record, going back is impossible, so first
                // and previous are disabled and next and last are enabled.
                sb.AppendLine("        internal static void MoveToFirst(ToolStripButton bnvNavMoveFirstItem, ToolStripButton bnvNavMovePreviousItem, ToolStripButton bnvNavMoveNextItem, ToolStripButton bnvNavMoveLastItem)");
                sb.AppendLine("        {");
                sb.AppendLine("            bnvNavMoveFirstItem.Enabled = false;");
                sb.AppendLine("            bnvNavMovePreviousItem.Enabled = false;");
                sb.AppendLine("            bnvNavMoveNextItem.Enabled = true;");
                sb.AppendLine("            bnvNavMoveLastItem.Enabled = true;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // Generated MoveToPrevious always re-enables next and last, because stepping back
                // leaves records ahead. It leaves first and previous untouched unless the new
                // position is the start.
                sb.AppendLine("        internal static void MoveToPrevious(ToolStripButton bnvNavMoveFirstItem, ToolStripButton bnvNavMovePreviousItem, ToolStripButton bnvNavMoveNextItem, ToolStripButton bnvNavMoveLastItem, int currentRecordNumber)");
                sb.AppendLine("        {");
                sb.AppendLine("            bnvNavMoveNextItem.Enabled = true;");
                sb.AppendLine("            bnvNavMoveLastItem.Enabled = true;");
                sb.AppendLine("");
                // With currentRecordNumber 1, first and previous become disabled. With 3, they
                // keep whatever state they already had.
                sb.AppendLine("            if (currentRecordNumber == 1)");
                sb.AppendLine("            {");
                sb.AppendLine("                bnvNavMoveFirstItem.Enabled = false;");
                sb.AppendLine("                bnvNavMovePreviousItem.Enabled = false;");
                sb.AppendLine("            }");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // Generated MoveToNext mirrors MoveToPrevious: it always enables first and
                // previous, and compares a page number against the page total.
                sb.AppendLine("        internal static void MoveToNext(ToolStripButton bnvNavMoveFirstItem, ToolStripButton bnvNavMovePreviousItem, ToolStripButton bnvNavMoveNextItem, ToolStripButton bnvNavMoveLastItem, int currentPageNumber, int totalNumberOfPages)");
                sb.AppendLine("        {");
                sb.AppendLine("            bnvNavMoveFirstItem.Enabled = true;");
                sb.AppendLine("            bnvNavMovePreviousItem.Enabled = true;");
                sb.AppendLine("");
                // With page 5 of 5, next and last become disabled. With page 4 of 5, they are left
                // as they were.
                sb.AppendLine("            if (currentPageNumber == totalNumberOfPages)");
                sb.AppendLine("            {");
                sb.AppendLine("                bnvNavMoveNextItem.Enabled = false;");
                sb.AppendLine("                bnvNavMoveLastItem.Enabled = false;");
                sb.AppendLine("            }");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // Generated MoveToLast is the mirror of MoveToFirst: back buttons on, forward
                // buttons off.
                sb.AppendLine("        internal static void MoveToLast(ToolStripButton bnvNavMoveFirstItem, ToolStripButton bnvNavMovePreviousItem, ToolStripButton bnvNavMoveNextItem, ToolStripButton bnvNavMoveLastItem)");
                sb.AppendLine("        {");
                sb.AppendLine("            bnvNavMoveFirstItem.Enabled = true;");
                sb.AppendLine("            bnvNavMovePreviousItem.Enabled = true;");
                sb.AppendLine("            bnvNavMoveNextItem.Enabled = false;");
                sb.AppendLine("            bnvNavMoveLastItem.Enabled = false;");
                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");

                // The whole text is written once, so a failure while building it leaves only the
                // already truncated file.
                outputStream.Write(sb.ToString());
            }
        }

        private void GenerateVB()
        {
            // Writes to the same path as the C# generator, with identical create-or-overwrite
            // behaviour.
            using (var outputStream = new StreamWriter(_fullFileNamePath))
            {
                var sb = new StringBuilder();

                // The VB output emits no Namespace block, so the class falls under the VB
                // project's root namespace.
                sb.AppendLine("Imports System.Windows.Forms");
                sb.AppendLine("");
                // The VB class has no private constructor, unlike the C# output.
                sb.AppendLine("    Friend Class " + _formName);
                sb.AppendLine("        Friend Shared Sub MoveToFirst(bnvNavMoveFirstItem As ToolStripButton, bnvNavMovePreviousItem As ToolStripButton, bnvNavMoveNextItem As ToolStripButton, bnvNavMoveLastItem As ToolStripButton)");
                sb.AppendLine("            bnvNavMoveFirstItem.Enabled = False");
                sb.AppendLine("            bnvNavMovePreviousItem.Enabled = False");
                sb.AppendLine("            bnvNavMoveNextItem.Enabled = True");
                sb.AppendLine("            bnvNavMoveLastItem.Enabled = True");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Friend Shared Sub MoveToPrevious(bnvNavMoveFirstItem As ToolStripButton, bnvNavMovePreviousItem As ToolStripButton, bnvNavMoveNextItem As ToolStripButton, bnvNavMoveLastItem As ToolStripButton, currentRecordNumber As Integer)");
                sb.AppendLine("            bnvNavMoveNextItem.Enabled = True");
                sb.AppendLine("            bnvNavMoveLastItem.Enabled = True");
                sb.AppendLine("");
                // VB uses a single = for comparison here, so this matches the C# test
                // currentRecordNumber == 1.
                sb.AppendLine("            If currentRecordNumber = 1 Then");
                sb.AppendLine("                bnvNavMoveFirstItem.Enabled = False");
                sb.AppendLine("                bnvNavMovePreviousItem.Enabled = False");
                sb.AppendLine("            End If");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Friend Shared Sub MoveToNext(bnvNavMoveFirstItem As ToolStripButton, bnvNavMovePreviousItem As ToolStripButton, bnvNavMoveNextItem As ToolStripButton, bnvNavMoveLastItem As ToolStripButton, currentPageNumber As Integer, totalNumberOfPages As Integer)");
                sb.AppendLine("            bnvNavMoveFirstItem.Enabled = True");
                sb.AppendLine("            bnvNavMovePreviousItem.Enabled = True");
                sb.AppendLine("");
                // Same end-of-range rule as the C# output: equal page number and page total
                // disables next and last.
                sb.AppendLine("            If currentPageNumber = totalNumberOfPages Then");
                sb.AppendLine("                bnvNavMoveNextItem.Enabled = False");
                sb.AppendLine("                bnvNavMoveLastItem.Enabled = False");
                sb.AppendLine("            End If");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Friend Shared Sub MoveToLast(bnvNavMoveFirstItem As ToolStripButton, bnvNavMovePreviousItem As ToolStripButton, bnvNavMoveNextItem As ToolStripButton, bnvNavMoveLastItem As ToolStripButton)");
                sb.AppendLine("            bnvNavMoveFirstItem.Enabled = True");
                sb.AppendLine("            bnvNavMovePreviousItem.Enabled = True");
                sb.AppendLine("            bnvNavMoveNextItem.Enabled = False");
                sb.AppendLine("            bnvNavMoveLastItem.Enabled = False");
                sb.AppendLine("        End Sub");
                sb.AppendLine("    End Class");

                // As in the C# path, the text is written in one call and flushed when the writer
                // is disposed.
                outputStream.Write(sb.ToString());
            }
        }
    }
}
