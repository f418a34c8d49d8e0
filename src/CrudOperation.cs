using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The data operation a generated piece of code performs.
/// </summary>
public enum CrudOperation
{
    None,
    Select,
    Insert,
    Add,
    Update,
    Delete
}
}
