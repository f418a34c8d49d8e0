using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The jQuery UI themes a generated MVC view can use.
/// </summary>
public enum JQueryUITheme
{
    Base,
    BlackTie,
    Blitzer,
    Cupertino,
    DarkHive,
    DotLuv,
    Eggplant,
    ExciteBike,
    Flick,
    HotSneaks,
    Humanity,
    LeFrog,
    MintChoc,
    Overcast,
    PepperGrinder,
    Redmond,
    Smoothness,
    SouthStreet,
    Start,
    Sunny,
    SwankyPurse,
    Trontastic,
    UIDarkness,
    UILightness,
    Vader
}
}
