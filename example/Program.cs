/*
 * Describes the two tables once as Table and Column objects and shares them with every generator.
 * The foreign key is given twice, in the column's own properties and as a row of the foreignKeys
 * table; only the generators that take foreignKeys get the row. The folders are made before any
 * generator runs. The listing at the end shows each file below root, with paths relative to root.
 */
using System;
using System.Data;
using System.IO;
using CodeGenAPI451;
using CodeGenAPI451.Enum;

namespace Example
{
    /// <summary>
    /// Builds a two-table schema in code (Customers, and Orders whose CustomerID refers to it),
    /// makes the folders the generators write into, runs a Web Forms page, the VB middle tier,
    /// an MVC view and controller and a WinForms form, and prints the files written.
    /// Run with MONO_IOMAP=all under Mono: the generators join paths with backslashes.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Returns 2 when the argument count is wrong, else 0 after the listing.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example OUTPUT_FOLDER");
                return 2;
            }

            string root = Path.GetFullPath(args[0]);
            // The generators get this prefix with its trailing backslash, while the folders below
            // are made from root.
            string path = root + "\\";

            Table customers = NewTable("Customers");
            // NewColumn also sets IsIdentity for a key, so IsPrimaryKeyUnique is true and a
            // WinForms form edits this key in a plain TextBox.
            customers.Columns.Add(NewColumn(customers, "CustomerID", SQLType.integer, isPrimaryKey: true));
            customers.Columns.Add(NewColumn(customers, "CompanyName", SQLType.nvarchar, length: 40));
            customers.Columns.Add(NewColumn(customers, "City", SQLType.nvarchar, length: 15, isNullable: true));

            Table orders = NewTable("Orders");
            orders.Columns.Add(NewColumn(orders, "OrderID", SQLType.integer, isPrimaryKey: true));
            Column customerID = NewColumn(orders, "CustomerID", SQLType.integer, isNullable: true);
            customerID.IsForeignKey = true;
            customerID.ForeignKeyTableOwnerOriginal = "dbo";
            customerID.ForeignKeyTableNameOriginal = "Customers";
            customerID.ForeignKeyColumnNameOriginal = "CustomerID";
            // With the referenced table set, and Customers having one primary key, the column is
            // edited in DdlCustomerID (a ComboBox in WinForms) rather than TxtCustomerID.
            customerID.ForeignKeyTable = customers;
            orders.Columns.Add(customerID);
            orders.Columns.Add(NewColumn(orders, "OrderDate", SQLType.datetime, isNullable: true));
            // A money column gets a MaskedTextBoxWithDecimal with 18 'C' mask characters, and
            // grids show it with {0:c}.
            orders.Columns.Add(NewColumn(orders, "Freight", SQLType.money, isNullable: true));

            // Holds Customers, the table that ForeignKeyTable points at.
            Tables selectedTables = new Tables { customers, orders };

            // One row a foreign key: 0 constraint, 1 owner, 2 table and 3 column of the
            // referencing side, 4 owner, 5 table and 6 column of the referenced side.
            DataTable foreignKeys = new DataTable();
            foreach (string name in new[] { "ConstraintName", "FKOwner", "FKTable", "FKColumn", "PKOwner", "PKTable", "PKColumn" })
                foreignKeys.Columns.Add(name);
            // The values follow the seven column names above, in the same order.
            foreignKeys.Rows.Add("FK_Orders_Customers", "dbo", "Orders", "CustomerID", "dbo", "Customers", "CustomerID");

            foreach (string folder in new[] { "WebForms", MyConstants.DirectoryBusinessObjectBase, MyConstants.DirectoryDataLayerBase,
                                              MyConstants.DirectoryView + "Orders", MyConstants.DirectoryControllerBase, MyConstants.DirectoryWinFormAdd })
                Directory.CreateDirectory(Path.Combine(root, folder.Replace('\\', '/')));

            ViewNames viewNames = new ViewNames { ListCrud = "ListCrud", AddRecord = "Add", UpdateRecord = "Update", RecordDetails = "Details" };
            IsCheckedView isCheckedView = new IsCheckedView { ListCrud = true, AddRecord = true, UpdateRecord = true, RecordDetails = true };

            // Only this generator is given the WebForms subfolder; the rest get the bare prefix.
            new GridView(GridViewType.AddEdit, GridViewStyle.Classic, orders, selectedTables, foreignKeys, ".vb", "Shop", Language.VB, "vb",
                         path + "WebForms", false, new OrganizeWebForm(), ApplicationVersion.Professional);

            new BusinessObjectBaseVB(orders, selectedTables, foreignKeys, "Shop", path, TargetFramework.DotNetFramework4,
                                     DatabaseObjectToGenerateFrom.Tables, false, ApplicationVersion.Professional);
            new DataLayerBaseVB(orders, selectedTables, foreignKeys, "Shop", path, TargetFramework.DotNetFramework4, false, 0, "", "",
                                DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.Professional);

            // The list view's name is also the view the MVC grid starts from.
            new MVCGridViewVB(MVCGridViewType.CRUD, orders, selectedTables, path, "Shop", viewNames, viewNames.ListCrud, "redmond");
            new ControllerlBaseVB(orders, selectedTables, "Shop", path, "Shop", false, true, isCheckedView, viewNames,
                                  DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.Professional);

            new AddOrEditWinForm(orders, selectedTables, path, "Add", "Shop", AddOrUpdateType.Add);

            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                Console.WriteLine(file.Substring(root.Length + 1));

            return 0;
        }

        private static Table NewTable(string name)
        {
            return new Table { NameOriginal = name, OwnerOriginal = "dbo", NameSpace = "Shop", Language = Language.VB };
        }

        private static Column NewColumn(Table table, string name, SQLType type, bool isPrimaryKey = false, int length = 0, bool isNullable = false)
        {
            // Length stays 0 unless a caller passes one, and Language comes from the table, so
            // every fragment is written in VB.
            return new Column
            {
                NameOriginal = name, TableNameOriginal = table.NameOriginal, TableOwnerOriginal = table.OwnerOriginal,
                SQLDataType = type, Length = length, IsNullable = isNullable, Language = table.Language,
                IsPrimaryKey = isPrimaryKey, IsIdentity = isPrimaryKey
            };
        }
    }
}
