/*
 * Six Windows control kinds, numbered zero to five; TextBox is the default.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{
public enum WinControlType
{
    TextBox,
    MaskedTextBoxNumeric,
    MaskedTextBoxWithDecimal,
    ComboBox,
    DateTimePicker,
    CheckBox
}
}
