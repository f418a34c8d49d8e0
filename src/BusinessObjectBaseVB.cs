/*
 * Generates VB.NET source for one database table, either as a base business-object class written
 * to disk or as text for controller methods that the caller embeds elsewhere. The constructor
 * stores every setting in fields. When the base-class type is BusinessObjectBase, it calls
 * Generate at once, and Generate opens the output file and calls the private Write* methods in a
 * fixed order on one shared StringBuilder. For any other type, the constructor only resolves
 * _businessObjectName, and the caller later asks WriteMethodsForControllerBase for a string. Most
 * Write* methods branch on _businessObjectBaseType: one branch emits Shared methods that forward
 * to <Table>DataLayer, and the API branch emits instance methods marked <HttpGet> that call the
 * business object and return JSON-shaped objects.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// BusinessObjectBase
    /// Draft, Alpha (in-testing), Unreleased Code
    /// VB.NET
    /// </summary>
    public class BusinessObjectBaseVB
    {
        /// <summary>
        /// Appended to the output file name in Generate, after the table name and the WordBase
        /// constant.
        /// </summary>
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Passed to every Functions helper that renders names, parameter lists or types, so they
        /// come out in VB syntax rather than C#.
        /// </summary>
        private CodeGenAPI451.Enum.Language _language = CodeGenAPI451.Enum.Language.VB;

        // base class properties

        /// <summary>
        /// Database Table
        /// </summary>
        private Table _table;

        /// <summary>
        /// Collection of selected tables
        /// </summary>
        private Tables _selectedTables;

        /// <summary>
        /// Collection of Referenced tables
        /// </summary>
        private DataTable _referencedTables;

        /// <summary>
        /// NameSpace
        /// </summary>
        private string _nameSpace, _nameSpaceDot;

        /// <summary>
        /// Path and Filename of the generated file
        /// </summary>
        private string _directory;

        /// <summary>
        /// TargetFramework
        /// </summary>
        private TargetFramework _targetFramework;

        /// <summary>
        /// Determines whether the generated code is based on stored procedures or dynamic sql code
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;

        /// <summary>
        /// Determines whether or not to call stored procedures from the generated code
        /// </summary>
        private bool _isUseStoredProcedure;

        /// <summary>
        /// Decides which imports, attributes, backing fields and paging methods are emitted;
        /// ASPNET45, ASPNETMVC5 and WINFORMS get the widest set of methods.
        /// </summary>
        private ApplicationType _appType;
        /// <summary>
        /// When this is ApplicationVersion.basic, the SelectAllDynamicWhere methods are left out of
        /// both the file and the controller text.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Root of the Imports lines for MVC5 and WinForms projects in place of _nameSpace; it is
        /// trimmed in the constructor.
        /// </summary>
        private string _websiteName;
        /// <summary>
        /// Chooses between writing the base-class file in the constructor (BusinessObjectBase) and
        /// only producing controller method text on request (other values).
        /// </summary>
        private BusinessObjectBaseType _businessObjectBaseType;

        /// <summary>
        /// Set only when the type is not BusinessObjectBase, and read only by branches that run for
        /// those other types; with BusinessObjectBase it stays null.
        /// </summary>
        private string _businessObjectName;

        /// <summary>
        /// Base Constructor
        /// </summary>
        public BusinessObjectBaseVB()
        {
        }

        /// <summary>
        /// Has a side effect: with the default businessObjectBaseType, it writes the .vb file
        /// before returning. nameSpace is trimmed unless appType is ASPNETMVC, and websiteName is
        /// always trimmed, so neither may be null on those paths.
        /// </summary>
        public BusinessObjectBaseVB(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path, TargetFramework targetFramework, DatabaseObjectToGenerateFrom generateFrom, bool isUseStoredProcedure, ApplicationVersion appVersion, ApplicationType appType = ApplicationType.ASPNET, string websiteName = "", BusinessObjectBaseType businessObjectBaseType = BusinessObjectBaseType.BusinessObjectBase)
        {
            // assign base class constructor private members
            _table = table;
            // Searched by owner and name to resolve foreign-key tables and 1:M child tables;
            // related members are written only for tables found here.
            _selectedTables = selectedTables;
            // Rows of this DataTable are read by column position in WriteProperties; null or empty
            // skips the 1:M collection properties.
            _referencedTables = referencedTables;

            // MVC apps get an empty namespace, and _nameSpaceDot is empty with it, so the
            // generated Imports and Namespace lines start at DataLayer or BusinessObject.
            if (appType == ApplicationType.ASPNETMVC)
            {
                _nameSpace = string.Empty;
                _nameSpaceDot = string.Empty;
            }
            else
            {
                // Trimmed so that surrounding spaces never reach the generated Namespace and
                // Imports lines; " MyApp " gives "MyApp" and "MyApp.".
                _nameSpace = nameSpace.Trim();
                // Holds the namespace with its trailing dot, so call sites can prefix "DataLayer"
                // or "BusinessObject.Base" directly and still get an empty prefix for MVC.
                _nameSpaceDot = nameSpace.Trim() + ".";
            }

            // Joined by plain concatenation, so path must already end where the MyConstants
            // directory suffix can follow it.
            _directory = path + MyConstants.DirectoryBusinessObjectBase;
            _targetFramework = targetFramework;
            _generateFrom = generateFrom;
            _appType = appType;
            _appVersion = appVersion;
            // Trimmed once here, so the Imports lines built from it in Generate carry no
            // surrounding spaces.
            _websiteName = websiteName.Trim();
            _isUseStoredProcedure = isUseStoredProcedure;
            // Must be assigned before the branch below, because Generate and every Write* method
            // read it to choose between the Shared DataLayer form and the API form.
            _businessObjectBaseType = businessObjectBaseType;

            // The business-object mode produces the file immediately; the controller mode produces
            // nothing here and waits for WriteMethodsForControllerBase.
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                // Runs last in the constructor because it reads every field assigned above.
                Generate();
            }
            else
            {
                // uses base class business object property or Table class NameFullyQualifiedBusinessObject to allow for table name overriding with the 
                // table.Name (aka CodeGenerationToken.TableNameGeneration) config setting
                _businessObjectName = Functions.GetFullyQualifiedTableName(_table, _selectedTables, _language, _table.NameFullyQualifiedBusinessObject);
            }
        }

        /// <summary>
        /// Generates the BusinessObjectBase file
        /// </summary>
        private void Generate()
        {
            // The file name is directory + table name + WordBase + ".vb"; for table Customer that
            // is <directory>Customer<WordBase>.vb. The StreamWriter constructor creates the file
            // or overwrites an existing one, and the using block flushes and closes it after the
            // single Write at the end.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordBase + _fileExtension))
            {
                // builder
                StringBuilder sb = new StringBuilder();

                // imports
                sb.AppendLine("Imports System");
                // System and System.Data are imported for every app type; everything after this
                // depends on _appType and _targetFramework.
                sb.AppendLine("Imports System.Data");

                // MVC5 and WinForms projects take their imports from _websiteName instead of
                // _nameSpace, and they are the only ones that import the Models namespace. The
                // MVC5 Inherits clause below depends on that import.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // MVC5 and WinForms ignore _nameSpace and root their DataLayer and
                    // BusinessObject imports at the website name.
                    sb.AppendLine("Imports " + _websiteName + ".DataLayer");
                    sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                    sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModels);
                }
                else
                {
                    // For ASPNETMVC, _nameSpaceDot is empty, so these become "Imports DataLayer"
                    // and "Imports BusinessObject".
                    sb.AppendLine("Imports " + _nameSpaceDot + "DataLayer");
                    sb.AppendLine("Imports " + _nameSpaceDot + "BusinessObject");
                }

                // The JavaScript serialization import backs the <ScriptIgnore()> attributes that
                // WriteProperties emits under this same framework and app-type condition.
                if (_targetFramework == TargetFramework.DotNetFramework35 &&
                    _appType != ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Imports System.Web.Script.Serialization");
                }

                // DataAnnotations is imported only for ASPNET45, the only app type for which
                // WriteProperties writes <Required()> attributes.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("Imports System.ComponentModel.DataAnnotations");
                }

                // InteropServices supplies the <Out()> attribute used on the totalRowCount
                // parameters of the generated paging methods.
                sb.AppendLine("Imports System.Runtime.InteropServices");
                // Blank line between the Imports block and the Namespace statement.
                sb.AppendLine("");

                // Must mirror the Imports choice above, so MVC5 and WinForms get a namespace with
                // no project prefix.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // The class lands in BusinessObject.Base under the project's root namespace,
                    // which VB applies to it.
                    sb.AppendLine("Namespace BusinessObject.Base");
                }
                else
                {
                    // With a namespace MyApp this gives "Namespace MyApp.BusinessObject.Base"; for
                    // ASPNETMVC it gives "Namespace BusinessObject.Base".
                    sb.AppendLine("Namespace " + _nameSpaceDot + "BusinessObject.Base");
                }

                // Blank line before the generated class's XML doc comment.
                sb.AppendLine("");
                // The generated class carries a VB XML doc comment telling readers to put custom
                // code in the derived table class rather than here.
                sb.AppendLine("     ''' <summary>");
                // The table name appears twice, naming both this base class and the partner class
                // that holds custom code.
                sb.AppendLine("     ''' Base class for " + _table.Name + ".  Do not make changes to this class,");
                // Points at the class named exactly after the table, which Insert and Update below
                // cast Me to.
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + " class");
                // Closes the generated summary block.
                sb.AppendLine("     ''' </summary>");

                // MVC5 is the only app type whose generated base class inherits; the others
                // declare a class with no base.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    // inherits from the model/property binding and adds methods for the controllers
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordBase);
                    // Relies on the Models import written above for MVC5; the parent is
                    // Models.<Table> followed by the WordModel constant.
                    sb.AppendLine("         Inherits " + MyConstants.WordModels + "." + _table.Name + MyConstants.WordModel);
                }
                else
                {
                    // The members follow in a fixed order: private fields (ASPNET45 and WinForms
                    // only, because only those app types get explicit properties backed by them),
                    // then properties, the constructor, methods and comparison delegates.
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordBase);
                }

                // write private members
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.WINFORMS)
                {
                    // use private members when writing out class properties of the object
                    WritePrivateVariables(sb);
                }               

                // write properties
                WriteProperties(sb);               

                // write constructor
                WriteConstructor(sb);

                // write methods
                WriteMethods(sb);

                // write comparison
                WriteComparison(sb);

                // close class and namespace
                sb.AppendLine("     End Class");
                // Closes the namespace opened above; the whole text is then written to the file in
                // one call.
                sb.AppendLine("End Namespace");

                // write
                sw.Write(sb.ToString());
            }
        }


        /// <summary>
        /// Write Private Variables
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WritePrivateVariables(StringBuilder sb)
        {
            // foreignKeyNames holds a comma-joined list of FK table names already given a field,
            // and foreignKeyCounter is shared across all columns. Two FKs to Customer yield
            // _customer and then a field built from Customer1; a later duplicate of another table
            // gets suffix 2, not 1.
            StringBuilder foreignKeyNames = new StringBuilder();
            // Starts at zero and only grows, so the suffixes are unique within this class rather
            // than per repeated table name.
            int foreignKeyCounter = 0;

            // Marker comment in the generated VB above the field list.
            sb.AppendLine("         ' private members");

            // One field per column in table order, and each name must match what WriteProperties
            // returns from its getters.
            foreach (Column column in _table.Columns)
            {
                // The camel-style column name goes through GetNoneKeywordVariableName for VB, and
                // the result prefixed with an underscore becomes the field name.
                var variableName = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, _language);

                // default data type
                var dataType = column.SystemType;

                // Only value-type columns that allow nulls and are not primary keys get wrapped;
                // string, Binary, object and XElement are reference types that already hold
                // Nothing. A nullable column of SystemType T becomes System.Nullable(Of T), and a
                // nullable primary key keeps plain T.
                if (column.IsNullable &&
                    column.SystemType.ToLower() != "string" &&
                    column.SystemType != "System.Data.Linq.Binary" &&
                    column.SystemType != "object" &&
                    column.SystemType != "System.Xml.Linq.XElement" &&
                    !column.IsPrimaryKey)
                {
                    // Uses the same rule and spelling as WriteProperties, so each property type
                    // and its backing field type agree.
                    dataType = "System.Nullable(Of " + column.SystemType + ")";
                }
                
                // Produces a line such as "Private _name As String"; the field is read and written
                // only through the matching property.
                sb.AppendLine("         Private _" + variableName + " As " + dataType);

                // A foreign-key column also gets a field for the related object, but only when its
                // target table is in the selected set.
                if (column.IsForeignKey)
                {
                    // find the table containing the foreign key
                    Table t = _selectedTables.Find(
                    delegate (Table passedInTable) { return passedInTable.Owner + "." + passedInTable.Name
                                == column.ForeignKeyTableOwner + "." + column.ForeignKeyTableName; });

                    // When the FK target table was not selected, no object field is written and
                    // the name is not recorded, so it cannot trigger a numeric suffix later.
                    if (t != null)
                    {
                        // default
                        var foreignKeyTableName = column.ForeignKeyTableName;

                        // check for duplicated property (or variable) names in the same class
                        if (foreignKeyNames.ToString().Contains(column.ForeignKeyTableName + ","))
                        {
                            // The counter increments only on repeats, so the first reference to a
                            // table keeps the bare name.
                            foreignKeyCounter += 1;
                            // For example, the second FK to Customer becomes Customer1 here,
                            // before the keyword check and camel conversion.
                            foreignKeyTableName += foreignKeyCounter.ToString(); // append number
                        }

                        // The keyword check runs after the suffix is added, so it sees the final
                        // name.
                        foreignKeyTableName = Functions.GetNoneKeywordVariableName(foreignKeyTableName, _language);

                        // get the camel style name
                        var foreignKeyTableNameCamelStyle = Functions.ConvertToCamel(foreignKeyTableName);

                        // The field name may carry a suffix, but its type is always the unsuffixed
                        // FK table name.
                        sb.AppendLine("         Private _" + foreignKeyTableNameCamelStyle + " As " + column.ForeignKeyTableName);

                        // Recorded after writing, so only later columns see this table as a
                        // duplicate.
                        foreignKeyNames.Append(column.ForeignKeyTableName + ","); // capture the full object name
                    }
                }

                // Money and decimal columns get a second Decimal field, suffixed with WordTotal,
                // that backs the matching Total property.
                if (column.IsMoneyOrDecimalField)
                {
                    sb.AppendLine("         Private _" + variableName + MyConstants.WordTotal + " As Decimal");
                }
            }
            
            // Write related table stringbuilder
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.BusinessObjectBaseWritePrivateMembers, _selectedTables, _referencedTables, _targetFramework, _language);

            // new line
            sb.AppendLine("");
        }

        /// <summary>
        /// Write Properties
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteProperties(StringBuilder sb)
        {
            // Two tracking variables mirror those in WritePrivateVariables; this method builds its
            // duplicate list in relatedTableNames below.
            StringBuilder foreignKeyNames = new StringBuilder();
            // Shared by every FK column in the lazy-property loop, so suffixes grow across
            // different tables just as they do in WritePrivateVariables.
            int foreignKeyCounter = 0;

            // Only ASPNET45 and WinForms get explicit column properties here; MVC5 gets them
            // through its Models base class, and the other app types get none from this section.
            if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.WINFORMS)
            {
                // write properties with model/property binding
                foreach (Column column in _table.Columns)
                {
                    // The name must be computed the same way as in WritePrivateVariables, because
                    // the getter and setter refer to _<name>.
                    var variableName = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, _language);

                    // default data type
                    var dataType = column.SystemType;

                    // handle nullable column data types
                    if (column.IsNullable &&
                        column.SystemType.ToLower() != "string" &&
                        column.SystemType != "System.Data.Linq.Binary" &&
                        column.SystemType != "object" &&
                        column.SystemType != "System.Xml.Linq.XElement" &&
                        !column.IsPrimaryKey)
                    {
                        // Mirrors the field type rule exactly; a mismatch would make the generated
                        // property and field disagree in type.
                        dataType = "System.Nullable(Of " + column.SystemType + ")";
                    }

                    // write properties
                    sb.AppendLine("         ''' <summary>");
                    // The generated doc line uses the raw column name, which is also the property
                    // name.
                    sb.AppendLine("         ''' Gets or Sets " + column.Name);
                    // Closes the summary block; any validation attribute follows before the
                    // Property line.
                    sb.AppendLine("         ''' </summary>");

                    // Validation attributes are written only for ASPNET45, whose model binding
                    // reads them.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // Server side validation maintained with the model binding of the property
                        if (column.IsPrimaryKey && !column.IsPrimaryKeyUnique)
                        {
                            // Composite primary key "Required" data annotation
                            sb.AppendLine("         <Required()> _");
                        }
                        else if (column.IsPrimaryKey && column.IsPrimaryKeyUnique ||
                                !column.IsPrimaryKey && column.IsPrimaryKeyUnique ||
                                !column.IsPrimaryKey && !column.IsPrimaryKeyUnique ||
                                column.IsNullable)
                        {
                            // add required attribute(s)
                            if (column.IsNullable || !column.IsPrimaryKeyUnique)
                            {
                                // Taken together, the two branches write <Required()> exactly when
                                // IsPrimaryKeyUnique is false and the column is either a primary
                                // key or not nullable. A non-nullable column with
                                // IsPrimaryKeyUnique false gets it; a nullable non-key column or a
                                // key with IsPrimaryKeyUnique true does not.
                                if (!column.IsNullable)
                                {
                                    // The trailing " _" is VB line continuation, which ties the
                                    // attribute to the Property line that follows.
                                    sb.AppendLine("         <Required()> _");
                                }
                            }
                        }
                    }

                    // The property name is the raw column name, while the backing field uses the
                    // keyword-checked camel name.
                    sb.AppendLine("         Public Property " + column.Name + "() As " + dataType);
                    // Plain get accessor with no logic.
                    sb.AppendLine("             Get");
                    // Returns the backing field written by WritePrivateVariables.
                    sb.AppendLine("                 Return _" + variableName + "");
                    // Ends the get accessor.
                    sb.AppendLine("             End Get");
                    // The setter parameter uses the same possibly nullable type as the property.
                    sb.AppendLine("             Set(ByVal value As " + dataType + ")");
                    // The setter only stores the value, with no validation or change notification.
                    sb.AppendLine("                 _" + variableName + " = value");
                    // Ends the set accessor.
                    sb.AppendLine("             End Set");
                    // Ends the property block.
                    sb.AppendLine("         End Property");
                    // Blank line between generated properties.
                    sb.AppendLine("");

                    // write totals
                    if ((_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.WINFORMS))
                    {
                        // Each money or decimal column gets a Decimal property suffixed with
                        // WordTotal, backed by the matching Total field.
                        if (column.IsMoneyOrDecimalField)
                        {
                            // The Total property is documented like a column property.
                            sb.AppendLine("         ''' <summary>");
                            // The doc names the column plus the WordTotal suffix, the same as the
                            // property name.
                            sb.AppendLine("         ''' Gets or Sets " + column.Name + MyConstants.WordTotal);
                            // Closes the summary block for the Total property.
                            sb.AppendLine("         ''' </summary>");

                            // Has the same name that WriteSelectTotalsMethod reads when it
                            // projects totals into JSON.
                            sb.AppendLine("         Public Property " + column.Name + MyConstants.WordTotal + "() As Decimal");
                            // Simple get accessor.
                            sb.AppendLine("             Get");
                            // Returns the _<name><WordTotal> field declared in
                            // WritePrivateVariables.
                            sb.AppendLine("                 Return _" + variableName + "" + MyConstants.WordTotal + "");
                            // Ends the getter.
                            sb.AppendLine("             End Get");
                            // Typed Decimal whatever the column's own type.
                            sb.AppendLine("             Set(ByVal value As Decimal)");
                            // Stores into the Total backing field.
                            sb.AppendLine("                 _" + variableName + "" + MyConstants.WordTotal + " = value");
                            // Ends the setter.
                            sb.AppendLine("             End Set");
                            // Ends the Total property.
                            sb.AppendLine("         End Property");
                            // Blank line separator.
                            sb.AppendLine("");
                        }
                    }
                }
            }

            // write related foreign key table properties for all target frameworks
            StringBuilder relatedTableNames = new StringBuilder();

            // Runs for every app type and framework; properties are written only for .NET 3.5, but
            // names are recorded in every case.
            foreach (Column column in _table.Columns)
            {
                // lazy-loading for commonly requested big data we do not want to pull in when making the web service request
                if (column.IsForeignKeyAndFKTableIsSelected)
                {
                    // default
                    var foreignKeyTableName = column.ForeignKeyTableName;

                    // check for duplicated property (or variable) names in the same class
                    if (relatedTableNames.ToString().Contains(column.ForeignKeyTableName + ","))
                    {
                        // Numbering happens even when no property is written below, because the
                        // name is recorded at the end of every iteration that passes the
                        // selected-table check.
                        foreignKeyCounter += 1;
                        // For example, a second FK to Customer produces Customer1 as the property
                        // base name.
                        foreignKeyTableName += foreignKeyCounter.ToString(); // append number
                    }

                    // WinForms keeps the raw (possibly suffixed) table name; the other app types
                    // pass it through the keyword check.
                    if (_appType != ApplicationType.WINFORMS)
                    {
                        // Applied after the suffix, so the check sees the final name.
                        foreignKeyTableName = Functions.GetNoneKeywordVariableName(foreignKeyTableName, _language);
                    }

                    // Lazy related-object properties are written only for .NET 3.5 and only for
                    // FKs whose target has a single primary key, because SelectByPrimaryKey is
                    // called with one value.
                    if (_targetFramework == TargetFramework.DotNetFramework35 && column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        // The summary names both the related table and the column that links to
                        // it.
                        sb.AppendLine("         ''' <summary>");
                        // The column name tells apart two properties that point at the same table.
                        sb.AppendLine("         ''' Gets or sets the Related " + column.ForeignKeyTableName + ".  Related to column " + column.Name);
                        // Closes the summary; ScriptIgnore may follow.
                        sb.AppendLine("         ''' </summary>");

                        // This block already requires .NET 3.5, so every non-WinForms app here has
                        // the ScriptIgnore import written in Generate.
                        if (_appType != ApplicationType.WINFORMS)
                        {
                            // when returning collection in json format with the related table in the collection, the serializer keeps serializing each referenced table recursively 
                            // instead of ignoring since the property is only read only, not public getters and setters
                            sb.AppendLine("         <ScriptIgnore()> _");
                        }

                        // For a self-referencing FK, the property is named after the table plus
                        // the column so it cannot clash with the class name; an Employee table
                        // with ManagerID gives EmployeeManagerID.
                        if (_table.Name == column.ForeignKeyTable.Name)
                        {
                            // Uses ForeignKeyTable.Name rather than the suffixed name, so two
                            // self-references differ only by column name.
                            sb.AppendLine("         Public ReadOnly Property " + column.ForeignKeyTable.Name + column.Name + "() As Lazy(Of " + column.ForeignKeyTableName + ")");
                        }
                        else if (_table.Name.ToLower() == column.ForeignKeyTableName.ToLower())
                        {
                            // table has a FK to a table with the same name, allow for overloading
                            sb.AppendLine("         Public ReadOnly Property " + foreignKeyTableName + column.Name + "() As Lazy(Of " + column.ForeignKeyTableName + ")");
                        }
                        else
                        {
                            // The usual case: the property is named after the possibly suffixed FK
                            // table name and returns Lazy(Of FK table).
                            sb.AppendLine("         Public ReadOnly Property " + foreignKeyTableName + "() As Lazy(Of " + column.ForeignKeyTableName + ")");
                        }

                        // The getter builds a new Lazy on every read, so the related row is
                        // fetched when Value is read, not when the property is read.
                        sb.AppendLine("             Get");

                        // Computed for every column but used only in the non-nullable branch,
                        // where the key is passed without a check.
                        var foreignKeyVariable = Functions.GetForeignKeyVariableWithConvert(column.ForeignKeyTable, column);

                        // Nullable FKs are checked before a Lazy is built, so a missing key
                        // returns Nothing instead of a lookup.
                        if (column.IsNullable)
                        {
                            // String keys use an empty check; other types go through TryParse,
                            // because the property holds a Nullable value.
                            if (column.SystemType.ToLower() == "string")
                            {
                                // Both Nothing and "" count as no related row.
                                sb.AppendLine("                 If Not String.IsNullOrEmpty(" + column.Name + ") Then");
                                // The lambda captures the property, so the lookup uses the key's
                                // value at the time Value is first read.
                                sb.AppendLine("                     Return New Lazy(Of " + column.ForeignKeyTableName + ")(Function()" + MyConstants.WordBusinessObject + "." + column.ForeignKeyTableName + ".SelectByPrimaryKey(" + column.Name + "))");
                                sb.AppendLine("                 Else");
                                sb.AppendLine("                     Return Nothing");
                                sb.AppendLine("                 End If");
                            }
                            else
                            {
                                // Declares a local of the FK column's type to receive the parsed
                                // key.
                                sb.AppendLine("                 Dim value As " + column.SystemType);
                                // For a Nullable with no value, ToString gives "", so TryParse
                                // fails and the getter returns Nothing; a value of 5 gives "5",
                                // which parses to 5.
                                sb.AppendLine("                 Dim hasValue As Boolean = " + column.SystemTypeNative + ".TryParse(" + column.Name + ".ToString(), value)");
                                // Blank line before the branch.
                                sb.AppendLine("");
                                // Builds a Lazy only for a key that parsed.
                                sb.AppendLine("                 If hasValue Then");
                                // The parsed local, not the Nullable property, is passed to
                                // SelectByPrimaryKey.
                                sb.AppendLine("                     Return New Lazy(Of " + column.ForeignKeyTableName + ")(Function() " + MyConstants.WordBusinessObject + "." + column.ForeignKeyTableName + ".SelectByPrimaryKey(value))");
                                // Else branch for an unparsable or missing key.
                                sb.AppendLine("                 Else");
                                // Callers must expect Nothing instead of a Lazy here.
                                sb.AppendLine("                     Return Nothing");
                                // Ends the generated If.
                                sb.AppendLine("                 End If");
                            }
                        }
                        else
                        {
                            // Non-nullable FKs always build a Lazy with the converted key from
                            // GetForeignKeyVariableWithConvert.
                            sb.AppendLine("                 Return New Lazy(Of " + column.ForeignKeyTableName + ")(Function() " + MyConstants.WordBusinessObject + "." + column.ForeignKeyTableName + ".SelectByPrimaryKey(" + foreignKeyVariable + "))");
                        }

                        // Ends the getter.
                        sb.AppendLine("             End Get");
                        // Ends the read-only property.
                        sb.AppendLine("         End Property");
                        // Blank line separator.
                        sb.AppendLine("");
                    }

                    // Recorded for every FK column whose target is selected, whether or not a
                    // property was written, which keeps suffix numbering aligned with
                    // WritePrivateVariables.
                    relatedTableNames.Append(column.ForeignKeyTableName + ","); // capture the full object name
                }
            }

            // write related table properties with 1:M relationships if there is only one primary key
            if (_table.PrimaryKeyCount == 1)
            {
                // 1:M collection properties are written only for tables with exactly one primary
                // key; writeRelated records child table names already given a property.
                var writeRelated = new StringBuilder();

                //write related for single PK that are 1:M relationships
                if (_referencedTables != null && _referencedTables.Rows.Count > 0)
                {
                    // for each 1:M relationship
                    foreach (DataRow r in _referencedTables.Rows)
                    {
                        // check if current table is a parent/referenced table
                        if (_table.OwnerOriginal == r[4].ToString() && _table.NameOriginal == r[5].ToString())
                        {
                            // default
                            string RT_OwnerPascalCase = Functions.ConvertToPascal(r[1].ToString());
                            // Row columns are read by position: 1 and 2 give the referencing
                            // table's owner and name, 6 the referencing column, and 3 the name
                            // that follows "By" in some generated calls. Columns 4 and 5 were
                            // matched against this table's original owner and name just above.
                            string RT_NamePascalCase = Functions.ConvertToPascal(r[2].ToString());
                            // The variable named CamelStyle holds the output of ConvertToPascal,
                            // and it is used both as a name in the doc text and as the argument
                            // passed to the collection select.
                            string RT_FKColumnNameCamelStyle = Functions.ConvertToPascal(r[6].ToString());
                            // Used after "By" in the generated Select...CollectionBy call for
                            // ASPNET45, MVC5 and WinForms.
                            string parentTableName = Functions.ConvertToPascal(r[3].ToString());

                            // check for duplicated property (or variable) names in the same class
                            if (!writeRelated.ToString().Contains(RT_NamePascalCase + ","))
                            {
                                // The child table must be among the selected tables; otherwise no
                                // property is written and its name is not recorded.
                                var table = Functions.GetTableFromSelectedTables(RT_OwnerPascalCase, RT_NamePascalCase, _selectedTables);

                                // Missing child tables are skipped without output.
                                if (table != null)
                                {
                                   // Computed from this table's primary keys for each child table.
                                   var foreignKeyColumns = Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language);

                                    // The summary names the child table and its linking column.
                                    sb.AppendLine("         ''' <summary>");
                                    // The wording names the child table in the plural together
                                    // with the linking column.
                                    sb.AppendLine("         ''' Gets or sets the related " + RT_NamePascalCase + "(s) by " + RT_FKColumnNameCamelStyle);
                                    // Closes the summary block.
                                    sb.AppendLine("         ''' </summary>");

                                    // Collection properties on .NET 3.5 non-WinForms apps get
                                    // ScriptIgnore, so JSON serialization does not follow them.
                                    if (_targetFramework == TargetFramework.DotNetFramework35 && _appType != ApplicationType.WINFORMS)
                                    {
                                        // ignore IEnumerable properties in the collection due to a circular reference or reference loop
                                        sb.AppendLine("         <ScriptIgnore()> _");
                                    }

                                    // The property name and its Lazy type both use the child name
                                    // plus WordCollection; for child OrderLine that is
                                    // OrderLine<WordCollection>.
                                    sb.AppendLine("         Public ReadOnly Property " + RT_NamePascalCase + MyConstants.WordCollection + "() As Lazy(Of " + RT_NamePascalCase + MyConstants.WordCollection + ")");
                                    // As with the FK properties, the getter returns a new Lazy on
                                    // each read.
                                    sb.AppendLine("             Get");

                                    // The branch depends on the type of this table's single
                                    // primary key, not on the child column's type.
                                    if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                                    {
                                        // A string key that is Nothing or "" yields Nothing.
                                        sb.AppendLine("                 If Not String.IsNullOrEmpty(" + _table.FirstPrimaryKeyName + ") Then");

                                        // ASPNET45, MVC5 and WinForms call
                                        // Select<Child>CollectionBy<parent name from column 3>
                                        // with the referencing column's property; other app types
                                        // call By<this table> with this table's first primary key.
                                        if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                                        {
                                            // For ASPNET45, MVC5 and WinForms, the argument is the
                                            // referencing column name from row column 6, used as a
                                            // property of this object.
                                            sb.AppendLine("                     Return New Lazy(Of " + table.Name + MyConstants.WordCollection + ")(Function() " + table.Name + ".Select" + table.Name + MyConstants.WordCollection + "By" + parentTableName + "(" + RT_FKColumnNameCamelStyle + "))");
                                        }
                                        else
                                        {
                                            // For other app types, the method name ends in this
                                            // table's name and the argument is this table's first
                                            // primary key property.
                                            sb.AppendLine("                     Return New Lazy(Of " + table.Name + MyConstants.WordCollection + ")(Function() " + table.Name + ".Select" + table.Name + MyConstants.WordCollection + "By" + _table.Name + "(" + _table.FirstPrimaryKeyName + "))");
                                        }

                                        // Else branch for a missing string key.
                                        sb.AppendLine("                 Else");
                                        // No collection is built for a missing string key.
                                        sb.AppendLine("                     Return Nothing");
                                        // Ends the string-key check.
                                        sb.AppendLine("                 End If");
                                    }
                                    else
                                    {
                                        // Declares a local of the primary key's type to receive
                                        // the parsed value.
                                        sb.AppendLine("                 Dim value As " + _table.FirstPrimaryKeySystemType);
                                        // Parses the ToString of the property named by row column
                                        // 6; a property with no value gives "" and fails to parse.
                                        sb.AppendLine("                 Dim hasValue As Boolean = " + _table.FirstPrimaryKeySystemTypeNative + ".TryParse(" + RT_FKColumnNameCamelStyle + ".ToString(), value)");
                                        // Blank line before the branch.
                                        sb.AppendLine("");
                                        // Builds a Lazy only for a parsed value.
                                        sb.AppendLine("                 If hasValue Then");

                                        if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                                        {
                                            // Passes the parsed local so the lambda does not
                                            // re-read the property.
                                            sb.AppendLine("                     Return New Lazy(Of " + table.Name + MyConstants.WordCollection + ")(Function() " + table.Name + ".Select" + table.Name + MyConstants.WordCollection + "By" + parentTableName + "(value))");
                                        }
                                        else
                                        {
                                            // Same call shape as the string branch for other app
                                            // types, with the parsed value.
                                            sb.AppendLine("                     Return New Lazy(Of " + table.Name + MyConstants.WordCollection + ")(Function() " + table.Name + ".Select" + table.Name + MyConstants.WordCollection + "By" + _table.Name + "(value))");
                                        }

                                        // Else branch when parsing fails.
                                        sb.AppendLine("                 Else");
                                        // An unparsable key yields Nothing.
                                        sb.AppendLine("                     Return Nothing");
                                        // Ends the parsed-key check.
                                        sb.AppendLine("                 End If");
                                    }

                                    // Ends the getter.
                                    sb.AppendLine("             End Get");
                                    // Ends the collection property.
                                    sb.AppendLine("         End Property");
                                    // Blank line separator.
                                    sb.AppendLine("");

                                    // Only the first relationship to a given child table produces
                                    // a property; a second FK from the same child is skipped
                                    // because the name is already recorded.
                                    writeRelated.Append(RT_NamePascalCase + ",");
                                }
                            }
                        }
                    }
                }
            }

            // Write related table stringbuilder properties
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.BusinessObjectBaseWriteProperties, _selectedTables, _referencedTables, _targetFramework, _language);

            // new line
            sb.AppendLine("");
        }

        /// <summary>
        /// Write Constructor
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteConstructor(StringBuilder sb)
        {
            // Writes an empty public parameterless constructor, placed between the properties and
            // the methods.
            sb.AppendLine("         ''' <summary>");
            // Fixed doc text; the constructor has no parameters to describe.
            sb.AppendLine("         ''' Constructor");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // Public and parameterless, so the derived class and data binding can create
            // instances.
            sb.AppendLine("         Public Sub New()");
            // Empty body: fields start at their VB defaults.
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Write Methods
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteMethods(StringBuilder sb)
        {
            // Table and view sources get the full CRUD and query set; for other sources only the
            // paging pair is written, and only for three app types.
            if (_generateFrom == DatabaseObjectToGenerateFrom.TableView)
            {
                // only generate if the Table does not consist of just FKs and PKs
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    // Tables made only of primary and foreign key columns get no
                    // SelectByPrimaryKey in the business object.
                    WriteSelectByPrimaryKeyMethod(sb);
                }

                // The count and paging methods are written for ASPNET45, MVC5 and WinForms, in
                // both forms: with and without an out totalRowCount.
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // GetRecordCount must exist, because the generated SelectSkipAndTake assigns
                    // totalRowCount from it.
                    WriteGetRecordCountMethod(sb);
                    // One GetRecordCountBy<Column> per FK column, forwarding to the DataLayer.
                    WriteGetRecordByCountMethods(sb);
                    // Count with the same filters as SelectSkipAndTakeDynamicWhere, which calls it
                    // for its total.
                    WriteGetRecordCountDynamicWhere(sb);
                    // Overload with the out totalRowCount, used by model binding.
                    WriteSelectSkipAndTakeMethod(sb);
                    // Overload without the out parameter.
                    WriteSelectSkipAndTakeNoTotalRowCountMethod(sb);
                    // Two overloads per FK column: with and without the total count.
                    WriteSelectSkipAndTakeByMethods(sb);
                    // Default argument true: writes the overload with the out totalRowCount.
                    WriteSelectSkipAndTakeDynamicWhereMethod(sb);
                    // The false call adds the overload without the out parameter, so two
                    // SelectSkipAndTakeDynamicWhere methods are written.
                    WriteSelectSkipAndTakeDynamicWhereMethod(sb, false);
                    // SelectTotals is written only when at least one money or decimal column
                    // exists, the same columns that get Total properties.
                    if (_table.IsContainsMoneyOrDecimalField)
                    {
                        // Writes the Shared SelectTotals that forwards to the DataLayer.
                        WriteSelectTotalsMethod(sb);
                    }
                }

                // Written for every app type whenever the source is a table or view.
                WriteSelectAllMethod(sb);
                // Its generated body calls SortByExpression, which is written further down under
                // the same condition.
                WriteSelectAllWithSortExpressionMethod(sb);

                // ApplicationVersion.basic omits both dynamic-where select-all overloads.
                if (_appVersion != ApplicationVersion.basic)
                {
                    // Returns the DataLayer's filtered collection directly.
                    WriteSelectAllDynamicWhereMethod(sb);
                    // Adds a trailing sortExpression parameter and sorts in memory.
                    WriteSelectAllDynamicWhereWithSortExpressionMethod(sb);
                }

                // Two collection methods per FK column, one of them sorted.
                WriteCollectionByMethods(sb);

                // support composite primary key SelectByPrimaryKey in .NET 3.5, but Composite Primary Key select by primary key is not supported by website drop down list sample or other single PK controls
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    // Drop-down data needs a single key column, so composite-key tables and tables
                    // of only PK and FK columns get none.
                    WriteSelectDropDownListData(sb);
                }

                // Needed by the sorted SelectAll and Select...CollectionBy methods written above.
                WriteSortByExpressionMethod(sb);
                // Insert is written for every table or view source.
                WriteInsertMethod(sb);

                // only generate if the Table does not consist of just FKs and PKs
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    // Tables made only of key columns get no Update, since every column is part of
                    // the identity.
                    WriteUpdateMethod(sb);
                }

                // Delete takes every primary key column.
                WriteDeleteMethod(sb);
            }
            else if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
            {
                // required for asp.net web forms data-bound model binding
                WriteGetRecordCountMethod(sb);
                // For non-table sources only this paging pair is written; it depends on
                // GetRecordCount and GetSortExpression.
                WriteSelectSkipAndTakeMethod(sb);
            }

            // Always written, because the generated paging methods call GetSortExpression; it is
            // private in the generated class.
            WriteGetSortExpressionMethod(sb);
        }

        /// <summary>
        /// Write Methods That Call DataLayer Methods to execute queries on the database in the ControllerBase Resource Object
        /// </summary>
        public string WriteMethodsForControllerBase()
        {
            // Builds a separate string instead of writing to the file; the caller places it in a
            // controller. Unlike WriteMethods, it leaves out the out-parameter paging overloads,
            // Insert, Update, Delete and the sorted dynamic-where overload.
            var sb = new StringBuilder();

            // Same table/view gate as WriteMethods.
            if (_generateFrom == DatabaseObjectToGenerateFrom.TableView)
            {
                // only generate if the Table does not consist of just FKs and PKs
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    // In controller mode this writes an instance method taking id and returning a
                    // JSON-shaped object.
                    WriteSelectByPrimaryKeyMethod(sb);
                }

                // The count and paging group without any out totalRowCount overload.
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    // Writes an instance method without Shared for the API type.
                    WriteGetRecordCountMethod(sb);
                    // Each FK count method takes a parameter named id in API mode.
                    WriteGetRecordByCountMethods(sb);
                    // Filtered count with <HttpGet> in API mode.
                    WriteGetRecordCountDynamicWhere(sb);
                    // The paging method without total count, returning GetJsonCollection in API
                    // mode.
                    WriteSelectSkipAndTakeNoTotalRowCountMethod(sb);
                    // For the API type, only the overload without the total count is written per
                    // FK column.
                    WriteSelectSkipAndTakeByMethods(sb);
                    // The API type forces isWithTotalRowCount to false inside this call.
                    WriteSelectSkipAndTakeDynamicWhereMethod(sb);
                    // SelectTotals is written only when money or decimal columns exist.
                    if (_table.IsContainsMoneyOrDecimalField)
                    {
                        // In API mode it returns an anonymous object of the Total properties.
                        WriteSelectTotalsMethod(sb);
                    }
                }

                // In API mode it calls the business object's SelectAll and wraps the result.
                WriteSelectAllMethod(sb);                
                // The sorted overload delegates the sorting to the business object's
                // SelectAll(sortExpression).
                WriteSelectAllWithSortExpressionMethod(sb);

                // ApplicationVersion.basic omits the filtered select here as well.
                if (_appVersion != ApplicationVersion.basic)
                {
                    // Only the unsorted dynamic-where select is offered here.
                    WriteSelectAllDynamicWhereMethod(sb);
                }

                // Per FK column: plain and sorted overloads returning JSON.
                WriteCollectionByMethods(sb);

                // support composite primary key SelectByPrimaryKey in .NET 3.5, but Composite Primary Key select by primary key is not supported by website drop down list sample or other single PK controls
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    // The same single-key condition as WriteMethods.
                    WriteSelectDropDownListData(sb);
                }

                // The helper that shapes collections into JSON arrays is written into this text
                // only for MVC5.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    // Writes GetJsonCollection for MVC5.
                    WriteGetJsonCollectionMethod(sb);
                }
            }
            else if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                // Non-table sources get select-all and sorting only when the object is in
                // business-object mode.
                WriteSelectAllMethod(sb);
                // Sorted select-all, which calls the SortByExpression written just after.
                WriteSelectAllWithSortExpressionMethod(sb);
                // Supplies SortByExpression for the sorted overload just written.
                WriteSortByExpressionMethod(sb);
            }

            // GetSortExpression is added only for table or view sources, the only ones that get
            // the paging methods that call it.
            if (_generateFrom == DatabaseObjectToGenerateFrom.TableView)
            {
                // Adds the private sort-expression normalizer.
                WriteGetSortExpressionMethod(sb);
            }

            // Returns the accumulated text; nothing is written to disk by this method.
            return sb.ToString();
        }

        /// <summary>
        /// Write Get Record Count Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteGetRecordCountMethod(StringBuilder sb)
        {
            // beginning buffers the extra doc lines and the <HttpGet> line so they land after the
            // summary; shared carries its own trailing space, so emptying it leaves "Public
            // Function".
            var beginning = new StringBuilder();
            // Emptied in API mode, so the method becomes an instance method.
            string shared = "Shared ";
            // Suffix added to the table name to target the DataLayer class in business-object
            // mode.
            var endingDataLayer = "DataLayer";

            // WEB API 2.0
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // Becomes an instance method for the API controller.
                shared = string.Empty;
                endingDataLayer = string.Empty;
                // Only the API form documents a return value.
                beginning.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table</returns>");
                // The <HttpGet> attribute ends with " _" continuation so it binds to the method
                // line.
                beginning.AppendLine("         <HttpGet> _");
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Summary shared by both forms.
            sb.AppendLine("         ''' <summary>");
            // The summary names the table whose rows are counted.
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // Empty in business-object mode.
            sb.Append(beginning.ToString());

            // The signature is the same in both modes apart from Shared.
            sb.AppendLine("         Public " + shared + "Function GetRecordCount() As Integer");

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // The API form forwards to the business object resolved in the constructor.
                sb.AppendLine("             Return " + _businessObjectName + ".GetRecordCount()");
            }
            else
            {
                // For table Customer this emits "Return CustomerDataLayer.GetRecordCount()".
                sb.AppendLine("             Return " + _table.Name + endingDataLayer + ".GetRecordCount()");
            }

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Get Record By Count Methods
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteGetRecordByCountMethods(StringBuilder sb)
        {
            // The same Shared and DataLayer switches as GetRecordCount.
            string shared = "Shared ";
            // Emptied in API mode, so the call targets the table's business class.
            var ending = "DataLayer";

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // Instance method for the API controller.
                shared = string.Empty;
                // With no suffix, the call goes to <Table>.GetRecordCountBy<Column>.
                ending = string.Empty;
            }

            // Writes one count method per FK column, in column order.
            foreach (Column c in _table.Columns)
            {
                // Non-FK columns are skipped.
                if (c.IsForeignKey)
                {
                    // Rebuilt for each column, so doc lines never carry over.
                    StringBuilder beginning = new StringBuilder();

                    // default
                    var fkargument = c.NameCamelStyle;

                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        // API methods always name the key parameter id. For table Order and FK
                        // column CustomerID, the business form calls
                        // OrderDataLayer.GetRecordCountByCustomerID(<camel name>) and the API form
                        // calls Order.GetRecordCountByCustomerID(id).
                        fkargument = "id";

                        // The id parameter is documented with the column's camel-style name.
                        beginning.AppendLine("         ''' <param name=\"id\">" + c.NameCamelStyle + "</param>");
                        // Documents the integer return for the API form.
                        beginning.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table by " + c.NameCamelStyle + "</returns>");
                        // Marks the API method as an HTTP GET action.
                        beginning.AppendLine("         <HttpGet> _");
                    }
                    
                    // Blank line before each method.
                    sb.AppendLine("");

                    // Summary for the per-column count.
                    sb.AppendLine("         ''' <summary>");
                    // The summary names the table and the FK column used as filter.
                    sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table by " + c.Name + "");
                    // Closes the summary block.
                    sb.AppendLine("         ''' </summary>");
                    // API doc lines and attribute, if any.
                    sb.Append(beginning.ToString());

                    // The parameter type is the FK column's own SystemType.
                    sb.AppendLine("         Public " + shared + "Function GetRecordCountBy" + c.Name + "(" + fkargument + " As " + c.SystemType + ") As Integer");
                    // The argument name matches the parameter chosen above.
                    sb.AppendLine("             Return " + _table.Name + ending + ".GetRecordCountBy" + c.Name + "(" + fkargument + ")");

                    // Ends the generated function.
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Write Get Record Count Dynamic Where Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteGetRecordCountDynamicWhere(StringBuilder sb)
        {
            // Holds the API doc block written after the summary.
            var beginning = new StringBuilder();

            // Emptied in API mode.
            string shared = "Shared ";
            // Default body forwards to the DataLayer.
            // GetCommaDelimitedParamsForPassingToSearchMethod gives the argument list, and it must
            // name the same parameters that GetCommaDelimitedParamsForSearchMethod declares in the
            // signature below.
            string returnStatement = "             Return " + _table.Name + "DataLayer.GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")";

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // WEB API 2.0
                shared = string.Empty;
                // Gathers one param doc line per filterable column.
                StringBuilder sbParamComments = new StringBuilder();

                // Binary and spatial columns get no param doc line.
                foreach (Column c in _table.Columns)
                {
                    // The IsBinaryOrSpatialDataType test used here also appears in the other
                    // dynamic-where writers.
                    if (!c.IsBinaryOrSpatialDataType)
                    {
                        // Documents each filter with its camel-style name.
                        sbParamComments.AppendLine("         ''' <param name=\"" + c.NameCamelStyle + "\">" + c.Name + "</param>");
                    }
                }

                // Param docs come first in the buffer, then returns and <HttpGet>.
                beginning.Append(sbParamComments.ToString());
                // Return doc for the count.
                beginning.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table based on the search parameters</returns>");
                // Marks the method as an HTTP GET action.
                beginning.AppendLine("         <HttpGet> _");

                // The API body calls the business object with the same argument list.
                returnStatement = "             Return " + _businessObjectName + ".GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")";
            }

            // Blank line before the method.
            sb.AppendLine("");

            // Summary for the filtered count.
            sb.AppendLine("         ''' <summary>");
            // Describes the count as filtered by the search parameters.
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table based on search parameters");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // API docs if any.
            sb.Append(beginning.ToString());

            // pass in new filters here
            sb.AppendLine("         Public " + shared + "Function GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ") As Integer");
            // Either the DataLayer form or the business-object form chosen above.
            sb.AppendLine(returnStatement);

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }


        /// <summary>
        /// Write Select Skip And Take Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectSkipAndTakeMethod(StringBuilder sb)
        {
            // Always Shared and business-object only; WriteMethodsForControllerBase never calls
            // it. It is the overload with the out totalRowCount used by model binding.
            sb.AppendLine("");
            // Opens the generated doc comment.
            sb.AppendLine("         ''' <summary>");
            // Explains the paging semantics to the consumer.
            sb.AppendLine("         ''' Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // rows is the page size and startRowIndex the zero-based first row; the caller
            // receives the table-wide count through totalRowCount.
            sb.AppendLine("         Public Shared Function SelectSkipAndTake(rows As Integer, startRowIndex As Integer, <Out()> ByRef totalRowCount As Integer, sortByExpression As String) As " + _table.Name + MyConstants.WordCollection);
            // The total covers the whole table, not the returned page.
            sb.AppendLine("             totalRowCount = GetRecordCount()");
            // Normalizes the sort so that an empty value falls back to the default column.
            sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");
            // Blank line in the generated body.
            sb.AppendLine("");
            // The DataLayer receives its arguments in a different order: sort, start index, then
            // row count.
            sb.AppendLine("             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTake(sortByExpression, startRowIndex, rows)");
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Select Skip And Take No Total Row Count Method
        /// Use for Model-bind ListView and Yii
        /// </summary>
        /// <param name="sb"></param>
        private void WriteSelectSkipAndTakeNoTotalRowCountMethod(StringBuilder sb)
        {
            // Overload without the out parameter; in API mode it returns Object from
            // GetJsonCollection instead of the typed collection.
            var beginning = new StringBuilder();

            // Return type in business mode.
            var tableNameCollection = _table.Name + MyConstants.WordCollection;
            // Emptied in API mode.
            string shared = "Shared ";
            // Default business-mode body; the DataLayer argument order is sort, start, rows.
            var returnStatement = "             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTake(sortByExpression, startRowIndex, rows)";

            // WEB API 2.0
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API methods return Object so the anonymous JSON shape can be returned.
                tableNameCollection = "Object";
                // Instance method in API mode.
                shared = string.Empty;

                // Documents the page size.
                beginning.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                // Documents that the start index is zero-based.
                beginning.AppendLine("         ''' <param name=\"startRowIndex\">Zero-based.  Row index where to start taking rows from</param>");
                // Documents the accepted sort format.
                beginning.AppendLine("         ''' <param name=\"sortByExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                // Documents the JSON return.
                beginning.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                beginning.AppendLine("         <HttpGet> _");

                // Refers to the local collection declared below, which must be emitted before this
                // return line.
                returnStatement = "             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")";
            }
            
            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary states that no total row count is returned.
            sb.AppendLine("         ''' Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex.  Use for non model-binded gridview control.  Does not return total row count.");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // API docs if any.
            sb.Append(beginning.ToString());

            // Has the same name as the out-parameter overload but fewer parameters, so VB resolves
            // the two by signature.
            sb.AppendLine("         Public " + shared + "Function SelectSkipAndTake(rows As Integer, startRowIndex As Integer, sortByExpression As String) As " +  tableNameCollection);
            // Sort normalization runs first in both modes.
            sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // In API mode the parameter order given to the business object is rows, start,
                // sort.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sortByExpression)");
            }

            // The DataLayer call or the JSON wrapper, depending on mode.
            sb.AppendLine(returnStatement);
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Select Skip And Take By Methods
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            // Writes paging methods per FK column: business mode gets overloads with and without
            // totalRowCount, and API mode only the one without.
            foreach (Column c in _table.Columns)
            {
                // Only FK columns get filtered paging.
                if (c.IsForeignKey)
                {
                    // The API branch skips the out-parameter overload.
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        // Writes only the overload without the out parameter.
                        WriteSelectSkipAndTakeByMethods(sb, c, false);
                    }
                    else
                    {
                        // First the overload with the out totalRowCount.
                        WriteSelectSkipAndTakeByMethods(sb, c);
                        // Then the overload without it.
                        WriteSelectSkipAndTakeByMethods(sb, c, false);
                    }
                }
            }
        }

        /// <summary>
        /// Write Select Skip And Take By Methods
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        /// <param name="column">Column</param>
        /// <param name="isWithTotalRowCount">Determines whether or not to include the total row count out parameter</param>
        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb, Column column, bool isWithTotalRowCount = true)
        {
            // Holds the API doc lines.
            var beginning = new StringBuilder();
            // Business return type; Object in API mode.
            var tableNameCollection = _table.Name + MyConstants.WordCollection;
            // Emptied in API mode.
            string shared = "Shared ";
            // Doc fragment removed when there is no total count.
            string andReturnsRows = "and returns the rows (# of records) ";
            // Ends with ", " so it slots between startRowIndex and sortByExpression in the
            // signature; setting it empty removes the out parameter.
            var outTotalRowCount = "<Out()> ByRef totalRowCount As Integer, ";
            // The DataLayer receives an exclusive end index, computed as startRowIndex + rows
            // below. For example, start 20 with rows 10 gives ending 30.
            var returnStatement = "             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTakeBy" + column.Name + "(sortByExpression, startRowIndex, ending, " + column.NameCamelStyle + ")";

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API methods return Object.
                tableNameCollection = "Object";
                // Instance method in API mode.
                shared = string.Empty;
                // API docs never mention returning the total.
                andReturnsRows = string.Empty;
                // API methods have no out parameter.
                outTotalRowCount = string.Empty;
                
                // WEB API 2.0
                beginning.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                // Documents the zero-based start.
                beginning.AppendLine("         ''' <param name=\"startRowIndex\">Zero-based.  Row index where to start taking rows from</param>");
                // Documents the sort format.
                beginning.AppendLine("         ''' <param name=\"sortByExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                // Documents the FK filter parameter.
                beginning.AppendLine("         ''' <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                // Documents the JSON return.
                beginning.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                beginning.AppendLine("         <HttpGet> _");

                // Returns the collection local declared further down in the body.
                returnStatement = "             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")";
            }

            // The flag clears the out parameter and doc fragment for the overload without the
            // total.
            if (!isWithTotalRowCount)
            {
                // Doc omits the rows-returned wording.
                andReturnsRows = string.Empty;
                // Removes the out parameter from the signature.
                outTotalRowCount = string.Empty;
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary names the FK column used for filtering.
            sb.AppendLine("         ''' Selects records by " + column.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression " + andReturnsRows + "starting from the startRowIndex");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // API docs if any.
            sb.Append(beginning.ToString());

            // The FK value is the last parameter, after sortByExpression.
            sb.AppendLine("         Public " + shared + " Function SelectSkipAndTakeBy" + column.Name + "(rows As Integer, startRowIndex As Integer, " + outTotalRowCount + " sortByExpression As String, " + column.NameCamelStyle + " As " + column.SystemType + ") As " + tableNameCollection);

            // Only the overload with the out parameter assigns totalRowCount.
            if (isWithTotalRowCount)
            {
                // The total is the count of rows matching the FK value, not of the whole table.
                sb.AppendLine("             totalRowCount = " + _table.Name + MyConstants.WordDataLayer + ".GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + ")");
            }

            // The MVC5 API version delegates to the business object. The other API versions
            // declare the collection from the business object in the else branch.
            if (_appType == ApplicationType.ASPNETMVC5 && _businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // MVC5 API: normalizes the sort, then delegates to the table's business class.
                sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");
                // Declares the collection that the returnStatement wraps in GetJsonCollection.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.Name + ".SelectSkipAndTakeBy" + column.Name + "(rows, startRowIndex, sortByExpression, " + column.NameCamelStyle + ")");
            }
            else
            {
                // Declared in both remaining modes; only the DataLayer return statement reads it.
                sb.AppendLine("             Dim ending As Integer = startRowIndex + rows");
                // Normalizes the sort in both remaining modes.
                sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");

                // The API types other than MVC5 fetch through the resolved business object name.
                if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                {
                    // Passes rows, not ending, so the business object does its own end
                    // calculation.
                    sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectSkipAndTakeBy" + column.Name + "(rows, startRowIndex, sortByExpression, " + column.NameCamelStyle + ")");
                }
            }

            // In business mode this is the DataLayer call using ending; in API mode it is the
            // GetJsonCollection wrapper.
            sb.AppendLine(returnStatement);

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }


        /// <summary>
        /// Write Select Skip And Take Dynamic Where Method
        /// Allows for dynamically searching the database without having to use XSL transformations (i.e. without having to pass the kitchen sink by knowing all of your filters in advance) or the need for multiple insert/updates
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        /// <param name="isWithTotalRowCount">Determines whether or not to include the total row count out parameter.  For non model-binded gridview only for BusinessObject, not ControllerBase</param>
        private void WriteSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb, bool isWithTotalRowCount = true)
        {
            // Holds the API doc block.
            var beginning = new StringBuilder();
            // Business return type; Object in API mode.
            var returnType = _table.Name + MyConstants.WordCollection;
            // Emptied in API mode.
            string shared = "Shared ";
            // Doc fragment removed without the total.
            string andReturnsRows = "and returns the rows (# of records) ";
            // Removed from the signature when there is no total.
            var outTotalRowCount = "<Out()> ByRef totalRowCount As Integer, ";
            // The same argument list is reused for the count call and the data call, so both see
            // identical filters.
            var searchParametersPassedOnlyOnce = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);

            // WEB API 2.0
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API methods return Object.
                returnType = "Object";
                // Instance method in API mode.
                shared = string.Empty;

                // One doc line per filterable column.
                StringBuilder sbParamComments = new StringBuilder();

                // Binary and spatial columns are skipped, as in the other dynamic-where writers.
                foreach (Column c in _table.Columns)
                {
                    // Filter test on IsBinaryOrSpatialDataType.
                    if (!c.IsBinaryOrSpatialDataType)
                    {
                        // Param doc with the camel-style name.
                        sbParamComments.AppendLine("         ''' <param name=\"" + c.NameCamelStyle + "\">" + c.Name + "</param>");
                    }
                }

                // Filters are documented before the paging parameters, matching their order in the
                // signature.
                beginning.Append(sbParamComments.ToString());
                // Documents the page size.
                beginning.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                // Documents the zero-based start.
                beginning.AppendLine("         ''' <param name=\"startRowIndex\">Zero-based.  Row index where to start taking rows from</param>");
                // Documents the sort format.
                beginning.AppendLine("         ''' <param name=\"sortByExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                // Documents the JSON return.
                beginning.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                beginning.AppendLine("         <HttpGet> _");
                
                // The API form never has an out parameter, whatever the caller passed.
                isWithTotalRowCount = false;
            }

            // Blank line before the method.
            sb.AppendLine("");

            // Removes the out parameter and the doc wording together.
            if (!isWithTotalRowCount)
            {
                // Doc omits the rows-returned wording.
                andReturnsRows = string.Empty;
                // Out parameter removed from the signature.
                outTotalRowCount = string.Empty;
            }

            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary says the results are filtered by the search parameters.
            sb.AppendLine("         ''' Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression " + andReturnsRows + "starting from the startRowIndex, based on the search parameters");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // API docs if any.
            sb.Append(beginning.ToString());

            // Parameter order: the filters, then rows, startRowIndex, the optional out total, and
            // sortByExpression.
            sb.AppendLine("         Public " + shared + "Function SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ", rows As Integer, startRowIndex As Integer, " + outTotalRowCount + "sortByExpression As String) As " + returnType);
            
            if (isWithTotalRowCount)
            {
                // The total comes from GetRecordCountDynamicWhere with the same filters, so it
                // counts matching rows rather than the whole table.
                sb.AppendLine("             totalRowCount = GetRecordCountDynamicWhere(" + searchParametersPassedOnlyOnce + ")");
            }
            
            // Sort normalization before the fetch.
            sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // if returning a json collection does not return total row count of the whole table, only returns total row count of the collection
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectSkipAndTakeDynamicWhere(" + searchParametersPassedOnlyOnce + ", rows, startRowIndex, sortByExpression)");
                // Wraps the fetched collection into the JSON shape.
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                // The DataLayer order is filters, sort, start, rows.
                sb.AppendLine("             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTakeDynamicWhere(" + searchParametersPassedOnlyOnce + ", sortByExpression, startRowIndex, rows)");
            }

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }


        /// <summary>
        /// Write Select Totals Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectTotalsMethod(StringBuilder sb)
        {
            // pipedColumnsList is used only in the doc example text; returnStatement collects the
            // anonymous-object members for the API form.
            var pipedColumnsList = new StringBuilder();
            // One member line per money or decimal column.
            var returnStatement = new StringBuilder();

            // Holds the return type: the table's own class in business mode, Object in API mode.
            var getJsonCollection = _table.Name;
            // Emptied in API mode.
            string shared = "Shared ";

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API returns an anonymous object.
                getJsonCollection = "Object";
                // Instance method in API mode.
                shared = string.Empty;
            }

            // Only money or decimal columns contribute.
            foreach (Column c in _table.Columns)
            {
                // only include decimal or money data type
                if (c.IsMoneyOrDecimalField)
                {
                    // Columns Price and Tax give each name followed by the WordTotal constant,
                    // joined by ", ", and the last comma is removed for the doc text.
                    pipedColumnsList.Append(c.Name + MyConstants.WordTotal + ", ");

                    // Each member line ends in ", _" for VB continuation; the last comma is
                    // stripped before use.
                    returnStatement.AppendLine("                 ." + c.Name + MyConstants.WordTotal + " = " + _table.VariableObjName + "." + c.Name + MyConstants.WordTotal + ", _");
                }
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary lists the Total properties as examples.
            sb.AppendLine("         ''' Gets the grand total or sum of fields with a money or decimal data type.  E.g. " + Functions.RemoveLastComma(pipedColumnsList.ToString()));
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");

            // Only the API form is an HTTP action.
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // HTTP GET attribute.
                sb.AppendLine("         <HttpGet> _");
            }

            // Takes no parameters; the totals cover the whole table.
            sb.AppendLine("         Public " + shared + "Function SelectTotals() As " + getJsonCollection);

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // The API form calls the table's class directly by _table.Name, not
                // _businessObjectName.
                sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectTotals()");
                // Blank line in the generated body.
                sb.AppendLine("");
                // Starts an anonymous type holding only the Total properties.
                sb.AppendLine("             Dim jsonData = New With { _");
                // Removes the comma after the last member, which VB would not accept.
                var withOutLastComma = Functions.RemoveTheVeryLastComma(returnStatement.ToString());
                // Appends the member lines.
                sb.Append(withOutLastComma);
                    
                // Line break after the last member.
                sb.AppendLine("");
                // Closes the anonymous object initializer.
                sb.AppendLine("             }");
                // Blank line before the return.
                sb.AppendLine("");
                // Returns the anonymous object.
                sb.AppendLine("             Return jsonData");
            }
            else
            {
                // The business form returns the DataLayer's single object carrying the totals.
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectTotals()");
            }

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Select By Primary Key Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectByPrimaryKeyMethod(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The wording covers both single and composite keys.
            sb.AppendLine("         ''' Selects a record by primary key(s)");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");

            // Business mode emits a Shared method with one typed parameter per primary key column;
            // every other type gets the API form below.
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                // The typed key list comes from GetCommaDelimitedPrimaryKeysAndType.
                sb.AppendLine("         Public Shared Function SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ") As " + _table.Name);
                // The argument list comes from GetCommaDelimitedPrimaryKeys in the same order as
                // the signature.
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language) + ")");
                // Ends the business-mode function.
                sb.AppendLine("         End Function");
            }
            else
            {
                // Collects one anonymous-object member per column.
                StringBuilder returnStatement = new StringBuilder();
                // Param doc lines for the API form.
                StringBuilder paramList = new StringBuilder();

                // A single key is always passed as id and typed by FirstPrimaryKeySystemType.
                var paramListRemoveTheVeryLastComma = "id";
                // Single-key signature.
                var signature = "id As " + _table.FirstPrimaryKeySystemType;

                // Composite keys keep their column names both as parameters and as arguments.
                if (_table.PrimaryKeyCount > 1)
                {
                    // Argument list for the composite key call.
                    paramListRemoveTheVeryLastComma = Functions.GetCommaDelimitedPrimaryKeys(_table, Language.CSharp, true);
                    // Typed signature for composite keys.
                    signature = Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language);

                    // Documents each key column.
                    foreach (Column c in _table.PrimaryKeyColumns)
                    {
                        // Param doc with the camel-style name.
                        paramList.AppendLine("         ''' <param name=\"" + c.NameCamelStyle + "\">" + c.Name + "</param>");
                    }
                }
                else
                {
                    // Single-key param doc.
                    paramList.AppendLine("         ''' <param name=\"id\">id</param>");
                }
                                
                // Every column is projected. DateTime columns are turned into short date strings:
                // a nullable OrderDate with a value becomes its ToShortDateString text, and one
                // without a value becomes Nothing.
                foreach (Column c in _table.Columns)
                {
                    // Tested on the native type name, so nullable and non-nullable DateTime both
                    // match.
                    if (c.SystemTypeNative.ToLower() == "datetime")
                    {
                        // Nullable dates check HasValue before reading Value.
                        if (c.IsNullable)
                        {
                            // Nullable date projection.
                            returnStatement.AppendLine("                 ." + c.Name + " = If(" + _table.VariableObjName + "." + c.Name + ".HasValue, " + _table.VariableObjName + "." + c.Name + ".Value.ToShortDateString(), Nothing), _");
                        }
                        else
                        {
                            // Non-nullable dates are formatted directly.
                            returnStatement.AppendLine("                 ." + c.Name + " = " + _table.VariableObjName + "." + c.Name + ".ToShortDateString(), _");
                        }
                    }
                    else
                    {
                        // Other columns are copied as they are.
                        returnStatement.AppendLine("                 ." + c.Name + " = " + _table.VariableObjName + "." + c.Name + ", _");
                    }
                }

                // Param docs first.
                sb.Append(paramList.ToString());

                // Documents the JSON return.
                sb.AppendLine("         ''' <returns>One serialized " + _table.Name + " record in json format</returns>");
                // HTTP GET attribute.
                sb.AppendLine("         <HttpGet> _");
                // Returns Object so the anonymous type can be returned.
                sb.AppendLine("         Public Function SelectByPrimaryKey(" + signature + ") As Object");
                       
                // The local is typed with _businessObjectName, and its name is reused by every
                // projected member line.
                sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _businessObjectName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + paramListRemoveTheVeryLastComma + ")");
                // Blank line in the generated body.
                sb.AppendLine("");
                // Starts the anonymous object.
                sb.AppendLine("             Dim jsonData = New With { _");
                // Strips the comma after the last member line.
                var withOutLastComma = Functions.RemoveTheVeryLastComma(returnStatement.ToString());
                // Appends the members.
                sb.Append(withOutLastComma);
                
                // Line break after the members.
                sb.AppendLine("");
                // Closes the initializer.
                sb.AppendLine("             }");
                // Blank line before the return.
                sb.AppendLine("");
                // Returns the projection.
                sb.AppendLine("             Return jsonData");
                // Ends the API function.
                sb.AppendLine("         End Function");
            }
        }


        /// <summary>
        /// Write Select All Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectAllMethod(StringBuilder sb)
        {
            // Return type in business mode.
            string getCollection = _table.Name + MyConstants.WordCollection;
            // Emptied in API mode.
            string shared = "Shared ";

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API returns Object.
                getCollection = "Object";
                // Instance method in API mode.
                shared = string.Empty;
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary names the table.
            sb.AppendLine("         ''' Selects all records as a collection (List) of " + _table.Name);
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");

            // Only the API form gets returns docs and the GET attribute.
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // Documents the JSON return.
                sb.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                sb.AppendLine("         <HttpGet> _");
            }

            // Parameterless overload; the sorted overload below differs by its sortExpression
            // parameter.
            sb.AppendLine("         Public " + shared + "Function SelectAll() As " + getCollection);
            // The API form wraps the business result.
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // Fetches through the business object.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectAll()");
                // Shapes the result for JSON.
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                // The business form returns the DataLayer list unsorted.
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectAll()");
            }

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Select All With Sort Expression Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectAllWithSortExpressionMethod(StringBuilder sb)
        {
            // Return type in business mode.
            string getCollection = _table.Name + MyConstants.WordCollection;
            // Emptied in API mode.
            string shared = "Shared ";

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API returns Object.
                getCollection = "Object";
                // Instance method in API mode.
                shared = string.Empty;
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary notes the sort.
            sb.AppendLine("         ''' Selects all records as a collection (List) of " + _table.Name + " sorted by the sort expression");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");

            // API docs for the sort parameter.
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // Documents the sort format.
                sb.AppendLine("         ''' <param name=\"sortExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                // Documents the JSON return.
                sb.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                sb.AppendLine("         <HttpGet> _");
            }

            // Overload that adds a sortExpression.
            sb.AppendLine("         Public " + shared + "Function SelectAll(sortExpression As String) As " + getCollection);

            // The API form delegates sorting to the business object.
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // Calls the business overload with the sort.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectAll(sortExpression)");
                // Shapes the result for JSON.
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                // Loads every row first; sorting happens in memory afterward.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.Name + MyConstants.WordDataLayer + ".SelectAll()");
                // Uses the SortByExpression method that WriteMethods writes into the same class.
                sb.AppendLine("             Return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression)");
            }
                        
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Select All Dynamic Where Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectAllDynamicWhereMethod(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");
            // Holds the API doc block.
            var beginning = new StringBuilder();
            // Business return type.
            string returnType = _table.Name + MyConstants.WordCollection;
            // Emptied in API mode.
            string shared = "Shared ";
            // The argument list reused for the forwarded call.
            string searchParametersPassedOnlyOnce = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);

            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // WEB API 2.0
                returnType = "Object";
                // Instance method in API mode.
                shared = string.Empty;

                // One doc line per filterable column.
                StringBuilder sbParamComments = new StringBuilder();

                // Binary and spatial columns are skipped.
                foreach (Column c in _table.Columns)
                {
                    // Filter test.
                    if (!c.IsBinaryOrSpatialDataType)
                    {
                        // Param doc with the camel-style name.
                        sbParamComments.AppendLine("         ''' <param name=\"" + c.NameCamelStyle + "\">" + c.Name + "</param>");
                    }
                }

                // Param docs first.
                beginning.Append(sbParamComments.ToString());
                // Documents the JSON return.
                beginning.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                beginning.AppendLine("         <HttpGet> _");
            }
                       
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary describes a filtered select.
            sb.AppendLine("         ''' Selects records based on the passed filters as a collection (List) of " + _table.Name + ".");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // API docs if any.
            sb.Append(beginning.ToString());

            // The signature uses the shared helper's filter parameter list.
            sb.AppendLine("         Public " + shared + "Function SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ") As " + returnType);
            
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // WEB API 2.0
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".SelectAllDynamicWhere(" + searchParametersPassedOnlyOnce + ")");
                // Shapes the result for JSON.
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                // Forwards the same filters to the DataLayer.
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectAllDynamicWhere(" + searchParametersPassedOnlyOnce + ")");
            }

            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Select All Dynamic Where With Sort Expression Method
        /// Allows for dynamically searching the database without having to use XSL transformations (i.e. without having to pass the kitchen sink by knowing all of your filters in advance) or the need for multiple insert/updates
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectAllDynamicWhereWithSortExpressionMethod(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");

            // Builds its own filter list instead of using the helper: strings are declared As
            // String and every other type As System.Nullable(Of its SystemType), so any filter can
            // be Nothing.
            var filterNameTypCommaList = new StringBuilder(); // Name, string Order, int? CategoryID

            // remove last comma
            var final = new StringBuilder();

            // Binary and spatial columns are left out of both lists, which keeps the parameters
            // and arguments aligned.
            foreach (Column c in _table.Columns)
            {
                // Only filterable columns become parameters.
                if (!c.IsBinaryOrSpatialDataType)
                {
                    // Strings stay plain String, since they already accept Nothing.
                    if (c.SystemType.ToLower() == "string")
                    {
                        // Each entry ends with ", " so that sortExpression can be appended
                        // directly.
                        filterNameTypCommaList.Append(c.NameCamelStyle + " As String, ");
                    }
                    else
                    {
                        // Value types are wrapped so that a missing filter can be passed.
                        filterNameTypCommaList.Append(c.NameCamelStyle + " As System.Nullable(Of " + c.SystemType + "), ");
                    }

                    // Argument list in the same order as the parameters.
                    final.Append("" + c.NameCamelStyle + "");
                    // Separator; the final comma is removed by RemoveLastComma.
                    final.Append(", ");
                }
            }

            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary notes both filtering and sorting.
            sb.AppendLine("         ''' Selects records based on the passed filters as a collection (List) of " + _table.Name + " sorted by the sort expression.");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // The trailing sortExpression distinguishes this overload from the unsorted
            // SelectAllDynamicWhere.
            sb.AppendLine("         Public Shared Function SelectAllDynamicWhere(" + filterNameTypCommaList.ToString() + "sortExpression As String) As " + _table.Name + MyConstants.WordCollection);
            // Calls the DataLayer without the sort, then sorts in memory.
            sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.Name + "DataLayer.SelectAllDynamicWhere(" + Functions.RemoveLastComma(final.ToString()) + ")");
            // Uses the generated SortByExpression.
            sb.AppendLine("             Return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression)");
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Write Collection By Methods
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteCollectionByMethods(StringBuilder sb)
        {
            // Declared once and reset for each FK column, so nothing carries over between columns.
            StringBuilder beginning, beginning2;
            // Reassigned for each FK column.
            string returnType, shared, fkargument;

            // Writes two methods per FK column: plain and sorted.
            foreach (Column c in _table.Columns)
            {
                // Only FK columns get collection-by methods.
                if (c.IsForeignKey)
                {
                    // Doc buffer for the plain method.
                    beginning = new StringBuilder();
                    // Doc buffer for the sorted method.
                    beginning2 = new StringBuilder();

                    // Business return type.
                    returnType = _table.Name + MyConstants.WordCollection;
                    // Emptied in API mode.
                    shared = "Shared ";
                    // The parameter is named after the referenced key column in camel style, and
                    // its type is ForeignKeySystemType.
                    fkargument = c.ForeignKeyColumnNameCamelStyle;

                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        // WEB API 2.0
                        returnType = "Object";
                        // Instance methods in API mode.
                        shared = string.Empty;

                        // API actions always take id.
                        fkargument = "id";

                        // Doc for the plain API method.
                        beginning.AppendLine("         ''' <param name=\"id\">" + c.ForeignKeyColumnNameCamelStyle + "</param>");
                        // Return doc for the plain method.
                        beginning.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table by " + c.NameCamelStyle + "</returns>");
                        // HTTP GET attribute.
                        beginning.AppendLine("         <HttpGet> _");

                        // Doc for the sorted API method.
                        beginning2.AppendLine("         ''' <param name=\"id\">" + c.ForeignKeyColumnNameCamelStyle + "</param>");
                        // Documents the sort format.
                        beginning2.AppendLine("         ''' <param name=\"sortExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                        // Return doc for the sorted method.
                        beginning2.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table by " + c.NameCamelStyle + "</returns>");
                        // HTTP GET attribute.
                        beginning2.AppendLine("         <HttpGet> _");
                    }
                    
                    // Blank line before the first method.
                    sb.AppendLine("");
                    // Opens the summary.
                    sb.AppendLine("         ''' <summary>");
                    // The summary names the referenced table and the linking column.
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name);
                    // Closes the summary block.
                    sb.AppendLine("         ''' </summary>");
                    // API docs if any.
                    sb.Append(beginning.ToString());

                    // For table Order and FK column CustomerID this declares
                    // SelectOrderCollectionByCustomerID.
                    sb.AppendLine("         Public " + shared + "Function Select" + _table.Name + "CollectionBy" + c.Name + "(" + fkargument + " As " + c.ForeignKeySystemType + ") As " + returnType);

                    // The API form delegates to the fully qualified business class.
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        // Calls the business class with id.
                        sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.NameFullyQualifiedBusinessObject + ".Select" + _table.Name + "CollectionBy" + c.Name + "(id)");
                        // Shapes the result for JSON.
                        sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
                    }
                    else
                    {
                        // The business form forwards to the DataLayer with the same camel-style
                        // argument.
                        sb.AppendLine("             Return " + _table.Name + "DataLayer.Select" + _table.Name + "CollectionBy" + c.Name + "(" + c.ForeignKeyColumnNameCamelStyle + ")");
                    }

                    // Ends the first method.
                    sb.AppendLine("         End Function");

                    // Blank line before the sorted overload.
                    sb.AppendLine("");
                    // Opens the summary for the sorted overload.
                    sb.AppendLine("         ''' <summary>");
                    // The summary adds the sort wording.
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name + ", sorted by the sort expression");
                    // Closes the summary block.
                    sb.AppendLine("         ''' </summary>");
                    // Sorted-method API docs.
                    sb.Append(beginning2.ToString());

                    // Same name and key parameter plus a sortExpression.
                    sb.AppendLine("         Public " + shared + "Function Select" + _table.Name + "CollectionBy" + c.Name + "(" + fkargument + " As " + c.ForeignKeySystemType + ", sortExpression As String) As " + returnType);

                    // The API form sorts through the business class's SortByExpression.
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        // Fetches and sorts in one expression, then wraps the result.
                        sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.NameFullyQualifiedBusinessObject + ".SortByExpression(" + _table.NameFullyQualifiedBusinessObject + ".Select" + _table.Name + "CollectionBy" + c.Name + "(id), sortExpression)");
                        // Shapes the result for JSON.
                        sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
                    }
                    else
                    {
                        // Fetches the unsorted list from the DataLayer.
                        sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _table.Name + "DataLayer.Select" + _table.Name + "CollectionBy" + c.Name + "(" + c.ForeignKeyColumnNameCamelStyle + ")");
                        // Sorts it in memory.
                        sb.AppendLine("             Return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression)");
                    }
                    
                    // Ends the sorted overload.
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Write Select Drop Down List Data
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSelectDropDownListData(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary names the key and the display column.
            sb.AppendLine("         ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control, ComboBox, CheckedBoxList, ListView, ListBox, etc");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");

            // Business mode forwards to the DataLayer; every other type returns a trimmed JSON
            // array.
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                // business object
                sb.AppendLine("         Public Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As " + _table.Name + MyConstants.WordCollection);
                // DataLayer call with the matching name.
                sb.AppendLine("             Return " + _table.Name + "DataLayer.Select" + _table.Name + MyConstants.WordDropDownListData + "()");
                // Ends the business-mode function.
                sb.AppendLine("         End Function");
            }
            else
            {
                // Documents the JSON return.
                sb.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                // HTTP GET attribute.
                sb.AppendLine("         <HttpGet> _");
                // Returns Object so the projected array can be returned.
                sb.AppendLine("         Public Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As Object");
                // Fetches the drop-down rows through the business object.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + " = " + _businessObjectName + ".Select" + _table.Name + MyConstants.WordDropDownListData + "()");
                // Blank line in the generated body.
                sb.AppendLine("");
                // Projects each row to only the first primary key and the DataTextField, then
                // materializes the result with ToArray.
                sb.AppendLine("             Dim jsonData = (From " + _table.VariableObjName + " In " + _table.VariableObjCollectionName + " Select New With { _");
                // The key member ends with ", _" because another member follows.
                sb.AppendLine("                     ." + _table.FirstPrimaryKeyName + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ", _");
                // The last member has no comma, only the continuation mark.
                sb.AppendLine("                     ." + _table.DataTextField + " = " + _table.VariableObjName + "." + _table.DataTextField + " _");
                // Closes the projection and materializes it.
                sb.AppendLine("                 }).ToArray()");

                // Blank line before the return.
                sb.AppendLine("");
                // Returns the array.
                sb.AppendLine("             Return jsonData");
                // Ends the API function.
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Write sort by expression method.
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteSortByExpressionMethod(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary names the collection type.
            sb.AppendLine("         ''' Sorts the " + _table.Name + MyConstants.WordCollection + " by sort expression");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // Sorts the passed list in place and returns the same list.
            sb.AppendLine("         Public Shared Function SortByExpression(" + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + ", sortExpression As String) As " + _table.Name + MyConstants.WordCollection);
            // The direction is found by a case-insensitive search for " desc", then the direction
            // word is removed, leaving a bare column name. "Name desc" becomes "Name", is sorted
            // ascending with ByName, and is then reversed.
            sb.AppendLine("             Dim isSortDescending As Boolean = sortExpression.ToLower().Contains(\" desc\")");
            // Blank line in the generated body.
            sb.AppendLine("");
            // Descending branch removes the DESC suffix.
            sb.AppendLine("             If isSortDescending Then");
            // Removes an upper-case suffix.
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" DESC\", \"\")");
            // Removes a lower-case suffix.
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" desc\", \"\")");
            // Ascending branch.
            sb.AppendLine("             Else");
            // Removes an upper-case ASC.
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" ASC\", \"\")");
            // Removes a lower-case asc.
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" asc\", \"\")");
            // Ends the direction check.
            sb.AppendLine("             End If");
            // Blank line.
            sb.AppendLine("");
            // Selects the comparison delegate by column name.
            sb.AppendLine("             Select Case sortExpression");

            // One Case per column that has a By<Column> delegate.
            foreach (Column c in _table.Columns)
            {
                // XElement columns are skipped here and in WriteComparison, so every Case has a
                // delegate to call.
                if (c.SystemType != "System.Xml.Linq.XElement")
                {
                    // The match is on the exact column name.
                    sb.AppendLine("                 Case \"" + c.Name + "\"");
                    // Sorts ascending with the By<Column> delegate written by WriteComparison.
                    sb.AppendLine("                     " + _table.VariableObjCollectionName + ".Sort(" + _table.NameFullyQualifiedBusinessObject + ".By" + c.Name + ")");
                    // Leaves the Select Case block.
                    sb.AppendLine("                     Exit Select");
                }
            }

            // Unknown names leave the list in its current order; with desc it is still reversed.
            sb.AppendLine("                 Case Else");
            // Nothing to do for an unknown column.
            sb.AppendLine("                     Exit Select");
            // Ends the Select Case block.
            sb.AppendLine("             End Select");
            // Blank line.
            sb.AppendLine("");
            
            // Descending order comes from reversing the ascending sort.
            sb.AppendLine("             If isSortDescending Then");
            // Reverses the list in place.
            sb.AppendLine("                 " + _table.VariableObjCollectionName + ".Reverse()");
            // Ends the If.
            sb.AppendLine("             End If");
            // Blank line.
            sb.AppendLine("");

            // Returns the same, now sorted, list.
            sb.AppendLine("             Return " + _table.VariableObjCollectionName);
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }


        /// <summary>
        /// Write Insert Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteInsertMethod(StringBuilder sb)
        {
            // An empty return type from GetInsertMethodReturnType produces a Sub; any other value
            // produces a Function returning the DataLayer's result.
            string insertMethodReturnType = Functions.GetInsertMethodReturnType(_table, _language);

            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary describes an insert.
            sb.AppendLine("         ''' Inserts a record");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");

            if (string.IsNullOrEmpty(insertMethodReturnType))
            {
                // insert returns nothing
                sb.AppendLine("         Public Sub Insert()");
            }
            else
            {
                // Function form returning the helper's type.
                sb.AppendLine("         Public Function Insert() As " + insertMethodReturnType);
            }

            // An instance method: it casts Me to the derived table class, so it works only on
            // instances of that class.
            sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = DirectCast(Me, " + _table.Name + ")");

            // dataLayer
            if (string.IsNullOrEmpty(insertMethodReturnType))
            {
                // insert returns void
                sb.AppendLine("              " + _table.Name + "DataLayer.Insert(" + _table.VariableObjName + ")");
                // Ends the Sub form.
                sb.AppendLine("         End Sub");
            }
            else
            {
                // Returns whatever the DataLayer's Insert returns.
                sb.AppendLine("             Return " + _table.Name + "DataLayer.Insert(" + _table.VariableObjName + ")");
                // Ends the Function form.
                sb.AppendLine("         End Function");
            }
        }


        /// <summary>
        /// Write Update Method
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteUpdateMethod(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary describes an update.
            sb.AppendLine("         ''' Updates a record");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // An instance method, like Insert.
            sb.AppendLine("         Public Sub Update()");
            // Casts Me to the derived class before passing it on.
            sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = DirectCast(Me, " + _table.Name + ")");

            // dataLayer
            sb.AppendLine("             " + _table.Name + "DataLayer.Update(" + _table.VariableObjName + ")");
            // Ends the generated Sub.
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Write Delete Method
        /// </summary>
        /// <param name="sb">StringBuilder.</param>
        private void WriteDeleteMethod(StringBuilder sb)
        {
            // Blank line before the method.
            sb.AppendLine("");
            // Opens the summary.
            sb.AppendLine("         ''' <summary>");
            // The summary mentions composite keys.
            sb.AppendLine("         ''' Deletes a record based on primary key(s)");
            // Closes the summary block.
            sb.AppendLine("         ''' </summary>");
            // Shared method that takes every primary key column, so no instance is needed.
            sb.AppendLine("         Public Shared Sub Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")");
            // Forwards the keys in the same order as the signature.
            sb.AppendLine("             " + _table.Name + "DataLayer.Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language) + ")");
            // Ends the generated Sub.
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Write Comparison
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteComparison(StringBuilder sb)
        {
            // Each non-XElement column gets a Shared By<Column> Comparison delegate, which
            // SortByExpression calls by name.
            foreach (Column c in _table.Columns)
            {
                // XElement columns get no delegate.
                if (c.SystemType != "System.Xml.Linq.XElement")
                {
                    // each column by
                    sb.AppendLine("");
                    // Opens the summary.
                    sb.AppendLine("         ''' <summary>");
                    // The summary names the compared column.
                    sb.AppendLine("         ''' Compares " + c.Name + " used for sorting");
                    // Closes the summary block.
                    sb.AppendLine("         ''' </summary>");
                    // A Shared field holding a lambda, not a method.
                    sb.AppendLine("         Public Shared By" + c.Name + " As Comparison(Of " + _table.Name + ") =");
                    // Multi-line lambda comparing two instances.
                    sb.AppendLine("         Function(ByVal x As " + _table.Name + ", ByVal y As " + _table.Name + ")");

                    // Strings coalesce Nothing to String.Empty, so a Nothing value sorts with
                    // empty ones; Nothing against "A" compares "" with "A" and gives a negative
                    // result.
                    if (c.SystemType.ToLower() == "string")
                    {
                        // Coalesces the left value.
                        sb.AppendLine("             Dim value1 As String = If(x." + c.Name + ", String.Empty)");
                        // Coalesces the right value.
                        sb.AppendLine("             Dim value2 As String = If(y." + c.Name + ", String.Empty)");
                        // Ordinal or culture behavior is that of String.CompareTo.
                        sb.AppendLine("             Return value1.CompareTo(value2)");
                    }
                    else if (c.IsNullable)
                    {
                        // For MVC and MVC5, nullable Boolean columns use CompareTo directly, as
                        // non-nullable ones do.
                        if ((_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5) &&
                            c.SystemType.ToLower() == "boolean")
                        {
                            // Direct CompareTo.
                            sb.AppendLine("             Return x." + c.Name + ".CompareTo(y." + c.Name + ")");
                        }
                        else
                        {
                            // Nullable.Compare orders a Nothing value before any value.
                            sb.AppendLine("             Return Nullable.Compare(x." + c.Name + ", y." + c.Name + ")");
                        }
                    }
                    else
                    {
                        // Non-nullable values compare directly.
                        sb.AppendLine("             Return x." + c.Name + ".CompareTo(y." + c.Name + ")");
                    }

                    // Ends the lambda.
                    sb.AppendLine("         End Function");
                }
            }

            // Blank line after the last delegate.
            sb.AppendLine("");
        }

        /// <summary>
        /// Write GetSortExpression method.
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteGetSortExpressionMethod(StringBuilder sb)
        {
            // The default sort column is the first primary key.
            string primaryKeyName = _table.FirstPrimaryKeyName;

            // if there is no primary key, use the first column
            if (string.IsNullOrEmpty(primaryKeyName))
            {
                // Falls back to the first column, so a table with no primary key must have at
                // least one column.
                primaryKeyName = _table.Columns[0].Name;
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Private helper called by the generated paging methods.
            sb.AppendLine("         Private Shared Function GetSortExpression(sortByExpression As String) As String");
            // An empty value, or one that is exactly " asc", falls back to the default column;
            // "Name asc" becomes "Name"; "Name desc" passes through unchanged.
            sb.AppendLine("             If [String].IsNullOrEmpty(sortByExpression) Or sortByExpression = \" asc\" Then");
            // Inserts the default column name chosen above.
            sb.AppendLine("                 sortByExpression = \"" + primaryKeyName + "\"");
            // Removes only the lower-case " asc".
            sb.AppendLine("             Else If sortByExpression.Contains(\" asc\") Then");
            // Strips the suffix.
            sb.AppendLine("                 sortByExpression = sortByExpression.Replace(\" asc\", \"\")");
            // Ends the If.
            sb.AppendLine("             End If");
            // Blank line.
            sb.AppendLine("");
            // Returns the normalized expression.
            sb.AppendLine("             Return sortByExpression");
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes Get Json Collection method for ASP.NET MVC
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void WriteGetJsonCollectionMethod(StringBuilder sb)
        {
            // Builds the same per-column projection as the API SelectByPrimaryKey, turning
            // DateTime values into short date strings.
            StringBuilder returnStatement  = new StringBuilder();

            // Every column is projected.
            foreach (Column c in _table.Columns)
            {
                // Tested on the native type name.
                if (c.SystemTypeNative.ToLower() == "datetime")
                {
                    // Nullable dates check HasValue.
                    if (c.IsNullable)
                    {
                        // Nullable date projection.
                        returnStatement.AppendLine("                 ." + c.Name + " = If(" + _table.VariableObjName + "." + c.Name + ".HasValue, " + _table.VariableObjName + "." + c.Name + ".Value.ToShortDateString(), Nothing), _");
                    }
                    else
                    {
                        // Non-nullable date projection.
                        returnStatement.AppendLine("                 ." + c.Name + " = " + _table.VariableObjName + "." + c.Name + ".ToShortDateString(), _");
                    }
                }
                else
                {
                    // Other columns are copied as they are.
                    returnStatement.AppendLine("                 ." + c.Name + " = " + _table.VariableObjName + "." + c.Name + ", _");
                }
            }

            // Blank line before the method.
            sb.AppendLine("");
            // Private and Shared, and called by the generated API methods to shape collections.
            sb.AppendLine("         Private Shared Function GetJsonCollection(" + _table.VariableObjCollectionName + " As " + _table.Name + MyConstants.WordCollection + ") As Object");
            // A Nothing collection short-circuits.
            sb.AppendLine("             If (" + _table.VariableObjCollectionName + " Is Nothing) Then");
            // For a Nothing collection, returns a fixed string literal rather than an array.
            sb.AppendLine("                 Return \"{ total = 0, page = 0, records = 0, rows = null }\"");
            // Ends the null check.
            sb.AppendLine("             End If");
            // Blank line.
            sb.AppendLine("");
            // Projects each element into an anonymous object.
            sb.AppendLine("             Dim jsonData = (From " + _table.VariableObjName + " In " + _table.VariableObjCollectionName + " Select New With { _");
            
            // Strips the comma after the last member line.
            var withOutLastComma = Functions.RemoveTheVeryLastComma(returnStatement.ToString());
            // Appends the members.
            sb.Append(withOutLastComma);
                                 
            // Line break after the members.
            sb.AppendLine("");
            // Materializes the projection into an array.
            sb.AppendLine("                 }).ToArray()");
            // Blank line.
            sb.AppendLine("");
            // Returns the array.
            sb.AppendLine("             Return jsonData");
            // Ends the generated function.
            sb.AppendLine("         End Function");
        }
    }
}
