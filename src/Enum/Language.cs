using CodeGenAPI451;
namespace CodeGenAPI451.Enum
{
/// <summary>
/// An enumeration of supported language types.
/// </summary>
public enum Language
{
    /// <summary>
    /// CSharp is the default value zero, so reordering changes the implied language.
    /// </summary>
    CSharp,
    VB
}
}
