using System;
using System.Collections.Generic;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// SKELETON
    /// </summary>
    public class Column
    {
        public string ForeignKeyColumnName { get; set; }
        public string ForeignKeyColumnNameCamelStyle { get; set; }
        public string ForeignKeyColumnNameNoSpaces { get; set; }
        public string ForeignKeySystemType { get; set; }
        public string ForeignKeySystemTypeNative { get; set; }
        public Table ForeignKeyTable { get; set; }
        public string ForeignKeyTableName { get; set; }
        public string ForeignKeyTableNameFullyQualifiedBusinessObject { get; set; }
        public string ForeignKeyTableOwner { get; set; }
        public string GridViewColumnField { get; set; }
        public string GridViewColumnFieldNoSortNoHyperLink { get; set; }
        public string GridViewItemStyleHorizontalAlign { get; set; }
        public bool IsBinaryOrSpatialDataType { get; set; }
        public bool IsComputed { get; set; }
        public bool IsDateOrTimeField { get; set; }
        public bool IsDateWithGetDate { get; set; }
        public bool IsForeignKey { get; set; }
        public bool IsForeignKeyAndFKTableIsSelected { get; set; }
        public bool IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsMoneyOrDecimalField { get; set; }
        public bool IsMultiLine { get; set; }
        public bool IsNullable { get; set; }
        public bool IsNumericField { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsPrimaryKeyUnique { get; set; }
        public bool IsSqlDataMustBeEnclosedInApostrophe { get; set; }
        public bool IsStringField { get; set; }
        public bool IsUniqueIdWithNewId { get; set; }
        public int Length { get; set; }
        public string Name { get; set; }
        public string NameCamelStyle { get; set; }
        public string NameLowerCase { get; set; }
        public string NameOriginal { get; set; }
        public string NameWithSpaces { get; set; }
        public string NullableChar { get; set; }
        public SQLType SQLDataType { get; set; }
        public string SampleData { get; set; }
        public string SearchControlID { get; set; }
        public string SystemType { get; set; }
        public string SystemTypeNative { get; set; }
        public string TableName { get; set; }
        public string TableNameOriginal { get; set; }
        public string TableOwnerOriginal { get; set; }
        public string VariableFieldAssignment { get; set; }
        public string VariableFieldAssignmentClearValues { get; set; }
        public string WebControl { get; set; }
        public string WebControlFieldAssignment { get; set; }
        public string WebControlFieldAssignmentLabelReverse { get; set; }
        public string WebControlFieldAssignmentReverse { get; set; }
        public string WebControlFieldAssignmentReverseClearValues { get; set; }
        public string WebControlID { get; set; }
        public string WebControlReadOnly { get; set; }
        public string WebControllValue { get; set; }
        public WinControlType WinControlType { get; set; }
        public string WinMaskedTextBoxControlFieldAssignment { get; set; }
        public string WinMaskedTextBoxControlMask { get; set; }
        public string WinMaskedTextBoxControlValidatingType { get; set; }
    }
}
