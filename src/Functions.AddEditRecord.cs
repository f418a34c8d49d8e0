using System;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        /// <summary>
        /// Writes the add/edit record form of a Web Forms page: one table row per column with its
        /// caption and edit control (Column.WebControlID: Txt, Chk or Ddl), its validators, and the
        /// BtnAddRecord/BtnUpdateRecord buttons the code-behind handles. Keys the database fills
        /// (identity, NEWID()) sit in PnlPrimaryKey, which the add/edit page hides when adding;
        /// other columns the database fills get no control. On the add/edit page (type AddEdit)
        /// the form has the LblTitle heading and a Cancel link to the table's grid page; inside a
        /// grid page (type GridView) it is the hidden divAddEditRecord with one HfldKey hidden
        /// field per key, which the page script fills when editing. A foreign key to a selected
        /// table with one key is a drop-down; on a bound form before ASP.NET 4.5 it reads the
        /// Ods[Table]DropDownListData data source, while 4.5 pages bind it in Page_Load and
        /// unbound forms leave it to the developer. With jQuery validation the rules go in the
        /// controls' metadata class, else ASP.NET validators of the group [Table]AddEdit check them.
        /// C# buttons name their OnClick handlers; VB wires them with Handles.
        /// </summary>
        public static void AppendAddEditRecord(StringBuilder sb, Language language, Table table, Tables selectedTables, AppendAddEditRecordType type, bool isUseJQueryValidation, bool isOrganizeGeneratedWebForms, OrganizeWebForm organizeWebForm, ApplicationVersion appVersion, bool isUnboundWebForm, ApplicationType appType, bool isUseFriendlyUrls)
        {
            bool isGridView = type == AppendAddEditRecordType.GridView;
            string indent = isGridView ? "        " : "    ";
            string validationGroup = isUseJQueryValidation ? string.Empty : " ValidationGroup=\"" + table.Name + "AddEdit\"";
            // before ASP.NET 4.5 a bound form's drop-downs read the ObjectDataSources the page declares
            bool isDataSourceID = !isUnboundWebForm && appType != ApplicationType.ASPNET45;

            if (isGridView)
            {
                sb.AppendLine("    <div id=\"divAddEditRecord\" class=\"ui-widget-content\" style=\"display: none; padding: 0px 10px 20px 10px;\">");

                foreach (Column column in table.PrimaryKeyColumns)
                    sb.AppendLine(indent + "<asp:HiddenField ID=\"Hfld" + column.Name + "\" runat=\"server\" />");
            }
            else
            {
                sb.AppendLine(indent + "<h3 id=\"h3AddEditRecord\" class=\"ui-widget-header\"><asp:Label ID=\"LblTitle\" Text=\"Add New " + table.Name + "\" runat=\"server\" /></h3>");
            }

            // the code-behind hides this panel when adding, so only keys the database fills go in it
            bool isPanel = false;

            foreach (Column column in table.PrimaryKeyColumns)
            {
                if (column.IsPrimaryKeyUnique)
                {
                    if (!isPanel)
                    {
                        sb.AppendLine(indent + "<asp:Panel ID=\"PnlPrimaryKey\" runat=\"server\">");
                        sb.AppendLine(indent + "<table cellspacing=\"0\" cellpadding=\"4\">");
                        isPanel = true;
                    }

                    AppendAddEditRecordRow(sb, indent, column, language, isGridView, isUseJQueryValidation, isDataSourceID, validationGroup);
                }
            }

            if (isPanel)
            {
                sb.AppendLine(indent + "</table>");
                sb.AppendLine(indent + "</asp:Panel>");
            }

            sb.AppendLine(indent + "<table cellspacing=\"0\" cellpadding=\"4\">");

            foreach (Column column in table.Columns)
            {
                // the database fills these, and the code-behind neither reads nor loads them
                bool isFilledByDatabase = column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate;

                if (!column.IsPrimaryKeyUnique && (column.IsPrimaryKey || !isFilledByDatabase))
                    AppendAddEditRecordRow(sb, indent, column, language, isGridView, isUseJQueryValidation, isDataSourceID, validationGroup);
            }

            // VB code-behinds wire the buttons with Handles; naming the handler here too would run it twice
            string onClickAdd = language == Language.CSharp ? " OnClick=\"BtnAddRecord_Click\"" : string.Empty;
            string onClickUpdate = language == Language.CSharp ? " OnClick=\"BtnUpdateRecord_Click\"" : string.Empty;

            sb.AppendLine(indent + "    <tr>");
            sb.AppendLine(indent + "        <td style=\"width: 150px;\"></td>");
            sb.AppendLine(indent + "        <td>");
            sb.AppendLine(indent + "            <asp:Button ID=\"BtnAddRecord\" Text=\"Add Record\"" + onClickAdd + validationGroup + " runat=\"server\" />");
            sb.AppendLine(indent + "            <asp:Button ID=\"BtnUpdateRecord\" Text=\"Update Record\"" + onClickUpdate + validationGroup + " runat=\"server\" />");

            // after a save the add/edit page goes to the table's grid page, and Cancel goes there too
            if (!isGridView && !isUnboundWebForm)
            {
                string gridPage = organizeWebForm.PrefixForCheckedWebFormGridView + table.Name + MyConstants.WordDotAspx;

                if (isOrganizeGeneratedWebForms)
                    gridPage = organizeWebForm.FolderForCheckedWebFormGridView + "/" + table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                if (isUseFriendlyUrls)
                    gridPage = gridPage.Replace(MyConstants.WordDotAspx, "");

                sb.AppendLine(indent + "            &nbsp;<asp:HyperLink ID=\"HlnkCancel\" Text=\"Cancel\" NavigateUrl=\"~/" + gridPage + "\" runat=\"server\" />");
            }

            sb.AppendLine(indent + "        </td>");
            sb.AppendLine(indent + "    </tr>");
            sb.AppendLine(indent + "</table>");

            if (!isUseJQueryValidation)
                sb.AppendLine(indent + "<asp:ValidationSummary ID=\"ValidationSummary1\" ForeColor=\"Red\"" + validationGroup + " runat=\"server\" />");

            if (isGridView)
                sb.AppendLine("    </div>");

            sb.AppendLine("");
        }

        /// <summary>
        /// One row of the form: the column's caption, its edit control and its validators. A key
        /// the database fills is shown but never validated; in a grid page's form no key gets a
        /// required validator, because the page script disables the key boxes when editing and
        /// the key then comes from the hidden fields.
        /// </summary>
        private static void AppendAddEditRecordRow(StringBuilder sb, string indent, Column column, Language language, bool isGridView, bool isUseJQueryValidation, bool isDataSourceID, string validationGroup)
        {
            string id = column.WebControlID;
            bool isValidated = !column.IsPrimaryKeyUnique && column.SQLDataType != SQLType.bit;
            bool isRequired = isValidated && !column.IsNullable && !(isGridView && column.IsPrimaryKey);
            string dataType = column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK ? string.Empty : GetAddEditRecordDataType(column);
            string metadata = string.Empty;

            if (isUseJQueryValidation && isValidated)
            {
                string rules = string.Empty;

                if (isRequired)
                    rules += "required:true, ";

                if (dataType == "Integer")
                    rules += "digits:true, ";
                else if (dataType == "Double")
                    rules += "number:true, ";
                else if (dataType == "Date")
                    rules += "date:true, ";

                if (isRequired)
                    rules += "messages:{required:'" + column.NameWithSpaces + " is required!'}, ";

                if (rules.Length > 0)
                    metadata = " CssClass=\"{" + rules.Substring(0, rules.Length - 2) + "}\"";
            }

            sb.AppendLine(indent + "    <tr>");
            sb.AppendLine(indent + "        <td style=\"width: 150px;\"><b>" + column.NameWithSpaces + ":</b>&nbsp;</td>");
            sb.AppendLine(indent + "        <td>");

            if (column.SQLDataType == SQLType.bit)
            {
                sb.AppendLine(indent + "            <asp:CheckBox ID=\"" + id + "\" runat=\"server\" />");
            }
            else if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
            {
                string dataSourceID = isDataSourceID ? " DataSourceID=\"Ods" + column.ForeignKeyTableName + MyConstants.WordDropDownListData + "\"" : string.Empty;

                sb.AppendLine(indent + "            <asp:DropDownList ID=\"" + id + "\"" + dataSourceID + " DataValueField=\"" + column.ForeignKeyColumnName + "\" DataTextField=\"" +
                              column.ForeignKeyTable.DataTextField + "\" AppendDataBoundItems=\"true\"" + metadata + " runat=\"server\">");
                sb.AppendLine(indent + "                <asp:ListItem Value=\"\">Select One</asp:ListItem>");
                sb.AppendLine(indent + "            </asp:DropDownList>");
            }
            else if (column.IsMultiLine)
            {
                sb.AppendLine(indent + "            <asp:TextBox ID=\"" + id + "\" TextMode=\"MultiLine\" Rows=\"5\" Columns=\"40\"" + metadata + " runat=\"server\" />");
            }
            else
            {
                string maxLength = column.IsStringField && column.Length > 0 ? " MaxLength=\"" + column.Length + "\"" : string.Empty;
                sb.AppendLine(indent + "            <asp:TextBox ID=\"" + id + "\"" + maxLength + metadata + " runat=\"server\" />");
            }

            if (!isUseJQueryValidation && isValidated)
            {
                string validator = " ControlToValidate=\"" + id + "\" Text=\"*\" Display=\"Dynamic\" ForeColor=\"Red\"" + validationGroup + " runat=\"server\" />";

                if (isRequired)
                    sb.AppendLine(indent + "            <asp:RequiredFieldValidator ID=\"Rfv" + column.Name + "\" ErrorMessage=\"" + column.NameWithSpaces + " is required!\"" + validator);

                if (dataType.Length > 0)
                    sb.AppendLine(indent + "            <asp:CompareValidator ID=\"Cv" + column.Name + "\" Operator=\"DataTypeCheck\" Type=\"" + dataType + "\" ErrorMessage=\"" +
                                  column.NameWithSpaces + " must be a valid " + (dataType == "Date" ? "date" : "number") + "!\"" + validator);
            }

            sb.AppendLine(indent + "        </td>");
            sb.AppendLine(indent + "    </tr>");
        }

        /// <summary>
        /// The ValidationDataType a CompareValidator checks the column's text against: Integer for
        /// whole numbers up to int, Double for bigint and other numbers, Date for dates; empty when
        /// the text needs no type check.
        /// </summary>
        private static string GetAddEditRecordDataType(Column column)
        {
            switch (column.SQLDataType)
            {
                case SQLType.integer:
                case SQLType.smallint:
                case SQLType.tinyint:
                    return "Integer";
                case SQLType.bigint:
                case SQLType.decimalnumber:
                case SQLType.numeric:
                case SQLType.money:
                case SQLType.smallmoney:
                case SQLType.floatnumber:
                case SQLType.real:
                    return "Double";
                case SQLType.date:
                case SQLType.datetime:
                case SQLType.datetime2:
                case SQLType.smalldatetime:
                    return "Date";
                default:
                    return string.Empty;
            }
        }
    }
}
