using CodeGenAPI451;
namespace CodeGenAPI451
{
/// <summary>
/// The kind of database object the code is generated from. The generators name generation
/// from tables as Tables, Table and TableView, and one job hands the same value from one
/// generator to another (ControllerlBaseVB to BusinessObjectBaseVB; GridView's default Tables
/// read as Table), so the three are one value.
/// </summary>
public enum DatabaseObjectToGenerateFrom
{
    Tables,
    Views,
    StoredProcs,
    TablesOrSPsOrMixed,
    Table = Tables,
    TableView = Tables
}
}
