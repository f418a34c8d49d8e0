using System;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        public static void AppendAddEditRecordMVC(StringBuilder sb, Table table, Tables selectedTables, AppendAddEditRecordType type, AppendAddEditRecordContentType contentType, ApplicationVersion appVersion, ApplicationType appType) { throw new NotImplementedException(); }
        public static void AppendAddEditRecordMVC_VB(StringBuilder sb, Table table, Tables selectedTables, AppendAddEditRecordType type, AppendAddEditRecordContentType contentType, ApplicationVersion appVersion, ApplicationType appType) { throw new NotImplementedException(); }
    }
}
