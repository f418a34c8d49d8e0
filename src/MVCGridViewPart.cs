using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The parts of an MVC grid view that are written separately.
/// </summary>
public enum MVCGridViewPart
{
    Code,
    BodyBeforeGrid,
    JavaScript,
    JavaScriptInsideDollarFunctionHeader,
    JavaScriptVariablesAndScript,
    ColNames,
    AdditionalColumns,
    AdditionalProperties
}
}
