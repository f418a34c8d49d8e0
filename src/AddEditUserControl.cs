/*
 * Generates the C# source for a Windows Forms add/edit user control for one database table. It
 * writes a code file with validation, load and save logic, and a matching .Designer.cs file that
 * lays out one label and one input control per column. The constructor picks the output folder and
 * control name, runs GenerateClass and then GenerateDesigner, and finally constructs a ResxFile
 * with the same folder and base name. Both generators walk _table.Columns and must agree on names:
 * the handlers, control IDs and Load handler written by the class half are referenced by name from
 * the designer half, so a condition changed in one generator must change in the other or the
 * generated pair will not compile. Output files are opened with StreamWriter, which creates or
 * overwrites them.
 */
using System;
using System.Text;
using System.IO;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// All work happens in the constructor, so creating an instance is what writes the generated
    /// files; the instance keeps no result.
    /// </summary>
    public class AddEditUserControl
    {
        private const CodeGenAPI451.Enum.Language _language = CodeGenAPI451.Enum.Language.CSharp;
        /// <summary>
        /// Used only for the main class file; the designer file name is built with its own
        /// ".Designer.cs" literal.
        /// </summary>
        private const string _fileExtension = ".cs";

        private Table _table;
        /// <summary>
        /// Handed to the Functions helpers together with _table whenever a foreign-key column needs
        /// its assignment text built.
        /// </summary>
        private Tables _selectedTables;

        /// <summary>
        /// Used as a raw prefix: file names are appended with no separator inserted, so the files
        /// land inside the folder only if this value ends with a path separator.
        /// </summary>
        private string _directory;
        private string _appName;
        private string _addEditUserControlName;

        /// <summary>
        /// Only Unbound changes anything: it switches the folder, the name prefix and the bodies of
        /// the generated load and save methods. Every other value, including the None default,
        /// produces the bound version.
        /// </summary>
        private AppendAddEditRecordContentType _contentType;

        /// <summary>
        /// Example: a table named Customer with Unbound yields UnboundAddEditCustomer.cs and
        /// UnboundAddEditCustomer.Designer.cs under path + DirectoryWinFormUnboundUserControl; any
        /// other content type yields AddEditCustomer.cs and AddEditCustomer.Designer.cs under path
        /// + DirectoryWinFormUserControl.
        /// </summary>
        public AddEditUserControl(Table table, Tables selectedTables, string path, string appName, AppendAddEditRecordContentType contentType = AppendAddEditRecordContentType.None)
        {
            _table = table;
            _selectedTables = selectedTables;
            _appName = appName;
            _contentType = contentType;

            if (contentType == AppendAddEditRecordContentType.Unbound)
            {
                _directory = path + MyConstants.DirectoryWinFormUnboundUserControl;
                _addEditUserControlName = "UnboundAddEdit" + _table.Name;
            }
            else
            {
                _directory = path + MyConstants.DirectoryWinFormUserControl;
                _addEditUserControlName = "AddEdit" + _table.Name;
            }

            // The two generators write the two halves of one partial class. Both read only the
            // fields set above, so each needs these fields assigned first, and both must run for
            // the generated control to compile.
            GenerateClass();
            GenerateDesigner();

            // Built with the same folder and base name as the two source files; the instance
            // itself is not kept.
            ResxFile rf = new ResxFile(_directory, _addEditUserControlName);
        }

        /// <summary>
        /// Makes one pass over the columns, letting each column add text to several section
        /// builders, because one column feeds methods that sit far apart in the output. It then
        /// stitches the sections into the class text in a fixed order and writes it all in one
        /// call.
        /// </summary>
        private void GenerateClass()
        {
            string file = _directory + _addEditUserControlName + _fileExtension;
            // The file is opened, and so truncated, before any text is built; if building throws,
            // the using block closes the writer and leaves the target file empty.
            using (StreamWriter writer = new StreamWriter(file))
            {
                StringBuilder sbClass = new StringBuilder();
                StringBuilder sbEnumPrivateDeclarations = new StringBuilder();
                StringBuilder sbEnumEventMethods = new StringBuilder();
                StringBuilder sbValidateEntries = new StringBuilder();
                StringBuilder sbPublicDeclarations = new StringBuilder();
                // Both this builder and sbGetForm feed the body of Get<Table>ToEdit. This one
                // holds the unguarded assignments and is emitted first; sbGetForm holds the
                // null-guarded ones.
                StringBuilder sbFormPlainTextOrCheckboxToObject = new StringBuilder();
                StringBuilder sbGetForm = new StringBuilder();
                // Holds cleaned-string locals for masked text boxes, emitted at the top of
                // AddOrUpdate<Table> so the nullable save checks can use them.
                StringBuilder sbMaskedAddUpdateDeclaration = new StringBuilder();
                StringBuilder sbSaveFormToObject = new StringBuilder();
                StringBuilder sbDateTimeEventMethods = new StringBuilder();
                StringBuilder sbDateTimeSetInitialDate = new StringBuilder();
                // Holds key assignments from the form that run only in the Add branch of the
                // generated save method.
                StringBuilder sbAddPrimaryKeyFormToObject = new StringBuilder();

                foreach (Column c in _table.Columns)
                {
                    bool isColValidationRequired = false;

                    // Decides which columns get a required-field check. Bit and computed columns
                    // never do. Of the rest, a primary key that is not IsPrimaryKeyUnique is
                    // required, and a primary key that is IsPrimaryKeyUnique is not. A non-key,
                    // non-nullable column with IsPrimaryKeyUnique is not required, any other
                    // non-nullable column is, and nullable columns are not. The empty branches
                    // only stop those cases from reaching the last else-if. GenerateDesigner
                    // repeats this chain to wire the handlers.
                    if (c.SQLDataType != SQLType.bit && !c.IsComputed)
                    {
                        if (c.IsPrimaryKey && !c.IsPrimaryKeyUnique)
                        {
                            isColValidationRequired = true;
                        }
                        else if(c.IsPrimaryKey && c.IsPrimaryKeyUnique)
                        {
                        }
                        else if (!c.IsNullable && c.IsPrimaryKeyUnique)
                        {
                        }
                        else if (!c.IsNullable)
                        {
                            isColValidationRequired = true;
                        }
                    }

                    if (isColValidationRequired)
                    {
                        // Text controls are checked on TextChanged for non-empty text. Combo boxes
                        // switch to SelectedIndexChanged and treat index 0 as no selection.
                        string eventMethod = "TextChanged";
                        string ifStatement = "if (!String.IsNullOrEmpty(" + c.WebControlID + ".Text))";

                        if (c.WinControlType == WinControlType.ComboBox)
                        {
                            eventMethod = "SelectedIndexChanged";
                            ifStatement = "if (" + c.WebControlID + ".SelectedIndex != 0)";
                        }

                        // The generated handler clears the pink error colour and sets the flag
                        // when the control has a value, and clears the flag otherwise. The
                        // generated bool starts false, so a required field counts as missing until
                        // its change event has fired at least once, either from user input or from
                        // code that writes a value into the control.
                        sbEnumEventMethods.AppendLine("        private void " + c.WebControlID + "_" + eventMethod + "(object sender, EventArgs e)");
                        sbEnumEventMethods.AppendLine("        {");
                        sbEnumEventMethods.AppendLine("            " + ifStatement);
                        sbEnumEventMethods.AppendLine("            {");
                        sbEnumEventMethods.AppendLine("                " + c.WebControlID + ".BackColor = Color.White;");
                        sbEnumEventMethods.AppendLine("                _is" + c.Name + "Valid = true;");
                        sbEnumEventMethods.AppendLine("            }");
                        sbEnumEventMethods.AppendLine("            else");
                        sbEnumEventMethods.AppendLine("            {");
                        sbEnumEventMethods.AppendLine("                _is" + c.Name + "Valid = false;");
                        sbEnumEventMethods.AppendLine("            }");
                        sbEnumEventMethods.AppendLine("        }");
                        sbEnumEventMethods.AppendLine("");

                        // Each unset flag adds a "<name with spaces> is required!" line to errors
                        // and paints the control LightPink. The doubled backslash writes the two
                        // characters \n into the generated source, which that code reads as a
                        // newline. For example, missing First Name and Email give "First Name is
                        // required!\nEmail is required!\n". An empty result means every flag is
                        // set.
                        sbValidateEntries.AppendLine("            if (!_is" + c.Name + "Valid)");
                        sbValidateEntries.AppendLine("            {");
                        sbValidateEntries.AppendLine("                errors += \"" + c.NameWithSpaces + " is required!\\n\";");
                        sbValidateEntries.AppendLine("                " + c.WebControlID + ".BackColor = Color.LightPink;");
                        sbValidateEntries.AppendLine("            }");
                        sbValidateEntries.AppendLine("");

                        // One private flag per validated column. It is read by ValidateEntries and
                        // written by the matching change handler emitted above.
                        sbEnumPrivateDeclarations.AppendLine("        private bool _is" + c.Name + "Valid;");
                    }

                    // The branches are tested in order. Non-nullable foreign keys go through the
                    // Functions helper with _selectedTables. Then non-nullable or string columns
                    // are assigned directly. Then nullable columns that are not keys and not
                    // strings get a null guard, and nullable foreign keys come last. A nullable
                    // string column stops at the second branch, so it is loaded with no guard.
                    if (c.IsForeignKey && !c.IsNullable)
                    {
                        string fromatSelectedValue = Functions.GetWebControlFieldAssignmentReverse(_table, c, _selectedTables, Language.CSharp);
                        sbFormPlainTextOrCheckboxToObject.AppendLine("                " + fromatSelectedValue);
                    }
                    else if (!c.IsNullable || c.IsStringField)
                    {
                        // Columns the database fills (identity, computed, new-id default, get-date
                        // default) are skipped unless they belong to the primary key, so key
                        // values are still shown when editing.
                        if (c.IsPrimaryKey || (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate))
                            sbFormPlainTextOrCheckboxToObject.AppendLine("                " + c.WebControlFieldAssignmentReverse);
                    }
                    else if (!c.IsPrimaryKey && !c.IsForeignKey && c.IsNullable && !c.IsStringField)
                    {
                        if (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                        {
                            sbGetForm.AppendLine("");

                            // Nullable properties are guarded with .HasValue; xml columns use a !=
                            // null test instead.
                            if (c.SQLDataType == SQLType.xml)
                                sbGetForm.AppendLine("                if(" + _table.VariableObjName + "." + c.Name + " != null)");
                            else
                                sbGetForm.AppendLine("                if(" + _table.VariableObjName + "." + c.Name + ".HasValue)");

                            // The reverse-assignment text is expected to contain ".ToString()",
                            // which is rewritten to .Value.ToString with a format. "N2" keeps two
                            // decimals with group separators, so 1234.5 becomes "1,234.50" under a
                            // comma-grouping culture. "N0" keeps none, so 1234 becomes "1,234". If
                            // the text has no ".ToString()", Replace leaves it unchanged. The
                            // separators are stripped again on save by the mtb<Name>String locals.
                            if (c.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                            {
                                sbGetForm.AppendLine("                    " + c.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N2\")"));
                            }
                            else if (c.WinControlType == WinControlType.MaskedTextBoxNumeric)
                            {
                                sbGetForm.AppendLine("                    " + c.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N0\")"));
                            }
                            else
                            {
                                sbGetForm.AppendLine("                    " + c.WebControlFieldAssignmentReverse);
                            }
                        }
                    }
                    else if (c.IsForeignKey && c.IsNullable)
                    {
                        // Nullable foreign keys are always guarded by .HasValue. Even the plain
                        // case rewrites ".ToString()" to ".Value.ToString()", so the value inside
                        // the nullable is converted rather than the wrapper.
                        sbGetForm.AppendLine("");
                        sbGetForm.AppendLine("                if(" + _table.VariableObjName + "." + c.Name + ".HasValue)");

                        if (c.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                        {
                            sbGetForm.AppendLine("                    " + c.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N2\")"));
                        }
                        else if (c.WinControlType == WinControlType.MaskedTextBoxNumeric)
                        {
                            sbGetForm.AppendLine("                    " + c.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N0\")"));
                        }
                        else
                        {
                            sbGetForm.AppendLine("                    " + c.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString()"));
                        }
                    }

                    // Reset for each column and never above 1; it exists only to add one blank
                    // separator line after a column's unconditional save line.
                    int lineCount = 0;

                    // Builds the unconditional part of the generated save: non-nullable columns,
                    // and every bit column whether nullable or not, are copied from control to
                    // object with no null check. Primary keys and database-filled columns are left
                    // out; the key columns are set separately in the Add and Update branches.
                    if (c.IsNullable == false || c.SQLDataType == SQLType.bit)
                    {
                        if (!c.IsPrimaryKey && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                        {
                            // Foreign keys need the helper because their assignment depends on
                            // _selectedTables; other columns carry ready-made assignment text.
                            if (c.IsForeignKey)
                            {
                                string fromateFieldAssignmentFK = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, Language.CSharp);
                                sbSaveFormToObject.AppendLine("            " + fromateFieldAssignmentFK);
                            }
                            else
                            {
                                sbSaveFormToObject.AppendLine("            " + c.WebControlFieldAssignment);
                            }

                            lineCount++;
                        }
                    }

                    if (lineCount > 0)
                    {
                        sbSaveFormToObject.AppendLine("");
                    }

                    // Only primary keys that are not IsPrimaryKeyUnique, not bit and not filled by
                    // the database are read from the form, and only when adding. On Update the
                    // keys come instead from the control's public key properties, emitted from
                    // sbPrimaryKeysAssignedToColumns.
                    if (c.IsPrimaryKey && !c.IsPrimaryKeyUnique && c.SQLDataType != SQLType.bit && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKey)
                            sbAddPrimaryKeyFormToObject.AppendLine("                " + Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, Language.CSharp));
                        else
                            sbAddPrimaryKeyFormToObject.AppendLine("                " + c.WebControlFieldAssignment);
                    }

                    // Nullable columns that are not bit and not database-filled become an if/else
                    // in the save method: an empty control sets the property to null, and anything
                    // else goes through the normal assignment. Bit columns are excluded here
                    // because the earlier block already assigns them unconditionally.
                    if (c.IsNullable && c.SQLDataType != SQLType.bit && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKey)
                        {
                            string fieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, Language.CSharp);
                            string webControllValue = Functions.GetWebControllValue(_table, c, _selectedTables);

                            // When IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK is set, the combo
                            // box is tested with SelectedIndex < 1, so both the index-0 entry and
                            // -1 (nothing selected) save as null. Other foreign keys test the
                            // string form of the helper-supplied value for emptiness.
                            if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                sbSaveFormToObject.AppendLine("            if (" + c.WebControlID + ".SelectedIndex < 1)");
                            }
                            else
                            {
                                sbSaveFormToObject.AppendLine("            if (String.IsNullOrEmpty(" + webControllValue + ".ToString()))");
                            }

                            sbSaveFormToObject.AppendLine("                " + _table.VariableObjName + "." + c.Name + " = null;");
                            sbSaveFormToObject.AppendLine("            else");
                            sbSaveFormToObject.AppendLine("                " + fieldAssignment);
                        }
                        else
                        {
                            // Masked boxes are tested through the cleaned mtb<Name>String local,
                            // which has commas and spaces removed. Text-based values are trimmed
                            // first, so whitespace-only input also counts as empty.
                            if (c.WinControlType == WinControlType.MaskedTextBoxNumeric || c.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                            {
                                sbSaveFormToObject.AppendLine("            if (String.IsNullOrEmpty(mtb" + c.Name + "String))");
                            }
                            else if (c.WebControllValue.Contains(".Text"))
                            {
                                sbSaveFormToObject.AppendLine("            if (String.IsNullOrEmpty(" + c.WebControllValue + ".Trim()))");
                            }
                            else
                            {
                                sbSaveFormToObject.AppendLine("            if (String.IsNullOrEmpty(" + c.WebControllValue + "))");
                            }

                            sbSaveFormToObject.AppendLine("                " + _table.VariableObjName + "." + c.Name + " = null;");
                            sbSaveFormToObject.AppendLine("            else");

                            if (c.WinControlType == WinControlType.MaskedTextBoxNumeric || c.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                            {
                                // Masked boxes use their own assignment text, which pairs with the
                                // cleaned local declared at the top of the method.
                                sbSaveFormToObject.AppendLine("                " + c.WinMaskedTextBoxControlFieldAssignment);
                            }
                            else
                            {
                                sbSaveFormToObject.AppendLine("                " + c.WebControlFieldAssignment);
                            }
                        }

                        sbSaveFormToObject.AppendLine("");
                    }

                    // Declared for every masked column, nullable or not, so each nullable check
                    // can reference its local. Example: control text " 1,234.50" is trimmed to
                    // "1,234.50" and cleaned to "1234.50".
                    if (c.WinControlType == WinControlType.MaskedTextBoxNumeric || c.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                    {
                        sbMaskedAddUpdateDeclaration.AppendLine("            string mtb" + c.Name + "String = " + c.WebControlID + ".Text.Trim().Replace(\",\", \"\").Replace(\" \", \"\");");
                    }

                    // For date and time columns, SetDateFieldsToDefault sets a single-space custom
                    // format, so the picker looks empty until a date is chosen. The ValueChanged
                    // handler then switches it to MM/dd/yyyy. Both are emitted only when the table
                    // reports date fields.
                    if (_table.IsContainsDateFields && c.IsDateOrTimeField)
                    {
                        sbDateTimeSetInitialDate.AppendLine("            this." + c.SearchControlID + ".CustomFormat = \" \";");
                        sbDateTimeSetInitialDate.AppendLine("            this." + c.SearchControlID + ".Format = DateTimePickerFormat.Custom;");
                        sbDateTimeSetInitialDate.AppendLine("");

                        sbDateTimeEventMethods.AppendLine("        private void " + c.SearchControlID + "_ValueChanged(object sender, EventArgs e)");
                        sbDateTimeEventMethods.AppendLine("        {");
                        sbDateTimeEventMethods.AppendLine("            this." + c.SearchControlID + ".CustomFormat = \"MM/dd/yyyy\";");
                        sbDateTimeEventMethods.AppendLine("        }");
                        sbDateTimeEventMethods.AppendLine("");
                    }
                }

                // Filled after the column loop because it walks PrimaryKeyColumns rather than
                // Columns. Each key becomes a public auto-property, and in the Update branch that
                // property is copied onto the reloaded object.
                StringBuilder sbPrimaryKeysAssignedToColumns = new StringBuilder();

                foreach (Column pk in _table.PrimaryKeyColumns)
                {
                    sbPublicDeclarations.AppendLine("        public " + pk.SystemType + " " + pk.Name + " { get; set; }");
                    sbPrimaryKeysAssignedToColumns.AppendLine("                " + _table.VariableObjName + "." + pk.Name + " = " + pk.Name + ";");
                }

                sbClass.AppendLine("using System;");
                sbClass.AppendLine("using System.Drawing;");
                sbClass.AppendLine("using System.Windows.Forms;");
                // The generated code relies on <appName>.BusinessObject and <appName>.Domain for
                // the business object, CrudOperation and WindowHelper it references.
                sbClass.AppendLine("using " + _appName + ".BusinessObject;");
                sbClass.AppendLine("using " + _appName + ".Domain;");
                sbClass.AppendLine("");

                sbClass.AppendLine("namespace " + _appName);
                sbClass.AppendLine("{");
                // The class name and namespace must match those written by GenerateDesigner, since
                // the two files are halves of one partial class.
                sbClass.AppendLine("    public partial class " + _addEditUserControlName + " : UserControl");
                sbClass.AppendLine("    {");

                // declarations
                sbClass.Append(sbEnumPrivateDeclarations.ToString());
                sbClass.AppendLine("");

                sbClass.AppendLine(sbPublicDeclarations.ToString());
                // Operation and the key properties are plain settable properties; nothing in the
                // generated class assigns them, and the save method branches on Operation.
                sbClass.AppendLine("        public CrudOperation Operation { get; set; }");
                sbClass.AppendLine("");

                sbClass.AppendLine("        public " + _addEditUserControlName + "()");
                sbClass.AppendLine("        {");
                sbClass.AppendLine("            InitializeComponent();");
                sbClass.AppendLine("        }");
                sbClass.AppendLine("");

                // The Load handler exists only when the table has date fields; GenerateDesigner
                // wires the Load event under the same condition, so the two checks must stay in
                // step.
                if (_table.IsContainsDateFields)
                {
                    sbClass.AppendLine("        private void " + _addEditUserControlName + "_Load(object sender, EventArgs e)");
                    sbClass.AppendLine("        {");
                    sbClass.AppendLine("            SetDateFieldsToDefault();");
                    sbClass.AppendLine("        }");
                    sbClass.AppendLine("");
                }
               
                sbClass.Append(sbEnumEventMethods.ToString());
                
                // assign values to an object on form submit
                sbClass.AppendLine("        private void BtnSave_Click(object sender, EventArgs e)");
                sbClass.AppendLine("        {");
                sbClass.AppendLine("            string errors = ValidateEntries();");
                sbClass.AppendLine("");
                sbClass.AppendLine("            if (String.IsNullOrEmpty(errors))");
                sbClass.AppendLine("            {");
                sbClass.AppendLine("                if (AddOrUpdate" + _table.Name + "())");
                sbClass.AppendLine("                    WindowHelper.CloseParent(this);");
                sbClass.AppendLine("            }");
                sbClass.AppendLine("            else");
                sbClass.AppendLine("            {");
                sbClass.AppendLine("                MessageBox.Show(errors, \"Validation errors\");");
                sbClass.AppendLine("            }");
                sbClass.AppendLine("        }");
                sbClass.AppendLine("");
                // Cancel closes the parent window without validating or saving.
                sbClass.AppendLine("        private void BtnCancel_Click(object sender, EventArgs e)");
                sbClass.AppendLine("        {");
                sbClass.AppendLine("            WindowHelper.CloseParent(this);");
                sbClass.AppendLine("        }");
                sbClass.AppendLine("");

                if (_table.IsContainsDateFields)
                {
                    sbClass.AppendLine(sbDateTimeEventMethods.ToString());
                }

                if (_table.IsContainsDateFields)
                {
                    // Called from the Load handler, so every date picker starts blank each time
                    // the control loads.
                    sbClass.AppendLine("        private void SetDateFieldsToDefault()");
                    sbClass.AppendLine("        {");
                    sbClass.Append(sbDateTimeSetInitialDate.ToString());
                    sbClass.AppendLine("        }");
                    sbClass.AppendLine("");
                }

                // With no validated columns the generated method just returns String.Empty, so
                // Save always proceeds to the save step.
                sbClass.AppendLine("        private string ValidateEntries()");
                sbClass.AppendLine("        {");
                sbClass.AppendLine("            string errors = String.Empty;");
                sbClass.AppendLine("");
                sbClass.AppendLine("            // validate");
                sbClass.Append(sbValidateEntries.ToString());
                sbClass.AppendLine("            return errors;");
                sbClass.AppendLine("        }");

                sbClass.AppendLine("");
                // The bound version loads the record by its primary key and, if one is found,
                // fills the controls: unguarded assignments first, then the null-guarded ones. A
                // null result leaves the controls as they are.
                sbClass.AppendLine("        internal void Get" + _table.Name + "ToEdit()");
                sbClass.AppendLine("        {");

                if (_contentType == AppendAddEditRecordContentType.Unbound)
                {
                    // An unbound control gets only a placeholder body here, because it has no
                    // business object to load.
                    sbClass.AppendLine("            // place your code here");
                }
                else
                {
                    sbClass.AppendLine("            " + _table.NameFullyQualifiedBusinessObject + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.CSharp, false, false, false) + ");");
                    sbClass.AppendLine("");
                    sbClass.AppendLine("            if (" + _table.VariableObjName + " != null)");
                    sbClass.AppendLine("            {");
                    sbClass.Append(sbFormPlainTextOrCheckboxToObject.ToString());
                    sbClass.Append(sbGetForm.ToString());
                    sbClass.AppendLine("            }");
                }
               

                sbClass.AppendLine("        }");
                sbClass.AppendLine("");

                // Returns whether saving succeeded, which decides whether Save closes the window.
                // The bound version declares the object and the masked locals. It then either
                // creates a new object and sets keys from the form (Add) or reloads by key and
                // reapplies the key properties (Update), copies the remaining fields, and calls
                // Insert or Update.
                sbClass.AppendLine("        private bool AddOrUpdate" + _table.Name + "()");
                sbClass.AppendLine("        {");
                if (_contentType == AppendAddEditRecordContentType.Unbound)
                {
                    sbClass.AppendLine("            // place your code here");
                    // Returning true means an unbound control closes as soon as validation passes.
                    sbClass.AppendLine("            return true;");
                }
                else
                {
                    sbClass.AppendLine("            " + _table.NameFullyQualifiedBusinessObject + " " + _table.VariableObjName + ";");

                    // The masked locals are emitted before the Add/Update branch so the save code
                    // below can use them on both paths.
                    if (sbMaskedAddUpdateDeclaration.Length > 0)
                    {
                        sbClass.Append(sbMaskedAddUpdateDeclaration.ToString());
                    }
                    sbClass.AppendLine("");

                    sbClass.AppendLine("            if (Operation == CrudOperation.Add)");
                    sbClass.AppendLine("            {");
                    sbClass.AppendLine("                " + _table.VariableObjName + " = new " + _table.NameFullyQualifiedBusinessObject + "();");
                    sbClass.Append(sbAddPrimaryKeyFormToObject.ToString());
                    sbClass.AppendLine("            }");
                    sbClass.AppendLine("            else");
                    sbClass.AppendLine("            {");
                    // On Update the object is reloaded and then the key properties are written
                    // back onto it, before the form values are copied over it.
                    sbClass.AppendLine("                " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.CSharp, false, false, false) + ");");
                    sbClass.Append(sbPrimaryKeysAssignedToColumns.ToString());
                    sbClass.AppendLine("            }");
                    sbClass.AppendLine("");
                    sbClass.AppendLine(sbSaveFormToObject.ToString());

                    // Any exception from Insert or Update is shown in a message box whose title
                    // names the operation and is turned into false, which keeps the control open
                    // for correction.
                    sbClass.AppendLine("            try");
                    sbClass.AppendLine("            {");
                    sbClass.AppendLine("                if (Operation == CrudOperation.Add)");
                    sbClass.AppendLine("                    " + _table.VariableObjName + ".Insert();");
                    sbClass.AppendLine("                else");
                    sbClass.AppendLine("                    " + _table.VariableObjName + ".Update();");
                    sbClass.AppendLine("            }");
                    sbClass.AppendLine("            catch (Exception ex)");
                    sbClass.AppendLine("            {");
                    sbClass.AppendLine("                if (Operation == CrudOperation.Add)");
                    sbClass.AppendLine("                    MessageBox.Show(ex.Message, \"An error occured on item insertion!\");");
                    sbClass.AppendLine("                else");
                    sbClass.AppendLine("                    MessageBox.Show(ex.Message, \"An error occured on item update!\");");
                    sbClass.AppendLine("                return false;");
                    sbClass.AppendLine("            }");
                    sbClass.AppendLine("");
                    sbClass.AppendLine("            return true;");
                }
                sbClass.AppendLine("        }");

                sbClass.AppendLine("    }");
                sbClass.AppendLine("}");
                // The whole class text is written in one call, only after every section has been
                // built.
                writer.Write(sbClass.ToString());
            }
        }

        /// <summary>
        /// Writes the designer half. One pass over the columns fills four builders: field
        /// construction, property setup, Controls.Add calls and field declarations. These are then
        /// wrapped in the usual Dispose and InitializeComponent layout, with Save and Cancel
        /// buttons placed below the last row. Layout comes from running counters rather than from
        /// any measurement.
        /// </summary>
        private void GenerateDesigner()
        {
            string file = _directory + _addEditUserControlName + ".Designer.cs";

            // Each column uses two tab indices, label then control, so column k (counting from 1)
            // gets 2k-1 and 2k. After n columns the counter stands at 2n+1, which Save takes;
            // Cancel gets 2n+2. Asterisk labels get no TabIndex.
            int tabIndex = 1;

            // ControlPlacement
            int lblX = 22;
            // Labels sit at x=22 and input controls at x=140, with the red asterisk at a fixed
            // x=126 just left of the control.
            int ctrlX = 140;

            int lblPosY = 16;
            // Each control starts 3 pixels above its label (13 versus 16), and both advance by the
            // same step, so this offset holds on every row.
            int posY = lblPosY - 3;

            using (StreamWriter writer = new StreamWriter(file))
            {
                StringBuilder sbIntellisense = new StringBuilder();

                StringBuilder sbMemberVariables = new StringBuilder();
                StringBuilder sbInitializeMembers = new StringBuilder();
                StringBuilder sbAddControlsToForm = new StringBuilder();
                StringBuilder sbPrivateDeclarations = new StringBuilder();

                foreach (Column c in _table.Columns)
                {
                    // sbMemberVariables
                    sbMemberVariables.AppendLine("            this.Lbl" + c.Name + " = new System.Windows.Forms.Label();");
                    sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.Label Lbl" + c.Name + ";");
                    
                    if (!c.IsNullable)
                    {
                        sbMemberVariables.AppendLine("            this.Lbl" + c.Name + "Asterisk = new System.Windows.Forms.Label();");
                        sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.Label Lbl" + c.Name + "Asterisk;");
                    }
                    // Both masked kinds become MaskedTextBox, and any type not listed here falls
                    // back to TextBox. The field declaration must use the same type as the
                    // construction line, so each case writes both.
                    switch (c.WinControlType)
                    {
                        case WinControlType.MaskedTextBoxNumeric:
                            sbMemberVariables.AppendLine("            this." + c.WebControlID + " = new System.Windows.Forms.MaskedTextBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.MaskedTextBox " + c.WebControlID + ";");
                            break;
                        case WinControlType.MaskedTextBoxWithDecimal:
                            sbMemberVariables.AppendLine("            this." + c.WebControlID + " = new System.Windows.Forms.MaskedTextBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.MaskedTextBox " + c.WebControlID + ";");
                            break;
                        case WinControlType.ComboBox:
                            sbMemberVariables.AppendLine("            this." + c.WebControlID + " = new System.Windows.Forms.ComboBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.ComboBox " + c.WebControlID + ";");
                            break;
                        case WinControlType.DateTimePicker:
                            sbMemberVariables.AppendLine("            this." + c.WebControlID + " = new System.Windows.Forms.DateTimePicker();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.DateTimePicker " + c.WebControlID + ";");
                            break;
                        case WinControlType.CheckBox:
                            sbMemberVariables.AppendLine("            this." + c.WebControlID + " = new System.Windows.Forms.CheckBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.CheckBox " + c.WebControlID + ";");
                            break;
                        default:
                            sbMemberVariables.AppendLine("            this." + c.WebControlID + " = new System.Windows.Forms.TextBox();");
                            sbPrivateDeclarations.AppendLine("        internal System.Windows.Forms.TextBox " + c.WebControlID + ";");
                            break;
                    }

                    // sbInitializeMembers
                    sbInitializeMembers.AppendLine("            //");
                    sbInitializeMembers.AppendLine("            // Lbl" + c.Name);
                    sbInitializeMembers.AppendLine("            //");
                    sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + ".AutoSize = true;");
                    sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + ".Location = new System.Drawing.Point(" + lblX + ", " + lblPosY + ");");
                    sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + ".Name = \"Lbl" + c.Name + "\";");
                    sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + ".TabIndex = " + tabIndex + ";");
                    // Label text is cut to its first 18 characters before the colon. For example,
                    // "Customer Shipping Zone" has 22 characters and becomes "Customer Shipping
                    // :".
                    if (c.NameWithSpaces.Length > 18)
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + ".Text = \"" + c.NameWithSpaces.Substring(0, 18) + ":\";");
                    else
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + ".Text = \"" + c.NameWithSpaces + ":\";");

                    if (!c.IsNullable)
                    {
                        sbInitializeMembers.AppendLine("            //");
                        sbInitializeMembers.AppendLine("            // Lbl" + c.Name + "Asterisk");
                        sbInitializeMembers.AppendLine("            //");
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + "Asterisk.AutoSize = true;");
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + "Asterisk.ForeColor = System.Drawing.Color.Red;");
                        // The asterisk shares the label's y position and has a fixed 11x13 size.
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + "Asterisk.Location = new System.Drawing.Point(126, " + lblPosY + ");");
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + "Asterisk.Name = \"Lbl" + c.Name + "Asterisk\";");
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + "Asterisk.Size = new System.Drawing.Size(11, 13);");
                        sbInitializeMembers.AppendLine("            this.Lbl" + c.Name + "Asterisk.Text = \"*\";");
                    }

                    tabIndex++;

                    sbInitializeMembers.AppendLine("            //");
                    sbInitializeMembers.AppendLine("            // " + c.WebControlID);
                    sbInitializeMembers.AppendLine("            // ");
                    sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Location = new System.Drawing.Point(" + ctrlX + ", " + posY + ");");
                    sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Name = \"" + c.WebControlID + "\";");
                    sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".TabIndex = " + tabIndex + ";");

                    if (c.WinControlType == WinControlType.MaskedTextBoxNumeric || c.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                    {
                        // Mask and validating type come from the column; the control is also laid
                        // out right to left.
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Mask = \"" + c.WinMaskedTextBoxControlMask + "\";");
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".ValidatingType = " + c.WinMaskedTextBoxControlValidatingType + ";");
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".RightToLeft = System.Windows.Forms.RightToLeft.Yes;");
                    }

                    // Multiline columns get a 330x60 box with a vertical scroll bar. Foreign-key
                    // combo boxes use DropDownList, so no free text can be typed, and a height of
                    // 21. Everything else is 330x20.
                    if (c.IsMultiLine)
                    {
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Multiline = true;");
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".ScrollBars = System.Windows.Forms.ScrollBars.Vertical;");
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Size = new System.Drawing.Size(330, 60);");
                    }
                    else if (c.WinControlType == WinControlType.ComboBox && c.IsForeignKey)
                    {
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;");
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Size = new System.Drawing.Size(330, 21);");
                    }
                    else
                    {
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Size = new System.Drawing.Size(330, 20);");
                    }

                    // Date columns get the short date format and have ValueChanged wired to
                    // <control ID>_ValueChanged, a handler the class file must define under that
                    // exact name.
                    if(c.IsDateOrTimeField)
                    {
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".Format = System.Windows.Forms.DateTimePickerFormat.Short;");
                        sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".ValueChanged += new System.EventHandler(this." + c.WebControlID + "_ValueChanged);");
                    }
                    // Repeats the required-field chain from GenerateClass, wiring exactly the
                    // handlers that chain generated. A column wired here without a generated
                    // handler, or the reverse, breaks the generated build.
                    if (c.SQLDataType != SQLType.bit && !c.IsComputed)
                    {
                        if (c.IsPrimaryKey && !c.IsPrimaryKeyUnique)
                        {
                            if(c.WinControlType == WinControlType.ComboBox)
                                sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".SelectedIndexChanged += new System.EventHandler(this." + c.WebControlID + "_SelectedIndexChanged);");
                            else
                                sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".TextChanged += new System.EventHandler(this." + c.WebControlID + "_TextChanged);");
                        }
                        else if (c.IsPrimaryKey && c.IsPrimaryKeyUnique)
                        {
                        }
                        else if (!c.IsNullable && c.IsPrimaryKeyUnique)
                        {
                        }
                        else if (!c.IsNullable)
                        {
                            if (c.WinControlType == WinControlType.ComboBox)
                                sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".SelectedIndexChanged += new System.EventHandler(this." + c.WebControlID + "_SelectedIndexChanged);");
                            else
                                sbInitializeMembers.AppendLine("            this." + c.WebControlID + ".TextChanged += new System.EventHandler(this." + c.WebControlID + "_TextChanged);");
                        }
                    }

                    // This second step moves the counter past the control's index, so the next
                    // column's label gets the next free index.
                    tabIndex++;

                    // Rows advance by 68 pixels after a multiline column (a 60-pixel box plus an
                    // 8-pixel gap) and by 28 otherwise.
                    if (c.IsMultiLine)
                    {
                        posY += 68;
                        lblPosY += 68;
                    }
                    else
                    {
                        posY += 28;
                        lblPosY += 28;
                    }

                    // Controls are added label first, then asterisk, then input, in column order.
                    sbAddControlsToForm.AppendLine("            this.Controls.Add(this.Lbl" + c.Name + ");");

                    if (!c.IsNullable)
                    {
                        sbAddControlsToForm.AppendLine("            this.Controls.Add(this.Lbl" + c.Name + "Asterisk);");
                    }

                    sbAddControlsToForm.AppendLine("            this.Controls.Add(this." + c.WebControlID + ");");
                }

                sbIntellisense.AppendLine("using System;");
                sbIntellisense.AppendLine("");

                sbIntellisense.AppendLine("namespace " + _appName);
                sbIntellisense.AppendLine("{");
                sbIntellisense.AppendLine("    partial class " + _addEditUserControlName);
                sbIntellisense.AppendLine("    {");
                sbIntellisense.AppendLine("        /// <summary> ");
                sbIntellisense.AppendLine("        /// Required designer variable.");
                sbIntellisense.AppendLine("        /// </summary>");
                // Standard container field released by the generated Dispose override.
                sbIntellisense.AppendLine("        private System.ComponentModel.IContainer components = null;");
                sbIntellisense.AppendLine("");

                sbIntellisense.AppendLine("        /// <summary>");
                sbIntellisense.AppendLine("        /// Clean up any resources being used.");
                sbIntellisense.AppendLine("        /// </summary>");
                sbIntellisense.AppendLine("        /// <param name=\"disposing\">true if managed resources should be disposed; otherwise, false.</param>");
                sbIntellisense.AppendLine("        protected override void Dispose(bool disposing)");
                sbIntellisense.AppendLine("        {");
                sbIntellisense.AppendLine("            if (disposing && (components != null))");
                sbIntellisense.AppendLine("            {");
                sbIntellisense.AppendLine("                components.Dispose();");
                sbIntellisense.AppendLine("            }");
                sbIntellisense.AppendLine("            base.Dispose(disposing);");
                sbIntellisense.AppendLine("        }");
                sbIntellisense.AppendLine("");

                sbIntellisense.AppendLine("        #region Component Designer generated code");
                sbIntellisense.AppendLine("");

                sbIntellisense.AppendLine("        /// <summary> ");
                sbIntellisense.AppendLine("        /// Required method for Designer support - do not modify ");
                sbIntellisense.AppendLine("        /// the contents of this method with the code editor.");
                sbIntellisense.AppendLine("        /// </summary>");
                sbIntellisense.AppendLine("        private void InitializeComponent()");
                sbIntellisense.AppendLine("        {");
                // Every control is constructed before SuspendLayout and before any property is
                // set, because the setup lines reference all the fields.
                sbIntellisense.Append(sbMemberVariables.ToString());
                sbIntellisense.AppendLine("            this.BtnCancel = new System.Windows.Forms.Button();");
                sbIntellisense.AppendLine("            this.BtnSave = new System.Windows.Forms.Button();");
                sbIntellisense.AppendLine("            this.SuspendLayout();");
                sbIntellisense.Append(sbInitializeMembers.ToString());
                // A 10-pixel gap precedes the buttons. Example: three single-line columns move
                // posY from 13 to 97, so the buttons sit at y=107 and the control height becomes
                // 157.
                posY += 10;
                sbIntellisense.AppendLine("            //");
                sbIntellisense.AppendLine("            // BtnSave");
                sbIntellisense.AppendLine("            //");
                sbIntellisense.AppendLine("            this.BtnSave.Location = new System.Drawing.Point(" + ctrlX + ", " + posY + ");");
                sbIntellisense.AppendLine("            this.BtnSave.Name = \"BtnSave\";");
                sbIntellisense.AppendLine("            this.BtnSave.Size = new System.Drawing.Size(126, 30);");
                sbIntellisense.AppendLine("            this.BtnSave.TabIndex = " + tabIndex++ + ";");
                sbIntellisense.AppendLine("            this.BtnSave.Text = \"Save\";");
                sbIntellisense.AppendLine("            this.BtnSave.UseVisualStyleBackColor = true;");
                sbIntellisense.AppendLine("            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);");
                sbIntellisense.AppendLine("            //");
                sbIntellisense.AppendLine("            // BtnCancel");
                sbIntellisense.AppendLine("            //");
                // Cancel sits at x=272: Save's x of 140 plus its 126-pixel width plus a 6-pixel
                // gap.
                sbIntellisense.AppendLine("            this.BtnCancel.Location = new System.Drawing.Point(" + (ctrlX + 132) + ", " + posY + ");");
                sbIntellisense.AppendLine("            this.BtnCancel.Name = \"BtnCancel\";");
                sbIntellisense.AppendLine("            this.BtnCancel.Size = new System.Drawing.Size(100, 30);");
                sbIntellisense.AppendLine("            this.BtnCancel.TabIndex = " + tabIndex++ + ";");
                sbIntellisense.AppendLine("            this.BtnCancel.Text = \"Cancel\";");
                sbIntellisense.AppendLine("            this.BtnCancel.UseVisualStyleBackColor = true;");
                sbIntellisense.AppendLine("            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);");
                sbIntellisense.AppendLine("            //");
                sbIntellisense.AppendLine("            // " + _addEditUserControlName);
                sbIntellisense.AppendLine("            //");
                sbIntellisense.AppendLine("            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);");
                sbIntellisense.AppendLine("            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;");
                sbIntellisense.Append(sbAddControlsToForm.ToString());
                sbIntellisense.AppendLine("            this.Controls.Add(this.BtnSave);");
                sbIntellisense.AppendLine("            this.Controls.Add(this.BtnCancel);");
                sbIntellisense.AppendLine("            this.Name = \"" + _addEditUserControlName + "\";");
                // The height adds 50 below the button row: the 30-pixel buttons plus a 20-pixel
                // margin. The width is fixed at 500.
                sbIntellisense.AppendLine("            this.Size = new System.Drawing.Size(500, " + (posY + 50) + ");");

                if (_table.IsContainsDateFields)
                {
                    // Same condition as the Load handler in GenerateClass, so the wired name
                    // always has a definition.
                    sbIntellisense.AppendLine("            this.Load += new System.EventHandler(this." + _addEditUserControlName + "_Load);");
                }

                // ResumeLayout(false) followed by PerformLayout applies the suspended layout once,
                // after all controls are added.
                sbIntellisense.AppendLine("            this.ResumeLayout(false);");
                sbIntellisense.AppendLine("            this.PerformLayout();");
                sbIntellisense.AppendLine("");
                sbIntellisense.AppendLine("        }");
                sbIntellisense.AppendLine("");
                sbIntellisense.AppendLine("        #endregion");
                sbIntellisense.AppendLine("");
                // Labels and inputs are declared internal and the two buttons public, matching the
                // this.<name> references written above.
                sbIntellisense.Append(sbPrivateDeclarations.ToString());
                sbIntellisense.AppendLine("        public System.Windows.Forms.Button BtnSave;");
                sbIntellisense.AppendLine("        public System.Windows.Forms.Button BtnCancel;");

                sbIntellisense.AppendLine("    }");
                sbIntellisense.AppendLine("}");
                writer.Write(sbIntellisense.ToString());
            }
        }
    }
}
