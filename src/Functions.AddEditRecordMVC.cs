using System;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        /// <summary>
        /// Writes, in C# Razor, the record part of an MVC view whose model is the table's view
        /// model (Model.[Table]Model holds the record): a read-only table of the fields for
        /// AppendAddEditRecordContentType.Details, else a form of editable fields.
        /// </summary>
        public static void AppendAddEditRecordMVC(StringBuilder sb, Table table, Tables selectedTables, AppendAddEditRecordType type, AppendAddEditRecordContentType contentType, ApplicationVersion appVersion, ApplicationType appType)
        {
            AppendAddEditRecordMVC(sb, table, type, contentType, appType, false);
        }

        /// <summary>
        /// The same part as AppendAddEditRecordMVC, in VB Razor (.vbhtml).
        /// </summary>
        public static void AppendAddEditRecordMVC_VB(StringBuilder sb, Table table, Tables selectedTables, AppendAddEditRecordType type, AppendAddEditRecordContentType contentType, ApplicationVersion appVersion, ApplicationType appType)
        {
            AppendAddEditRecordMVC(sb, table, type, contentType, appType, true);
        }

        /// <summary>
        /// Fields bind to [Table]Model.[Column], so a post binds to the controller's view model
        /// parameter. A foreign key whose table is selected and has one primary key shows the
        /// Model.[FKTable]DropDownListData list the controller fills. In a grid's dialog
        /// (AppendAddEditRecordType.GridView) each field's id is the column's camel name, which
        /// the grid's script reads and fills, and the form posts back to the list action with
        /// inputSubmit "Add" or "Update"; an add/edit page posts returnUrl and shows a primary key
        /// the database fills only once the record exists.
        /// </summary>
        private static void AppendAddEditRecordMVC(StringBuilder sb, Table table, AppendAddEditRecordType type, AppendAddEditRecordContentType contentType, ApplicationType appType, bool isVB)
        {
            string record = "Model." + table.Name + MyConstants.WordModel;
            string lambda = (isVB ? "Function(model) model." : "model => model.") + table.Name + MyConstants.WordModel + ".";
            bool isGridView = type == AppendAddEditRecordType.GridView;

            if (contentType == AppendAddEditRecordContentType.Details)
            {
                sb.AppendLine("    <table>");

                foreach (Column c in table.Columns)
                {
                    string value = "@Html.DisplayFor(" + lambda + c.Name + ")";

                    // the referenced record's text stands for the key
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        string item = isVB ? "Function(i) " : "i => ";
                        value = "@(Model." + c.ForeignKeyTableName + MyConstants.WordDropDownListData + ".Where(" + item +
                            (isVB ? "Object" : "object") + ".Equals(i." + c.ForeignKeyTable.FirstPrimaryKeyName + ", " + record + "." + c.Name + "))" +
                            ".Select(" + item + "i." + c.ForeignKeyTable.DataTextField + ").FirstOrDefault())";
                    }

                    AppendRecordRow(sb, "        ", c.NameWithSpaces, value);
                }

                sb.AppendLine("    </table>");
                return;
            }

            if (isVB)
            {
                sb.AppendLine("    @Using Html.BeginForm()");
                sb.AppendLine("        @<div>");
            }
            else
            {
                sb.AppendLine("    @using (Html.BeginForm())");
                sb.AppendLine("    {");
                sb.AppendLine("        <div>");
            }

            if (!isGridView)
            {
                if (appType == ApplicationType.ASPNETMVC5)
                    sb.AppendLine("            @Html.AntiForgeryToken()");

                sb.AppendLine("            @Html.Hidden(\"returnUrl\", Model.ViewReturnUrl)");
            }

            sb.AppendLine("            @Html.ValidationSummary(" + (isVB ? "True" : "true") + ")");
            sb.AppendLine("            <table>");

            foreach (Column c in table.Columns)
            {
                string expression = lambda + c.Name;
                string id = isGridView ? c.NameCamelStyle : null;
                string field;

                if (c.IsComputed || c.IsBinaryOrSpatialDataType)
                    field = "@Html.TextBoxFor(" + expression + ", " + HtmlAttributes(isVB, id, "disabled", "disabled") + ")";
                else
                {
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        field = "@Html.DropDownListFor(" + expression + ", " + (isVB ? "New" : "new") + " SelectList(Model." + c.ForeignKeyTableName + MyConstants.WordDropDownListData +
                            ", \"" + c.ForeignKeyTable.FirstPrimaryKeyName + "\", \"" + c.ForeignKeyTable.DataTextField + "\"), \"\"" + OptionalHtmlAttributes(isVB, id) + ")";
                    else if (c.SQLDataType == SQLType.bit)
                        field = "@Html.CheckBoxFor(" + expression + OptionalHtmlAttributes(isVB, id) + ")";
                    else if (c.IsMultiLine)
                        field = "@Html.TextAreaFor(" + expression + OptionalHtmlAttributes(isVB, id) + ")";
                    else if (c.IsPrimaryKeyUnique)
                        field = "@Html.TextBoxFor(" + expression + ", " + HtmlAttributes(isVB, id, "readonly", "readonly") + ")";
                    else if (c.SystemTypeNative == "DateTime")
                        field = "@Html.TextBoxFor(" + expression + ", " + HtmlAttributes(isVB, id, "class", "datetextbox") + ")";
                    else
                        field = "@Html.TextBoxFor(" + expression + OptionalHtmlAttributes(isVB, id) + ")";

                    field += " @Html.ValidationMessageFor(" + expression + ")";
                }

                // a page adds a record with no value for a key the database fills, so the key
                // shows only when the record exists
                if (!isGridView && c.IsPrimaryKeyUnique)
                {
                    sb.AppendLine(isVB ? "                @If " + record + " IsNot Nothing Then" : "                @if (" + record + " != null)");

                    if (!isVB)
                        sb.AppendLine("                {");

                    AppendRecordRow(sb, "                    ", c.NameWithSpaces, field, isVB ? "@" : "");
                    sb.AppendLine(isVB ? "                End If" : "                }");
                }
                else
                    AppendRecordRow(sb, "                ", c.NameWithSpaces, field);
            }

            sb.AppendLine("            </table>");
            sb.AppendLine("            <br />");

            if (isGridView)
            {
                sb.AppendLine("            <input type=\"submit\" id=\"inputSubmitAdd\" name=\"inputSubmit\" value=\"Add\" />");
                sb.AppendLine("            <input type=\"submit\" id=\"inputSubmitUpdate\" name=\"inputSubmit\" value=\"Update\" />");
            }
            else
                sb.AppendLine("            <input type=\"submit\" value=\"Save\" />");

            sb.AppendLine("        </div>");
            sb.AppendLine(isVB ? "    End Using" : "    }");
        }

        /// <summary>
        /// One table row: the label and the field; rowPrefix "@" starts the row as markup inside
        /// VB code.
        /// </summary>
        private static void AppendRecordRow(StringBuilder sb, string indent, string label, string field, string rowPrefix = "")
        {
            sb.AppendLine(indent + rowPrefix + "<tr>");
            sb.AppendLine(indent + "    <td>" + label + ":</td>");
            sb.AppendLine(indent + "    <td>" + field + "</td>");
            sb.AppendLine(indent + "</tr>");
        }

        /// <summary>
        /// ", " and the html attributes object when there is an id, else empty.
        /// </summary>
        private static string OptionalHtmlAttributes(bool isVB, string id)
        {
            return id == null ? "" : ", " + HtmlAttributes(isVB, id, null, null);
        }

        /// <summary>
        /// An anonymous object of html attributes: the id (when not null) and one attribute
        /// (when not null), with C# and VB keywords escaped, for example
        /// new { id = "orderDate", @class = "datetextbox" }.
        /// </summary>
        private static string HtmlAttributes(bool isVB, string id, string name, string value)
        {
            StringBuilder attributes = new StringBuilder();

            if (id != null)
                attributes.Append((isVB ? ".id" : "id") + " = \"" + id + "\"");

            if (name != null)
            {
                if (attributes.Length > 0)
                    attributes.Append(", ");

                bool isKeyword = name == "class" || name == "readonly";
                attributes.Append((isVB ? (isKeyword ? ".[" + name + "]" : "." + name) : (isKeyword ? "@" + name : name)) + " = \"" + value + "\"");
            }

            return isVB ? "New With {" + attributes + "}" : "new { " + attributes + " }";
        }
    }
}
