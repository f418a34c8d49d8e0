/*
 * Generates a read-only Visual Basic WinForms details form for one table by writing a code-behind
 * file, a designer file and a resx file into one directory, all from the constructor.
 * GenerateClass emits a class whose constructor takes the primary key values, stores them in
 * fields and calls FillForm, which loads the business object by primary key and copies each column
 * into a control. GenerateDesigner emits the matching partial class that declares one label and
 * one input control per column, stacks them vertically, and adds a Close button. The two files
 * refer to controls only by the prefix Txt or Cbx plus the column name, so both methods must pick
 * the same prefix for a column.
 */
using System;
using System.IO;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public class DetailsWinFormVB
    {
        private const Language _language = Language.VB;
        /// <summary>
        /// Used only for the code-behind file; the designer file gets its ".Designer.vb" suffix
        /// written out directly.
        /// </summary>
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Its Columns and PrimaryKeyColumns drive every line that both generated files contain.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        /// <summary>
        /// Built by plain concatenation, so each output path is this value followed directly by the
        /// form name and extension, with no separator inserted here.
        /// </summary>
        private string _directory;
        /// <summary>
        /// The prefix plus the table name, e.g. "FrmDetails" and "Orders" give "FrmDetailsOrders",
        /// used as the VB class name, both file names and the form's Name property.
        /// </summary>
        private string _formName;
        private string _appName;

        /// <summary>
        /// All generation happens here, so constructing the object is what writes the files.
        /// </summary>
        public DetailsWinFormVB(Table table, Tables selectedTables, string path, string formName, string appName)
        {
            _table = table;
            _selectedTables = selectedTables;
            _formName = formName + _table.Name;
            _appName = appName;
            _directory = path + MyConstants.DirectoryWinFormDetails;

            // Each call writes its own file; a StreamWriter opened on a path replaces an existing
            // file, and a missing directory makes the constructor throw before the later files are
            // written.
            GenerateClass();
            GenerateDesigner();
            new ResxFile(_directory, _formName);
        }

        private void GenerateClass()
        {
            string path = _directory + _formName + _fileExtension;

            using (StreamWriter sw = new StreamWriter(path))
            {
                StringBuilder sb = new StringBuilder();
                // The builders hold fragments that are spliced into the main text in a fixed order
                // once the column loop has filled them all.
                StringBuilder sbPrivateFields = new StringBuilder();
                StringBuilder sbPrivateFieldsAssignments = new StringBuilder();
                // Primary key assignments, emitted first inside FillForm.
                StringBuilder sbFillForm = new StringBuilder();
                StringBuilder sbFillFormForeignKeys = new StringBuilder();
                // Despite its name, this also collects the plain text assignments of the fourth
                // branch, so bit checkboxes and ordinary text boxes are interleaved in column
                // order.
                StringBuilder sbFillFormBit = new StringBuilder();
                // Nullable non-string columns, each wrapped in its own IsNot Nothing check.
                StringBuilder sbFillFormNullable = new StringBuilder();
                string objectToString;

                // Each column takes the first branch that matches, so the order of the tests
                // decides where its assignment is emitted in FillForm. A nullable foreign key that
                // is not a string takes the last branch, like any other nullable value column.
                foreach (Column column in _table.Columns)
                {
                    // Reset per column: strings are assigned to Text directly, every other type is
                    // converted with ToString().
                    objectToString = String.Empty;
                    if (!column.IsStringField)
                        objectToString = ".ToString()";

                    // A primary key always lands here, whatever its nullability or foreign key
                    // status.
                    if (column.IsPrimaryKey)
                    {
                        sbFillForm.AppendLine("                Txt" + column.Name + ".Text = " + _table.VariableObjName + "." + column.Name + objectToString);
                    }
                    else if (column.IsForeignKey && !column.IsPrimaryKey && !column.IsNullable)
                    {
                        sbFillFormForeignKeys.AppendLine("                Txt" + column.Name + ".Text = " + _table.VariableObjName + "." + column.Name + objectToString);
                    }
                    else if (column.SQLDataType == SQLType.bit && !column.IsNullable)
                    {
                        // No ToString here because Checked takes the Boolean value itself.
                        sbFillFormBit.AppendLine("                Cbx" + column.Name + ".Checked = " + _table.VariableObjName + "." + column.Name);
                    }
                    else if ((!column.IsNullable) || (column.IsStringField))
                    {
                        sbFillFormBit.AppendLine("                Txt" + column.Name + ".Text = " + _table.VariableObjName + "." + column.Name + objectToString);
                    }
                    else if (!column.IsPrimaryKey &&
                                column.IsNullable &&
                                !column.IsStringField)
                    {
                        sbFillFormNullable.AppendLine("");
                        sbFillFormNullable.AppendLine("                If " + _table.VariableObjName + "." + column.Name + " IsNot Nothing Then");

                        if (column.SQLDataType == SQLType.bit)
                        {
                            // A nullable bit is unwrapped with .Value, which the enclosing IsNot
                            // Nothing check makes valid.
                            sbFillFormNullable.AppendLine("                    Cbx" + column.Name + ".Checked = " + _table.VariableObjName + "." + column.Name + ".Value");
                        }
                        else
                        {
                            // objectToString is always ".ToString()" at this point, since string
                            // columns were taken by the fourth branch.
                            sbFillFormNullable.AppendLine("                    Txt" + column.Name + ".Text = " + _table.VariableObjName + "." + column.Name + objectToString);
                        }

                        sbFillFormNullable.AppendLine("                End If");
                    }
                }

                // Each key column gets a class-level field and a constructor assignment that reads
                // a parameter with the column's camel-style name, so the constructor signature
                // emitted below must use those same names.
                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    sbPrivateFields.AppendLine("        Dim _" + column.NameCamelStyle + " As " + column.SystemType);
                    sbPrivateFieldsAssignments.AppendLine("            _" + column.NameCamelStyle + " = " + column.NameCamelStyle);
                }

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Windows.Forms");
                sb.AppendLine("Imports " + _appName + ".BusinessObject");
                sb.AppendLine("");
                sb.AppendLine("    Public Class " + _formName);
                // AppendLine on text that already ends in a newline leaves a blank line after the
                // fields.
                sb.AppendLine(sbPrivateFields.ToString());
                sb.AppendLine("        Sub New(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ")");
                sb.AppendLine("            InitializeComponent()");
                // Append, not AppendLine, because every fragment line already ends with a newline.
                sb.Append(sbPrivateFieldsAssignments.ToString());
                sb.AppendLine("            FillForm()");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                // The Handles clause needs BtnClose to be declared WithEvents, which the designer
                // file does.
                sb.AppendLine("        Private Sub BtnClose_Click(ender As Object, e As EventArgs) Handles BtnClose.Click");
                sb.AppendLine("            Me.Close()");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Private Sub FillForm()");
                // The stored key fields are passed to SelectByPrimaryKey, so FillForm must run
                // after the constructor assigns them.
                sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _table.NameFullyQualifiedBusinessObject + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true, true, false) + ")");
                sb.AppendLine("");
                // When no row matches, the assignments are skipped and every control stays empty.
                sb.AppendLine("            If " + _table.VariableObjName + " IsNot Nothing Then");
                // The fragments go out in the order primary keys, non-nullable foreign keys, bit
                // and plain columns, nullable columns.
                sb.Append(sbFillForm.ToString());
                sb.Append(sbFillFormForeignKeys.ToString());
                sb.Append(sbFillFormBit.ToString());
                sb.Append(sbFillFormNullable.ToString());
                sb.AppendLine("            End If");
                sb.AppendLine("        End Sub");
                sb.AppendLine("    End Class");

                sw.Write(sb.ToString());
            }
        }

        private void GenerateDesigner()
        {
            string path = _directory + _formName + ".Designer.vb";
            // Incremented twice per column, so the label of the nth column gets 2n-1 and its
            // control 2n; with three columns the Close button gets 7.
            int intTabIndex = 1;
            // Fixed x coordinate of every label.
            int intLabelX = 22;
            // Used as the x coordinate, not y, of every input control and of the Close button.
            int intLabelY = 140;
            // The control sits 3 pixels above its label so their text lines up.
            int intLabelYLocation = 16;
            int intTextBoxYLocation = 13;

            using (StreamWriter sw = new StreamWriter(path))
            {
                StringBuilder sb = new StringBuilder();
                // Control instantiations, written before SuspendLayout in InitializeComponent.
                StringBuilder sbBasicInTextBox = new StringBuilder();
                // Per-control property settings, written between SuspendLayout and the
                // Controls.Add calls.
                StringBuilder sbInTextBox = new StringBuilder();
                StringBuilder sbAddControls = new StringBuilder();
                StringBuilder sbPrivateFields = new StringBuilder();

                foreach (Column column in _table.Columns)
                {
                    sbBasicInTextBox.AppendLine("            Me.Lbl" + column.Name + " = New System.Windows.Forms.Label()");
                    sbPrivateFields.AppendLine("        Friend WithEvents Lbl" + column.Name + " As System.Windows.Forms.Label");

                    // Any control type other than CheckBox produces a TextBox.
                    switch (column.WinControlType)
                    {
                        case WinControlType.CheckBox:
                            sbBasicInTextBox.AppendLine("            Me.Cbx" + column.Name + " = New System.Windows.Forms.CheckBox()");
                            sbPrivateFields.AppendLine("        Friend WithEvents Cbx" + column.Name + " As System.Windows.Forms.CheckBox");
                            break;
                        default:
                            sbBasicInTextBox.AppendLine("            Me.Txt" + column.Name + " = New System.Windows.Forms.TextBox()");
                            sbPrivateFields.AppendLine("        Friend WithEvents Txt" + column.Name + " As System.Windows.Forms.TextBox");
                            break;
                    }

                    sbInTextBox.AppendLine("            '");
                    sbInTextBox.AppendLine("            'Lbl" + column.Name);
                    sbInTextBox.AppendLine("            '");
                    sbInTextBox.AppendLine("            Me.Lbl" + column.Name + ".AutoSize = True");
                    sbInTextBox.AppendLine("            Me.Lbl" + column.Name + ".Location = New System.Drawing.Point(" + intLabelX + ", " + intLabelYLocation + ")");
                    sbInTextBox.AppendLine("            Me.Lbl" + column.Name + ".Name = \"Lbl" + column.Name + "\"");
                    sbInTextBox.AppendLine("            Me.Lbl" + column.Name + ".TabIndex = " + intTabIndex);

                    // Captions longer than 18 characters are cut before the colon, e.g. "Shipping
                    // Address Line" becomes "Shipping Address L:".
                    if (column.NameWithSpaces.Length > 18)
                    {
                        sbInTextBox.AppendLine("            Me.Lbl" + column.Name + ".Text = \"" + column.NameWithSpaces.Substring(0, 18) + ":\"");
                    }
                    else
                    {
                        sbInTextBox.AppendLine("            Me.Lbl" + column.Name + ".Text = \"" + column.NameWithSpaces + ":\"");
                    }
                    
                    intTabIndex++;

                    switch (column.WinControlType)
                    {
                        case WinControlType.CheckBox:
                            sbInTextBox.AppendLine("            '");
                            sbInTextBox.AppendLine("            'Cbx" + column.Name);
                            sbInTextBox.AppendLine("            ' ");
                            sbInTextBox.AppendLine("            Me.Cbx" + column.Name + ".Location = New System.Drawing.Point(" + intLabelY + ", " + intTextBoxYLocation + ")");
                            sbInTextBox.AppendLine("            Me.Cbx" + column.Name + ".Name = \"Cbx" + column.Name + "\"");
                            // Checkboxes are disabled and text boxes are read-only, so the
                            // generated form only displays data.
                            sbInTextBox.AppendLine("            Me.Cbx" + column.Name + ".Enabled = false");
                            sbInTextBox.AppendLine("            Me.Cbx" + column.Name + ".TabIndex = " + intTabIndex);
                            break;
                        default:
                            sbInTextBox.AppendLine("            '");
                            sbInTextBox.AppendLine("            'Txt" + column.Name);
                            sbInTextBox.AppendLine("            ' ");
                            sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".Location = New System.Drawing.Point(" + intLabelY + ", " + intTextBoxYLocation + ")");
                            sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".Name = \"Txt" + column.Name + "\"");
                            sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".ReadOnly = True");
                            sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".TabIndex = " + intTabIndex);
                            break;
                    }

                    // Multiline text boxes are 60 pixels tall with a vertical scroll bar; other
                    // text boxes are 20 tall, and checkboxes keep their default size.
                    if (column.IsMultiLine)
                    {
                        sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".Multiline = True");
                        sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".ScrollBars = System.Windows.Forms.ScrollBars.Vertical");
                        sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".Size = New System.Drawing.Size(330, 60)");
                    }
                    else if (column.WinControlType != WinControlType.CheckBox)
                    {
                        sbInTextBox.AppendLine("            Me.Txt" + column.Name + ".Size = New System.Drawing.Size(330, 20)");
                    }

                    intTabIndex++;

                    // The row pitch is the control height plus 8: 68 for multiline, 28 otherwise;
                    // three single-line columns put labels at y 16, 44, 72 and leave the control
                    // position at 97.
                    if (column.IsMultiLine)
                    {
                        intLabelYLocation = intLabelYLocation + 68;
                        intTextBoxYLocation = intTextBoxYLocation + 68;
                    }
                    else
                    {
                        intLabelYLocation = intLabelYLocation + 28;
                        intTextBoxYLocation = intTextBoxYLocation + 28;
                    }

                    // Controls.Add calls are collected separately so they can follow all property
                    // settings.
                    sbAddControls.AppendLine("            Me.Controls.Add(Me.Lbl" + column.Name + ")");
                    if (column.WinControlType == WinControlType.CheckBox)
                    {
                        sbAddControls.AppendLine("            Me.Controls.Add(Me.Cbx" + column.Name + ")");
                    }
                    else
                    {
                        sbAddControls.AppendLine("            Me.Controls.Add(Me.Txt" + column.Name + ")");
                    }
                }

                // Emitted as a Partial Class so it merges with the class from the code-behind
                // file, which supplies the name but not the Form base class.
                sb.AppendLine("    <Global.Microsoft.VisualBasic.CompilerServices.DesignerGenerated()> _");
                sb.AppendLine("    Partial Class " + _formName);
                sb.AppendLine("        Inherits System.Windows.Forms.Form");
                sb.AppendLine("");
                sb.AppendLine("        'Form overrides dispose to clean up the component list.");
                sb.AppendLine("        <System.Diagnostics.DebuggerNonUserCode()> _");
                sb.AppendLine("        Protected Overrides Sub Dispose(ByVal disposing As Boolean)");
                sb.AppendLine("            Try");
                sb.AppendLine("                If disposing AndAlso components IsNot Nothing Then");
                sb.AppendLine("                    components.Dispose()");
                sb.AppendLine("                End If");
                sb.AppendLine("            Finally");
                sb.AppendLine("                MyBase.Dispose(disposing)");
                sb.AppendLine("            End Try");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        'Required by the Windows Form Designer");
                sb.AppendLine("        Private components As System.ComponentModel.IContainer");
                sb.AppendLine("");
                sb.AppendLine("        'NOTE: The following procedure is required by the Windows Form Designer");
                sb.AppendLine("        'It can be modified using the Windows Form Designer.");
                sb.AppendLine("        'Do not modify it using the code editor.");
                sb.AppendLine("        <System.Diagnostics.DebuggerStepThrough()> _");
                sb.AppendLine("        Private Sub InitializeComponent()");
                // Standard designer order: create controls, suspend layout, set properties, add
                // controls, then resume and perform layout.
                sb.Append(sbBasicInTextBox.ToString());
                sb.AppendLine("            Me.BtnClose = New System.Windows.Forms.Button()");
                sb.AppendLine("            Me.SuspendLayout()");
                sb.Append(sbInTextBox.ToString());
                // The Close button sits 10 pixels below the next free row, e.g. at y 107 after
                // three single-line columns.
                intTextBoxYLocation = intTextBoxYLocation + 10;
                sb.AppendLine("            '");
                sb.AppendLine("            'BtnClose");
                sb.AppendLine("            '");
                sb.AppendLine("            Me.BtnClose.Location = New System.Drawing.Point(" + intLabelY + ", " + intTextBoxYLocation + ")"); // x,y
                sb.AppendLine("            Me.BtnClose.Name = \"BtnClose\"");
                sb.AppendLine("            Me.BtnClose.Size = New System.Drawing.Size(126, 30)"); // width,height
                // The post-increment passes the current tab index, the one after the last column's
                // control.
                sb.AppendLine("            Me.BtnClose.TabIndex = " + (intTabIndex++));
                sb.AppendLine("            Me.BtnClose.Text = \"Close\"");
                sb.AppendLine("            Me.BtnClose.UseVisualStyleBackColor = True");
                sb.AppendLine("            '");
                sb.AppendLine("            '" + _formName);
                sb.AppendLine("            '");
                sb.AppendLine("            Me.AutoScaleDimensions = New System.Drawing.SizeF(6.0!, 13.0!)");
                sb.AppendLine("            Me.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font");
                sb.Append(sbAddControls.ToString());
                sb.AppendLine("            Me.Controls.Add(Me.BtnClose)");
                sb.AppendLine("            Me.Name = \"" + _formName + "\"");
                // Width is fixed at 520; height is the button position plus 80, e.g. 187 after
                // three single-line columns.
                sb.AppendLine("            Me.Size = New System.Drawing.Size("+ 520 + ", " + (intTextBoxYLocation + 80).ToString() + ")");
                sb.AppendLine("            Me.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent");
                // The title is the table name with spaces followed by " Details".
                sb.AppendLine("            Me.Text = \"" + Functions.GetNameWithSpaces(_table.Name) + " Details\"");
                sb.AppendLine("            Me.ResumeLayout(false)");
                sb.AppendLine("            Me.PerformLayout()");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                // Control fields are declared Friend WithEvents after InitializeComponent, and
                // BtnClose is Public WithEvents so the code-behind's Handles clause can bind to
                // it.
                sb.Append(sbPrivateFields.ToString());
                sb.AppendLine("        Public WithEvents BtnClose As System.Windows.Forms.Button");
                sb.AppendLine("    End Class");

                sw.Write(sb.ToString());
            }
        }
    }
}
