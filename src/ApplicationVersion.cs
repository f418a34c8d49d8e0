using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The edition of the code generator the caller runs; it decides which parts are generated.
/// </summary>
public enum ApplicationVersion
{
    Professional,
    ProfessionalPlus,
    Express,
    Free,
    Trial,
    Demo,
    Subscription,
    MVC5,
    basic
}
}
