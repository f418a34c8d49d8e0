/*
 * Generates a Windows Forms add, edit or unbound form for one database table by writing its C#
 * source to disk. The constructor does all the work. It builds the form and user-control names,
 * picks an output directory from the requested type, then writes the code-behind file, the
 * designer file and a resource file, in that order. GenerateClass and GenerateDesigner share only
 * the fields the constructor sets, and both use the same naming rules. The generated Load handler
 * fills the embedded user control from table metadata and, for foreign keys, binds drop-down data.
 */
using System;
using System.Text;
using System.IO;

using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Each instance produces one form's files as a side effect of construction; nothing is
    /// returned or kept besides the fields.
    /// </summary>
    public class AddOrEditWinForm
    {
        #region Variables

        private const Language _language = Language.CSharp;
        private const string _fileExtension = ".cs";

        /// <summary>
        /// Table whose columns, keys and foreign keys drive every generated line.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        private string _directory;
        /// <summary>
        /// Requested form name with the table name appended, for example "Add" and table "Customer"
        /// give "AddCustomer". It is the class name and the base of every file name.
        /// </summary>
        private string _formName;
        private string _appName;
        /// <summary>
        /// Type name of the embedded user control, "AddEditCustomer" for Add or Update and
        /// "UnboundAddEditCustomer" for any other type. The generated code assumes a control of
        /// that name exists in the application namespace.
        /// </summary>
        private string _addEditUserControlName;
        /// <summary>
        /// Field name the generated form uses for the user control instance; it also prefixes the
        /// Load handler name.
        /// </summary>
        private string _addEditUserControlVariable;
        /// <summary>
        /// Selects the directory, the class content and the form caption; any value other than Add
        /// or Update falls into the unbound branch.
        /// </summary>
        private AddOrUpdateType _type;

        #endregion

        #region Constructor

        /// <summary>
        /// Generates all output immediately, so constructing the object writes files. The directory
        /// is path plus a constant joined by plain concatenation, so any separator must come from
        /// one of them.
        /// </summary>
        public AddOrEditWinForm(Table table, Tables selectedTables, string path, string formName, string appName, AddOrUpdateType type)
        {
            _table = table;
            _selectedTables = selectedTables;

            _formName = formName + _table.Name;
            _appName = appName;
            _addEditUserControlName = "AddEdit" + _table.Name;
            _addEditUserControlVariable = "objAddEdit" + _table.Name;
            _type = type;

            // Add and Update keep the "AddEdit" control names from above; only the final branch
            // replaces them with the unbound names.
            if (_type == AddOrUpdateType.Add)
            {
                _directory = path + MyConstants.DirectoryWinFormAdd;
            }
            else if (_type == AddOrUpdateType.Update)
            {
                _directory = path + MyConstants.DirectoryWinFormEdit;
            }
            else
            {
                _addEditUserControlName = "UnboundAddEdit" + _table.Name;
                _addEditUserControlVariable = "objUnboundAddEdit" + _table.Name;
                _directory = path + MyConstants.DirectoryWinFormUnbound;
            }

            // All three writers use _directory and _formName, so they must run after the branch
            // above has set them.
            GenerateClass();
            GenerateDesigner();
            new ResxFile(_directory, _formName);
        }

        #endregion

        #region Generate Code

        /// <summary>
        /// Writes the code-behind partial class: an optional key-taking constructor for Update,
        /// plus a Load handler that configures the user control. The text is built fully in memory
        /// and written once at the end.
        /// </summary>
        private void GenerateClass()
        {
            string pathAndfileName = _directory + _formName + _fileExtension;

            // StreamWriter on a path creates the file or overwrites an existing one. It is
            // disposed when the block ends, even if generation throws.
            using (StreamWriter streamWriter = new StreamWriter(pathAndfileName))
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder classVariables = new StringBuilder();

                StringBuilder constructorVariables = new StringBuilder();
                StringBuilder constructorSetValues = new StringBuilder();

                // For Update, each primary key column yields three snippets, collected here and
                // placed later: a private field, a constructor assignment and a copy onto the user
                // control. For key "CustomerID" of type int they read, roughly, "private int
                // _customerID;", "_customerID = customerID;" and "objAddEditCustomer.CustomerID =
                // _customerID;".
                if (_type == AddOrUpdateType.Update)
                {
                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        classVariables.AppendLine("        private " + column.SystemType + " _" + column.NameCamelStyle + ";");
                        constructorVariables.AppendLine("            _" + column.NameCamelStyle + " = " + column.NameCamelStyle + ";");
                        constructorSetValues.AppendLine("            " + _addEditUserControlVariable + "."+ column.Name + " = _" + column.NameCamelStyle + ";");
                    }
                }

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Windows.Forms;");
                sb.AppendLine("using " + _appName + ".BusinessObject;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _appName);
                sb.AppendLine("{");
                sb.AppendLine("    public partial class " + _formName + " : Form");
                sb.AppendLine("    {");
                // The key fields are emitted only for Update, matching the extra constructor
                // emitted below, which assigns them.
                if (_type == AddOrUpdateType.Update) // Update
                {
                    sb.Append(classVariables.ToString());
                    sb.AppendLine("");
                }
                sb.AppendLine("        public " + _formName + "()");
                sb.AppendLine("        {");
                sb.AppendLine("            InitializeComponent();");
                sb.AppendLine("        }");
                sb.AppendLine("");
                // The Update form gets a second constructor taking the primary key values, so the
                // caller supplies the record to edit; the parameterless one is kept for the
                // designer.
                if (_type == AddOrUpdateType.Update) // Update
                {
                    sb.AppendLine("        public " + _formName + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.CSharp) + ")");
                    sb.AppendLine("        {");
                    sb.AppendLine("            InitializeComponent();");
                    sb.Append(constructorVariables.ToString());
                    sb.AppendLine("        }");
                    sb.AppendLine("");
                }
                // This handler name must match the one wired up in the designer file's Load event
                // line.
                sb.AppendLine("        private void " + _addEditUserControlVariable + "_Load(object sender, EventArgs e)");
                sb.AppendLine("        {");
                // Unbound forms get only an empty handler body; all property setup below applies
                // to Add and Update.
                if (_type == AddOrUpdateType.Unbound) // Unbound
                {
                    sb.AppendLine("            // place your code here");
                }
                else // Add / Update
                {
                    sb.AppendLine("            // set properties");
                    if (_type == AddOrUpdateType.Update)
                    {
                        sb.AppendLine("            " + _addEditUserControlVariable + ".Operation = Domain.CrudOperation.Update;");
                        // AppendLine here adds a blank line, because constructorSetValues already
                        // ends with a newline.
                        sb.AppendLine(constructorSetValues.ToString());
                    }
                    else // Add
                    {
                        sb.AppendLine("            " + _addEditUserControlVariable + ".Operation = Domain.CrudOperation.Add;");
                        sb.AppendLine("");
                    }

                    // Key text boxes are adjusted only when the table has at least one auto-filled
                    // primary key column. Otherwise no enabling or disabling code is emitted.
                    if (_table.PrimaryKeyAutoFilledCount > 0)
                    {
                        foreach (Column column in _table.PrimaryKeyColumns)
                        {
                            // A column flagged IsPrimaryKeyUnique has its text box disabled. The
                            // other key columns are explicitly enabled, through the combo box when
                            // the column maps to one, otherwise through its "Txt" text box.
                            if (column.IsPrimaryKeyUnique)
                            {
                                sb.AppendLine("            " + _addEditUserControlVariable + ".Txt" + column.Name + ".Enabled = false;");
                                if (_type == AddOrUpdateType.Add)
                                {
                                    // Only new records show the placeholder text; on Update the
                                    // box keeps the value loaded for editing.
                                    sb.AppendLine("            " + _addEditUserControlVariable + ".Txt" + column.Name + ".Text = \"** Automatically Generated **\";");
                                }
                            }
                            else
                            {
                                if (column.WinControlType == WinControlType.ComboBox)
                                {
                                    sb.AppendLine("            " + _addEditUserControlVariable + "." + column.WebControlID + ".Enabled = true;");
                                }
                                else
                                {
                                    sb.AppendLine("            " + _addEditUserControlVariable + ".Txt" + column.Name + ".Enabled = true;");
                                }
                            }
                        }
                        sb.AppendLine("");
                    }
                    // Each qualifying foreign key column gets code that loads the related table's
                    // drop-down data and binds it to the column's control, with ValueMember set to
                    // the related table's first key name and DisplayMember to its DataTextField.
                    if (_table.ForeignKeyCount > 0)
                    {
                        StringBuilder sbAlreadyUsed = new StringBuilder();
                        StringBuilder sbAlreadyUsedCollectionName = new StringBuilder();
                        // Shared counter supplying numeric suffixes for repeated related tables;
                        // see the comments below for how it advances.
                        int duplicateNumbering = 0;

                        foreach (Column column in _table.Columns)
                        {
                            // Only columns whose related table is among the selected tables and
                            // has a single primary key are bound; other columns get no binding
                            // code.
                            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                string child = column.ForeignKeyTable.VariableObjName;
                                string childCollection = column.ForeignKeyTable.VariableObjCollectionName;

                                // The suffix is a running counter shared by all tables, not a
                                // per-table counter, and it advances on every repeated use. If
                                // columns A and B both point to table X, and column C points to
                                // table Y, A gets "child" and B gets "child1". A third column
                                // pointing to X after C would get "child3".
                                if (sbAlreadyUsed.ToString().Contains(column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ","))
                                {
                                    child += duplicateNumbering.ToString();
                                    childCollection += duplicateNumbering.ToString();
                                    duplicateNumbering++;
                                }

                                // When the related table's display field is a string, a "Choose
                                // One" item is built and inserted ahead of the loaded rows. Other
                                // display types bind the loaded collection directly, with no
                                // placeholder and no null check.
                                if (column.ForeignKeyTable.DataTextFieldSystemType.ToLower() == "string")
                                {
                                    sb.AppendLine("            // retrieve " + column.Name + " values");
                                    sb.AppendLine("            " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + " " + child + " = new " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + "();");
                                    // The placeholder's key depends on the foreign key column:
                                    // String.Empty for string fields, 0 for tinyint, -1 for other
                                    // numeric fields, and default of the column's system type
                                    // otherwise. The tinyint test comes before the numeric test,
                                    // so such a column gets 0 rather than -1.
                                    if (column.IsStringField)
                                    {
                                        sb.AppendLine("            " + child + "." + column.ForeignKeyTable.FirstPrimaryKeyName + " = String.Empty;");
                                    }
                                    else if (column.SQLDataType == SQLType.tinyint)
                                    {
                                        sb.AppendLine("            " + child + "." + column.ForeignKeyTable.FirstPrimaryKeyName + " = 0;");
                                    }
                                    else if (column.IsNumericField)
                                    {
                                        sb.AppendLine("            " + child + "." + column.ForeignKeyTable.FirstPrimaryKeyName + " = -1;");
                                    }
                                    else
                                    {
                                        sb.AppendLine("            " + child + "." + column.ForeignKeyTable.FirstPrimaryKeyName + " = default(" + column.SystemType + ");");
                                    }
                                    // The placeholder's display text goes into the related table's
                                    // DataTextField, the same property later named as
                                    // DisplayMember, so it shows as the first entry.
                                    sb.AppendLine("            " + child + "." + column.ForeignKeyTable.DataTextField + " = \"Choose One\";");
                                    sb.AppendLine("");
                                    sb.AppendLine("            " + column.ForeignKeyTable.Name + MyConstants.WordCollection + " " + childCollection + " = " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTable.Name + "DropDownListData();");
                                    sb.AppendLine("");
                                    // The insert and bind run only when the select call returned a
                                    // collection. A null result leaves the control unbound instead
                                    // of throwing at Insert.
                                    sb.AppendLine("            if (" + childCollection + " != null)");
                                    sb.AppendLine("            {");
                                    // Index 0 places the placeholder above all loaded rows.
                                    sb.AppendLine("                " + childCollection + ".Insert(0, " + child + ");");
                                    sb.AppendLine("");
                                    sb.AppendLine("                " + _addEditUserControlVariable + "." + column.WebControlID + ".DataSource = " + childCollection + ";");
                                    sb.AppendLine("                " + _addEditUserControlVariable + "." + column.WebControlID + ".ValueMember = \"" + column.ForeignKeyTable.FirstPrimaryKeyName + "\";");
                                    sb.AppendLine("                " + _addEditUserControlVariable + "." + column.WebControlID + ".DisplayMember = \"" + column.ForeignKeyTable.DataTextField + "\";");
                                    sb.AppendLine("            }");
                                    sb.AppendLine("");
                                }
                                else
                                {
                                    sb.AppendLine("            " + column.ForeignKeyTable.Name + MyConstants.WordCollection + " " + childCollection + " = " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTable.Name + "DropDownListData();");
                                    sb.AppendLine("");
                                    sb.AppendLine("            " + _addEditUserControlVariable + "." + column.WebControlID + ".DataSource = " + childCollection + ";");
                                    sb.AppendLine("            " + _addEditUserControlVariable + "." + column.WebControlID + ".ValueMember = \"" + column.ForeignKeyTable.FirstPrimaryKeyName + "\";");
                                    sb.AppendLine("            " + _addEditUserControlVariable + "." + column.WebControlID + ".DisplayMember = \"" + column.ForeignKeyTable.DataTextField + "\";");
                                    sb.AppendLine("");
                                }

                                // A table is recorded only on first use, and duplicateNumbering
                                // also advances then. The trailing comma keeps one
                                // fully qualified name from matching as the prefix of a longer
                                // one.
                                if (!sbAlreadyUsed.ToString().Contains(column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ","))
                                {
                                    sbAlreadyUsed.Append(column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ",");
                                    sbAlreadyUsedCollectionName.Append(column.ForeignKeyTable.VariableObjCollectionName + ",");
                                    duplicateNumbering++;
                                }
                            }
                        }
                    }
                    // The edit-load call is emitted last, after the key values and drop-down
                    // sources have been set on the control, so it runs with both in place.
                    if (_type == AddOrUpdateType.Update) // Update
                    {
                        sb.AppendLine("            " + _addEditUserControlVariable + ".Get" + _table.Name + "ToEdit();");
                    }
                }
                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");
                // The whole file is written at once, so a failure while building leaves only an
                // empty file, not a partial one.
                streamWriter.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the designer half of the partial class, which creates, sizes and hosts the user
        /// control and sizes the form from the column counts.
        /// </summary>
        private void GenerateDesigner()
        {
            string pathAndfileName = _directory + _formName + ".Designer.cs";
            // Each multi-line column adds 40 pixels of height to both the control and the form.
            int multiLineControlHeight = _table.Columns.FindAll(c => c.IsMultiLine).Count * 40;
            // The user control is 32 pixels per column plus 50 plus the multi-line extra; the form
            // uses 80 instead of 50. For example, 5 plain columns give 210 and 240, and 10 columns
            // with 2 multi-line give 450 and 480.
            int clientHeight = _table.Columns.Count * 32 + 50 + multiLineControlHeight;
            int formHeight = _table.Columns.Count * 32 + 80 + multiLineControlHeight;

            using (StreamWriter streamWriter = new StreamWriter(pathAndfileName))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("namespace " + _appName);
                sb.AppendLine("{");
                sb.AppendLine("    partial class " + _formName);
                sb.AppendLine("    {");
                sb.AppendLine("        /// <summary>");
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
                sb.AppendLine("        #region Windows Form Designer generated code");
                sb.AppendLine("");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// Required method for Designer support - do not modify");
                sb.AppendLine("        /// the contents of this method with the code editor.");
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        private void InitializeComponent()");
                sb.AppendLine("        {");
                // The control type is qualified with the application namespace, so it resolves to
                // the class named by _addEditUserControlName in the generated project.
                sb.AppendLine("            this." + _addEditUserControlVariable + " = new " + _appName + "." + _addEditUserControlName + "();");
                sb.AppendLine("            this.SuspendLayout();");
                sb.AppendLine("            //");
                sb.AppendLine("            // " + _addEditUserControlVariable);
                sb.AppendLine("            //");
                sb.AppendLine("            this." + _addEditUserControlVariable + ".Location = new System.Drawing.Point(12, 12);");
                sb.AppendLine("            this." + _addEditUserControlVariable + ".Name = \"" + _addEditUserControlVariable + "\";");
                // The designer always sets Operation to Add. For Add and Update the Load handler
                // sets it again at run time, while the unbound handler leaves this value.
                sb.AppendLine("            this." + _addEditUserControlVariable + ".Operation = " + _appName + ".Domain.CrudOperation.Add;");
                // The control width is fixed at 480, inside a 520-wide client area.
                sb.AppendLine("            this." + _addEditUserControlVariable + ".Size = new System.Drawing.Size(480, " + clientHeight + ");");
                sb.AppendLine("            this." + _addEditUserControlVariable + ".TabIndex = 0;");
                sb.AppendLine("            this." + _addEditUserControlVariable + ".Load += new System.EventHandler(this." + _addEditUserControlVariable + "_Load);");
                sb.AppendLine("            //");
                sb.AppendLine("            // " + _addEditUserControlName + "");
                sb.AppendLine("            //");
                sb.AppendLine("            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);");
                sb.AppendLine("            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;");
                // Forms with more than 15 columns, or a computed height above 455, are capped at
                // 455 pixels with scrolling on. The 10-column example above gives 480 and is
                // capped; 5 plain columns keep their computed 240.
                if (_table.Columns.Count > 15 || formHeight > 455)
                {
                    sb.AppendLine("            this.AutoScroll = true;");
                    sb.AppendLine("            this.ClientSize = new System.Drawing.Size(520, 455);");
                }
                else
                {
                    sb.AppendLine("            this.ClientSize = new System.Drawing.Size(520, " + formHeight + ");");
                }
                sb.AppendLine("            this.MaximizeBox = false;");
                sb.AppendLine("            this.Controls.Add(this." + _addEditUserControlVariable + ");");
                // The form's Name property receives the user control's type name, not _formName.
                sb.AppendLine("            this.Name = \"" + _addEditUserControlName + "\";");
                sb.AppendLine("            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;");
                // Only Add gets "Add New" in the caption; Update and every other type get
                // "Update", followed by the table name with spaces added.
                if (_type == AddOrUpdateType.Add)
                {
                    sb.AppendLine("            this.Text = \"Add New " + Functions.GetNameWithSpaces(_table.Name) + "\";");
                }
                else
                {
                    sb.AppendLine("            this.Text = \"Update " + Functions.GetNameWithSpaces(_table.Name) + "\";");
                }
                sb.AppendLine("            this.ResumeLayout(false);");
                sb.AppendLine("            this.PerformLayout();");
                sb.AppendLine("");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        #endregion");
                sb.AppendLine("");
                // This field declaration matches the instance created in InitializeComponent and
                // the name used throughout the code-behind file.
                sb.AppendLine("        private " + _addEditUserControlName + " " + _addEditUserControlVariable + ";");
                sb.AppendLine("    }");
                sb.AppendLine("}");
                streamWriter.Write(sb.ToString());
            }
        }
        #endregion
    }
}
