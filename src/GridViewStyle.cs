using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The colour themes of a generated web forms GridView.
/// </summary>
public enum GridViewStyle
{
    Classic,
    Simple,
    Professional,
    Autumn,
    Oceanica,
    BrownSugar,
    Slate,
    SandAndSky,
    RainyDay,
    SnowPine,
    LilacsInMist,
    BlackAndBlue,
    CloverField,
    AppleOrchard,
    Mocha,
    Colorful
}
}
