using System;
using System.Data;
using System.IO;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451.Tests
{
    /// <summary>
    /// A small schema for the tests: Customers, and Orders whose CustomerID refers to it, with
    /// the foreign-key DataTable a schema reader hands in (0 constraint, 1 owner, 2 table and
    /// 3 column of the referencing side, 4 owner, 5 table and 6 column of the referenced side).
    /// </summary>
    public class Schema
    {
        public Table Customers;
        public Table Orders;
        public Tables Selected = new Tables();
        public DataTable ForeignKeys = new DataTable();

        public Schema(Language language = Language.VB, string nameSpace = "Shop")
        {
            Customers = NewTable("Customers", nameSpace, language);
            Customers.Columns.Add(NewColumn(Customers, "CustomerID", SQLType.integer, c => { c.IsPrimaryKey = true; c.IsIdentity = true; c.SampleData = "1"; }));
            Customers.Columns.Add(NewColumn(Customers, "CompanyName", SQLType.nvarchar, c => { c.Length = 40; c.SampleData = "Alfreds"; }));
            Customers.Columns.Add(NewColumn(Customers, "City", SQLType.nvarchar, c => { c.Length = 15; c.IsNullable = true; c.SampleData = "Berlin"; }));

            Orders = NewTable("Orders", nameSpace, language);
            Orders.Columns.Add(NewColumn(Orders, "OrderID", SQLType.integer, c => { c.IsPrimaryKey = true; c.IsIdentity = true; c.SampleData = "10248"; }));
            Orders.Columns.Add(NewColumn(Orders, "CustomerID", SQLType.integer, c =>
            {
                c.IsNullable = true;
                c.IsForeignKey = true;
                c.ForeignKeyTableOwnerOriginal = "dbo";
                c.ForeignKeyTableNameOriginal = "Customers";
                c.ForeignKeyColumnNameOriginal = "CustomerID";
                c.ForeignKeyTable = Customers;
                c.SampleData = "1";
            }));
            Orders.Columns.Add(NewColumn(Orders, "OrderDate", SQLType.datetime, c => { c.IsNullable = true; c.SampleData = "7/4/1996"; }));
            Orders.Columns.Add(NewColumn(Orders, "Freight", SQLType.money, c => { c.IsNullable = true; c.SampleData = "32.38"; }));
            Orders.Columns.Add(NewColumn(Orders, "ShipName", SQLType.nvarchar, c => { c.Length = 40; c.IsNullable = true; c.SampleData = "Vins et alcools"; }));

            Selected.Add(Customers);
            Selected.Add(Orders);

            foreach (string name in new[] { "ConstraintName", "FKOwner", "FKTable", "FKColumn", "PKOwner", "PKTable", "PKColumn" })
                ForeignKeys.Columns.Add(name);

            ForeignKeys.Rows.Add("FK_Orders_Customers", "dbo", "Orders", "CustomerID", "dbo", "Customers", "CustomerID");
        }

        /// <summary>
        /// Adds to Orders one more nullable column that refers to Customers (BillToID, say), with
        /// its foreign-key row.
        /// </summary>
        public void AddCustomerReference(string name)
        {
            Orders.Columns.Add(NewColumn(Orders, name, SQLType.integer, c =>
            {
                c.IsNullable = true;
                c.IsForeignKey = true;
                c.ForeignKeyTableOwnerOriginal = "dbo";
                c.ForeignKeyTableNameOriginal = "Customers";
                c.ForeignKeyColumnNameOriginal = "CustomerID";
                c.ForeignKeyTable = Customers;
            }));
            ForeignKeys.Rows.Add("FK_Orders_" + name, "dbo", "Orders", name, "dbo", "Customers", "CustomerID");
        }

        private static Table NewTable(string name, string nameSpace, Language language)
        {
            return new Table { NameOriginal = name, OwnerOriginal = "dbo", NameSpace = nameSpace, Language = language };
        }

        private static Column NewColumn(Table table, string name, SQLType type, Action<Column> set)
        {
            Column column = new Column { NameOriginal = name, TableNameOriginal = table.NameOriginal, TableOwnerOriginal = table.OwnerOriginal, SQLDataType = type, Language = table.Language };
            set(column);
            return column;
        }

        /// <summary>
        /// A new empty folder whose path ends in a backslash, as the generators expect. Under
        /// MONO_IOMAP=all the backslashes the generators add map to folders.
        /// </summary>
        public static string NewFolder(params string[] subFolders)
        {
            string root = Path.Combine(Path.GetTempPath(), "codegen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);

            foreach (string sub in subFolders)
                Directory.CreateDirectory(Path.Combine(root, sub.Replace('\\', '/')));

            return root + "\\";
        }

        /// <summary>Reads a file the generator wrote, given the path with backslashes.</summary>
        public static string Read(string path)
        {
            return File.ReadAllText(path.Replace('\\', '/'));
        }
    }
}
