using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kind of database object the code is generated from.
/// </summary>
public enum DatabaseObjectToGenerateFrom
{
    Table,
    Tables,
    TableView,
    Views,
    StoredProcs,
    TablesOrSPsOrMixed
}
}
