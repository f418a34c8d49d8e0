/*
 * Two choices; an unset ModelBaseType value defaults to ModelBase, value zero.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{

public enum ModelBaseType
{
    ModelBase,
    FieldsBase
}

}
