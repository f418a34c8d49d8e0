using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kind of application the generated code is for.
/// </summary>
public enum ApplicationType
{
    ASPNET,
    ASPNET45,
    ASPNETMVC,
    ASPNETMVC5,
    WINFORMS
}
}
