/*
 * Generates C# source for a read-only Windows Forms details form for one database table: a
 * code-behind file, a designer file and a resource file, all under one form name. The constructor
 * fixes the output directory and form name, then calls GenerateClass, GenerateDesigner and the
 * ResxFile constructor in that order. The two generated halves of the partial class are tied by
 * control names: the code-behind assigns to Txt or Cbx plus the column name, and the designer
 * declares those controls. At run time the generated form takes primary key values, stores them in
 * fields, then loads the record and copies each column into its control.
 */
using System;
using System.IO;
using System.Text;
using CodeGenAPI451;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public class DetailsWinForm
    {
        private const Language _language = Language.CSharp;
        /// <summary>
        /// Used only for the code-behind file name; the designer file gets its own literal
        /// ".Designer.cs" suffix.
        /// </summary>
        private const string _fileExtension = ".cs";
        private Table _table;
        private Tables _selectedTables; 
        private string _directory;
        /// <summary>
        /// The prefix passed in plus the table name, used as the generated class name, the stem of
        /// every output file name and the form's Name property.
        /// </summary>
        private string _formName;
        private string _appName;
     
        /// <summary>
        /// All generation happens inside the constructor, so creating the object writes the files,
        /// and any I/O exception surfaces from here. For example, formName "Frm" and table
        /// "Customer" give FrmCustomer.cs and FrmCustomer.Designer.cs.
        /// </summary>
        public DetailsWinForm(Table table, Tables selectedTables, string path, string formName, string appName)
        {
            _table = table;
            _selectedTables = selectedTables;
            _formName = formName + _table.Name;
            _appName = appName;
            // Plain concatenation inserts no separator, and file names are appended to this the
            // same way, so any separators must already be in path or the constant.
            _directory = path + MyConstants.DirectoryWinFormDetails;
            GenerateClass();
            GenerateDesigner();
            new ResxFile(_directory, _formName);
        }

        private void GenerateClass()
        {
            var fileName = _directory + _formName + _fileExtension;
            // A StreamWriter opened on a path creates the file or overwrites an existing one.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                // Each section gets its own builder so the generated assignments come out grouped
                // as primary keys, foreign keys, plain columns, then nullable columns, whatever
                // the column order in the table.
                StringBuilder sb = new StringBuilder();
                StringBuilder sbFields = new StringBuilder(); // fields
                StringBuilder sbConstructor = new StringBuilder(); // Constructor
                StringBuilder sbPK = new StringBuilder(); // PrimaryKeys
                StringBuilder sbFK = new StringBuilder(); // ForeignKeys
                StringBuilder sbCB = new StringBuilder(); // CheckBoxes and regular fields
                StringBuilder sbNCB = new StringBuilder(); // NullableCheckBoxs
                string suffix;
                // The if/else chain puts every column into exactly one section; the first branch
                // that matches wins.
                foreach (var column in _table.Columns)
                {
                    suffix = string.Empty;
                    // Non-string values need ToString before going into a Text property; an int
                    // column Id yields "TxtId.Text = obj.Id.ToString();".
                    if (!column.IsStringField)
                    {
                        suffix = ".ToString()";
                    }
                    // Primary keys are taken first, so a key column goes here even if it is
                    // nullable or a bit.
                    if (column.IsPrimaryKey)
                    {
                        sbPK.AppendLine("                Txt" + column.Name + ".Text = " 
                            + _table.VariableObjName + "." + column.Name + suffix + ";");
                    }
                    else if (column.IsForeignKey && !column.IsPrimaryKey && !column.IsNullable)
                    {
                        // Only foreign keys that are not nullable land here; nullable ones fall
                        // through to the later branches.
                        sbFK.AppendLine("                Txt" + column.Name + ".Text = " 
                            + _table.VariableObjName + "." + column.Name + suffix + ";");
                    }
                    else if (column.SQLDataType == SQLType.bit && !column.IsNullable)
                    {
                        // A non-nullable bit maps to a bool, so it is assigned to Checked directly
                        // with no suffix.
                        sbCB.AppendLine("                Cbx" + column.Name + ".Checked = "
                            + _table.VariableObjName + "." + column.Name + ";");
                    }
                    else if (!column.IsNullable || column.IsStringField)
                    {
                        // Reached by non-nullable columns that are not bits, and by every string
                        // column, nullable or not, since a string needs no null guard before
                        // assignment.
                        sbCB.AppendLine("                Txt" + column.Name + ".Text = "
                            + _table.VariableObjName + "." + column.Name + suffix + ";");
                    }
                    else if (!column.IsPrimaryKey && column.IsNullable && !column.IsStringField)
                    {
                        // Only nullable non-string columns remain, and their assignments are
                        // wrapped in a null check. A nullable int Age becomes "if(obj.Age !=
                        // null)" then "TxtAge.Text = obj.Age.ToString();". The blank line
                        // separates these blocks.
                        sbNCB.AppendLine("");
                        sbNCB.AppendLine("                if(" + _table.VariableObjName + "." + column.Name + " != null)");
                        if (column.SQLDataType == SQLType.bit)
                        {
                            // Checked needs a plain bool, so the nullable bit's Value is read
                            // inside the guard.
                            sbNCB.AppendLine("                    Cbx" + column.Name + ".Checked = "
                              + _table.VariableObjName + "." + column.Name + ".Value;");
                        }
                        else
                        {
                            sbNCB.AppendLine("                    Txt" + column.Name + ".Text = "
                             + _table.VariableObjName + "." + column.Name + suffix + ";");
                        }
                    }
                }

                // Fields
                foreach (var column in _table.PrimaryKeyColumns)
                {
                    // Each key column gives a private field named by its camel-style name with a
                    // leading underscore, and a constructor line that copies the like-named
                    // parameter into that field.
                    sbFields.AppendLine("        private " + column.SystemType + " _" + column.NameCamelStyle + ";");
                    sbConstructor.AppendLine("            _" + column.NameCamelStyle + " = " + column.NameCamelStyle + ";");
                }

                // file header and using block
                sb.AppendLine("using System;");
                sb.AppendLine("using System.Windows.Forms;");
                // The generated form relies on a BusinessObject namespace under the application
                // name.
                sb.AppendLine("using " + _appName + ".BusinessObject;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _appName);
                sb.AppendLine("{");
                // Declared partial; the other half is the designer file, which must use the same
                // _formName.
                sb.AppendLine("    public partial class " + _formName + " : Form");
                sb.AppendLine("    {");
                sb.AppendLine(sbFields.ToString());
                sb.AppendLine("        public " + _formName + "()");
                sb.AppendLine("        {");
                sb.AppendLine("            InitializeComponent();");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // The parameterless constructor is the one the forms designer uses; this one takes
                // the key values, stores them and loads the record.
                sb.AppendLine("        public " + _formName + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.CSharp) + ")");
                sb.AppendLine("        {");
                sb.AppendLine("            InitializeComponent();");
                // Append, not AppendLine, because each line in sbConstructor already ends with a newline.
                sb.Append(sbConstructor.ToString());
                // FillForm is emitted after the key assignments from sbConstructor, so the fields
                // are set before the record is loaded.
                sb.AppendLine("            FillForm();");
                sb.AppendLine("        }");

                 sb.AppendLine("");
                sb.AppendLine("        private void BtnClose_Click(object sender, EventArgs e)");
                sb.AppendLine("        {");
                sb.AppendLine("            this.Close();");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        private void FillForm()");
                sb.AppendLine("        {");
                // The generated FillForm fetches one record through SelectByPrimaryKey and fills
                // controls only when it is not null, so a missing record leaves every control
                // empty.
                sb.AppendLine("            " + _table.NameFullyQualifiedBusinessObject + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject
                    + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.CSharp, true, true, false) + ");");
                sb.AppendLine("");
                sb.AppendLine("            if (" + _table.VariableObjName + " != null)");
                sb.AppendLine("            {");
                // Section order here sets the order of the assignments in the generated FillForm.
                sb.Append(sbPK.ToString());
                sb.Append(sbFK.ToString());
                sb.Append(sbCB.ToString());
                sb.Append(sbNCB.ToString());
                sb.AppendLine("            }");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // End class
                sb.AppendLine("    }");
                // End Namespace
                sb.AppendLine("}");

                // The whole text is built in memory and written in one call.
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Emits InitializeComponent, laying out one label and one control per column in a single
        /// vertical stack, then a Close button, and sizes the form to fit.
        /// </summary>
        private void GenerateDesigner()
        {
            var fileName = _directory + _formName + ".Designer.cs";
            // Tab indexes start at 1. Labels sit at x 22 and controls at x 140.
            int startTabIndex = 1;
            int labelX = 22;
            int fieldX = 140;
            // layoutY tracks label rows, and btnCloseY tracks the control in the same row, 3
            // pixels higher. After the loop, btnCloseY also positions the Close button.
            int layoutY = 16;
            int btnCloseY = 13;
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder(); // The File
                StringBuilder sbMemberVariables = new StringBuilder(); // this.Lbl...
                StringBuilder sbInitializeMembers = new StringBuilder(); // The Layout
                StringBuilder sbAddControlsToForm = new StringBuilder(); // this.Controls.Add(this.Lbl...
                StringBuilder sbPrivateDeclarations = new StringBuilder(); // class Fields
                // Four builders fill in step per column: constructor calls, layout properties,
                // Controls.Add calls and field declarations.
                foreach (var column in _table.Columns)
                {
                    sbMemberVariables.AppendLine("            this.Lbl" + column.Name + " = new System.Windows.Forms.Label();");
                    sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.Label Lbl" + column.Name + ";");

                    // WinControlType alone picks CheckBox or TextBox here, and the Cbx or Txt
                    // prefix must match the name the code-behind assigns to.
                    switch (column.WinControlType)
                    {
                        case WinControlType.CheckBox:
                            sbMemberVariables.AppendLine("            this.Cbx" + column.Name + " = new System.Windows.Forms.CheckBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.CheckBox Cbx" + column.Name + ";");
                            break;
                        default:
                            sbMemberVariables.AppendLine("            this.Txt" + column.Name + " = new System.Windows.Forms.TextBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.TextBox Txt" + column.Name + ";");
                            break;
                    }

                    sbInitializeMembers.AppendLine("            //");
                    sbInitializeMembers.AppendLine("            // Lbl" + column.Name);
                    sbInitializeMembers.AppendLine("            //");
                    sbInitializeMembers.AppendLine("            this.Lbl" + column.Name + ".AutoSize = true;");
                    sbInitializeMembers.AppendLine("            this.Lbl" + column.Name + ".Location = new System.Drawing.Point(" + labelX + ", " + layoutY + ");");
                    sbInitializeMembers.AppendLine("            this.Lbl" + column.Name + ".Name = \"Lbl" + column.Name + "\";");
                    sbInitializeMembers.AppendLine("            this.Lbl" + column.Name + ".TabIndex = " + (startTabIndex) + ";");
                    // Labels are cut to 18 characters before the colon; "Customer Email Address"
                    // shows as "Customer Email Add:".
                    if (column.NameWithSpaces.Length > 18)
                    {
                        sbInitializeMembers.AppendLine("            this.Lbl" + column.Name + ".Text = \"" + column.NameWithSpaces.Substring(0, 18) + ":\";");
                    }
                    else
                    {
                        sbInitializeMembers.AppendLine("            this.Lbl" + column.Name + ".Text = \"" + column.NameWithSpaces + ":\";");
                    }
                    // Each column uses two tab indexes, label then control, so the first column
                    // gets 1 and 2, the second 3 and 4.
                    startTabIndex++;

                    switch (column.WinControlType)
                    {
                        case WinControlType.CheckBox:
                            sbInitializeMembers.AppendLine("            //");
                            sbInitializeMembers.AppendLine("            // Cbx" + column.Name);
                            sbInitializeMembers.AppendLine("            // ");
                            // The control is placed at btnCloseY, not layoutY, so it sits 3 pixels
                            // above its label.
                            sbInitializeMembers.AppendLine("            this.Cbx" + column.Name + ".Location = new System.Drawing.Point(" + fieldX + ", " + btnCloseY + ");");
                            sbInitializeMembers.AppendLine("            this.Cbx" + column.Name + ".Name = \"Cbx" + column.Name + "\";");
                            // Check boxes are disabled and text boxes read-only, which makes the
                            // generated form display-only.
                            sbInitializeMembers.AppendLine("            this.Cbx" + column.Name + ".Enabled = false;");
                            sbInitializeMembers.AppendLine("            this.Cbx" + column.Name + ".TabIndex = " + (startTabIndex) + ";");
                            break;
                        default:
                            sbInitializeMembers.AppendLine("            //");
                            sbInitializeMembers.AppendLine("            // Txt" + column.Name);
                            sbInitializeMembers.AppendLine("            // ");
                            sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".Location = new System.Drawing.Point(" + fieldX + ", " + btnCloseY + ");");
                            sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".Name = \"Txt" + column.Name + "\";");
                            sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".ReadOnly = true;");
                            sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".TabIndex = " + (startTabIndex) + ";");
                            
                            break;
                    }

                    // Multiline columns get a 60-pixel scrolling box and a 68-pixel row; all
                    // others get a 28-pixel row.
                    if (column.IsMultiLine)
                    {
                        sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".Multiline = true;");
                        sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".ScrollBars = System.Windows.Forms.ScrollBars.Vertical;");
                        sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".Size = new System.Drawing.Size(330, 60);");
                    }
                    else if (column.WinControlType != WinControlType.CheckBox)
                    {
                        // Check boxes get no Size line and keep their default size.
                        sbInitializeMembers.AppendLine("            this.Txt" + column.Name + ".Size = new System.Drawing.Size(330, 20);");
                    }
                    startTabIndex++;

                    if (column.IsMultiLine)
                    {
                        // With two single-line columns, labels land at y 16 and 44, controls at 13
                        // and 41, and btnCloseY ends at 69.
                        layoutY += 68;
                        btnCloseY += 68;
                    }
                    else
                    {
                        layoutY += 28;
                        btnCloseY += 28;
                    }

                    sbAddControlsToForm.AppendLine("            this.Controls.Add(this.Lbl" + column.Name + ");");
                    if (column.WinControlType == WinControlType.CheckBox)
                    {
                        sbAddControlsToForm.AppendLine("            this.Controls.Add(this.Cbx" + column.Name + ");");
                    }
                    else
                    {
                        sbAddControlsToForm.AppendLine("            this.Controls.Add(this.Txt" + column.Name + ");");
                    }
                }

                sb.AppendLine("namespace " + _appName);
                sb.AppendLine("{");
                sb.AppendLine("    partial class " + _formName);
                sb.AppendLine("    {");
                sb.AppendLine("        /// <summary> ");
                sb.AppendLine("        /// Required designer variable.");
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        private System.ComponentModel.IContainer components = null;");
                sb.AppendLine("");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// Clean up any resources being used.");
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        /// <param name=\"disposing\">true if managed resources should be disposed; otherwise, false.</param>");
                sb.AppendLine("        protected override void Dispose(bool disposing)");
                sb.AppendLine("        {");
                sb.AppendLine("            if (disposing && (components != null))");
                sb.AppendLine("            {");
                sb.AppendLine("                components.Dispose();");
                sb.AppendLine("            }");
                sb.AppendLine("            base.Dispose(disposing);");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        #region Component Designer generated code");
                sb.AppendLine("");
                sb.AppendLine("        /// <summary> ");
                sb.AppendLine("        /// Required method for Designer support - do not modify ");
                sb.AppendLine("        /// the contents of this method with the code editor.");
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        private void InitializeComponent()");
                sb.AppendLine("        {");
                // Text Boxes
                sb.Append(sbMemberVariables.ToString());

                // The button is created after the column controls but before SuspendLayout, like
                // the controls above.
                sb.AppendLine("            this.BtnClose = new System.Windows.Forms.Button();");
    
                // SuspendLayout here is balanced by ResumeLayout and PerformLayout at the end of
                // the generated method.
                sb.AppendLine("            this.SuspendLayout();");
                // TextBox Layout
                sb.Append(sbInitializeMembers.ToString());
                // Leaves a 10-pixel gap under the last row; the two-column example puts the button
                // at y 79.
                btnCloseY += 10;
                // Common Buttons
                sb.AppendLine("            //");
                sb.AppendLine("            // BtnClose");
                sb.AppendLine("            //");
                sb.AppendLine("            this.BtnClose.Location = new System.Drawing.Point(" + fieldX + ", " + btnCloseY + ");");
                sb.AppendLine("            this.BtnClose.Name = \"BtnClose\";");
                sb.AppendLine("            this.BtnClose.Size = new System.Drawing.Size(126, 30);");
                // Post-increment gives the button the next free index after all columns, 5 in the
                // two-column example.
                sb.AppendLine("            this.BtnClose.TabIndex = " + (startTabIndex++) + ";");
                sb.AppendLine("            this.BtnClose.Text = \"Close\";");
                sb.AppendLine("            this.BtnClose.UseVisualStyleBackColor = true;");
                sb.AppendLine("            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);");

                sb.AppendLine("            //");
                sb.AppendLine("            // " + _formName);
                sb.AppendLine("            //");
                // Form Properties
                sb.AppendLine("            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);");
                sb.AppendLine("            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;");
                // Add controls
                sb.Append(sbAddControlsToForm.ToString());

                sb.AppendLine("            this.Controls.Add(this.BtnClose);");
                sb.AppendLine("            this.Name = \"" + _formName + "\";");
                // Width is fixed at 520, and the height adds 80 to the button's y, so the
                // two-column example is 159 high.
                sb.AppendLine("            this.Size = new System.Drawing.Size(520, " + (btnCloseY + 80).ToString() + ");");
                sb.AppendLine("            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;");
                // The title is the table name in spaced form followed by " Details".
                sb.AppendLine("            this.Text = \"" + Functions.GetNameWithSpaces(_table.Name) + " Details\";");
                sb.AppendLine("            this.ResumeLayout(false);");
                sb.AppendLine("            this.PerformLayout();");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        #endregion");
                sb.AppendLine("");
                // Column controls are declared internal and the button public, so both halves of
                // the partial class can reach them.
                sb.Append(sbPrivateDeclarations.ToString());
                sb.AppendLine("        public System.Windows.Forms.Button BtnClose;");
                sb.AppendLine("    }");
                sb.AppendLine("}");

                // As with the class file, the designer text is written in one call once it is
                // complete.
                sw.Write(sb.ToString());
            }
        }
    }
}
