/*
 * Generates a Visual Basic Windows Forms form that hosts a table's add/edit user control, writing
 * three files into one directory that is chosen by the operation type. The constructor does all
 * the work: from the table and the AddOrUpdateType it derives the form name, the hosted control's
 * class and variable names and the output directory, then calls GenerateClass, GenerateDesigner
 * and ResxFile, all using the same _directory and _formName. GenerateClass writes the form's code
 * file, which has a key-taking constructor for Update and a Load handler that configures the
 * control and binds foreign-key drop-downs. GenerateDesigner writes the matching partial class
 * that creates, sizes and places the control.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public class AddOrEditWinFormVB
    {
        const Language _language = Language.VB;
        const string _fileExtension = ".vb";
        Table _table;
        Tables _selectedTables;
        string _directory;
        string _formName;
        string _appName;
        string _addEditUserControlName;
        string _addEditUserControlVariable = "";
        /// <summary>
        /// Decides the output directory, the name of the hosted control and which sections
        /// GenerateClass emits; the constructor sets it before generating anything.
        /// </summary>
        AddOrUpdateType _type;

        public AddOrEditWinFormVB(Table table, Tables selectedTables, string path, string formName, string appName, AddOrUpdateType type)
        {
            _table = table;
            _selectedTables = selectedTables;
            // The table name is appended to the given prefix, so a prefix "Frm" with table
            // "Orders" gives "FrmOrders", the class name shared by the code file, the designer
            // file and the resx file.
            _formName = formName + _table.Name;
            _appName = appName;

            // Add and Update forms host the same "AddEdit<Table>" control and differ only in the
            // folder and the generated Load code.
            _addEditUserControlName = "AddEdit" + _table.Name;
            _addEditUserControlVariable = "objAddEdit" + _table.Name;
            _type = type;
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
                // Any type other than Add or Update lands here and gets the "UnboundAddEdit"
                // control and the unbound folder, overriding the names set just above.
                _addEditUserControlName = "UnboundAddEdit" + _table.Name;
                _addEditUserControlVariable = "objUnboundAddEdit" + _table.Name;
                _directory = path + MyConstants.DirectoryWinFormUnbound;
            }

            // The code file and the designer file are two halves of one partial class, so both
            // must be written with the same _formName and _directory; the constructor must set
            // those fields before these calls.
            GenerateClass();
            GenerateDesigner();
            ResxFile resx = new ResxFile(_directory, _formName);  // just creates the Resx file
        }

        private void GenerateClass()
        {
            // The path is built by plain concatenation, so _directory must already end with a
            // separator. StreamWriter with only a path overwrites any existing file.
            string fileName = _directory + _formName + _fileExtension;
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder header = new StringBuilder();
                StringBuilder privateVariables = new StringBuilder();
                StringBuilder constructorPrimaryVariable = new StringBuilder();
                StringBuilder constructorPrimaryVariableValues = new StringBuilder();

                // Only Update forms carry key values: each primary-key column yields a private
                // field, a constructor assignment into that field and a Load-time copy onto the
                // control's property of the same column name.
                if (_type == AddOrUpdateType.Update)
                {
                    foreach (Column col in _table.PrimaryKeyColumns)
                    {
                        privateVariables.AppendLine("        Dim _" + col.NameCamelStyle + " As " + col.SystemType);
                        constructorPrimaryVariable.AppendLine("            _" + col.NameCamelStyle + " = " + col.NameCamelStyle);
                        constructorPrimaryVariableValues.AppendLine("            " + _addEditUserControlVariable + "." + col.Name + " = _" + col.NameCamelStyle);
                    }
                }

                header.AppendLine("Imports System");
                header.AppendLine("Imports System.Windows.Forms");
                header.AppendLine("Imports " + _appName + ".BusinessObject");
                header.AppendLine("");

                header.AppendLine("    Public Class " + _formName);
                if (_type == AddOrUpdateType.Update)
                {
                    header.Append(privateVariables.ToString());
                    header.AppendLine("");
                }
                // A VB form that declares its own Sub New must call InitializeComponent itself.
                // Add and Unbound forms declare no constructor and rely on the designer-generated
                // default.
                if (_type == AddOrUpdateType.Update)
                {
                    // The generated body assigns from parameters named by each key's
                    // NameCamelStyle, so the emitted code compiles only if this parameter list
                    // uses those same names.
                    header.AppendLine("        Public Sub New(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ")");
                    header.AppendLine("            InitializeComponent()");
                    header.Append(constructorPrimaryVariable.ToString());
                    header.AppendLine("        End Sub");
                    header.AppendLine("");
                }

                // The handler is named after the control variable but is wired with Handles
                // MyBase.Load, so it runs on the form's own Load event, after InitializeComponent
                // has created the control.
                header.AppendLine("        Private Sub " + _addEditUserControlVariable + "_Load(sender As Object, e As EventArgs) Handles MyBase.Load");
                if (_type == AddOrUpdateType.Unbound)
                {
                    header.AppendLine("            ' place your code here");
                }
                else
                {
                    header.AppendLine("            ' set properties");

                    if (_type == AddOrUpdateType.Update)
                    {
                        header.AppendLine("            " + _addEditUserControlVariable + ".Operation = Domain.CrudOperation.Update");
                        // The builder already ends every line with a newline, so AppendLine adds
                        // one blank line, which matches the blank line the Add branch writes.
                        header.AppendLine(constructorPrimaryVariableValues.ToString());
                    }
                    else
                    {
                        header.AppendLine("            " + _addEditUserControlVariable + ".Operation = Domain.CrudOperation.Add");
                        header.AppendLine("");
                    }

                    #region AutoFilledCount if Statements
                    // Key text boxes are only touched when the table has at least one auto-filled
                    // key. Otherwise the control's default Enabled state stands.
                    if (_table.PrimaryKeyAutoFilledCount > 0)
                    {
                        foreach (Column col in _table.PrimaryKeyColumns)
                        {
                            // A unique key is disabled in both Add and Update, but only an Add
                            // form shows the placeholder text, because an Update form displays the
                            // stored key.
                            if (col.IsPrimaryKeyUnique)
                            {
                                header.AppendLine("            " + _addEditUserControlVariable + ".Txt" + col.Name + ".Enabled = False");
                                if (_type == AddOrUpdateType.Add)
                                {
                                    header.AppendLine("            " + _addEditUserControlVariable + ".Txt" + col.Name + ".Text = \"** Automatically Generated **\"");
                                }
                            }
                            else
                            {
                                // For the remaining keys in an auto-filled table, a ComboBox is
                                // reached through its WebControlID, while any other control type
                                // is assumed to be a text box named "Txt" plus the column name.
                                if (col.WinControlType == WinControlType.ComboBox)
                                {
                                    header.AppendLine("            " + _addEditUserControlVariable + "." + col.WebControlID + ".Enabled = True");
                                }
                                else
                                {
                                    header.AppendLine("            " + _addEditUserControlVariable + ".Txt" + col.Name + ".Enabled = True");
                                }
                            }
                        }
                        header.AppendLine("");
                    }
                    #endregion  // AutoFilledCount if statements
                    #region Foriegn Keys

                    // Inside this block only columns that pass
                    // IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK get a drop-down binding. Other
                    // foreign keys are left unbound.
                    if (_table.ForeignKeyCount > 0)
                    {
                        StringBuilder fkFormClassNames = new StringBuilder();
                        StringBuilder fkVariableCollectionNames = new StringBuilder();
                        int count = 0;

                        foreach (Column col in _table.Columns)
                        {
                            if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                string variableObjName = col.ForeignKeyTable.VariableObjName;
                                string variableObjCollectionName = col.ForeignKeyTable.VariableObjCollectionName;
                                // All bindings are emitted into one VB Sub, so a second column
                                // pointing at an already-seen table would redeclare the same
                                // locals. Those repeats get the current count as a suffix. For
                                // example, with columns A to T1, B to T2 and C to T1, A and B use
                                // plain names and leave count at 2, so C gets a suffix of "2" and
                                // count becomes 3.
                                if (fkFormClassNames.ToString().Contains(col.ForeignKeyTable.NameFullyQualifiedBusinessObject + ","))
                                {
                                    variableObjName += count.ToString();
                                    variableObjCollectionName += count.ToString();
                                    count++;
                                }
                                // Only tables whose display field is a string get a "Choose One"
                                // placeholder row, because the placeholder's text has to go into
                                // that display field.
                                if (col.ForeignKeyTable.DataTextFieldSystemType.ToLower() == "string")
                                {
                                    header.AppendLine("            ' retrieve " + col.Name + " values");
                                    header.AppendLine("            Dim " + variableObjName + " As New " + col.ForeignKeyTable.NameFullyQualifiedBusinessObject + "()");
                                    // The placeholder's key is set to a value that matches the
                                    // column's type: String.Empty for strings, 0 for tinyint, -1
                                    // for other numerics and Nothing otherwise. tinyint is tested
                                    // before the general numeric case, so it gets 0 and not -1.
                                    if (col.IsStringField)
                                    {
                                        header.AppendLine("            " + variableObjName + "." + col.ForeignKeyTable.FirstPrimaryKeyName + " = String.Empty");
                                    }
                                    else if (col.SQLDataType == SQLType.tinyint)
                                    {
                                        header.AppendLine("            " + variableObjName + "." + col.ForeignKeyTable.FirstPrimaryKeyName + " = 0");
                                    }
                                    else if (col.IsNumericField)
                                    {
                                        header.AppendLine("            " + variableObjName + "." + col.ForeignKeyTable.FirstPrimaryKeyName + " = -1");
                                    }
                                    else
                                    {
                                        header.AppendLine("            " + variableObjName + "." + col.ForeignKeyTable.FirstPrimaryKeyName + " = Nothing");
                                    }
                                    header.AppendLine("            " + variableObjName + "." + col.ForeignKeyTable.DataTextField + " = \"Choose One\"");
                                    header.AppendLine("");
                                    // The related rows come from the static
                                    // Select<Table>DropDownListData method on the related business
                                    // object, typed as <Table> followed by
                                    // MyConstants.WordCollection.
                                    header.AppendLine("            Dim " + variableObjCollectionName + " As " + col.ForeignKeyTable.Name + MyConstants.WordCollection + " = " + col.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + col.ForeignKeyTable.Name + "DropDownListData()");
                                    header.AppendLine("");
                                    header.AppendLine("            If " + variableObjCollectionName + " IsNot Nothing");
                                    // The placeholder is inserted at index 0 so it becomes the
                                    // combo box's first, initially shown item. The insert and the
                                    // binding are skipped when the fetch returns Nothing.
                                    header.AppendLine("                " + variableObjCollectionName + ".Insert(0, " + variableObjName + ")");
                                    header.AppendLine("");
                                    header.AppendLine("                " + _addEditUserControlVariable + "." + col.WebControlID + ".DataSource = " + variableObjCollectionName);
                                    // ValueMember and DisplayMember are written as string literals
                                    // of property names, so they must name real properties on the
                                    // related business object or binding fails at run time.
                                    header.AppendLine("                " + _addEditUserControlVariable + "." + col.WebControlID + ".ValueMember = \"" + col.ForeignKeyTable.FirstPrimaryKeyName + "\"");
                                    header.AppendLine("                " + _addEditUserControlVariable + "." + col.WebControlID + ".DisplayMember = \"" + col.ForeignKeyTable.DataTextField + "\"");
                                    header.AppendLine("            End If");
                                }
                                else
                                {
                                    // For a non-string display field no "Choose One" item is
                                    // inserted and the collection name carries the same suffix
                                    // as on the string path.
                                    header.AppendLine("            Dim " + variableObjCollectionName + " As " + col.ForeignKeyTable.Name + MyConstants.WordCollection + " = " + col.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + col.ForeignKeyTable.Name + "DropDownListData()");
                                    header.AppendLine("");
                                    header.AppendLine("            " + _addEditUserControlVariable + "." + col.WebControlID + ".DataSource = " + variableObjCollectionName);
                                    header.AppendLine("            " + _addEditUserControlVariable + "." + col.WebControlID + ".ValueMember = \"" + col.ForeignKeyTable.FirstPrimaryKeyName + "\"");
                                    header.AppendLine("            " + _addEditUserControlVariable + "." + col.WebControlID + ".DisplayMember = \"" + col.ForeignKeyTable.DataTextField + "\"");
                                }

                                // The table is registered only on its first appearance; count goes
                                // up once per distinct related table and once per repeated column.
                                // The trailing comma keeps one name from matching another name
                                // that it merely begins.
                                if (!fkFormClassNames.ToString().Contains(col.ForeignKeyTable.NameFullyQualifiedBusinessObject + ","))
                                {
                                    fkFormClassNames.Append(col.ForeignKeyTable.NameFullyQualifiedBusinessObject + ",");
                                    fkVariableCollectionNames.Append(col.ForeignKeyTable.VariableObjCollectionName + ",");
                                    count++;
                                }
                            }
                        }
                    }
                    #endregion  // Foriegn Keys
                    // This call is emitted after the key values and every drop-down data source
                    // are set, so the control has both when it loads the record to edit.
                    if (_type == AddOrUpdateType.Update)
                    {
                        header.AppendLine("            " + _addEditUserControlVariable + ".Get" + _table.Name + "ToEdit()");
                    }
                }

                header.AppendLine("        End Sub");
                header.AppendLine("    End Class");

                // Nothing reaches the file until the whole text has been built. An exception
                // during building leaves the file that the StreamWriter already created empty.
                sw.Write(header.ToString());
            }
        }

        private void GenerateDesigner()
        {
            string fileName = _directory + _formName + ".Designer.vb";

            // Heights grow with the column count: 32 pixels per column, plus 40 extra for each
            // multi-line column. For example, 10 columns with 2 multi-line give 80 extra, a
            // control height of 450 and a form height of 460.
            int multiLineExtraSize = (_table.Columns.FindAll(c => c.IsMultiLine).Count * 40);
            int usercontrolHeight = (_table.Columns.Count * 32) + 50 + multiLineExtraSize;
            // The form is 10 pixels taller than the control, which sits 12 pixels down from the
            // top.
            int wfHeight = (_table.Columns.Count * 32) + 60 + multiLineExtraSize;

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();
                // This is the layout that the Visual Basic designer itself produces, so the form
                // stays editable in the designer. It has to be a partial class with the same name
                // as the one GenerateClass writes.
                sb.AppendLine("<Global.Microsoft.VisualBasic.CompilerServices.DesignerGenerated()> _");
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
                // The control class is qualified with _appName, so the user control must live in
                // the root namespace that has the application's name.
                sb.AppendLine("            Me." + _addEditUserControlVariable + " = New " + _appName + "." + _addEditUserControlName + "()");
                sb.AppendLine("            Me.SuspendLayout()");
                sb.AppendLine("            '");
                sb.AppendLine("            '" + _addEditUserControlVariable);
                sb.AppendLine("            '");
                sb.AppendLine("            Me." + _addEditUserControlVariable + ".Location = New System.Drawing.Point(12, 12)");
                sb.AppendLine("            Me." + _addEditUserControlVariable + ".Name = \"" + _addEditUserControlVariable + "\"");
                // The design-time Operation is always Add. The Load handler from GenerateClass
                // overwrites it for Add and Update forms, but Unbound forms keep this value.
                sb.AppendLine("            Me." + _addEditUserControlVariable + ".Operation = " + _appName + ".Domain.CrudOperation.Add");
                sb.AppendLine("            Me." + _addEditUserControlVariable + ".Size = New System.Drawing.Size(480, " + usercontrolHeight + ")");
                sb.AppendLine("            Me." + _addEditUserControlVariable + ".TabIndex = 0");
                sb.AppendLine("            '");
                sb.AppendLine("            '" + _addEditUserControlName);
                sb.AppendLine("            '");
                sb.AppendLine("            Me.AutoScaleDimensions = New System.Drawing.SizeF(6.0!, 13.0!)");
                sb.AppendLine("            Me.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font");
                // Once the form height passes 455 it is capped at 455 and AutoScroll is turned on.
                // With no multi-line columns, 12 columns give 444 and fit, while 13 give 476 and
                // scroll.
                if (_table.Columns.Count > 15 || wfHeight > 455)
                {
                    sb.AppendLine("            Me.AutoScroll = True");
                    sb.AppendLine("            Me.ClientSize = New System.Drawing.Size(520, 455)");
                }
                else
                {
                    sb.AppendLine("            Me.ClientSize = New System.Drawing.Size(520, " + wfHeight + ")");
                }
                sb.AppendLine("            Me.MaximizeBox = False");
                sb.AppendLine("            Me.Controls.Add(Me." + _addEditUserControlVariable + ")");
                sb.AppendLine("            Me.Name = \"" + _addEditUserControlName + "\"");
                sb.AppendLine("            Me.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent");
                // Every type other than Add, Unbound included, gets the "Update" title.
                // GetNameWithSpaces supplies the table's display form.
                if (_type == AddOrUpdateType.Add)
                {
                    sb.AppendLine("            Me.Text = \"Add New " + Functions.GetNameWithSpaces(_table.Name) + "\"");
                }
                else
                {
                    sb.AppendLine("            Me.Text = \"Update " + Functions.GetNameWithSpaces(_table.Name) + "\"");
                }
                sb.AppendLine("            Me.ResumeLayout(False)");
                sb.AppendLine("");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                // The WithEvents field is the one referenced by name throughout
                // InitializeComponent and the Load handler, so its name must equal
                // _addEditUserControlVariable.
                sb.AppendLine("        Friend WithEvents " + _addEditUserControlVariable + " As " + _appName + "." + _addEditUserControlName);
                sb.AppendLine("    End Class");

                sw.Write(sb.ToString());
            }
        }
    }
}
