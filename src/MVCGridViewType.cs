using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kinds of MVC grid views that are generated.
/// </summary>
public enum MVCGridViewType
{
    None,
    CRUD,
    ReadOnly,
    Redirect,
    Search,
    Totals,
    GroupedBy,
    GroupedByWithTotals,
    Inline,
    Foreach,
    ScrollLoad,
    MasterDetailGrid,
    MasterDetailSubGrid,
    ToolTip
}
}
