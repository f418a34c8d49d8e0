using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// The web-control helpers for a column of a page's table. A foreign key whose table is
    /// selected (the column's ForeignKeyTable) and has one primary key is edited in a drop-down
    /// list, so its ID, value and assignments are those of the list; the Column members give the
    /// same fragments, these write them in a language the caller chooses.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// The ID of the column's control. In a read-only view every column but a bit one is
        /// shown in the text box TxtName (see Column.WebControlReadOnly), a foreign key too.
        /// </summary>
        public static string GetWebControlID(Table table, Column column, Tables selectedTables, bool isReadOnly)
        {
            if (isReadOnly && column.SQLDataType != SQLType.bit)
                return "Txt" + column.Name;

            return column.WebControlID;
        }

        /// <summary>Sets the table object's field from the column's control.</summary>
        public static string GetWebControlFieldAssignment(Table table, Column column, Tables selectedTables, Language language)
        {
            return column.GetWebControlFieldAssignment(table.VariableObjName, language);
        }

        /// <summary>Loads the column's control from the table object's field.</summary>
        public static string GetWebControlFieldAssignmentReverse(Table table, Column column, Tables selectedTables, Language language)
        {
            return column.GetWebControlFieldAssignmentReverse(table.VariableObjName, language);
        }

        /// <summary>The expression that reads the column's control.</summary>
        public static string GetWebControllValue(Table table, Column column, Tables selectedTables)
        {
            return column.WebControllValue;
        }
    }
}
