using System.Collections.Generic;
using System.Linq;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// A database table or view and its columns. The caller sets the names as they are in the
    /// database, the namespace of the generated code, the language and the columns; every other
    /// member is worked out from those.
    /// </summary>
    public class Table
    {
        private List<Column> _columns = new List<Column>();

        #region Facts the caller sets

        /// <summary>The table name as it is in the database.</summary>
        public string NameOriginal { get; set; }

        /// <summary>The owner (schema) as it is in the database, for example dbo.</summary>
        public string OwnerOriginal { get; set; }

        /// <summary>
        /// The namespace the generated business objects stand under, before .BusinessObject: the
        /// nameSpace handed to the generators, or for application types whose generated files
        /// take the project's root namespace (MVC 5, WinForms) that root namespace or empty.
        /// </summary>
        public string NameSpace { get; set; }

        /// <summary>The language the fragments are written in.</summary>
        public Language Language { get; set; }

        public List<Column> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        #endregion

        #region Names

        /// <summary>The name as a .NET identifier in Pascal case.</summary>
        public string Name { get { return Functions.ConvertToPascal(NameOriginal); } }

        public string Owner { get { return Functions.ConvertToPascal(OwnerOriginal); } }

        /// <summary>The business object class with its namespace, for example MyApp.BusinessObject.Order.</summary>
        public string NameFullyQualifiedBusinessObject
        {
            get
            {
                string prefix = string.IsNullOrEmpty(NameSpace) ? "" : NameSpace + ".";
                return prefix + MyConstants.WordBusinessObject + "." + Name;
            }
        }

        /// <summary>The variable holding one object of the table, for example objOrder.</summary>
        public string VariableObjName { get { return "obj" + Name; } }

        /// <summary>The variable holding a collection of the table, for example objOrderCol.</summary>
        public string VariableObjCollectionName { get { return "obj" + Name + "Col"; } }

        /// <summary>The range variable of a LINQ lambda over the table, for example o for Order.</summary>
        public string LinqFromVariable { get { return Name.Substring(0, 1).ToLower(); } }

        #endregion

        #region Keys

        public List<Column> PrimaryKeyColumns
        {
            get { return _columns.Where(c => c.IsPrimaryKey).ToList(); }
        }

        public int PrimaryKeyCount { get { return PrimaryKeyColumns.Count; } }

        /// <summary>The primary keys whose values the database makes (identity or NEWID()).</summary>
        public int PrimaryKeyAutoFilledCount
        {
            get { return PrimaryKeyColumns.Count(c => c.IsIdentity || c.IsUniqueIdWithNewId); }
        }

        public int ForeignKeyCount { get { return _columns.Count(c => c.IsForeignKey); } }

        /// <summary>The primary key names separated by commas, as a GridView's DataKeyNames.</summary>
        public string DataKeyNames
        {
            get { return string.Join(",", PrimaryKeyColumns.Select(c => c.Name)); }
        }

        private Column FirstPrimaryKey
        {
            get { return _columns.FirstOrDefault(c => c.IsPrimaryKey) ?? _columns.FirstOrDefault(); }
        }

        public string FirstPrimaryKeyName { get { return FirstPrimaryKey.Name; } }

        public string FirstPrimaryKeyNameOriginal { get { return FirstPrimaryKey.NameOriginal; } }

        public SQLType FirstPrimaryKeySQLDataType { get { return FirstPrimaryKey.SQLDataType; } }

        /// <summary>
        /// The SQL type of the first primary key as a stored procedure parameter declares it, for
        /// example int or uniqueidentifier.
        /// </summary>
        public string FirstPrimaryKeyStoredProcParameter
        {
            get
            {
                switch (FirstPrimaryKey.SQLDataType)
                {
                    case SQLType.integer: return "int";
                    case SQLType.character: return "char";
                    case SQLType.decimalnumber: return "decimal";
                    case SQLType.floatnumber: return "float";
                    case SQLType.varcharmax: return "varchar(max)";
                    case SQLType.nvarcharmax: return "nvarchar(max)";
                    case SQLType.varbinarymax: return "varbinary(max)";
                    default: return FirstPrimaryKey.SQLDataType.ToString();
                }
            }
        }

        public string FirstPrimaryKeySystemType { get { return Column.GetSystemType(FirstPrimaryKey.SQLDataType, Language); } }

        public string FirstPrimaryKeySystemTypeNative { get { return FirstPrimaryKey.SystemTypeNative; } }

        #endregion

        #region Drop-down text

        /// <summary>
        /// The column shown as the text of a drop-down list of the table: its first string column
        /// that is not a key, else the first primary key.
        /// </summary>
        private Column DataTextColumn
        {
            get
            {
                return _columns.FirstOrDefault(c => c.IsStringField && !c.IsPrimaryKey && !c.IsForeignKey)
                       ?? FirstPrimaryKey;
            }
        }

        public string DataTextField { get { return DataTextColumn.Name; } }

        public string DataTextFieldSystemType { get { return Column.GetSystemType(DataTextColumn.SQLDataType, Language); } }

        public bool IsDataTextFieldNullable { get { return DataTextColumn.IsNullable; } }

        #endregion

        #region Column groups

        public bool IsContainsBitFields { get { return _columns.Any(c => c.SQLDataType == SQLType.bit); } }

        public bool IsContainsDateFields { get { return _columns.Any(c => c.IsDateOrTimeField); } }

        public bool IsContainsMoneyOrDecimalField { get { return _columns.Any(c => c.IsMoneyOrDecimalField); } }

        public bool IsContainsNumericFields { get { return _columns.Any(c => c.IsNumericField); } }

        /// <summary>Every column is a primary or a foreign key, as in a link table.</summary>
        public bool IsContainsPrimaryAndForeignKeyColumnsOnly
        {
            get { return _columns.All(c => c.IsPrimaryKey || c.IsForeignKey); }
        }

        #endregion
    }
}
