/*
 * Writes, for each table, a Visual Basic base class with one private backing field and one public
 * property per column. Money or decimal columns also get an extra total field and property. The
 * constructor stores the table and target directory and immediately calls Generate, which
 * overwrites the file on each run. WriteVariables and WriteProperties walk the columns in the same
 * order and build the same type text, so each property's type matches its field. The emitted class
 * carries no data annotations.
 */
using CodeGenAPI451.Enum;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class FieldsBaseVB
    {
        const Language _language = Language.CSharp;
        const string _fileExtension = ".vb";

        Table _table;
        string _directory;
        string _websiteName;

        public FieldsBaseVB(Table table, string path, string websiteName)
        {
            _table = table;
            _websiteName = websiteName;
            // path is joined to the directory constant by plain concatenation, so any separator
            // between them must already be in one of the two strings.
            _directory = path + MyConstants.DirectoryFieldsBase;

            Generate();
        }


        void Generate()
        {
            // The file name is the table name, the fields-base word and .vb. StreamWriter replaces
            // any existing file, so edits made to it are lost on the next run.
            using (StreamWriter writer = new StreamWriter(_directory +
                _table.Name + MyConstants.WordFieldsBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + MyConstants.WordFieldsDotBase);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordFields + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordFields + " class. ");
                sb.AppendLine("     ''' Note: This class is identical to the " + _table.Name + MyConstants.WordModelBase + " without/minus the data annotations.");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordFieldsBase);
                WriteVariables(sb);
                sb.AppendLine("");
                WriteProperties(sb);
                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                writer.Write(sb.ToString());
            }
        }



        /// <summary>
        /// Method which writes the private member variable declarations and
        /// data validation error messages
        /// </summary>
        void WriteVariables(StringBuilder sb)
        {
            string systemType;

            foreach (Column c in _table.Columns)
            {
                // The type text is the column's system type plus its nullable marker. The one
                // exception is a column whose SystemType is exactly bool, which keeps the plain
                // type.
                systemType = c.SystemType + c.NullableChar;

                if (c.SystemType == "bool")
                {
                    systemType = c.SystemType;
                }

                sb.AppendLine("         Private _" + c.NameCamelStyle + " As " + systemType);

                // Money or decimal columns get a second field named with the total word, typed
                // with the system type and no nullable marker.
                if (c.IsMoneyOrDecimalField)
                {
                    sb.AppendLine("         Private _" + c.NameCamelStyle + MyConstants.WordTotal + " As " + c.SystemType);
                }
            }
        }


        /// <summary>
        /// Method which write the public properties
        /// </summary>
        void WriteProperties(StringBuilder sb)
        {
            string systemType;

            foreach (Column c in _table.Columns)
            {
                // This uses the same rule as WriteVariables. If the two drift apart, the emitted
                // property and its backing field disagree in type.
                systemType = c.SystemType + c.NullableChar;

                if (c.SystemType == "bool")
                {
                    systemType = c.SystemType;
                }

                sb.AppendLine("         " + "''' <summary> ");
                sb.AppendLine("         " + "''' Gets or Sets " + c.Name + " ");
                sb.AppendLine("         " + "''' </summary> ");
                // The property uses the column name unchanged, while the backing field is an
                // underscore plus NameCamelStyle. For example, if NameCamelStyle is unitPrice,
                // property UnitPrice reads and writes _unitPrice.
                sb.AppendLine("         " + "Public Property " + c.Name + "() As " + systemType);
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _" + c.NameCamelStyle);
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As " + systemType + ")");
                sb.AppendLine("                 _" + c.NameCamelStyle + " = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                // This pairs with the extra total field from WriteVariables and uses the same
                // plain system type, so the property and its field agree.
                if (c.IsMoneyOrDecimalField)
                {
                    sb.AppendLine("         " + "''' <summary> ");
                    sb.AppendLine("         " + "''' Gets or Sets " + c.Name + MyConstants.WordTotal);
                    sb.AppendLine("         " + "''' </summary> ");
                    sb.AppendLine("         " + "Public Property " + c.Name + MyConstants.WordTotal + "() As " + c.SystemType);
                    sb.AppendLine("             Get");
                    sb.AppendLine("                 Return _" + c.NameCamelStyle + MyConstants.WordTotal);
                    sb.AppendLine("             End Get");
                    sb.AppendLine("             Set(ByVal value As " + c.SystemType + ")");
                    sb.AppendLine("                 _" + c.NameCamelStyle + MyConstants.WordTotal + " = value");
                    sb.AppendLine("             End Set");
                    sb.AppendLine("         End Property");
                    sb.AppendLine("");
                }
            }
        }
    }
}
