/*
 * Three framework choices; DotNetFramework4 comes first, so it holds the default zero.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{
public enum TargetFramework
{
    DotNetFramework4,
    DotNetFramework35,
    DotNetFramework20
}
}
