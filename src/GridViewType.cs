using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kinds of web forms GridView pages that are generated.
/// </summary>
public enum GridViewType
{
    ReadOnly,
    Create_Read_Update_Delete_Single_Table,
    AddEdit,
    Inline,
    Search,
    Totals,
    FilterBy,
    MoreInfo,
    MoreInfoOnly,
    WebAPI
}
}
