using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// Whether a generated form adds, updates or is not bound to a record.
/// </summary>
public enum AddOrUpdateType
{
    Add,
    Update,
    Unbound
}
}
