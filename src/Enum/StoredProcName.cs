using CodeGenAPI451;
namespace CodeGenAPI451.Enum
{
/// <summary>
/// An enumeration of all stored procedures.
/// </summary>
public enum StoredProcName
{
    /// <summary>
    /// SelectByPrimaryKey
    /// </summary>
    SelectByPrimaryKey,
    
    /// <summary>
    /// SelectAll
    /// </summary>
    SelectAll,

    /// <summary>
    /// SelectAllBy
    /// </summary>
    SelectAllBy,

    /// <summary>
    /// SelectSkipAndTake
    /// </summary>
    SelectSkipAndTake,

    /// <summary>
    /// SelectSkipAndTakeBy
    /// </summary>
    SelectSkipAndTakeBy,

    /// <summary>
    /// SelectSkipAndTakeWhereDynamic
    /// </summary>
    SelectSkipAndTakeWhereDynamic,

    /// <summary>
    /// SelectTotals
    /// </summary>
    SelectTotals,

    /// <summary>
    /// SelectAllWhereDynamic
    /// </summary>
    SelectAllWhereDynamic,

    /// <summary>
    /// GetRecordCount
    /// </summary>
    GetRecordCount,

    /// <summary>
    /// GetRecordCountBy
    /// </summary>
    GetRecordCountBy,

    /// <summary>
    /// GetRecordCountWhereDynamic
    /// </summary>
    GetRecordCountWhereDynamic,

    /// <summary>
    /// Insert
    /// </summary>
    Insert,

    /// <summary>
    /// Update
    /// </summary>
    Update,

    /// <summary>
    /// Delete
    /// </summary>
    Delete,

    /// <summary>
    /// SelectDropDownListData
    /// </summary>
    SelectDropDownListData
}
}
