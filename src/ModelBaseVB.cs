/*
 * Writes, for each table, a Visual Basic model base class whose private fields and public
 * properties follow the table's columns. Its data-annotation attributes cover required values,
 * dates, integer ranges, decimal formats, string lengths and display names. The constructor picks
 * the output directory from the application type and then calls Generate, which overwrites the
 * file on each run. WritePrivateVariables and WriteProperties iterate the columns in the same
 * order and share the keyword-safe field naming, but each derives its type text by its own rule.
 */
using CodeGenAPI451.Enum;
using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class ModelBaseVB
    {
        const Language _language = Language.CSharp;
        const string _fileExtension = ".vb";

        Table _table;
        string _directory;
        string _websiteName;
        string _nameSpace;
        ApplicationType _appType;

        /// <summary>
        /// appType defaults to MVC5 when it is not passed, the same default ModelVB uses.
        /// </summary>
        public ModelBaseVB(Table table, string path, string websiteName, string nameSpace, 
            ApplicationType appType = ApplicationType.ASPNETMVC5)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryModelBase;
            _nameSpace = nameSpace;
            _appType = appType;
            // Trim throws when websiteName is null.
            _websiteName = websiteName.Trim();
            
            // ASPNET45 selects the models-base directory; any other type selects the model-base
            // directory.
            if (_appType == ApplicationType.ASPNET45)
	        {
                _directory = path + MyConstants.DirectoryModelsBase;
	        }
            else
	        {
                _directory = path + MyConstants.DirectoryModelBase;
	        }
            
            Generate();
        }


        void Generate()
        {
            // StreamWriter replaces any existing file, so the base class is rewritten from the
            // current table on every run.
            using (StreamWriter writer = new StreamWriter(_directory +
                _table.Name + MyConstants.WordModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.ComponentModel.DataAnnotations");
                if (_appType != ApplicationType.ASPNETMVC5)
                {
                    // The Date and Integer attributes emitted for non-MVC5 types come from this
                    // import, which is added for every non-MVC5 type.
                    sb.AppendLine("Imports DataAnnotationsExtensions");
                }
                sb.AppendLine("Imports System.ComponentModel");
                sb.AppendLine("");
                // Only ASPNET45 prefixes the namespace with _nameSpace. ModelVB imports the same
                // prefixed namespace for that type, so the model class can find its base.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("Namespace " + _nameSpace + "." + MyConstants.WordModelsDotBase);
                }
                else
                {
                    sb.AppendLine("Namespace " + MyConstants.WordModelsDotBase);
                }
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordModel + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordModel + " class ");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordModelBase);
                // Fields are written before properties, so all backing fields appear at the top of
                // the class.
                WritePrivateVariables(sb);
                WriteProperties(sb);
                sb.AppendLine("     End Class ");
                sb.AppendLine("End Namespace");

                writer.Write(sb.ToString());
            }
        }


        /// <summary>
        /// Method which writes the private member variable declarations and
        /// data validation error messages
        /// </summary>
        void WritePrivateVariables(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ' private members");
            string nameCamelStyle, systemType;

            foreach (Column c in _table.Columns)
            {
                // The keyword-safe name is used for field declarations. WriteProperties reads
                // and writes the same adjusted name, so the identifiers match.
                nameCamelStyle = Functions.GetNoneKeywordVariableName(c.NameCamelStyle, Language.CSharp);
                systemType = c.SystemType;
                // A nullable column is wrapped in System.Nullable(Of T) unless its type is string
                // in any case, Binary, object or XElement, or it is a primary key or a bit column.
                // For example, a nullable column with SystemType Decimal becomes
                // System.Nullable(Of Decimal), while a nullable bit column keeps its plain type.
                if (c.IsNullable 
                    && c.SystemType.ToLower() != "string"
                    && c.SystemType != "System.Data.Linq.Binary"
                    && c.SystemType != "object"
                    && c.SystemType != "System.Xml.Linq.XElement"
                    && !c.IsPrimaryKey
                    && c.SQLDataType != SQLType.bit)
                {
                    systemType = "System.Nullable(Of " + c.SystemType + ")";
                }
                sb.AppendLine("         Private _" + nameCamelStyle + " As " + systemType);

                // Total fields exist only for ASPNET45 and MVC5, matching the total properties
                // that WriteProperties emits under the same condition.
                if (_appType == ApplicationType.ASPNET45
                    || _appType == ApplicationType.ASPNETMVC5)
                {
                    if (c.IsMoneyOrDecimalField)
                    {
                        sb.AppendLine("         Private _" + nameCamelStyle + MyConstants.WordTotal + " As " + c.SystemType);
                    }
                }
            }
            sb.AppendLine("");
        }


        /// <summary>
        /// Method which write the public properties
        /// </summary>
        void WriteProperties(StringBuilder sb)
        {
            string systemType, nameCamelStyle;

            foreach (Column c in _table.Columns)
            {
                // This is the same keyword-safe name as in WritePrivateVariables, so Get and Set
                // refer to the declared field.
                nameCamelStyle = Functions.GetNoneKeywordVariableName(c.NameCamelStyle, Language.CSharp);
                // The type text is the system type plus the nullable marker. The one exception is
                // a column whose SystemType is exactly Boolean, which keeps the plain type.
                systemType = c.SystemType + c.NullableChar;

                if (c.SystemType == "Boolean")
                {
                    systemType = c.SystemType;
                }

                sb.AppendLine("         ''' <summary> ");
                sb.AppendLine("         ''' Gets or Sets " + c.Name + " ");
                sb.AppendLine("         ''' </summary> ");

                // Computed columns get no validation attributes, only the Display attribute
                // further down.
                if (c.IsComputed == false)
                {
                    // A primary key that is not unique always gets Required, and a unique primary
                    // key never does. Any other column gets it only when it is not nullable, its
                    // IsPrimaryKeyUnique is false, it is not an identity, and it has neither a
                    // getdate nor a newid default. For example, a non-nullable column with a
                    // getdate default gets no Required.
                    if ((c.IsPrimaryKey == true && c.IsPrimaryKeyUnique == false))
                    {
                        sb.AppendLine("         <Required(ErrorMessage:=\"{0} is required!\")> _");
                    }
                    else if (!(c.IsPrimaryKey == true && c.IsPrimaryKeyUnique == true))
                    {
                        if (c.IsNullable == true || c.IsPrimaryKeyUnique == false)
                        {
                            if (c.IsDateWithGetDate == false && c.IsIdentity == false && c.IsUniqueIdWithNewId == false &&
                                c.IsNullable == false)
                            {
                                sb.AppendLine("         <Required(ErrorMessage:=\"{0} is required!\")> _");
                            }
                        }
                    }
                    // When SystemTypeNative is DateTime, MVC5 emits the standard DataType
                    // attribute. Every other type emits the Date attribute supplied by the
                    // DataAnnotationsExtensions import.
                    if (c.SystemTypeNative == "DateTime")
                    {
                        if (_appType == ApplicationType.ASPNETMVC5)
                        {
                            sb.AppendLine("         <DataType(DataType.Date, ErrorMessage:=\"{0} must be a valid date!\")> _");
                        }
                        else
                        {
                            sb.AppendLine("         <[Date](ErrorMessage:=\"{0} must be a valid date!\")> _");
                        }
                    }
                    else
                    {
                        // Integer, bigint and smallint columns that are neither primary nor
                        // foreign keys get an integer check. MVC5 emits Range with the .NET limits
                        // of the matching type, e.g. Int16 from -32768 to 32767; other types emit
                        // the Integer attribute.
                        if ((c.SQLDataType == SQLType.integer) || c.SQLDataType == SQLType.bigint || (c.SQLDataType == SQLType.smallint))
                        {
                            if (c.IsPrimaryKey == false && c.IsForeignKey == false)
                            {
                                if (_appType == ApplicationType.ASPNETMVC5)
                                {
                                    if (c.SQLDataType == SQLType.integer)
                                    {
                                        // The limits are turned into text in C# when the file is
                                        // generated and written into the attribute as quoted
                                        // strings.
                                        sb.AppendLine("         <Range(GetType(Int32), \"" + int.MinValue + "\", \"" + int.MaxValue +
                                            "\", ErrorMessage:=\"{0} must be an integer!\")> _");
                                    }
                                    else if (c.SQLDataType == SQLType.bigint)
                                    {
                                        sb.AppendLine("         <Range(GetType(Int64), \"" + long.MinValue + "\", \"" + long.MaxValue +
                                            "\", ErrorMessage:=\"{0} must be an integer!\")> _");
                                    }
                                    else
                                    {
                                        sb.AppendLine("         <Range(GetType(Int16), \"" + short.MinValue + "\", \"" + short.MaxValue +
                                            "\", ErrorMessage:=\"{0} must be an integer!\")> _");
                                    }
                                }
                                else
                                {
                                    sb.AppendLine("         <[Integer](ErrorMessage:=\"{0} must be an integer!\")> _");
                                }
                            }
                        }
                        // Money and smallmoney allow at most two digits after the point, so 12.5
                        // and -3.75 match but 1.234 does not. Float, real and decimal allow any
                        // number of fractional digits.
                        if (c.SQLDataType == SQLType.money || c.SQLDataType == SQLType.smallmoney)
                        {
                            sb.AppendLine("         <RegularExpression(\"[-+]?[0-9]*\\.?[0-9]?[0-9]\", ErrorMessage:=\"{0} must be a valid decimal!\")> _");
                        }
                        else if (c.SQLDataType == SQLType.floatnumber || c.SQLDataType == SQLType.real || c.SQLDataType == SQLType.decimalnumber)
                        {
                            sb.AppendLine("         <RegularExpression(\"[-+]?[0-9]*\\.?[0-9]+\", ErrorMessage:=\"{0} must be a valid decimal!\")> _");
                        }
                    }
                    // Fixed and variable character columns get StringLength with c.Length as the
                    // maximum, e.g. length 50 emits StringLength(50, ...).
                    if (c.SQLDataType == SQLType.character || c.SQLDataType == SQLType.nchar || c.SQLDataType == SQLType.nvarchar || c.SQLDataType == SQLType.varchar)
                    {
                        sb.AppendLine("         <StringLength(" + c.Length + ", ErrorMessage:=\"{0} must be a maximum of {1} characters long!\")> _");
                    }
                }
                // Display is emitted for every column, computed or not, and uses the spaced name
                // as its label.
                sb.AppendLine("         " + "<Display(Name:=\"" + c.NameWithSpaces + "\")> _");
                sb.AppendLine("         Public Property " + c.Name + "() As " + systemType);
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _" + nameCamelStyle);
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As " + systemType + ")");
                sb.AppendLine("                 _" + nameCamelStyle + " = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                // This uses the same condition as the total fields, so every total property has a
                // backing field. Its type is the plain system type with no nullable marker.
                if (_appType == ApplicationType.ASPNET45
                    || _appType == ApplicationType.ASPNETMVC5)
                {
                    if (c.IsMoneyOrDecimalField)
                    {
                        sb.AppendLine("         " + "''' <summary> ");
                        sb.AppendLine("         " + "''' Gets or Sets " + c.Name + MyConstants.WordTotal);
                        sb.AppendLine("         " + "''' </summary> ");
                        sb.AppendLine("         " + "<Display(Name:=\"" + c.NameWithSpaces + " Total\")> _");
                        sb.AppendLine("         " + "Public Property " + c.Name + MyConstants.WordTotal + "() As " + c.SystemType);
                        sb.AppendLine("             Get");
                        sb.AppendLine("                 Return _" + nameCamelStyle + MyConstants.WordTotal);
                        sb.AppendLine("             End Get");
                        sb.AppendLine("             Set(ByVal value As " + c.SystemType + ")");
                        sb.AppendLine("                 _" + nameCamelStyle + MyConstants.WordTotal + " = value");
                        sb.AppendLine("             End Set");
                        sb.AppendLine("         End Property");
                        sb.AppendLine("");
                    }
                }
            }
        }
    }
}
