/*
 * Unit-tests the static Functions helpers that turn table and column metadata into code fragments.
 * These cover keyword-safe variable names, primary key lists with various separators and
 * conversions, stored procedure names, separator trimming, search field types and theme look-ups.
 * Single-key cases use the Orders table from Schema, while two-key cases use a table built here so
 * the separators and per-type conversions between keys are visible. Expected strings are exact, so
 * any spacing change in a helper fails them.
 */
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class FunctionsTests
    {
        /// <summary>Order Details keyed by an integer OrderID and a uniqueidentifier ProductID.</summary>
        private static Table TwoKeyTable(Language language)
        {
            // The keys are an int and a Guid so each gets a different conversion. Quantity is a
            // non-key smallint and shows up only in the search parameter list.
            Table table = new Table { NameOriginal = "Order Details", OwnerOriginal = "dbo", NameSpace = "Shop", Language = language };
            table.Columns.Add(new Column { NameOriginal = "OrderID", SQLDataType = SQLType.integer, IsPrimaryKey = true, Language = language });
            table.Columns.Add(new Column { NameOriginal = "ProductID", SQLDataType = SQLType.uniqueidentifier, IsPrimaryKey = true, Language = language });
            table.Columns.Add(new Column { NameOriginal = "Quantity", SQLDataType = SQLType.smallint, Language = language });
            return table;
        }

        /// <summary>
        /// C# keywords are case sensitive, so "class" gets the Value suffix but "Class" does not.
        /// VB "date" is a keyword and is suffixed, while "customerID" is left unchanged.
        /// </summary>
        [Theory]
        [InlineData("class", Language.CSharp, "classValue")]
        [InlineData("Class", Language.CSharp, "Class")]
        [InlineData("date", Language.VB, "dateValue")]
        [InlineData("customerID", Language.VB, "customerID")]
        public void KeywordsAreNotUsedAsVariableNames(string name, Language language, string expected)
        {
            Assert.Equal(expected, Functions.GetNoneKeywordVariableName(name, language));
        }

        [Fact]
        public void VBNamesDoNotClashWithTheTableWhateverTheirCase()
        {
            Table region = new Table { NameOriginal = "Region", Language = Language.VB };
            region.Columns.Add(new Column { NameOriginal = "region", SQLDataType = SQLType.nvarchar, IsPrimaryKey = true, Language = Language.VB });

            // VB ignores case, so a column "region" would clash with the class "Region" and gets
            // the Value suffix. "orderID" does not clash with "Orders" and is kept.
            Assert.Equal("regionValue", Functions.GetVariableNameForVB("region", "Region"));
            Assert.Equal("orderID", Functions.GetVariableNameForVB("orderID", "Orders"));
            // "step" is a VB keyword, so it is suffixed even though it does not clash with the
            // table name.
            Assert.Equal("stepValue", Functions.GetValidParameterNameInVB("Orders", "step"));
            // The same clash renaming carries into the typed key list built from the table's
            // columns.
            Assert.Equal("regionValue As String", Functions.GetCommaDelimitedPrimaryKeysAndType(region, Language.VB));
        }

        [Fact]
        public void SingleKeyLists()
        {
            Table orders = new Schema().Orders;

            Assert.Equal("orderID As Integer", Functions.GetCommaDelimitedPrimaryKeysAndType(orders, Language.VB));
            Assert.Equal("int orderID", Functions.GetCommaDelimitedPrimaryKeysAndType(orders, Language.CSharp));
            Assert.Equal("OrderID", Functions.GetCommaDelimitedPrimaryKeys(orders, Language.VB));
            // With both trailing flags set, the C# list yields the underscore-prefixed camel-case
            // name instead of the column name.
            Assert.Equal("_orderID", Functions.GetCommaDelimitedPrimaryKeys(orders, Language.CSharp, true, true));
            Assert.Equal("Convert.ToInt32(orderID)", Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(orders, Language.CSharp, true));
            Assert.Equal("Eval(\"OrderID\")", Functions.GetDelimitedEvalPrimaryKeys(orders, Language.CSharp));
            // The query string key is fully lower-cased ("orderid"), unlike the camel-cased names
            // in the other lists.
            Assert.Equal("orderid=<%# Eval(\"OrderID\") %>", Functions.GetAmpDelimitedEvalPrimaryKeys(orders));
        }

        [Fact]
        public void TwoKeyListsInVB()
        {
            Table table = TwoKeyTable(Language.VB);

            Assert.Equal("orderID As Integer, productID As Guid", Functions.GetCommaDelimitedPrimaryKeysAndType(table, Language.VB));
            // Each key gets its own type's conversion: Convert.ToInt32 for the int key and New
            // Guid for the Guid key.
            Assert.Equal("Convert.ToInt32(orderID), New Guid(productID)", Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(table, Language.VB, true));
            Assert.Equal("Convert.ToInt32(orderIDTableCell.Text), New Guid(productIDTableCell.Text)", Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert(table, Language.VB));
            Assert.Equal("Item.OrderID & \"|\" & Item.ProductID", Functions.GetDelimitedItemPrimaryKeys(table, Language.VB));
            // Only the second pair is prefixed with "&", giving orderID=…&productID=… once the VB
            // expression is evaluated.
            Assert.Equal("\"orderID=\" & orderID & \"&productID=\" & productID", Functions.GetQueryStringDelimitedPrimaryKeys(table, Language.VB, null));
            // Search parameters cover every column, keys included, and each type is nullable.
            Assert.Equal("orderID As Integer?, productID As Guid?, quantity As Short?", Functions.GetCommaDelimitedParamsForSearchMethod(table, Language.VB));
            // With two keys, the insert method gets an empty return type string.
            Assert.Equal("", Functions.GetInsertMethodReturnType(table, Language.VB));
        }

        [Fact]
        public void TwoKeyListsInCSharp()
        {
            Table table = TwoKeyTable(Language.CSharp);

            // Every key becomes a string parameter, whatever its column type.
            Assert.Equal("string orderID, string productID", Functions.GetCommaDelimitedPrimaryKeysAsString(table, Language.CSharp));
            Assert.Equal("orderID, productID", Functions.GetCommaDelimitedPrimaryKeys(table, Language.CSharp, true));
            // Key values are read from hidden fields named Hfld plus the column name, each
            // converted to its key's type.
            Assert.Equal("Convert.ToInt32(HfldOrderID.Value), new Guid(HfldProductID.Value)", Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(table, Language.CSharp, true));
            Assert.Equal("/<%#: Item.OrderID %>/<%#: Item.ProductID %>", Functions.GetForwardSlashDelimitedItemPrimaryKeys(table));
            Assert.Equal("model.OrderID, model.ProductID", Functions.GetCommaDelimitedModelDotPrimaryKeys(table));
        }

        /// <summary>
        /// Index 0 puts the prefix "usp_" before the table name, and index 1 puts the suffix "_sp"
        /// after it. The other one of the two is not used.
        /// </summary>
        [Theory]
        [InlineData(0, "usp_Orders_SelectAll", "usp_Orders_SelectAllByCustomerID")]
        [InlineData(1, "Orders_SelectAll_sp", "Orders_SelectAllByCustomerID_sp")]
        public void StoredProcNamesTakeThePrefixOrTheSuffix(int spPrefixSuffixIndex, string expected, string expectedBy)
        {
            Schema schema = new Schema();
            // Columns[1] must be CustomerID, as the expected SelectAllByCustomerID names require.
            Column customerID = schema.Orders.Columns[1];

            Assert.Equal(expected, Functions.GetStoredProcName(schema.Orders, StoredProcName.SelectAll, spPrefixSuffixIndex, "usp_", "_sp"));
            Assert.Equal(expectedBy, Functions.GetStoredProcNameBy(schema.Orders, customerID, spPrefixSuffixIndex, "usp_", "_sp", StoredProcName.SelectAllBy));
        }

        [Fact]
        public void ListHelpersDropTheLastSeparator()
        {
            Assert.Equal("FreightTotal, TaxTotal", Functions.RemoveLastComma("FreightTotal, TaxTotal, "));
            // Only the final comma and the trailing line break are removed, and earlier commas
            // stay. Inside the string literal, the space after the comma remains, giving "[A] ".
            Assert.Equal("{\"A\", \"A\"}, _\r\n{\"B\", \"B\"} _", Functions.RemoveTheVeryLastComma("{\"A\", \"A\"}, _\r\n{\"B\", \"B\"}, _\r\n"));
            Assert.Equal("sb.Append(\"[A] \")", Functions.RemoveTheVeryLastComma("sb.Append(\"[A], \")\r\n"));
            // Only the last " AND " is removed, and unlike RemoveTheVeryLastComma, the trailing
            // line break is kept.
            Assert.Equal("sb.Append(\"(a) AND \")\r\nsb.Append(\"(b)\")\r\n", Functions.RemoveLastAnd("sb.Append(\"(a) AND \")\r\nsb.Append(\"(b) AND \")\r\n"));
        }

        /// <summary>
        /// Integer maps to Numeric while money maps to Decimal. Uniqueidentifier is expected to
        /// fall back to Default.
        /// </summary>
        [Theory]
        [InlineData(SQLType.integer, "Numeric")]
        [InlineData(SQLType.money, "Decimal")]
        [InlineData(SQLType.nvarchar, "String")]
        [InlineData(SQLType.datetime, "Date")]
        [InlineData(SQLType.bit, "Boolean")]
        [InlineData(SQLType.uniqueidentifier, "Default")]
        public void FieldTypeNamesHowAColumnIsSearched(SQLType type, string expected)
        {
            Assert.Equal(expected, Functions.GetFieldType(new Column { NameOriginal = "A", SQLDataType = type }));
        }

        [Fact]
        public void ThemeLookUps()
        {
            // Each look-up is a fixed mapping from a style or theme to exact text. The theme name
            // string "ui-lightness" is parsed to its enum value.
            Assert.Equal("background-color:#507CD1;", Functions.GetGridViewHeaderColorByTheme(GridViewStyle.Classic));
            Assert.Equal("right", Functions.GetPagerAlignmentByTheme(GridViewStyle.Slate));
            Assert.Equal(JQueryUITheme.UILightness, Functions.GetJQueryUITheme("ui-lightness"));
            Assert.Equal("#5C9CCC", Functions.GetHeaderFooterTableBgColorByJQueryUITheme(JQueryUITheme.Redmond));
            Assert.Equal("#FFFFFF", Functions.GetHeaderFooterFontColorByJQueryUITheme(JQueryUITheme.Redmond));
        }
    }
}
