/*
 * Four web control kinds; a default-initialized value is TextBox, the zero member.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{
public enum WebControlType
{
    TextBox,
    TextBoxDate,
    TextArea,
    CheckBox
}
}
