using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kinds of business object base classes that are generated.
/// </summary>
public enum BusinessObjectBaseType
{
    BusinessObjectBase,
    MethodsForApiControllerBase
}
}
