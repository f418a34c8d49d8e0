using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The page that holds an add/edit record part.
/// </summary>
public enum AppendAddEditRecordType
{
    AddEdit,
    GridView
}
}
