using System;
using System.Data;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        public static void WriteRelatedTableStringBuilder(Table table, StringBuilder sb, RelatedTablePart part, Tables selectedTables, DataTable referencedTables, TargetFramework targetFramework, Language language) { throw new NotImplementedException(); }
    }
}
