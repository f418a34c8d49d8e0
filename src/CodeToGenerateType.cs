using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kinds of middle-tier code that are generated.
/// </summary>
public enum CodeToGenerateType
{
    BusinessObject,
    BusinessObjectBase,
    BusinessObjectCollection,
    DataLayer,
    DataLayerBase,
    CodeExample,
    DynamicSql,
    StoredProcedure,
    Models,
    ModelsBase,
    Helper,
    DomainHelper
}
}
