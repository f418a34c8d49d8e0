using System;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        public static void AppendAddEditRecord(StringBuilder sb, Language language, Table table, Tables selectedTables, AppendAddEditRecordType type, bool isUseJQueryValidation, bool isOrganizeGeneratedWebForms, OrganizeWebForm organizeWebForm, ApplicationVersion appVersion, bool isUnboundWebForm, ApplicationType appType, bool isUseFriendlyUrls) { throw new NotImplementedException(); }
    }
}
