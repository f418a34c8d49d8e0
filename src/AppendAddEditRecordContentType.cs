using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// What the add/edit record part of a view holds.
/// </summary>
public enum AppendAddEditRecordContentType
{
    None,
    AddEditGridView,
    Details,
    Unbound
}
}
