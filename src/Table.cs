using System;
using System.Collections.Generic;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// SKELETON
    /// </summary>
    public class Table
    {
        public List<Column> Columns { get; set; }
        public string DataKeyNames { get; set; }
        public string DataTextField { get; set; }
        public string DataTextFieldSystemType { get; set; }
        public string FirstPrimaryKeyName { get; set; }
        public string FirstPrimaryKeyNameOriginal { get; set; }
        public SQLType FirstPrimaryKeySQLDataType { get; set; }
        public string FirstPrimaryKeyStoredProcParameter { get; set; }
        public string FirstPrimaryKeySystemType { get; set; }
        public string FirstPrimaryKeySystemTypeNative { get; set; }
        public int ForeignKeyCount { get; set; }
        public bool IsContainsBitFields { get; set; }
        public bool IsContainsDateFields { get; set; }
        public bool IsContainsMoneyOrDecimalField { get; set; }
        public bool IsContainsNumericFields { get; set; }
        public bool IsContainsPrimaryAndForeignKeyColumnsOnly { get; set; }
        public bool IsDataTextFieldNullable { get; set; }
        public string LinqFromVariable { get; set; }
        public string Name { get; set; }
        public string NameFullyQualifiedBusinessObject { get; set; }
        public string NameOriginal { get; set; }
        public string Owner { get; set; }
        public string OwnerOriginal { get; set; }
        public int PrimaryKeyAutoFilledCount { get; set; }
        public List<Column> PrimaryKeyColumns { get; set; }
        public int PrimaryKeyCount { get; set; }
        public string VariableObjCollectionName { get; set; }
        public string VariableObjName { get; set; }
    }
}
