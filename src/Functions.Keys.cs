using System;
using System.Collections.Generic;
using System.Linq;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// Key and parameter lists. A key's variable or parameter is its camel name; in VB, where
    /// names are case-insensitive, a method parameter is GetValidParameterNameInVB of it and a
    /// page's local variable GetVariableNameForVB of it, so the lists match the declarations the
    /// generators write. Several keys are joined with ", ", or "|" where one string carries them.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// The keys as a query string of the row being bound, for example
        /// orderid=&lt;%# Eval("OrderID") %&gt;&amp;productid=...; the pages read Request(name.ToLower()).
        /// </summary>
        public static string GetAmpDelimitedEvalPrimaryKeys(Table table)
        {
            return Join(table, "&", c => c.Name.ToLower() + "=<%# Eval(\"" + c.Name + "\") %>");
        }

        /// <summary>As GetAmpDelimitedEvalPrimaryKeys with the strongly typed Item of model binding.</summary>
        public static string GetAmpDelimitedItemPrimaryKeys(Table table)
        {
            return Join(table, "&", c => c.Name.ToLower() + "=<%#: Item." + c.Name + " %>");
        }

        /// <summary>The keys as friendly URL segments, each after a slash: /&lt;%# Eval("OrderID") %&gt;.</summary>
        public static string GetForwardSlashDelimitedEvalPrimaryKeys(Table table)
        {
            return Join(table, "", c => "/<%# Eval(\"" + c.Name + "\") %>");
        }

        /// <summary>As GetForwardSlashDelimitedEvalPrimaryKeys with Item: /&lt;%#: Item.OrderID %&gt;.</summary>
        public static string GetForwardSlashDelimitedItemPrimaryKeys(Table table)
        {
            return Join(table, "", c => "/<%#: Item." + c.Name + " %>");
        }

        /// <summary>
        /// A data-binding expression joining the row's keys with "|", as AlternateText carries
        /// them: Eval("OrderID") + "|" + Eval("ProductID") (&amp; in VB).
        /// </summary>
        public static string GetDelimitedEvalPrimaryKeys(Table table, Language language)
        {
            return Join(table, language == Language.VB ? " & \"|\" & " : " + \"|\" + ", c => "Eval(\"" + c.Name + "\")");
        }

        /// <summary>As GetDelimitedEvalPrimaryKeys with Item: Item.OrderID + "|" + Item.ProductID.</summary>
        public static string GetDelimitedItemPrimaryKeys(Table table, Language language)
        {
            return Join(table, language == Language.VB ? " & \"|\" & " : " + \"|\" + ", c => "Item." + c.Name);
        }

        /// <summary>The parameter names of every column, as a JavaScript function takes them.</summary>
        public static string GetCommaDelimitedAllColumnParameters(Table table, Language language)
        {
            return string.Join(", ", table.Columns.Select(c => ParameterName(table, c, language)));
        }

        /// <summary>
        /// The parameters of an insert or update method: every column but a computed one, with its
        /// framework type, "name As Int32" for "vb" and "Int32 name" otherwise.
        /// </summary>
        public static string GetCommaDelimitedInsertOrUdateMethodParamsWithSystemType(Table table, string language)
        {
            Language lang = language.ToLower() == "vb" ? Language.VB : Language.CSharp;
            IEnumerable<Column> columns = table.Columns.Where(c => !c.IsComputed);

            return string.Join(", ", columns.Select(c => Declare(ParameterName(table, c, lang), c.SystemTypeNative, lang)));
        }

        /// <summary>The keys read from the posted model: model.OrderID, model.ProductID.</summary>
        public static string GetCommaDelimitedModelDotPrimaryKeys(Table table)
        {
            return Join(table, ", ", c => "model." + c.Name);
        }

        /// <summary>
        /// The search values passed on, one camel-named variable per searchable column (all but
        /// binary and spatial ones), in the order of GetCommaDelimitedParamsForSearchMethod.
        /// </summary>
        public static string GetCommaDelimitedParamsForPassingToSearchMethod(Table table)
        {
            return string.Join(", ", SearchColumns(table).Select(c => c.NameCamelStyle));
        }

        /// <summary>
        /// The parameters of a search method, one per searchable column. Each may be left out of
        /// the search, so a value type is nullable: "orderDate As Date?" or "DateTime? orderDate".
        /// </summary>
        public static string GetCommaDelimitedParamsForSearchMethod(Table table, Language language)
        {
            return string.Join(", ", SearchColumns(table).Select(c =>
            {
                string type = Column.GetSystemType(c.SQLDataType, language);
                bool isReferenceType = c.IsStringField || type == "object" || type == "System.Xml.Linq.XElement";

                return Declare(c.NameCamelStyle, isReferenceType ? type : type + "?", language);
            }));
        }

        /// <summary>
        /// The key parameter names (customerID), with their framework type when
        /// isWithSystemType is true.
        /// </summary>
        public static string GetCommaDelimitedPrimaryKeyParameters(Table table, Language language, bool isWithSystemType)
        {
            if (isWithSystemType)
                return GetCommaDelimitedPrimaryKeyParametersWithSystemType(table, language);

            return Join(table, ", ", c => ParameterName(table, c, language));
        }

        /// <summary>The key parameters with their framework type: "orderID As Int32" or "Int32 orderID".</summary>
        public static string GetCommaDelimitedPrimaryKeyParametersWithSystemType(Table table, Language language)
        {
            return Join(table, ", ", c => Declare(ParameterName(table, c, language), c.SystemTypeNative, language));
        }

        /// <summary>
        /// The keys read from the TableCell locals of a deleting grid row (customerID in C#,
        /// customerIDTableCell in VB), each converted to its type.
        /// </summary>
        public static string GetCommaDelimitedPrimaryKeyTableCellWithConvert(Table table, Language language)
        {
            string suffix = language == Language.VB ? "TableCell" : "";
            return Join(table, ", ", c => ConvertFromString(c, c.NameCamelStyle + suffix + ".Text", language));
        }

        /// <summary>
        /// The key variables converted from string to their types, as SelectByPrimaryKey takes
        /// them: Convert.ToInt32(customerID). With isCamelCase the variables are the camel locals
        /// (GetVariableNameForVB in VB), else the Pascal properties.
        /// </summary>
        public static string GetCommaDelimitedPrimaryKeyVariablesWithConvert(Table table, Language language, bool isCamelCase = false)
        {
            return Join(table, ", ", c => ConvertFromString(c, isCamelCase ? VariableName(table, c, language) : c.Name, language));
        }

        /// <summary>The keys read from the page's controls (GetWebControllValue), converted to their types.</summary>
        public static string GetCommaDelimitedPrimaryKeyWebControlsWithConvert(Table table, Tables selectedTables, Language language)
        {
            return Join(table, ", ", c => ConvertFromString(c, GetWebControllValue(table, c, selectedTables), language));
        }

        /// <summary>
        /// The keys read from the page, converted to their types: from the hidden fields HfldName
        /// that the grid page's script fills when isFromHiddenField is true (the key boxes are
        /// disabled while editing, so they are not posted back), else from the key controls.
        /// </summary>
        public static string GetCommaDelimitedPrimaryKeyWebControlsWithConvert(Table table, Language language, bool isFromHiddenField)
        {
            return Join(table, ", ", c => ConvertFromString(c, isFromHiddenField ? "Hfld" + c.Name + ".Value" : c.WebControllValue, language));
        }

        /// <summary>
        /// The keys as arguments. By default the Pascal properties (CustomerID); isCamelCase gives
        /// the method's parameters (customerID), isPrivateField the fields _customerID, and
        /// isToString adds .ToString() to each.
        /// </summary>
        public static string GetCommaDelimitedPrimaryKeys(Table table, Language language, bool isCamelCase = false, bool isPrivateField = false, bool isToString = false)
        {
            return Join(table, ", ", c =>
            {
                string name = c.Name;

                if (isPrivateField)
                    name = "_" + c.NameCamelStyle;
                else if (isCamelCase)
                    name = ParameterName(table, c, language);

                return isToString ? name + ".ToString()" : name;
            });
        }

        /// <summary>The key parameters of a method with their types: "customerID As Integer" or "int customerID".</summary>
        public static string GetCommaDelimitedPrimaryKeysAndType(Table table, Language language)
        {
            return Join(table, ", ", c => Declare(ParameterName(table, c, language), Column.GetSystemType(c.SQLDataType, language), language));
        }

        /// <summary>
        /// The key parameters as strings, as a page method receives them before it converts them
        /// with GetCommaDelimitedPrimaryKeyVariablesWithConvert(table, language, true).
        /// </summary>
        public static string GetCommaDelimitedPrimaryKeysAsString(Table table, Language language)
        {
            return Join(table, ", ", c => Declare(VariableName(table, c, language), language == Language.VB ? "String" : "string", language));
        }

        /// <summary>
        /// A string expression of the keys as a query string for a Web API call:
        /// "orderID=" &amp; orderID &amp; "&amp;productID=" &amp; productID (+ in C#). The values are
        /// the method's key parameters, or the properties of objectName when one is given.
        /// </summary>
        public static string GetQueryStringDelimitedPrimaryKeys(Table table, Language language, string objectName)
        {
            string concat = language == Language.VB ? " & " : " + ";
            int index = 0;

            return Join(table, concat, c =>
            {
                string name = ParameterName(table, c, language);
                string value = string.IsNullOrEmpty(objectName) ? name : objectName + "." + c.Name;

                return "\"" + (index++ > 0 ? "&" : "") + name + "=\"" + concat + value;
            });
        }

        /// <summary>
        /// The foreign key property as the referenced table's SelectByPrimaryKey takes it: the
        /// property itself, or Convert.ToX of it where the referenced key has another type.
        /// </summary>
        public static string GetForeignKeyVariableWithConvert(Table foreignKeyTable, Column column)
        {
            Column referenced = foreignKeyTable.Columns.Find(c => c.NameOriginal == column.ForeignKeyColumnNameOriginal)
                                ?? foreignKeyTable.PrimaryKeyColumns.FirstOrDefault();

            if (referenced == null || referenced.SystemTypeNative == column.SystemTypeNative)
                return column.Name;

            return "Convert.To" + referenced.SystemTypeNative + "(" + column.Name + ")";
        }

        private static string Join(Table table, string separator, Func<Column, string> select)
        {
            return string.Join(separator, table.PrimaryKeyColumns.Select(select));
        }

        /// <summary>The columns a search can filter on: all but binary and spatial ones.</summary>
        private static IEnumerable<Column> SearchColumns(Table table)
        {
            return table.Columns.Where(c => !c.IsBinaryOrSpatialDataType);
        }

        /// <summary>"name As Type" in VB, "Type name" in C#.</summary>
        private static string Declare(string name, string type, Language language)
        {
            return language == Language.VB ? name + " As " + type : type + " " + name;
        }

        /// <summary>A method parameter: the camel name, in VB made valid by GetValidParameterNameInVB.</summary>
        private static string ParameterName(Table table, Column column, Language language)
        {
            return language == Language.VB ? GetValidParameterNameInVB(table.Name, column.NameCamelStyle) : column.NameCamelStyle;
        }

        /// <summary>A page's local variable: the camel name, in VB made distinct from the table by GetVariableNameForVB.</summary>
        private static string VariableName(Table table, Column column, Language language)
        {
            return language == Language.VB ? GetVariableNameForVB(column.NameCamelStyle, table.Name) : column.NameCamelStyle;
        }

        /// <summary>Converts a string expression to the column's type: as is, New Guid(...) or Convert.ToX(...).</summary>
        private static string ConvertFromString(Column column, string expression, Language language)
        {
            if (column.IsStringField)
                return expression;

            if (column.SQLDataType == SQLType.uniqueidentifier)
                return (language == Language.VB ? "New Guid(" : "new Guid(") + expression + ")";

            return "Convert.To" + column.SystemTypeNative + "(" + expression + ")";
        }
    }
}
