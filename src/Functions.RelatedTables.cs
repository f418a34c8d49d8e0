using System;
using System.Data;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public static partial class Functions
    {
        /// <summary>
        /// Writes the related-table members of a VB business object base class: for every foreign
        /// key whose table is selected and has one primary key, a read-only Lazy(Of T) property
        /// named after the referenced table that loads the related parent through its
        /// SelectByPrimaryKey. BusinessObjectBaseVB writes these itself for .NET 3.5 (with
        /// ScriptIgnore), so here they are written for the other target frameworks, which the
        /// generated controllers, grid views and code examples read as Customers.Value.
        /// The private members and the data layer's FromDataRowShared part need nothing: the
        /// related parent's private field is written by BusinessObjectBaseVB, the properties are
        /// also written for app types that get no private members (so they can rely on no field),
        /// and the Lazy loads from the foreign key column the data layer has already filled.
        /// </summary>
        public static void WriteRelatedTableStringBuilder(Table table, StringBuilder sb, RelatedTablePart part, Tables selectedTables, DataTable referencedTables, TargetFramework targetFramework, Language language)
        {
            if (part != RelatedTablePart.BusinessObjectBaseWriteProperties || targetFramework == TargetFramework.DotNetFramework35)
            {
                return;
            }

            // Same numbering as BusinessObjectBaseVB: the first FK to a table keeps its name, each
            // later one gets the next value of a counter shared by all tables.
            StringBuilder foreignKeyNames = new StringBuilder();
            int foreignKeyCounter = 0;

            foreach (Column column in table.Columns)
            {
                if (!column.IsForeignKeyAndFKTableIsSelected)
                {
                    continue;
                }

                string propertyName = column.ForeignKeyTableName;

                if (foreignKeyNames.ToString().Contains(column.ForeignKeyTableName + ","))
                {
                    foreignKeyCounter += 1;
                    propertyName += foreignKeyCounter.ToString();
                }

                foreignKeyNames.Append(column.ForeignKeyTableName + ",");

                // composite primary keys have no single-argument SelectByPrimaryKey
                if (!column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    continue;
                }

                // a self-reference or a table of the same name gets the column name appended so
                // the property does not clash with the class name
                if (table.Name == column.ForeignKeyTable.Name)
                {
                    propertyName = column.ForeignKeyTable.Name + column.Name;
                }
                else if (table.Name.ToLower() == column.ForeignKeyTableName.ToLower())
                {
                    propertyName += column.Name;
                }
                else
                {
                    propertyName = GetNoneKeywordVariableName(propertyName, language);
                }

                string lazyType = "Lazy(Of " + column.ForeignKeyTableName + ")";
                string select = MyConstants.WordBusinessObject + "." + column.ForeignKeyTableName + ".SelectByPrimaryKey(";

                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Gets the Related " + column.ForeignKeyTableName + ".  Related to column " + column.Name);
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         Public ReadOnly Property " + propertyName + "() As " + lazyType);
                sb.AppendLine("             Get");

                // an empty foreign key gives Nothing, so no database call is made
                if (column.IsNullable && column.SystemType.ToLower() == "string")
                {
                    sb.AppendLine("                 If Not String.IsNullOrEmpty(" + column.Name + ") Then");
                    sb.AppendLine("                     Return New " + lazyType + "(Function() " + select + column.Name + "))");
                    sb.AppendLine("                 Else");
                    sb.AppendLine("                     Return Nothing");
                    sb.AppendLine("                 End If");
                }
                else if (column.IsNullable)
                {
                    sb.AppendLine("                 Dim value As " + column.SystemType);
                    sb.AppendLine("                 Dim hasValue As Boolean = " + column.SystemTypeNative + ".TryParse(" + column.Name + ".ToString(), value)");
                    sb.AppendLine("");
                    sb.AppendLine("                 If hasValue Then");
                    sb.AppendLine("                     Return New " + lazyType + "(Function() " + select + "value))");
                    sb.AppendLine("                 Else");
                    sb.AppendLine("                     Return Nothing");
                    sb.AppendLine("                 End If");
                }
                else
                {
                    sb.AppendLine("                 Return New " + lazyType + "(Function() " + select + GetForeignKeyVariableWithConvert(column.ForeignKeyTable, column) + "))");
                }

                sb.AppendLine("             End Get");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
            }
        }
    }
}
