using System;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// One column of a Table. The caller sets what the schema says (names as in the database,
    /// SQL type, length, nullability, keys, server defaults, the foreign-key target and sample
    /// data) and the language being generated; every other member is worked out from those.
    /// </summary>
    public partial class Column
    {
        #region Facts the caller sets

        /// <summary>The column name as it is in the database.</summary>
        public string NameOriginal { get; set; }

        /// <summary>The name of the column's table as it is in the database.</summary>
        public string TableNameOriginal { get; set; }

        /// <summary>The owner (schema) of the column's table as it is in the database.</summary>
        public string TableOwnerOriginal { get; set; }

        public SQLType SQLDataType { get; set; }

        /// <summary>The maximum number of characters of a character column.</summary>
        public int Length { get; set; }

        public bool IsNullable { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }

        /// <summary>The column defaults to NEWID().</summary>
        public bool IsUniqueIdWithNewId { get; set; }

        /// <summary>The column defaults to GETDATE().</summary>
        public bool IsDateWithGetDate { get; set; }

        public bool IsForeignKey { get; set; }

        /// <summary>The referenced table's name as it is in the database.</summary>
        public string ForeignKeyTableNameOriginal { get; set; }

        /// <summary>The referenced table's owner as it is in the database.</summary>
        public string ForeignKeyTableOwnerOriginal { get; set; }

        /// <summary>The referenced column's name as it is in the database.</summary>
        public string ForeignKeyColumnNameOriginal { get; set; }

        /// <summary>
        /// The referenced table when it is among the selected tables, else null.
        /// </summary>
        public Table ForeignKeyTable { get; set; }

        /// <summary>A sample value of the column, used by the code examples.</summary>
        public string SampleData { get; set; }

        /// <summary>The language the fragments are written in.</summary>
        public Language Language { get; set; }

        #endregion

        #region Names

        /// <summary>The name as a .NET identifier in Pascal case.</summary>
        public string Name { get { return Functions.ConvertToPascal(NameOriginal); } }

        public string NameCamelStyle { get { return Functions.ConvertToCamel(Name); } }

        public string NameLowerCase { get { return Name.ToLower(); } }

        public string NameWithSpaces { get { return Functions.GetNameWithSpaces(Name); } }

        public string TableName { get { return Functions.ConvertToPascal(TableNameOriginal); } }

        public string ForeignKeyTableName { get { return Functions.ConvertToPascal(ForeignKeyTableNameOriginal); } }

        public string ForeignKeyTableOwner { get { return Functions.ConvertToPascal(ForeignKeyTableOwnerOriginal); } }

        public string ForeignKeyColumnName { get { return Functions.ConvertToPascal(ForeignKeyColumnNameOriginal); } }

        public string ForeignKeyColumnNameCamelStyle { get { return Functions.ConvertToCamel(ForeignKeyColumnName); } }

        public string ForeignKeyColumnNameNoSpaces { get { return ForeignKeyColumnName.Replace(" ", ""); } }

        public string ForeignKeyTableNameFullyQualifiedBusinessObject
        {
            get
            {
                if (ForeignKeyTable != null)
                    return ForeignKeyTable.NameFullyQualifiedBusinessObject;

                return ForeignKeyTableName;
            }
        }

        #endregion

        #region Types

        /// <summary>
        /// The .NET type in the language being generated: C# keywords (int, string, bool) or VB
        /// ones (Integer, String, Boolean, Date).
        /// </summary>
        public string SystemType { get { return GetSystemType(SQLDataType, Language); } }

        /// <summary>The framework's own type name (Int32, String, DateTime).</summary>
        public string SystemTypeNative { get { return GetSystemTypeNative(SQLDataType); } }

        /// <summary>The type of the referenced column, which has the same SQL type.</summary>
        public string ForeignKeySystemType
        {
            get
            {
                Column referenced = ReferencedColumn;
                return referenced == null ? SystemType : referenced.SystemType;
            }
        }

        public string ForeignKeySystemTypeNative
        {
            get
            {
                Column referenced = ReferencedColumn;
                return referenced == null ? SystemTypeNative : referenced.SystemTypeNative;
            }
        }

        /// <summary>"?" where a nullable column's type is a value type, else empty.</summary>
        public string NullableChar
        {
            get
            {
                if (IsNullable && !IsStringField && !IsBinaryOrSpatialDataType && SQLDataType != SQLType.xml && SQLDataType != SQLType.sql_variant)
                    return "?";

                return "";
            }
        }

        public bool IsStringField
        {
            get
            {
                switch (SQLDataType)
                {
                    case SQLType.character:
                    case SQLType.nchar:
                    case SQLType.varchar:
                    case SQLType.nvarchar:
                    case SQLType.varcharmax:
                    case SQLType.nvarcharmax:
                    case SQLType.text:
                    case SQLType.ntext:
                    case SQLType.sysname:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsMoneyOrDecimalField
        {
            get
            {
                return SQLDataType == SQLType.money || SQLDataType == SQLType.smallmoney ||
                       SQLDataType == SQLType.decimalnumber || SQLDataType == SQLType.numeric;
            }
        }

        public bool IsNumericField
        {
            get
            {
                switch (SQLDataType)
                {
                    case SQLType.bigint:
                    case SQLType.integer:
                    case SQLType.smallint:
                    case SQLType.tinyint:
                    case SQLType.decimalnumber:
                    case SQLType.numeric:
                    case SQLType.money:
                    case SQLType.smallmoney:
                    case SQLType.floatnumber:
                    case SQLType.real:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsDateOrTimeField
        {
            get
            {
                switch (SQLDataType)
                {
                    case SQLType.date:
                    case SQLType.datetime:
                    case SQLType.datetime2:
                    case SQLType.smalldatetime:
                    case SQLType.datetimeoffset:
                    case SQLType.time:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsBinaryOrSpatialDataType
        {
            get
            {
                switch (SQLDataType)
                {
                    case SQLType.binary:
                    case SQLType.varbinary:
                    case SQLType.varbinarymax:
                    case SQLType.image:
                    case SQLType.timestamp:
                    case SQLType.geography:
                    case SQLType.geometry:
                    case SQLType.hierarchyid:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>Text long enough to be edited in a multi-line box.</summary>
        public bool IsMultiLine
        {
            get
            {
                return SQLDataType == SQLType.text || SQLDataType == SQLType.ntext ||
                       SQLDataType == SQLType.varcharmax || SQLDataType == SQLType.nvarcharmax ||
                       SQLDataType == SQLType.xml || (IsStringField && Length > 255);
            }
        }

        /// <summary>A value of the column is written between apostrophes in SQL.</summary>
        public bool IsSqlDataMustBeEnclosedInApostrophe
        {
            get { return IsStringField || IsDateOrTimeField || SQLDataType == SQLType.uniqueidentifier || SQLDataType == SQLType.xml; }
        }

        #endregion

        #region Keys

        public bool IsForeignKeyAndFKTableIsSelected
        {
            get { return IsForeignKey && ForeignKeyTable != null; }
        }

        /// <summary>The referenced table is selected and has a single primary key.</summary>
        public bool IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK
        {
            get { return IsForeignKeyAndFKTableIsSelected && ForeignKeyTable.PrimaryKeyCount == 1; }
        }

        /// <summary>
        /// A primary key whose value the database makes (identity or NEWID()), so it is never
        /// typed in by the user.
        /// </summary>
        public bool IsPrimaryKeyUnique
        {
            get { return IsPrimaryKey && (IsIdentity || IsUniqueIdWithNewId); }
        }

        private Column ReferencedColumn
        {
            get
            {
                if (ForeignKeyTable == null)
                    return null;

                return ForeignKeyTable.Columns.Find(c => c.NameOriginal == ForeignKeyColumnNameOriginal);
            }
        }

        #endregion

        internal static string GetSystemType(SQLType sqlType, Language language)
        {
            bool isVB = language == Language.VB;

            switch (sqlType)
            {
                case SQLType.bigint: return isVB ? "Long" : "long";
                case SQLType.integer: return isVB ? "Integer" : "int";
                case SQLType.smallint: return isVB ? "Short" : "short";
                case SQLType.tinyint: return isVB ? "Byte" : "byte";
                case SQLType.bit: return isVB ? "Boolean" : "bool";
                case SQLType.decimalnumber:
                case SQLType.numeric:
                case SQLType.money:
                case SQLType.smallmoney: return isVB ? "Decimal" : "decimal";
                case SQLType.floatnumber: return isVB ? "Double" : "double";
                case SQLType.real: return "Single";
                case SQLType.date:
                case SQLType.datetime:
                case SQLType.datetime2:
                case SQLType.smalldatetime: return isVB ? "Date" : "DateTime";
                case SQLType.datetimeoffset: return "DateTimeOffset";
                case SQLType.time: return "TimeSpan";
                case SQLType.uniqueidentifier: return "Guid";
                case SQLType.binary:
                case SQLType.varbinary:
                case SQLType.varbinarymax:
                case SQLType.image:
                case SQLType.timestamp: return "System.Data.Linq.Binary";
                case SQLType.xml: return "System.Xml.Linq.XElement";
                case SQLType.geography:
                case SQLType.geometry:
                case SQLType.hierarchyid:
                case SQLType.sql_variant:
                case SQLType.other: return "object";
                default: return isVB ? "String" : "string";
            }
        }

        internal static string GetSystemTypeNative(SQLType sqlType)
        {
            switch (sqlType)
            {
                case SQLType.bigint: return "Int64";
                case SQLType.integer: return "Int32";
                case SQLType.smallint: return "Int16";
                case SQLType.tinyint: return "Byte";
                case SQLType.bit: return "Boolean";
                case SQLType.decimalnumber:
                case SQLType.numeric:
                case SQLType.money:
                case SQLType.smallmoney: return "Decimal";
                case SQLType.floatnumber: return "Double";
                case SQLType.real: return "Single";
                case SQLType.date:
                case SQLType.datetime:
                case SQLType.datetime2:
                case SQLType.smalldatetime: return "DateTime";
                case SQLType.datetimeoffset: return "DateTimeOffset";
                case SQLType.time: return "TimeSpan";
                case SQLType.uniqueidentifier: return "Guid";
                case SQLType.binary:
                case SQLType.varbinary:
                case SQLType.varbinarymax:
                case SQLType.image:
                case SQLType.timestamp: return "Binary";
                case SQLType.xml: return "XElement";
                case SQLType.geography:
                case SQLType.geometry:
                case SQLType.hierarchyid:
                case SQLType.sql_variant:
                case SQLType.other: return "Object";
                default: return "String";
            }
        }
    }
}
