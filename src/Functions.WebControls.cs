using System;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        public static string GetWebControlID(Table table, Column column, Tables selectedTables, bool a) { throw new NotImplementedException(); }
        public static string GetWebControlFieldAssignment(Table table, Column column, Tables selectedTables, Language language) { throw new NotImplementedException(); }
        public static string GetWebControlFieldAssignmentReverse(Table table, Column column, Tables selectedTables, Language language) { throw new NotImplementedException(); }
        public static string GetWebControllValue(Table table, Column column, Tables selectedTables) { throw new NotImplementedException(); }
    }
}
