using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// The controls that edit or show a column and the code fragments that move its value between
    /// a control, a variable and the business object. A bit column is edited in a check box
    /// (Chk), a foreign key to a selected table with one primary key in a drop-down list (Ddl, a
    /// combo box in WinForms) and any other column in a text box (Txt). Code fragments are
    /// written in the column's Language.
    /// </summary>
    public partial class Column
    {
        #region Controls

        /// <summary>The ID of the control that edits the column, for example TxtOrderDate.</summary>
        public string WebControlID
        {
            get
            {
                if (SQLDataType == SQLType.bit)
                    return "Chk" + Name;

                if (IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    return "Ddl" + Name;

                return "Txt" + Name;
            }
        }

        /// <summary>
        /// The ID of the control that searches on the column: a drop-down list of true/false for a
        /// bit column, else a text box. A date's search box is the same control as its edit box.
        /// </summary>
        public string SearchControlID
        {
            get { return (SQLDataType == SQLType.bit ? "Ddl" : "Txt") + Name; }
        }

        /// <summary>The expression that reads the edit control: Checked, SelectedValue or Text.</summary>
        public string WebControllValue
        {
            get
            {
                if (SQLDataType == SQLType.bit)
                    return WebControlID + ".Checked";

                if (IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    return WebControlID + ".SelectedValue";

                return WebControlID + ".Text";
            }
        }

        /// <summary>The web control markup that edits the column.</summary>
        public string WebControl
        {
            get
            {
                if (SQLDataType == SQLType.bit)
                    return "<asp:CheckBox ID=\"" + WebControlID + "\" runat=\"server\" />";

                if (IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    return "<asp:DropDownList ID=\"" + WebControlID + "\" DataValueField=\"" + ForeignKeyColumnName + "\" DataTextField=\"" +
                           ForeignKeyTable.DataTextField + "\" AppendDataBoundItems=\"true\" runat=\"server\"><asp:ListItem Value=\"\">Select One</asp:ListItem></asp:DropDownList>";

                if (IsMultiLine)
                    return "<asp:TextBox ID=\"" + WebControlID + "\" TextMode=\"MultiLine\" runat=\"server\" />";

                return "<asp:TextBox ID=\"" + WebControlID + "\" runat=\"server\" />";
            }
        }

        /// <summary>
        /// The web control markup that shows the column without editing it: a disabled check box
        /// for a bit column, else a read-only text box (TxtName, also for a foreign key).
        /// </summary>
        public string WebControlReadOnly
        {
            get
            {
                if (SQLDataType == SQLType.bit)
                    return "<asp:CheckBox ID=\"" + WebControlID + "\" Enabled=\"false\" runat=\"server\" />";

                return "<asp:TextBox ID=\"Txt" + Name + "\" ReadOnly=\"true\" runat=\"server\" />";
            }
        }

        /// <summary>The WinForms control that edits the column.</summary>
        public WinControlType WinControlType
        {
            get
            {
                if (SQLDataType == SQLType.bit)
                    return WinControlType.CheckBox;

                if (IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    return WinControlType.ComboBox;

                if (IsDateOrTimeField)
                    return WinControlType.DateTimePicker;

                // a key the database fills shows a placeholder text, which a mask would refuse
                if (IsPrimaryKeyUnique)
                    return WinControlType.TextBox;

                if (!IsNumericField)
                    return WinControlType.TextBox;

                if (IsMoneyOrDecimalField || SQLDataType == SQLType.floatnumber || SQLDataType == SQLType.real)
                    return WinControlType.MaskedTextBoxWithDecimal;

                return WinControlType.MaskedTextBoxNumeric;
            }
        }

        /// <summary>
        /// The mask of a masked text box, which fills from the left and whose text the generated
        /// code converts: a whole number takes optional digits or a sign (#), as many as its type
        /// holds, with no group separator ("3,2" would not convert); a decimal takes any character
        /// (C), since the point of a loaded "1,234.50" may fall anywhere; empty for other columns.
        /// </summary>
        public string WinMaskedTextBoxControlMask
        {
            get
            {
                if (WinControlType == WinControlType.MaskedTextBoxWithDecimal)
                    return new string('C', 18);

                if (WinControlType != WinControlType.MaskedTextBoxNumeric)
                    return "";

                switch (SQLDataType)
                {
                    case SQLType.tinyint: return "###";
                    case SQLType.smallint: return "######";
                    case SQLType.integer: return "###########";
                    default: return "####################";
                }
            }
        }

        /// <summary>The type a masked text box validates its text as, for example typeof(System.Int32).</summary>
        public string WinMaskedTextBoxControlValidatingType
        {
            get
            {
                string type = "System." + SystemTypeNative;
                return Language == Language.VB ? "GetType(" + type + ")" : "typeof(" + type + ")";
            }
        }

        /// <summary>
        /// Sets the object's field from the masked box's text, which the generated code has read
        /// into mtbNameString without separators and spaces.
        /// </summary>
        public string WinMaskedTextBoxControlFieldAssignment
        {
            get { return Statement(ObjectName + "." + Name + " = " + ConvertFromText("mtb" + Name + "String", false, Language), Language); }
        }

        #endregion

        #region Grid fields

        /// <summary>The GridView column that shows the column, sortable.</summary>
        public string GridViewColumnField
        {
            get { return GetGridViewField(true); }
        }

        /// <summary>The GridView column that shows the column, without sorting.</summary>
        public string GridViewColumnFieldNoSortNoHyperLink
        {
            get { return GetGridViewField(false); }
        }

        /// <summary>
        /// The alignment attribute of a grid column: numbers and dates right, bit centred, else
        /// empty.
        /// </summary>
        public string GridViewItemStyleHorizontalAlign
        {
            get
            {
                if (IsNumericField || IsDateOrTimeField)
                    return "ItemStyle-HorizontalAlign=\"Right\"";

                if (SQLDataType == SQLType.bit)
                    return "ItemStyle-HorizontalAlign=\"Center\"";

                return "";
            }
        }

        #endregion

        #region Assignments

        /// <summary>Sets the object's field from the edit control, for example objOrders.Freight = Convert.ToDecimal(TxtFreight.Text);</summary>
        public string WebControlFieldAssignment
        {
            get { return GetWebControlFieldAssignment(ObjectName, Language); }
        }

        /// <summary>Loads the edit control from the object's field, for example TxtFreight.Text = objOrders.Freight.ToString();</summary>
        public string WebControlFieldAssignmentReverse
        {
            get { return GetWebControlFieldAssignmentReverse(ObjectName, Language); }
        }

        /// <summary>Shows the object's field in the label LblName.</summary>
        public string WebControlFieldAssignmentLabelReverse
        {
            get { return Statement("Lbl" + Name + ".Text = " + ValueAsText(ObjectName + "." + Name), Language); }
        }

        /// <summary>Empties the edit control.</summary>
        public string WebControlFieldAssignmentReverseClearValues
        {
            get
            {
                bool isVB = Language == Language.VB;

                if (SQLDataType == SQLType.bit)
                    return Statement(WebControlID + ".Checked = " + (isVB ? "False" : "false"), Language);

                if (IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    return Statement(WebControlID + ".SelectedIndex = 0", Language);

                return Statement(WebControlID + ".Text = String.Empty", Language);
            }
        }

        /// <summary>Sets the column's search variable from the edit control's text.</summary>
        public string VariableFieldAssignment
        {
            get { return Statement(VariableName + " = " + ConvertFromText(WebControllValue, IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK, Language), Language); }
        }

        /// <summary>
        /// Declares the column's search variable as empty, so a value type is made nullable:
        /// int? orderID = null; or Dim orderID As Nullable(Of Integer) = Nothing
        /// </summary>
        public string VariableFieldAssignmentClearValues
        {
            get
            {
                if (Language == Language.VB)
                {
                    string type = IsValueType ? "Nullable(Of " + SystemType + ")" : SystemType;
                    return "Dim " + VariableName + " As " + type + " = Nothing";
                }

                return SystemType + (IsValueType ? "?" : "") + " " + VariableName + " = null;";
            }
        }

        internal string GetWebControlFieldAssignment(string objectName, Language language)
        {
            string value = SQLDataType == SQLType.bit ? WebControllValue : ConvertFromText(WebControllValue, IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK, language);
            return Statement(objectName + "." + Name + " = " + value, language);
        }

        internal string GetWebControlFieldAssignmentReverse(string objectName, Language language)
        {
            string field = objectName + "." + Name;

            if (SQLDataType == SQLType.bit)
                return Statement(WebControlID + ".Checked = " + field + (IsNullable ? ".Value" : ""), language);

            if (IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                return Statement(WebControlID + ".SelectedValue = " + ValueAsText(field), language);

            return Statement(WebControlID + ".Text = " + ValueAsText(field), language);
        }

        #endregion

        /// <summary>The variable of the column's table object, for example objOrders.</summary>
        private string ObjectName { get { return "obj" + TableName; } }

        /// <summary>
        /// The column's variable; in VB, where names ignore case, one named like its table gets a
        /// 1, as the generated calls pass it.
        /// </summary>
        private string VariableName
        {
            get
            {
                if (Language == Language.VB && Name.ToLower() == TableName.ToLower())
                    return NameCamelStyle + "1";

                return NameCamelStyle;
            }
        }

        /// <summary>The column's .NET type is a value type, so it needs Nullable to hold null.</summary>
        private bool IsValueType
        {
            get
            {
                return !IsStringField && !IsBinaryOrSpatialDataType && SQLDataType != SQLType.xml &&
                       SQLDataType != SQLType.sql_variant && SQLDataType != SQLType.other;
            }
        }

        /// <summary>A field's value as a string; a string field is taken as it is, so null stays null.</summary>
        private string ValueAsText(string field)
        {
            return IsStringField ? field : field + ".ToString()";
        }

        /// <summary>
        /// Converts a control's text to the column's type. A drop-down's SelectedValue is an
        /// object in WinForms, so it is made a string first where the conversion takes one.
        /// </summary>
        private string ConvertFromText(string value, bool isDropDown, Language language)
        {
            string text = isDropDown ? "Convert.ToString(" + value + ")" : value;
            string newKeyword = language == Language.VB ? "New " : "new ";

            switch (SQLDataType)
            {
                case SQLType.bigint:
                case SQLType.integer:
                case SQLType.smallint:
                case SQLType.tinyint:
                case SQLType.bit:
                case SQLType.decimalnumber:
                case SQLType.numeric:
                case SQLType.money:
                case SQLType.smallmoney:
                case SQLType.floatnumber:
                case SQLType.real:
                case SQLType.date:
                case SQLType.datetime:
                case SQLType.datetime2:
                case SQLType.smalldatetime:
                    return "Convert.To" + SystemTypeNative + "(" + value + ")";
                case SQLType.datetimeoffset:
                case SQLType.time:
                    return SystemTypeNative + ".Parse(" + text + ")";
                case SQLType.uniqueidentifier:
                    return newKeyword + "Guid(" + text + ")";
                case SQLType.xml:
                    return "System.Xml.Linq.XElement.Parse(" + text + ")";
                case SQLType.binary:
                case SQLType.varbinary:
                case SQLType.varbinarymax:
                case SQLType.image:
                case SQLType.timestamp:
                    return newKeyword + "System.Data.Linq.Binary(System.Text.Encoding.UTF8.GetBytes(" + text + "))";
                default:
                    return text;
            }
        }

        private string GetGridViewField(bool isSortable)
        {
            string field = SQLDataType == SQLType.bit ? "CheckBoxField" : "BoundField";
            string markup = "<asp:" + field + " DataField=\"" + Name + "\" HeaderText=\"" + NameWithSpaces + "\" ReadOnly=\"true\"";

            if (isSortable)
                markup += " SortExpression=\"" + Name + "\"";

            if (SQLDataType == SQLType.money || SQLDataType == SQLType.smallmoney)
                markup += " DataFormatString=\"{0:c}\"";
            else if (SQLDataType == SQLType.date || SQLDataType == SQLType.datetime || SQLDataType == SQLType.datetime2 || SQLDataType == SQLType.smalldatetime)
                markup += " DataFormatString=\"{0:d}\"";

            if (GridViewItemStyleHorizontalAlign.Length > 0)
                markup += " " + GridViewItemStyleHorizontalAlign;

            return markup + " />";
        }

        /// <summary>Ends a statement: a semicolon in C#, nothing in VB.</summary>
        private static string Statement(string code, Language language)
        {
            return language == Language.VB ? code : code + ";";
        }
    }
}
