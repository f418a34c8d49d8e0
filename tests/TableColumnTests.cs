/*
 * Checks the names, types, keys and code fragments that Column and Table derive from database
 * names and SQL types. Names are split into Pascal, camel and spaced forms, types follow the
 * language and nullability, and a foreign key to a selected table becomes a drop-down. Numeric
 * columns get masks and validating types. Columns come either from Schema or from NewColumn, which
 * fills only what a single column needs.
 */
using System;
using System.ComponentModel;
using CodeGenAPI451.Enum;
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class TableColumnTests
    {
        /// <summary>
        /// Builds a column of an Orders table with no owner, defaulting to a non-nullable C#
        /// column.
        /// </summary>
        private static Column NewColumn(string name, SQLType type, Language language = Language.CSharp, bool isNullable = false)
        {
            return new Column { NameOriginal = name, TableNameOriginal = "Orders", SQLDataType = type, Language = language, IsNullable = isNullable };
        }

        [Fact]
        public void NamesComeFromTheDatabaseNames()
        {
            // Spaces and underscores both split words, so order date_shipped gives
            // OrderDateShipped, orderDateShipped and Order Date Shipped.
            Column column = NewColumn("order date_shipped", SQLType.datetime);

            Assert.Equal("OrderDateShipped", column.Name);
            Assert.Equal("orderDateShipped", column.NameCamelStyle);
            Assert.Equal("Order Date Shipped", column.NameWithSpaces);
            // The spaced form also splits before a capital run, so CustomerID reads Customer ID;
            // the object variable is obj followed by the table name.
            Assert.Equal("Customer ID", new Schema().Orders.Columns[1].NameWithSpaces);
            Assert.Equal("objOrders", new Schema().Orders.VariableObjName);
        }

        [Fact]
        public void TypesFollowTheLanguageAndNullability()
        {
            Assert.Equal("DateTime", NewColumn("A", SQLType.datetime).SystemType);
            // VB names the same SQL types Date and Integer, while SystemTypeNative keeps the
            // framework name Int32.
            Assert.Equal("Date", NewColumn("A", SQLType.datetime, Language.VB).SystemType);
            Assert.Equal("Integer", NewColumn("A", SQLType.integer, Language.VB).SystemType);
            Assert.Equal("Int32", NewColumn("A", SQLType.integer, Language.VB).SystemTypeNative);

            // Only a nullable value type gets the ? suffix; a nullable nvarchar and a non-nullable
            // integer both get an empty string.
            Assert.Equal("?", NewColumn("A", SQLType.integer, isNullable: true).NullableChar);
            Assert.Equal("", NewColumn("A", SQLType.nvarchar, isNullable: true).NullableChar);
            Assert.Equal("", NewColumn("A", SQLType.integer).NullableChar);
        }

        [Fact]
        public void KeysAndDataTextFieldComeFromTheColumns()
        {
            Schema schema = new Schema();

            Assert.Equal(1, schema.Orders.PrimaryKeyCount);
            Assert.Equal(1, schema.Orders.ForeignKeyCount);
            Assert.Equal("OrderID", schema.Orders.FirstPrimaryKeyName);
            Assert.Equal("CompanyName", schema.Customers.DataTextField);
            // Both tables have one primary key and the referenced Customers table is set, so this
            // holds.
            Assert.True(schema.Orders.Columns[1].IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK);

            // the referenced table not selected
            schema.Orders.Columns[1].ForeignKeyTable = null;
            // IsForeignKey itself stays true; only the link to the table object is cleared.
            Assert.False(schema.Orders.Columns[1].IsForeignKeyAndFKTableIsSelected);

            // a table without a primary key falls back on its first column
            schema.Orders.Columns[0].IsPrimaryKey = false;
            Assert.Equal("OrderID", schema.Orders.FirstPrimaryKeyName);
            // FirstPrimaryKeyName still gives OrderID, but DataKeyNames becomes empty.
            Assert.Equal("", schema.Orders.DataKeyNames);
        }

        [Fact]
        public void ForeignKeyToASelectedTableIsEditedInADropDownList()
        {
            Schema schema = new Schema(Language.CSharp);
            Column fk = schema.Orders.Columns[1];

            Assert.Equal("DdlCustomerID", fk.WebControlID);
            Assert.Equal(WinControlType.ComboBox, fk.WinControlType);
            // For the integer CustomerID the selected value goes through Convert.ToInt32; the VB
            // reverse form has no semicolon.
            Assert.Equal("objOrders.CustomerID = Convert.ToInt32(DdlCustomerID.SelectedValue);",
                         Functions.GetWebControlFieldAssignment(schema.Orders, fk, schema.Selected, Language.CSharp));
            Assert.Equal("DdlCustomerID.SelectedValue = objOrders.CustomerID.ToString()",
                         Functions.GetWebControlFieldAssignmentReverse(schema.Orders, fk, schema.Selected, Language.VB));
            Assert.Equal("DdlCustomerID.SelectedValue", Functions.GetWebControllValue(schema.Orders, fk, schema.Selected));

            // shown read-only in a text box, as WebControlReadOnly declares it
            Assert.Equal("TxtCustomerID", Functions.GetWebControlID(schema.Orders, fk, schema.Selected, true));
            Assert.Contains("ID=\"TxtCustomerID\" ReadOnly=\"true\"", fk.WebControlReadOnly);

            // the referenced table not selected: a plain text box
            fk.ForeignKeyTable = null;
            // Without the referenced table, the ID falls back to the Txt prefix and the value is
            // read from Text.
            Assert.Equal("TxtCustomerID", Functions.GetWebControlID(schema.Orders, fk, schema.Selected, false));
            Assert.Equal("objOrders.CustomerID = Convert.ToInt32(TxtCustomerID.Text);",
                         Functions.GetWebControlFieldAssignment(schema.Orders, fk, schema.Selected, Language.CSharp));
        }

        [Fact]
        public void FragmentsAreWrittenInTheColumnsLanguage()
        {
            Column freight = new Schema(Language.CSharp).Orders.Columns[3];
            Column freightVB = new Schema(Language.VB).Orders.Columns[3];

            Assert.Equal("objOrders.Freight = Convert.ToDecimal(TxtFreight.Text);", freight.WebControlFieldAssignment);
            Assert.Equal("TxtFreight.Text = objOrders.Freight.ToString();", freight.WebControlFieldAssignmentReverse);
            Assert.Equal("LblFreight.Text = objOrders.Freight.ToString()", freightVB.WebControlFieldAssignmentLabelReverse);
            // Clearing a text box in VB sets String.Empty, with no trailing semicolon.
            Assert.Equal("TxtFreight.Text = String.Empty", freightVB.WebControlFieldAssignmentReverseClearValues);
            // A cleared variable is declared nullable and set to null: in C# with decimal?, in VB
            // with Nullable(Of Decimal) and Nothing.
            Assert.Equal("decimal? freight = null;", freight.VariableFieldAssignmentClearValues);
            Assert.Equal("Dim freight As Nullable(Of Decimal) = Nothing", freightVB.VariableFieldAssignmentClearValues);
            Assert.Equal("objOrders.Freight = Convert.ToDecimal(mtbFreightString)", freightVB.WinMaskedTextBoxControlFieldAssignment);

            // a string is assigned as it is; in VB a variable named like its table gets a 1
            Assert.Equal("TxtShipName.Text = objOrders.ShipName;", new Schema(Language.CSharp).Orders.Columns[4].WebControlFieldAssignmentReverse);
            Assert.Equal("orders1 = TxtOrders.Text", NewColumn("Orders", SQLType.nvarchar, Language.VB).VariableFieldAssignment);
        }

        [Fact]
        public void ControlsFollowTheSqlType()
        {
            Column bit = NewColumn("IsShipped", SQLType.bit, isNullable: true);
            Column date = NewColumn("OrderDate", SQLType.datetime);
            Column count = NewColumn("Quantity", SQLType.smallint);

            // A nullable bit is read through .Value into the checkbox and written straight back
            // from Checked.
            Assert.Equal("ChkIsShipped.Checked = objOrders.IsShipped.Value;", bit.WebControlFieldAssignmentReverse);
            Assert.Equal("objOrders.IsShipped = ChkIsShipped.Checked;", bit.WebControlFieldAssignment);
            // The search control for a bit is a drop-down, while a date searches with the same
            // control it is edited in.
            Assert.Equal("DdlIsShipped", bit.SearchControlID);
            Assert.Contains("<asp:CheckBoxField DataField=\"IsShipped\"", bit.GridViewColumnField);

            Assert.Equal(WinControlType.DateTimePicker, date.WinControlType);
            Assert.Equal(date.WebControlID, date.SearchControlID);
            Assert.DoesNotContain("SortExpression", date.GridViewColumnFieldNoSortNoHyperLink);

            Assert.Equal(WinControlType.MaskedTextBoxNumeric, count.WinControlType);
            // A smallint gets a mask of six # digits, validates as System.Int16 and is aligned
            // right in the grid.
            Assert.Equal("######", count.WinMaskedTextBoxControlMask);
            Assert.Equal("typeof(System.Int16)", count.WinMaskedTextBoxControlValidatingType);
            Assert.Equal("ItemStyle-HorizontalAlign=\"Right\"", count.GridViewItemStyleHorizontalAlign);
        }

        [Theory]
        [InlineData(SQLType.integer, "-1234")]
        [InlineData(SQLType.money, "1,234.50")]
        public void MaskedTextBoxTakesTheTextItIsLoadedWithAndGivesBackANumber(SQLType type, string loaded)
        {
            // The mask a nullable column gets is loaded into a MaskedTextProvider, the framework
            // class behind a masked text box.
            MaskedTextProvider box = new MaskedTextProvider(NewColumn("Amount", type, isNullable: true).WinMaskedTextBoxControlMask);

            // Set must accept the loaded text: a minus sign for an integer, and a thousands
            // separator with decimals for money.
            Assert.True(box.Set(loaded));
            // ToString(false, true) leaves out prompts but keeps literals; after commas and spaces
            // are removed, the same number must remain, -1234 or 1234.50.
            Assert.Equal(Convert.ToDecimal(loaded), Convert.ToDecimal(box.ToString(false, true).Trim().Replace(",", "").Replace(" ", "")));
        }
    }
}
