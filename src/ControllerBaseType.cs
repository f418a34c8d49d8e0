using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kinds of MVC controller base classes that are generated.
/// </summary>
public enum ControllerBaseType
{
    ControllerBase,
    ApiControllerBase
}
}
