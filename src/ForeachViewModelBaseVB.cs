/*
 * Writes, for each table, a Visual Basic base view-model class for a listing. It holds a
 * collection of the table's rows, a two-dimensional string array of field names, and sorting and
 * paging state. The constructor stores its inputs and calls Generate at once, and the file is
 * overwritten on every run. The emitted members are the same for every table apart from names
 * derived from the table name and the website name used in the imports.
 */
using CodeGenAPI451.Enum;
using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    public class ForeachViewModelBaseVB
    {
        const Language _language = Language.CSharp;
        const string _fileExtension = ".vb";

        Table _table;
        string _nameSpace;
        string _directory;
        string _websiteName;

        public ForeachViewModelBaseVB(Table table, string nameSpace, string path, string websiteName)
        {
            _table = table;
            _nameSpace = nameSpace;
            _directory = path + MyConstants.DirectoryViewModelBase;
            // Trim throws when websiteName is null. The trimmed name prefixes both emitted Imports
            // lines.
            _websiteName = websiteName.Trim();
            Generate();
        }

        void Generate()
        {
            // The file name joins the table name, the word Foreach, the view-model-base word and
            // .vb; for table Order it begins OrderForeach. StreamWriter replaces any existing
            // file.
            using (StreamWriter writer =
                new StreamWriter(_directory + _table.Name + "Foreach" + MyConstants.WordViewModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                // The camel-cased table name prefixes the data and field-names backing fields,
                // while the public properties use the table name unchanged. Each property pairs
                // with its field through these two spellings.
                string tableNameVariableName = Functions.ConvertToCamel(_table.Name);

                // Both imports are rooted at the trimmed website name, e.g. site Shop emits
                // Imports Shop.Models and Imports Shop.BusinessObject.
                sb.AppendLine("Imports " + _websiteName + ".Models");
                sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + MyConstants.WordViewModelsDotBase);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + "Foreach" + MyConstants.WordViewModel + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + "Foreach" + MyConstants.WordViewModel + " class");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + "Foreach" + MyConstants.WordViewModelBase);
                sb.AppendLine("         ' private members");
                // The data field's type is the table name plus the collection word. The
                // field-names field is declared String(,), a two-dimensional array.
                sb.AppendLine("         Private _" + tableNameVariableName + "Data As " + _table.Name + MyConstants.WordCollection);
                sb.AppendLine("         Private _" + tableNameVariableName + "FieldNames As String(,)");
                // The emitted class stores the three sort strings independently and derives none
                // from the others, so callers set each one themselves.
                sb.AppendLine("         Private _fieldToSort As String");
                sb.AppendLine("         Private _fieldToSortWithOrder As String");
                sb.AppendLine("         Private _fieldSortOrder As String");
                // The paging integers start at zero in the emitted class. Nothing emitted relates
                // StartPage, EndPage, CurrentPage and TotalPages to one another.
                sb.AppendLine("         Private _startPage As Integer");
                sb.AppendLine("         Private _endPage As Integer");
                sb.AppendLine("         Private _currentPage As Integer");
                sb.AppendLine("         Private _numberOfPagesToShow As Integer");
                sb.AppendLine("         Private _totalPages As Integer");
                sb.AppendLine("");
                sb.AppendLine("         ' properties");
                // Every property follows the same shape: a Get returning its backing field and a
                // Set assigning Value. A tab is added after the nine-space indent, so generated
                // lines mix spaces and tabs.
                sb.AppendLine("         Public Property " + _table.Name + "Data() As " + _table.Name + MyConstants.WordCollection);
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _" + tableNameVariableName + "Data");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_" + tableNameVariableName + "Data = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                // The property name uses the table name, e.g. OrderFieldNames, while its field is
                // the camel-cased name followed by FieldNames.
                sb.AppendLine("         Public Property " + _table.Name + "FieldNames() As String(,)");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _" + tableNameVariableName + "FieldNames");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_" + tableNameVariableName + "FieldNames = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                // The sorting and paging properties have fixed names, identical for every table.
                sb.AppendLine("         Public Property FieldToSort() As String");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _fieldToSort");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_fieldToSort = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property FieldToSortWithOrder() As String");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _fieldToSortWithOrder");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_fieldToSortWithOrder = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property FieldSortOrder() As String");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _fieldSortOrder");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_fieldSortOrder = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property StartPage() As Integer");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _startPage");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_startPage = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property EndPage() As Integer");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _endPage");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_endPage = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property CurrentPage() As Integer");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _currentPage");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_currentPage = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property NumberOfPagesToShow() As Integer");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _numberOfPagesToShow");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_numberOfPagesToShow = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property TotalPages() As Integer");
                sb.AppendLine("         " + "\tGet");
                sb.AppendLine("         " + "\t\tReturn _totalPages");
                sb.AppendLine("         " + "\tEnd Get");
                sb.AppendLine("         " + "\tSet");
                sb.AppendLine("         " + "\t\t_totalPages = Value");
                sb.AppendLine("         " + "\tEnd Set");
                sb.AppendLine("         End Property");
                // These closing lines carry a trailing space, which the VB compiler ignores.
                sb.AppendLine("     End Class ");
                sb.AppendLine("End Namespace ");

                // The whole class is written in a single call after all text has been built.
                writer.Write(sb.ToString());
            }
        }
    }
}
