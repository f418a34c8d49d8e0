using System;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        public static string GetAmpDelimitedEvalPrimaryKeys(Table table) { throw new NotImplementedException(); }
        public static string GetAmpDelimitedItemPrimaryKeys(Table table) { throw new NotImplementedException(); }
        public static string GetForwardSlashDelimitedEvalPrimaryKeys(Table table) { throw new NotImplementedException(); }
        public static string GetForwardSlashDelimitedItemPrimaryKeys(Table table) { throw new NotImplementedException(); }
        public static string GetDelimitedEvalPrimaryKeys(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetDelimitedItemPrimaryKeys(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedAllColumnParameters(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedInsertOrUdateMethodParamsWithSystemType(Table table, string language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedModelDotPrimaryKeys(Table table) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedParamsForPassingToSearchMethod(Table table) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedParamsForSearchMethod(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeyParameters(Table table, Language language, bool a) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeyParametersWithSystemType(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeyTableCellWithConvert(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeyVariablesWithConvert(Table table, Language language, bool a = false) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeyWebControlsWithConvert(Table table, Tables selectedTables, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeyWebControlsWithConvert(Table table, Language language, bool a) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeys(Table table, Language language, bool a = false, bool b = false, bool c = false) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeysAndType(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetCommaDelimitedPrimaryKeysAsString(Table table, Language language) { throw new NotImplementedException(); }
        public static string GetQueryStringDelimitedPrimaryKeys(Table table, Language language, string a) { throw new NotImplementedException(); }
        public static string GetForeignKeyVariableWithConvert(Table foreignKeyTable, Column column) { throw new NotImplementedException(); }
    }
}
