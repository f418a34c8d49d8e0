/*
 * SelectShared is zero and SelectAllDynamicWhere one, by default numbering.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{
public enum SelectAllType
{
    SelectShared,
    SelectAllDynamicWhere
}
}
