/*
 * Writes the VB.NET WinForms source for a user control that adds or edits one table's rows.
 * Constructing the class does all the work: it writes a code file, a designer file with the same
 * class name, and a resx file, all into one directory. GenerateClass walks the table's columns
 * once and collects VB fragments in separate StringBuilders: change handlers, required-field
 * checks, object-to-control and control-to-object assignments, and date-picker setup. It then
 * joins them into the class in a fixed order. GenerateDesigner lays out a label, an optional red
 * asterisk and an input control for each column, then the Save and Cancel buttons that the code
 * file's handlers refer to.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public class AddEditUserControlVB
    {
        private const Enum.Language _language = Enum.Language.VB;
        /// <summary>
        /// Used only for the code file; the designer file's ".Designer.vb" suffix is written out in
        /// full in GenerateDesigner.
        /// </summary>
        private const string _fileExtension = ".vb";
        private Table _table;
        private Tables _selectedTables;
        private string _directory;
        private string _appName;
        /// <summary>
        /// Serves as the file name base for all three files and as the VB class name in both the
        /// code file and the designer file, so the two partial parts match.
        /// </summary>
        private string _addEditUserControlName;
        private AppendAddEditRecordContentType _contentType;

        /// <summary>
        /// Any contentType other than Unbound, including the default None, produces the bound
        /// variant that loads and saves through the business object.
        /// </summary>
        public AddEditUserControlVB(Table table, Tables selectedTables, string path, string appName, 
                                    AppendAddEditRecordContentType contentType = AppendAddEditRecordContentType.None)
        {
            _table = table;
            _selectedTables = selectedTables;
            _appName = appName;
            _contentType = contentType;
            
            if (contentType == AppendAddEditRecordContentType.Unbound)
            {
                // The directory is built by plain string concatenation, so any path separator must
                // already be in path or in the constant, and the directory must end with one,
                // because file names are appended directly to it.
                _directory = path + MyConstants.DirectoryWinFormUnboundUserControl;
                _addEditUserControlName = "UnboundAddEdit" + _table.Name;
            }
            else
            {
                _directory = path + MyConstants.DirectoryWinFormUserControl;
                _addEditUserControlName = "AddEdit" + _table.Name;
            }

            // The files are written in sequence here. StreamWriter overwrites existing files of
            // the same name and throws if the directory does not exist, so the caller must create
            // it first.
            GenerateClass();
            GenerateDesigner();
            new ResxFile(_directory, _addEditUserControlName);
        }

        void GenerateClass()
        {
            // Example: for a table named Customer in bound mode, the result is the WinForm user
            // control directory followed by "AddEditCustomer.vb".
            string path = _directory + _addEditUserControlName + _fileExtension;

            // The whole file text is built in memory and written with a single Write at the end.
            // The using block closes the file even if building the text throws.
            using (StreamWriter sw = new StreamWriter(path))
            {
                // Each builder below collects one kind of VB fragment per column; the final
                // assembly decides where each one lands in the generated class.
                StringBuilder sb = new StringBuilder("");
                StringBuilder sbVariables = new StringBuilder("");
                StringBuilder sEvents = new StringBuilder("");
                StringBuilder sbControlValues = new StringBuilder("");
                StringBuilder sbNullableControlValues = new StringBuilder("");
                StringBuilder sbProperties = new StringBuilder("");
                StringBuilder sbPublicProperties = new StringBuilder("");
                StringBuilder sbFieldList = new StringBuilder("");
                StringBuilder sbUpdateOr = new StringBuilder("");
                StringBuilder sbInsert = new StringBuilder("");
                StringBuilder sbMaskedTextBoxString = new StringBuilder("");
                StringBuilder sbConfigSearchControl = new StringBuilder("");
                StringBuilder sbFunctionForOther = new StringBuilder("");
                StringBuilder sbAddPrimaryKeyFormToObject = new StringBuilder("");

    	        // Funcs
                foreach (Column column in _table.Columns)
    	        {
    		        // Taken together, the checks below reduce to: include when the column is not
    		        // bit, not computed, IsPrimaryKeyUnique is false, and the column is either a
    		        // primary key or not nullable. Included columns become required fields with a
    		        // validity flag and a check.
    		        bool include = false;
    		        if (column.SQLDataType != SQLType.bit && !column.IsComputed)
    		        {
    			        if (column.IsPrimaryKey && !column.IsPrimaryKeyUnique)
    			        {
    				        include = true;
    			        }
    			        else if (!(column.IsPrimaryKey && column.IsPrimaryKeyUnique))
    			        {
    				        if (column.IsNullable || !column.IsPrimaryKeyUnique)
    				        {
    					        if (!column.IsNullable)
    					        {
    						        include = true;
    					        }
    				        }
    			        }
    		        }
    		        if (include)
    		        {
    			        // Text-based controls count as filled when their text is not empty. Combo
    			        // boxes count as filled when any item other than index 0 is selected, so
    			        // the first item acts as the "nothing chosen" entry.
    			        var fieldEvent = "TextChanged";
    			        var ifLine = "If Not String.IsNullOrEmpty(" + column.WebControlID + ".Text) Then";

    			        if (column.WinControlType == WinControlType.ComboBox)
    			        {
    				        fieldEvent = "SelectedIndexChanged";
    				        ifLine = "If " + column.WebControlID + ".SelectedIndex <> 0 Then";
    			        }

    			        // The Handles clause needs the control to be declared WithEvents;
    			        // GenerateDesigner declares every column's control that way under the same
    			        // WebControlID.
    			        sbFieldList.AppendLine("        Private Sub " + column.WebControlID + "_" + fieldEvent + "(sender As Object, e As EventArgs) Handles " + column.WebControlID + "." +fieldEvent);
    			        sbFieldList.AppendLine("            " + ifLine);
    			        sbFieldList.AppendLine("                " + column.WebControlID + ".BackColor = Color.White");
    			        // The generated flag is a VB Boolean field and therefore starts False. A
    			        // required field stays invalid until its change event fires, either from
    			        // the user or from code that sets the control's value.
    			        sbFieldList.AppendLine("                _is" + column.Name + "Valid = True");
    			        sbFieldList.AppendLine("            Else");
    			        sbFieldList.AppendLine("                _is" + column.Name + "Valid = False");
    			        sbFieldList.AppendLine("            End If");
    			        sbFieldList.AppendLine("        End Sub");
    			        sbFieldList.AppendLine("");

    			        // These checks go inside the generated ValidateEntries. Each failing field
    			        // appends a line to the error text and turns its control light pink, and
    			        // the matching change handler turns it white again.
    			        sEvents.AppendLine("            If Not _is" + column.Name + "Valid Then");
    			        sEvents.AppendLine("                errors += \"" + column.NameWithSpaces + " is required!\" & vbCrLf");
    			        sEvents.AppendLine("                " + column.WebControlID + ".BackColor = Color.LightPink");
    			        sEvents.AppendLine("            End If");
    			        sEvents.AppendLine("");

    			        sbVariables.AppendLine("        Dim _is" + column.Name + "Valid As Boolean");
    		        }
    		        // This chain builds the object-to-control lines for Get…ToEdit. Non-nullable
    		        // foreign keys go through the shared helper, non-nullable or string columns
    		        // are assigned directly, and other nullable columns are wrapped in a guard. A
    		        // nullable, non-string primary key that is not a foreign key matches none of
    		        // the branches and gets no line.
    		        if (column.IsForeignKey && !column.IsNullable)
                    {
                        string s = Functions.GetWebControlFieldAssignmentReverse(_table, column, _selectedTables, Enum.Language.VB);
                        sbControlValues.AppendLine("                " + s);
    		        }
    		        else if (!column.IsNullable || column.IsStringField)
    		        {
    			        // Primary keys are always shown. Other columns are skipped when the
    			        // database fills them in (identity, computed, NEWID or GETDATE defaults).
    			        if (column.IsPrimaryKey || !(column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate))
    			        {
    				        sbControlValues.AppendLine("                " + column.WebControlFieldAssignmentReverse);
    			        }
    		        }
    		        else if (!column.IsPrimaryKey && !column.IsForeignKey && column.IsNullable && !column.IsStringField)
    		        {
    			        if (!column.IsIdentity && !column.IsComputed
                            && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
    			        {
    				        sbNullableControlValues.AppendLine("");
    				        // xml columns are tested with IsNot Nothing; every other nullable
    				        // column here is tested with HasValue before its value is read.
    				        if (column.SQLDataType == SQLType.xml)
    				        {
    					        sbNullableControlValues.AppendLine("                If " + _table.VariableObjName + "." + column.Name + " IsNot Nothing Then");
    				        }
    				        else
    				        {
    					        sbNullableControlValues.AppendLine("                If " + _table.VariableObjName + "." + column.Name + ".HasValue Then");
    				        }
    				        if (column.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
    				        {
    					        // The Replace turns every ".ToString()" in the assignment text
    					        // into ".Value.ToString(\"N2\")", unwrapping the nullable and
    					        // formatting with two decimals and group separators, so 1234.5
    					        // shows as 1,234.50 under an en-US culture. If the text contains
    					        // no ".ToString()", it is left unchanged.
    					        sbNullableControlValues.AppendLine("                    " + column.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N2\")"));
    				        }
    				        else if (column.WinControlType == WinControlType.MaskedTextBoxNumeric)
    				        {
    					        // N0 gives whole numbers with group separators, so 1234 shows as
    					        // 1,234 under an en-US culture.
    					        sbNullableControlValues.AppendLine("                    " + column.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N0\")"));
    				        }
    				        else
    				        {
    					        sbNullableControlValues.AppendLine("                    " + column.WebControlFieldAssignmentReverse);
    				        }
    				        sbNullableControlValues.AppendLine("                End If");
    			        }
    		        }
                    else if (column.IsForeignKey && column.IsNullable)
                    {
                        sbNullableControlValues.AppendLine("");
                        sbNullableControlValues.AppendLine("                If " + _table.VariableObjName + "." + column.Name + ".HasValue Then");
                        if (column.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                        {
                            sbNullableControlValues.AppendLine("                    " + column.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N2\")"));
                        }
                        else if (column.WinControlType == WinControlType.MaskedTextBoxNumeric)
                        {
                            sbNullableControlValues.AppendLine("                    " + column.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString(\"N0\")"));
                        }
                        else 
                        {
                            // Nullable foreign keys always need .Value inserted, even when no
                            // number format applies.
                            sbNullableControlValues.AppendLine("                    " + column.WebControlFieldAssignmentReverse.Replace(".ToString()", ".Value.ToString()"));
                        }
                        sbNullableControlValues.AppendLine("                End If");
                    }

    		        // The counter is reset for every column, so it is only 0 or 1. It adds a blank
    		        // separator line only when this column produced an assignment.
    		        int fieldCount = 0;
    		        // Bit columns are assigned here even when nullable, which is why the nullable
    		        // block below skips bit columns. Key and database-filled columns are never
    		        // assigned here.
    		        if (!column.IsNullable || column.SQLDataType == SQLType.bit)
    		        {
    			        if (!(column.IsPrimaryKey || column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate))
    			        {
    				        if (column.IsForeignKey)
    				        {
    					        string updateWebControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, Enum.Language.VB);
    					        sbUpdateOr.AppendLine("            " + updateWebControlFieldAssignment);
    				        }
    				        else
    				        {
    					        sbUpdateOr.AppendLine("            " + column.WebControlFieldAssignment);
    				        }
    				        fieldCount++;
    			        }
    		        }
    		        if (fieldCount > 0)
    		        {
    			        sbUpdateOr.AppendLine("");
    		        }

    		        // Primary key columns that the user types in are copied from the form only on
    		        // Add. On edit, the keys come from the control's own properties through
    		        // sbInsert instead.
    		        if (column.IsPrimaryKey && !column.IsPrimaryKeyUnique && column.SQLDataType != SQLType.bit && !(column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate))
    		        {
    			        if (column.IsForeignKey)
    				        sbAddPrimaryKeyFormToObject.AppendLine("                " + Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, Enum.Language.VB));
    			        else
    				        sbAddPrimaryKeyFormToObject.AppendLine("                " + column.WebControlFieldAssignment);
    		        }

    		        // Nullable, non-bit columns become an If block in AddOrUpdate that stores
    		        // Nothing when the control is empty and assigns the value otherwise.
    		        if (column.IsNullable && column.SQLDataType != SQLType.bit)
    		        {
    			        if (!(column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate))
    			        {
    				        if (column.IsForeignKey)
    				        {
    					        string updateWebControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, column, _selectedTables, Enum.Language.VB);
    					        string webControlValue = Functions.GetWebControllValue(_table, column, _selectedTables);

    					        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
    					        {
    						        // For a combo bound to a single-key foreign table, index -1
    						        // (no selection) and index 0 (the first entry) both count as
    						        // empty, so both store Nothing.
    						        sbUpdateOr.AppendLine("            If " + column.WebControlID + ".SelectedIndex < 1 Then");
    					        }
    					        else
    					        {
    						        sbUpdateOr.AppendLine("            If String.IsNullOrEmpty(" + webControlValue + ".ToString()) Then");
    					        }
    					        sbUpdateOr.AppendLine("                " + _table.VariableObjName + "." + column.Name + " = Nothing");
    					        sbUpdateOr.AppendLine("            Else");
    					        sbUpdateOr.AppendLine("                " + updateWebControlFieldAssignment);
    					        sbUpdateOr.AppendLine("            End If");
    				        }
    				        else
    				        {
    					        if (column.WinControlType == WinControlType.MaskedTextBoxNumeric ||
    						        column.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
    					        {
    						        // This tests the cleaned string local emitted from
    						        // sbMaskedTextBoxString. That local is written near the top of
    						        // AddOrUpdate, before the sbUpdateOr text, so it is declared
    						        // before this check uses it.
    						        sbUpdateOr.AppendLine("            if (String.IsNullOrEmpty(mtb" + column.Name + "String))");
    					        }
    					        else if (column.WebControllValue.Contains(".Text"))
    					        {
    						        // Trimming first makes text that is only whitespace count as
    						        // empty, so it also stores Nothing.
    						        sbUpdateOr.AppendLine("            If String.IsNullOrEmpty(" + column.WebControllValue + ".Trim()) Then");

    					        }
    					        else
    					        {
    						        sbUpdateOr.AppendLine("            If String.IsNullOrEmpty(" + column.WebControllValue + ") Then");
    					        }
    					        sbUpdateOr.AppendLine("                " + _table.VariableObjName + "." + column.Name + " = Nothing");
    					        sbUpdateOr.AppendLine("            Else");       
    					        if (column.WinControlType == WinControlType.MaskedTextBoxNumeric ||
    						        column.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
    					        {
    						        // Masked boxes use their own assignment text, which works with
    						        // the cleaned string rather than the raw control text.
    						        sbUpdateOr.AppendLine("                " + column.WinMaskedTextBoxControlFieldAssignment);
    					        }
    					        else
    					        {
    						        sbUpdateOr.AppendLine("                " + column.WebControlFieldAssignment);
    					        }
    					        sbUpdateOr.AppendLine("            End If");
    				        }
    				        sbUpdateOr.AppendLine("");
    			        }
    		        }

    		        if (column.WinControlType == WinControlType.MaskedTextBoxNumeric ||
    			        column.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
    		        {
    			        // Strips commas and spaces from the masked text, so " 1,234 " becomes
    			        // "1234". This line is emitted for every masked column, whether nullable
    			        // or not.
    			        sbMaskedTextBoxString.AppendLine("            Dim mtb" + column.Name + "String As String = " + column.WebControlID + ".Text.Trim().Replace(\",\", \"\").Replace(\" \", \"\")");
    		        }
    		        //DateTimePickerFormat.Custom
    		        if (_table.IsContainsDateFields)
    		        {
    			        if (column.IsDateOrTimeField)
    			        {
    				        // A custom format of a single space makes the picker look blank until
    				        // a date is chosen. The ValueChanged handler below then switches it to
    				        // MM/dd/yyyy.
    				        sbConfigSearchControl.AppendLine("            Me." + column.SearchControlID + ".CustomFormat = \" \"");
    				        sbConfigSearchControl.AppendLine("            Me." + column.SearchControlID + ".Format = DateTimePickerFormat.Custom");
    				        sbConfigSearchControl.AppendLine("");
    				        sbFunctionForOther.AppendLine("        Private Sub " + column.SearchControlID + "_ValueChanged(sender As Object, e As EventArgs) Handles " + column.SearchControlID + ".ValueChanged");
    				        sbFunctionForOther.AppendLine("            Me." + column.SearchControlID + ".CustomFormat = \"MM/dd/yyyy\"");
    				        sbFunctionForOther.AppendLine("        End Sub");
    				        sbFunctionForOther.AppendLine("");
    			        }
    		        }
    	        }

                // Properties
                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    sbProperties.AppendLine("        Dim _" + column.NameCamelStyle + " As " + column.SystemType);

                    sbPublicProperties.AppendLine("        Public Property " + column.Name + "() As " + column.SystemType);
                    sbPublicProperties.AppendLine("            Get");
                    sbPublicProperties.AppendLine("                Return _" + column.NameCamelStyle);
                    sbPublicProperties.AppendLine("            End Get");
                    sbPublicProperties.AppendLine("            Set(ByVal value As " + column.SystemType + ")");
                    sbPublicProperties.AppendLine("                _" + column.NameCamelStyle + " = value");
                    sbPublicProperties.AppendLine("            End Set");
                    sbPublicProperties.AppendLine("        End Property");
                    sbPublicProperties.AppendLine("");
                    sbInsert.AppendLine("                " + _table.VariableObjName + "." + column.Name + " = " + column.Name);
                }
                // The assembly order below sets the layout of the generated class: imports,
                // fields, properties, handlers, validation, loading, then saving.
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Drawing");
                sb.AppendLine("Imports System.Windows.Forms");
                sb.AppendLine("Imports " + _appName + ".BusinessObject");
                sb.AppendLine("Imports " + _appName + ".Domain");
                sb.AppendLine("");
                // This declaration has no Partial keyword. VB accepts that because the designer
                // file's declaration of the same name is marked Partial.
                sb.AppendLine("    Public Class " + _addEditUserControlName);
                sb.AppendLine("");
                sb.Append(sbVariables.ToString());    
                sb.Append(sbProperties.ToString());
                sb.AppendLine("        Private _operation As CrudOperation");
                sb.AppendLine("");
                sb.AppendLine(sbPublicProperties.ToString());
                sb.AppendLine("        Public Property Operation() As CrudOperation");
                sb.AppendLine("            Get");
                sb.AppendLine("                Return _operation");
                sb.AppendLine("            End Get");
                sb.AppendLine("            Set(ByVal value As CrudOperation)");
                sb.AppendLine("                _operation = value");
                sb.AppendLine("            End Set");
                sb.AppendLine("        End Property");
                sb.AppendLine("");
                if (_table.IsContainsDateFields)
                {
    			//Need to wait until Load is raised otherwise it sets the DatePickers' Custom either in the wrong place or not the way we want it
    			sb.AppendLine("        Private Sub " + _addEditUserControlName + "_Load(sender As Object, e As EventArgs) Handles MyBase.Load");
                    sb.AppendLine("            SetDateFieldsToDefault()");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                }
                sb.Append(sbFieldList.ToString());
                // Save runs validation first. It calls AddOrUpdate only when the error text is
                // empty, and closes the parent window only when AddOrUpdate returns True.
                sb.AppendLine("        Private Sub BtnSave_Click(sender As Object, e As EventArgs) Handles BtnSave.Click");
                sb.AppendLine("            Dim errors As String = ValidateEntries()");
                sb.AppendLine("");
                sb.AppendLine("            If String.IsNullOrEmpty(errors) Then");
                sb.AppendLine("                If AddOrUpdate" + _table.Name + "() Then");
                sb.AppendLine("                    WindowHelper.CloseParent(Me)");
                sb.AppendLine("                End If");
                sb.AppendLine("            Else");
                sb.AppendLine("                MessageBox.Show(errors, \"Validation errors\")");
                sb.AppendLine("            End If");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Private Sub BtnCancel_Click(sender As Object, e As EventArgs) Handles BtnCancel.Click");
                sb.AppendLine("            WindowHelper.CloseParent(Me)");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                // The date handlers and SetDateFieldsToDefault are emitted under the same
                // condition as the Load handler that calls SetDateFieldsToDefault.
                if (_table.IsContainsDateFields)
                {
                    sb.AppendLine(sbFunctionForOther.ToString());
                }
                if (_table.IsContainsDateFields)
                {
                    sb.AppendLine("        Private Sub SetDateFieldsToDefault()");
                    sb.Append(sbConfigSearchControl.ToString());
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                }
                // ValidateEntries returns an empty string when every required flag is True;
                // otherwise it returns one message line per failing field.
                sb.AppendLine("        Private Function ValidateEntries() As String");
                sb.AppendLine("            Dim errors As String = String.Empty");
                sb.AppendLine("");
                sb.AppendLine("            ' validate");
                sb.Append(sEvents.ToString());
                sb.AppendLine("            Return errors");
                sb.AppendLine("        End Function");
                sb.AppendLine("");
                // In Unbound mode, the method body is only a placeholder comment.
                sb.AppendLine("        Friend Sub Get" + _table.Name + "ToEdit()");

                if (_contentType == AppendAddEditRecordContentType.Unbound)
                {
                    sb.AppendLine("            ' place your code here");    
                }
                else
                {
                    // Loads the record by its keys. The If IsNot Nothing guard leaves the controls
                    // untouched when no row is found. Non-nullable assignments come first, then
                    // the guarded nullable ones.
                    sb.AppendLine("            Dim " + _table.VariableObjName + " As " 
                        + _table.NameFullyQualifiedBusinessObject + " = " 
                        + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" 
                        + Functions.GetCommaDelimitedPrimaryKeys(_table, Enum.Language.VB, false, false, false) + ")");
                    sb.AppendLine("");
                    sb.AppendLine("            If " + _table.VariableObjName + " IsNot Nothing Then");
                    sb.Append(sbControlValues.ToString());
                    sb.Append(sbNullableControlValues.ToString());
                    sb.AppendLine("            End If");   
                }
                
    	        sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.AppendLine("        Private Function AddOrUpdate" + _table.Name + "() As Boolean");
                
                // In Unbound mode, the generated function holds only a placeholder and still
                // reaches the Return True below, so Save always closes the parent.
                if (_contentType == AppendAddEditRecordContentType.Unbound)
                {
                    sb.AppendLine("            ' place your code here");    
                }
                else
                {
                    // The masked-text locals are declared right after the object variable, ahead
                    // of the assignments in sbUpdateOr that read them.
                    sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _table.NameFullyQualifiedBusinessObject);
                    if (sbMaskedTextBoxString.Length > 0)
                    {
                        sb.Append(sbMaskedTextBoxString.ToString());
                    }
                    sb.AppendLine("");
                    
    	            // Add creates a new object and fills in the user-typed keys. Edit reloads the
    	            // existing record and sets its key properties from the control's properties.
    	            sb.AppendLine("            If Operation = CrudOperation.Add Then");
                    sb.AppendLine("                " + _table.VariableObjName + " = New " + _table.NameFullyQualifiedBusinessObject + "()");
                    sb.Append(sbAddPrimaryKeyFormToObject.ToString());
                    sb.AppendLine("            Else");
                    sb.AppendLine("                " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Enum.Language.VB, false, false, false) + ")");
                    sb.Append(sbInsert.ToString());
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
    	            // AppendLine after the fragment's own line breaks leaves an extra blank line
    	            // before Try.
    	            sb.AppendLine(sbUpdateOr.ToString());
                    // A failure in Insert or Update shows the exception message and returns False,
                    // which keeps the window open so the user can correct the input.
                    sb.AppendLine("            Try");
                    sb.AppendLine("                If Operation = CrudOperation.Add Then");
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");
                    sb.AppendLine("                Else");
                    sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
                    sb.AppendLine("                End If");
                    sb.AppendLine("            Catch ex As Exception");
                    sb.AppendLine("                If Operation = CrudOperation.Add Then");
                    sb.AppendLine("                    MessageBox.Show(ex.Message, \"An error occured on item insertion!\")");
                    sb.AppendLine("                Else");
                    sb.AppendLine("                    MessageBox.Show(ex.Message, \"An error occured on item update!\")");
                    sb.AppendLine("                End If");
                    sb.AppendLine("                Return False");
                    sb.AppendLine("            End Try");   
                }
                
    	        sb.AppendLine("            Return True");
    	        sb.AppendLine("        End Function");
                sb.AppendLine("    End Class");
                sw.Write(sb.ToString());
            }
        }

        void GenerateDesigner()
        {
            // Shares the directory and class name with the code file so that the two partial
            // declarations build together.
            string path = _directory + _addEditUserControlName + ".Designer.vb";

            // Tab indexes start at 1. x is the label column, and y is the left edge of the input
            // controls despite its name. y1 and y2 are the tops of the current row's label and
            // control; the control starts 3 pixels higher than its label.
            int tabIndex = 1;
            int x = 22;
            int y = 140;
            int y1 = 16;
            int y2 = 13;
            using (StreamWriter sw = new StreamWriter(path))
            {
                StringBuilder sb = new StringBuilder("");
                // The controls are created, their properties set, they are added to the form and
                // their fields declared, in the order designer files keep.
                StringBuilder sbMemberVariables = new StringBuilder("");
                StringBuilder sbInitializeMembers = new StringBuilder("");
                StringBuilder sbAddControlsToForm = new StringBuilder("");
                StringBuilder sbFieldDeclarations = new StringBuilder("");
                // Every column gets a label and a control here, including those left out of the
                // generated logic. So each WebControlID that the code file's Handles clauses use
                // has a declared control.
                foreach (Column column in _table.Columns)
                {
                    sbMemberVariables.AppendLine("            Me.Lbl" + column.Name + " = New System.Windows.Forms.Label()");
                    sbFieldDeclarations.AppendLine("        Friend WithEvents Lbl" + column.Name + " As System.Windows.Forms.Label");
                    // Only non-nullable columns get the extra asterisk label, both when created
                    // and when declared.
                    if (!column.IsNullable)
                    {
                        sbMemberVariables.AppendLine("            Me.Lbl" + column.Name + "Asterisk = New System.Windows.Forms.Label()");    
                        sbFieldDeclarations.AppendLine("        Friend WithEvents Lbl" + column.Name + "Asterisk As System.Windows.Forms.Label");   
                    }
                    // The control class follows WinControlType. Both masked kinds use
                    // MaskedTextBox, and any type not listed falls back to TextBox.
                    switch (column.WinControlType)
                    {
                        case WinControlType.MaskedTextBoxNumeric:
                            sbMemberVariables.AppendLine("            Me." + column.WebControlID + " = New System.Windows.Forms.MaskedTextBox()");
                            sbFieldDeclarations.AppendLine("        Friend WithEvents " + column.WebControlID + " As System.Windows.Forms.MaskedTextBox");
                            break;
                        case WinControlType.MaskedTextBoxWithDecimal:
                            sbMemberVariables.AppendLine("            Me." + column.WebControlID + " = New System.Windows.Forms.MaskedTextBox()");
                            sbFieldDeclarations.AppendLine("        Friend WithEvents " + column.WebControlID + " As System.Windows.Forms.MaskedTextBox");
                            break;
                        case WinControlType.ComboBox:
                            sbMemberVariables.AppendLine("            Me." + column.WebControlID + " = New System.Windows.Forms.ComboBox()");
                            sbFieldDeclarations.AppendLine("        Friend WithEvents " + column.WebControlID + " As System.Windows.Forms.ComboBox");
                            break;
                        case WinControlType.DateTimePicker:
                            sbMemberVariables.AppendLine("            Me." + column.WebControlID + " = New System.Windows.Forms.DateTimePicker()");
                            sbFieldDeclarations.AppendLine("        Friend WithEvents " + column.WebControlID + " As System.Windows.Forms.DateTimePicker");
                            break;
                        case WinControlType.CheckBox:
                            sbMemberVariables.AppendLine("            Me." + column.WebControlID + " = New System.Windows.Forms.CheckBox()");
                            sbFieldDeclarations.AppendLine("        Friend WithEvents " + column.WebControlID + " As System.Windows.Forms.CheckBox");
                            break;
                        default:
                            sbMemberVariables.AppendLine("            Me." + column.WebControlID + " = New System.Windows.Forms.TextBox()");
                            sbFieldDeclarations.AppendLine("        Friend WithEvents " + column.WebControlID + " As System.Windows.Forms.TextBox");
                            break;
                    }
                    //Lbl: setting names and labels
                    sbInitializeMembers.AppendLine("            '");
                    sbInitializeMembers.AppendLine("            'Lbl" + column.Name);
                    sbInitializeMembers.AppendLine("            '");
                    sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + ".AutoSize = True");
                    sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + ".Location = New System.Drawing.Point(" + x + ", " + y1 + ")");
                    sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + ".Name = \"Lbl" + column.Name + "\"");
                    // The label takes the current tab index and its control takes the next one, so
                    // the first column's label is 1 and its control is 2, the second column's are
                    // 3 and 4, and so on.
                    sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + ".TabIndex = " + tabIndex);
                    // Label text is cut to its first 18 characters before the colon, so "Customer
                    // Shipping Address" becomes "Customer Shipping :".
                    if (column.NameWithSpaces.Length >  18)
                    {
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + ".Text = \"" + column.NameWithSpaces.Substring(0,18) + ":\"");     
                    }
                    else
                    {
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + ".Text = \"" + column.NameWithSpaces + ":\"");    
                    }
                    if (!column.IsNullable)
                    {
                        //Lbl: setting names and labels for the asterisk
                        sbInitializeMembers.AppendLine("            '");
                        sbInitializeMembers.AppendLine("            'Lbl" + column.Name + "Asterisk");
                        sbInitializeMembers.AppendLine("            '");
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + "Asterisk.AutoSize = True");
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + "Asterisk.ForeColor = System.Drawing.Color.Red");
                        // The asterisk sits at a fixed left position of 126 on the label's row and
                        // gets no tab index.
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + "Asterisk.Location = New System.Drawing.Point(126, " + y1 + ")");
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + "Asterisk.Name = \"Lbl" + column.Name + "Asterisk\"");
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + "Asterisk.Size = New System.Drawing.Size(11, 13)");
                        sbInitializeMembers.AppendLine("            Me.Lbl" + column.Name + "Asterisk.Text = \"*\"");   
                    }
                    tabIndex ++;
                    sbInitializeMembers.AppendLine("            '");
                    sbInitializeMembers.AppendLine("            '" + column.WebControlID);
                    sbInitializeMembers.AppendLine("            ' ");
                    // The first coordinate is y (140), which is the left edge here, and y2 is the
                    // top. The first column's control lands at (140, 13).
                    sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Location = New System.Drawing.Point(" + y + ", " + y2 + ")");
                    sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Name = \"" + column.WebControlID + "\"");
                    sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".TabIndex = " + tabIndex);
                    if (column.WinControlType == WinControlType.MaskedTextBoxNumeric ||
                        column.WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                    {
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Mask = \"" + column.WinMaskedTextBoxControlMask + "\"");
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".ValidatingType = " + column.WinMaskedTextBoxControlValidatingType);
                        // Right-to-left makes the numeric text line up against the right edge of
                        // the masked box.
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".RightToLeft = System.Windows.Forms.RightToLeft.Yes");
                    }
                    if (column.IsMultiLine)
                    {
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Multiline = True");
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".ScrollBars = System.Windows.Forms.ScrollBars.Vertical");
                        // Multiline boxes are 60 pixels high, which is why their rows advance by
                        // 68 instead of 28.
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Size = New System.Drawing.Size(330, 60)");
                    }
                    else if (column.WinControlType == WinControlType.ComboBox && column.IsForeignKey)
                    {
                        // Foreign key combos use DropDownList, so only listed items can be picked
                        // and no free text can be typed.
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList");
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Size = New System.Drawing.Size(330, 21)");
                    }
                    else
                    {
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Size = New System.Drawing.Size(330, 20)");  
                    }
                    if (column.IsDateOrTimeField)
                    {
                        sbInitializeMembers.AppendLine("            Me." + column.WebControlID + ".Format = System.Windows.Forms.DateTimePickerFormat.Short");   
                    }
                    tabIndex ++;
                    // Example: after two single-line columns, y1 is 72 and y2 is 69. A multiline
                    // column adds 68 to both instead of 28.
                    if (column.IsMultiLine)
                    {
                        y1 += 68;
                        y2 += 68;        
                    }
                    else
                    {
                        y1 += 28;
                        y2 += 28;
                    }
                    // Controls are added to the control in column order: label, optional asterisk,
                    // then the input control.
                    sbAddControlsToForm.AppendLine("            Me.Controls.Add(Me.Lbl" + column.Name + ")");
                    if (!column.IsNullable)
                    {
                        sbAddControlsToForm.AppendLine("            Me.Controls.Add(Me.Lbl" + column.Name + "Asterisk)");   
                    }
                    sbAddControlsToForm.AppendLine("            Me.Controls.Add(Me." + column.WebControlID + ")");
                }
                sb.AppendLine("Imports System");
                sb.AppendLine("");
                // The DesignerGenerated attribute, the Dispose override and the components field
                // follow the standard Windows Forms designer layout so that the designer can open
                // the file.
                sb.AppendLine("    <Global.Microsoft.VisualBasic.CompilerServices.DesignerGenerated()> _");
                sb.AppendLine("    Partial Class " + _addEditUserControlName);
                sb.AppendLine("        Inherits System.Windows.Forms.UserControl");
                sb.AppendLine("");
                sb.AppendLine("        'UserControl overrides dispose to clean up the component list.");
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
                // All controls are created before SuspendLayout and before any of their properties
                // are set, as the designer file layout requires.
                sb.Append(sbMemberVariables.ToString());
                sb.AppendLine("            Me.BtnCancel = New System.Windows.Forms.Button()");
                sb.AppendLine("            Me.BtnSave = New System.Windows.Forms.Button()");
                sb.AppendLine("            Me.SuspendLayout()");
                sb.Append(sbInitializeMembers.ToString());
                // After the loop, y2 is the top of the next empty row, and the buttons go 10
                // pixels below it. With three single-line columns, y2 goes from 97 to 107.
                y2 += 10;
                sb.AppendLine("            '");
                sb.AppendLine("            'BtnSave");
                sb.AppendLine("            '");
                sb.AppendLine("            Me.BtnSave.Location = New System.Drawing.Point(" + y + ", " + y2 + ")");
                sb.AppendLine("            Me.BtnSave.Name = \"BtnSave\"");
                sb.AppendLine("            Me.BtnSave.Size = New System.Drawing.Size(126, 30)");
                // The post-increment gives Save the tab index right after the last control and
                // Cancel the one after it.
                sb.AppendLine("            Me.BtnSave.TabIndex = " + tabIndex++);
                sb.AppendLine("            Me.BtnSave.Text = \"Save\"");
                sb.AppendLine("            Me.BtnSave.UseVisualStyleBackColor = True");
                sb.AppendLine("            '");
                sb.AppendLine("            'BtnCancel");
                sb.AppendLine("            '");
                // Cancel starts 132 pixels to the right of Save, leaving 6 pixels between the two
                // because Save is 126 wide.
                sb.AppendLine("            Me.BtnCancel.Location = New System.Drawing.Point(" + (y + 132) + ", " + y2 + ")");
                sb.AppendLine("            Me.BtnCancel.Name = \"BtnCancel\"");
                sb.AppendLine("            Me.BtnCancel.Size = New System.Drawing.Size(100, 30)");
                sb.AppendLine("            Me.BtnCancel.TabIndex = " + tabIndex++);
                sb.AppendLine("            Me.BtnCancel.Text = \"Cancel\"");
                sb.AppendLine("            Me.BtnCancel.UseVisualStyleBackColor = True");
                sb.AppendLine("            '");
                sb.AppendLine("            '" + _addEditUserControlName);
                sb.AppendLine("            '");
                sb.AppendLine("            Me.AutoScaleDimensions = New System.Drawing.SizeF(6.0!, 13.0!)");
                sb.AppendLine("            Me.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font");
                sb.Append(sbAddControlsToForm.ToString());
                sb.AppendLine("            Me.Controls.Add(Me.BtnSave)");
                sb.AppendLine("            Me.Controls.Add(Me.BtnCancel)");
                sb.AppendLine("            Me.Name = \"" + _addEditUserControlName + "\"");
                // Width is fixed at 500, while the height leaves 50 pixels below the top of the
                // buttons. In the three-column example, the height is 157.
                sb.AppendLine("            Me.Size = New System.Drawing.Size(500, "+ (y2 + 50) + ")");
                sb.AppendLine("            Me.ResumeLayout(False)");
                sb.AppendLine("            Me.PerformLayout()");
                sb.AppendLine("");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");
                sb.Append(sbFieldDeclarations.ToString());
                // The buttons are declared Public WithEvents so that the BtnSave.Click and
                // BtnCancel.Click handlers in the code file can attach to them.
                sb.AppendLine("        Public WithEvents BtnSave As System.Windows.Forms.Button");
                sb.AppendLine("        Public WithEvents BtnCancel As System.Windows.Forms.Button");
                sb.AppendLine("");
                sb.AppendLine("    End Class");
                sw.Write(sb.ToString());
            }
        }

    }
}
