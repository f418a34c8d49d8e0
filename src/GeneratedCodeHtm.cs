/*
 * Writes an HTML summary page that lists, by category, the code generated for the selected tables.
 * For the Professional version it also lists either the stored procedures or the dynamic SQL
 * classes, and then the helper classes. The public constructor stores every setting, picks the
 * file extension and colours, and then calls Generate at once, so building the object is what
 * writes the file. Generate builds the whole page in one StringBuilder and writes it to disk in a
 * single call. Each category row is produced by WriteLinks or WriteStoredProcLinks, which wrap
 * their list items between GenerateTagsBeforeLinks and GenerateTagsAfterLinks. The shared
 * _isAlternateColor flag is flipped once per category so that the content rows alternate
 * background colours.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    /// <summary>
    /// The only way to use this class is the public constructor, which writes the file before it
    /// returns. The private parameterless constructor keeps the object from being created without
    /// its settings.
    /// </summary>
    public class GeneratedCodeHtm
    {
        #region Private Variables
        // Stores file name and path of generated file
        private string _fullFileNamePath;

        /// <summary>
        /// Class Constructor
        /// </summary>
        private GeneratedCodeHtm()
        {
        }

        /// <summary>
        /// Stores The AppTitle variable
        /// </summary>
        private string _appTitle;

        /// <summary>
        /// Stores The SelectedTables variable
        /// </summary>
        private Tables _selectedTables;

        /// <summary>
        /// Stores The ReferencedTables DataTable variable
        /// </summary>
        private DataTable _referencedTables;

        /// <summary>
        /// Stores The _fileExtension variable
        /// </summary>
        private string _fileExtension;

        /// <summary>
        /// Stores The _Directory variable
        /// </summary>
        private string _directory;

        /// <summary>
        /// Read only in the constructor, where it chooses _fileExtension; none of the other methods
        /// look at it.
        /// </summary>
        private Language _language;

        /// <summary>
        /// Stores _IsUseStoredProcedure variable
        /// </summary>
        private bool _isUseStoredProcedure;

        /// <summary>
        /// Stores the _SpPrefixSuffixIndex variable
        /// </summary>
        private int _spPrefixSuffixIndex;

        /// <summary>
        /// Stores the _StoredProcPrefix variable
        /// </summary>
        private string _storedProcPrefix;

        /// <summary>
        /// Stores the _StoredProcSuffix variable
        /// </summary>
        private string _storedProcSuffix;

        /// <summary>
        /// Stores the _GenerateFrom variable
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;

        /// <summary>
        /// Stores the _IsAlternateColor variable
        /// </summary>
        private bool _isAlternateColor;

        /// <summary>
        /// Stores the _AppVersion variable
        /// </summary>
        private ApplicationVersion _appVersion;

        /// <summary>
        /// Stores the _IsFormsGenProduct variable
        /// </summary>
        private bool _isFormsGenProduct;

        /// <summary>
        /// Stores the _AppType variable
        /// </summary>
        private ApplicationType _appType;

        /// <summary>
        /// Stores the _CategoryTitleBackgroundColor variable
        /// </summary>
        private string _categoryTitleBackgroundColor;

        /// <summary>
        /// Stores the _AlternateBackgroundColor variable
        /// </summary>
        private string _alternateBackgroundColor;
        #endregion

        /// <summary>
        /// Overloaded Class Constructor
        /// </summary>
        /// <param name="fullFileNamePath">Stores The File name and path of generated file</param>
        /// <param name="isUseStoredProcedure">Stores IsUseStoredProcedure Flag</param>
        public GeneratedCodeHtm(string fullFileNamePath, string appTitle, Tables selectedTables, DataTable referencedTables,
            Language language, string path, bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix, DatabaseObjectToGenerateFrom generateFrom,
            ApplicationVersion appVersion, bool isFormsGenProduct = true, ApplicationType appType = ApplicationType.ASPNET)
        {
            // Store arguments
            _fullFileNamePath = fullFileNamePath;
            // _appTitle is written into the page title and the greeting sentences exactly as
            // given.
            _appTitle = appTitle;
            // Each Table here becomes one list item per code category. Tables holding only key
            // columns are skipped by WriteLinks, but WriteStoredProcLinks still visits them.
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            // Used as the start of the link paths, and only when the app type is not ASPNET45.
            // GenerateLinks adds folder names straight after it, without inserting a separator.
            _directory = path;
            // Any language other than Language.CSharp gets ".vb" in the next assignment, and that
            // extension is added to every listed file name.
            _language = language;

            // Determine the fileExtension
            _fileExtension = _language == Language.CSharp ? ".cs" : ".vb";

            // These stored procedure settings are never read here directly. They are passed
            // unchanged to Functions.GetStoredProcName and Functions.GetStoredProcNameBy to build
            // each procedure name.
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            // When this is DatabaseObjectToGenerateFrom.Table, each table gets the full set of
            // procedures; for any other value WriteStoredProcLinks lists only SelectAll.
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            // This flag decides whether Functions appears next to Dbase, both in the helper links
            // and in the helper feature bullets.
            _isFormsGenProduct = isFormsGenProduct;
            _appType = appType;

            // The two colours chosen here are read only by GenerateTagsBeforeLinks. One is the
            // background of every category header row, and the other is used for every second
            // content row.
            if (_appType == ApplicationType.ASPNET45)
            {
                _categoryTitleBackgroundColor = "#6D00D9";
                _alternateBackgroundColor = "#F2E6FF";
            }
            else
            {
                _categoryTitleBackgroundColor = "#507CD1";
                _alternateBackgroundColor = "#F5F5F5";
            }

            // Begin code generation
            Generate();
        }

        /// <summary>
        /// Creates html links that reference all the generated code
        /// </summary>
        private void Generate()
        {
            // Open file for writing
            using (StreamWriter FILE = new StreamWriter(_fullFileNamePath))
            {
                // Instantiate string builder
                var sb = new StringBuilder();

                // Begin Html file
                sb.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                // The head holds the page title and a small style block that sets the body and
                // list fonts for the whole table.
                sb.AppendLine("<head>");
                sb.AppendLine("    <title>" + _appTitle + " Generated Web Forms</title>");
                sb.AppendLine("    <style type=\"text/css\">");
                sb.AppendLine("        body {");
                sb.AppendLine("\t         font-family: Verdana, Arial, Tahoma, Times New Roman;");
                sb.AppendLine("\t         font-size: 11px;");
                sb.AppendLine("\t         color: #000000;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        ul {");
                sb.AppendLine("            font-size: 11px;");
                sb.AppendLine("        }");
                sb.AppendLine("    </style>");
                sb.AppendLine("</head>");
                sb.AppendLine("<body>");

                // Only the Professional greeting mentions SQL code, which matches the SQL section
                // that is added only for Professional further down.
                if (_appVersion == ApplicationVersion.Professional)
                    sb.AppendLine("    <b>Thank You for using " + _appTitle + ". Listed below are the Middle-Tier, Data-Tier, and SQL code generated by " + _appTitle + ".</b>");
                else
                    sb.AppendLine("    <b>Thank You for using " + _appTitle + ". Listed below are the Middle-Tier and Data-Tier code generated by " + _appTitle + ".</b>");

                // This sentence matches GenerateLinks, which for ASPNET45 writes plain file names
                // with no links because the files sit in App_code.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("    <br /><b>All generated code listed here are located in the App_code folder, except for the Stored Procedures which are directly generated in MS SQL Server.</b>");
                }

                sb.AppendLine("    <br /><br />");
                // This single table holds all the categories. Each WriteLinks or
                // WriteStoredProcLinks call adds two rows to it: a header row and a content row.
                sb.AppendLine("    <table cellspacing=\"0\" cellpadding=\"0\" rules=\"all\" border=\"1\" style=\"color: Black; border-collapse: collapse;\">");

                // Generate links and link names
                WriteLinks(sb, "Business Object Classes", CodeToGenerateType.BusinessObject);
                // The order of these calls sets both the order of the rows and their shading.
                // _isAlternateColor starts false, so the first row (Business Object Classes) gets
                // the alternate colour, this one gets white, and the shading keeps alternating
                // from there.
                WriteLinks(sb, "Business Object Base Classes", CodeToGenerateType.BusinessObjectBase);
                WriteLinks(sb, "Business Object Collection Classes", CodeToGenerateType.BusinessObjectCollection);
                WriteLinks(sb, "Data Layer Classes", CodeToGenerateType.DataLayer);
                WriteLinks(sb, "Data Layer Base Classes", CodeToGenerateType.DataLayerBase);
                WriteLinks(sb, "Code Examples", CodeToGenerateType.CodeExample);

                // Non-Professional versions stop after Code Examples, so they have no SQL and no
                // helper rows.
                if (_appVersion == ApplicationVersion.Professional)
                {
                    // Exactly one SQL section is written: stored procedure names when stored
                    // procedures are used, or the dynamic SQL class files otherwise.
                    if (_isUseStoredProcedure)
                        WriteStoredProcLinks(sb, "Stored Procedures");
                    else
                        WriteLinks(sb, "Dynamic SQL Classes", CodeToGenerateType.DynamicSql);

                    // Both helper calls use the same title, so two rows headed "Helper Classes"
                    // appear. GenerateFeaturesForCodeToGenerate has no DomainHelper case, so the
                    // second row's Features cell stays empty.
                    WriteLinks(sb, "Helper Classes", CodeToGenerateType.Helper);
                    WriteLinks(sb, "Helper Classes", CodeToGenerateType.DomainHelper);
                }

                // Finish html file
                sb.AppendLine("    </table>");
                // The closing tags here depend on every category having closed its own row, which
                // GenerateTagsAfterLinks does.
                sb.AppendLine("</body>");
                sb.AppendLine("</html>");

                // Write the file
                FILE.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Creates links to generated classes
        /// </summary>
        private void WriteLinks(StringBuilder sb, string title, CodeToGenerateType codeToGenerateType)
        {
            // This opens a header row and a content row and leaves a ul open. The matching
            // GenerateTagsAfterLinks call at the end is required to close them.
            GenerateTagsBeforeLinks(sb, title);

            // Helper and DomainHelper files are not made per table, so they are listed once and
            // the table is passed as null. GenerateLinks never reads the table in those two
            // branches.
            if (codeToGenerateType == CodeToGenerateType.Helper || codeToGenerateType == CodeToGenerateType.DomainHelper)
            {
                // Generate code links
                GenerateLinks(sb, codeToGenerateType, null);
            }
            else
            {
                foreach (Table table in _selectedTables)
                {
                    // A table holding only primary and foreign key columns gets no link in any of
                    // these categories.
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        // Generate code links
                        GenerateLinks(sb, codeToGenerateType, table);
                    }
                }
            }

            // The type passed here chooses the bullet list shown in the Features cell of the same
            // row.
            GenerateTagsAfterLinks(sb, codeToGenerateType);
        }

        /// <summary>
        /// Creates links to generated stored procedures
        /// </summary>
        private void WriteStoredProcLinks(StringBuilder sb, string title)
        {
            // Opens the row for the procedure list, just as WriteLinks does. Unlike WriteLinks,
            // this loop does not skip tables that hold only key columns; GenerateStoredProcLinks
            // handles those tables itself.
            GenerateTagsBeforeLinks(sb, title);

            // Generate for each table selected to generate code from
            foreach (Table table in _selectedTables)
            {
                // The order of the calls below is the order in which the names are listed for each
                // table.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    GenerateStoredProcLinks(sb, table, StoredProcName.Delete);

                    // The count procedures, like the other ASPNET45 blocks below, are listed only
                    // for that app type.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.GetRecordCount);
                        GenerateStoredProcLinks(sb, table, StoredProcName.GetRecordCountBy);
                    }

                    GenerateStoredProcLinks(sb, table, StoredProcName.Insert);
                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectAll);

                    // SelectAllBy lists one name per foreign key column, not one per table.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectAllBy);
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectAllWhereDynamic);
                    }

                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectByPrimaryKey);
                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectDropDownListData);

                    // Paging procedures, plus totals, are ASPNET45 only.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectSkipAndTake);
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectSkipAndTakeBy);

                        // SelectTotals is listed only when the table has a money or decimal field.
                        if (table.IsContainsMoneyOrDecimalField)
                        {
                            GenerateStoredProcLinks(sb, table, StoredProcName.SelectTotals);
                        }
                    }

                    // Update must be the last call for each table. GenerateStoredProcLinks puts
                    // two line breaks after the Update item, or after the last item already
                    // written, and that spacing separates one table's group from the next.
                    GenerateStoredProcLinks(sb, table, StoredProcName.Update);
                }
                else
                {
                    // For any source other than a table, only the select-all procedure is listed.
                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectAll);
                }
            }

            // The stored procedure feature bullets are fixed text and do not depend on which
            // procedures were listed above.
            GenerateTagsAfterLinks(sb, CodeToGenerateType.StoredProcedure);
        }

        /// <summary>
        /// Generates html tags for links
        /// </summary>
        private void GenerateTagsBeforeLinks(StringBuilder sb, string title)
        {
            // The colour is taken from the shared _isAlternateColor flag, which is flipped on
            // every call. Starting from false, the first call gets _alternateBackgroundColor and
            // sets the flag, the second gets white and clears it, and so on.
            string color;

            if (_isAlternateColor)
            {
                color = "white";
                _isAlternateColor = false;
            }
            else
            {
                color = _alternateBackgroundColor;
                _isAlternateColor = true;
            }

            // This header row carries the category title on the left and a fixed "Features"
            // heading on the right.
            sb.AppendLine("        <tr style=\"color: White; background-color: " + _categoryTitleBackgroundColor + "; font-weight: bold; font-size: 12px; height: 18px; padding: 8px;\">");
            sb.AppendLine("            <td>" + title + "</td>");
            sb.AppendLine("            <td align=\"center\">Features</td>");
            sb.AppendLine("        </tr>");
            // This content row is left open. Its left cell and ul are closed later by
            // GenerateTagsAfterLinks, after the caller has added its li items.
            sb.AppendLine("        <tr style=\"background-color: " + color + "; padding: 8px;\">");
            sb.AppendLine("            <td style=\"vertical-align: top;\">");
            sb.AppendLine("                <ul>");
        }

        /// <summary>
        /// Generates html tags for links
        /// </summary>
        private void GenerateTagsAfterLinks(StringBuilder sb, CodeToGenerateType codeToGenerateType)
        {
            // Closes the ul and the left cell opened by GenerateTagsBeforeLinks, so the two calls
            // must always come in pairs, in that order.
            sb.AppendLine("                </ul>");
            sb.AppendLine("            </td>");
            // The right cell is filled by GenerateFeaturesForCodeToGenerate. It holds its own
            // nested ul, or nothing when the type has no case there.
            sb.AppendLine("            <td style=\"vertical-align: top;\">");
            GenerateFeaturesForCodeToGenerate(sb, codeToGenerateType);
            sb.AppendLine("            </td>");
            sb.AppendLine("        </tr>");
        }

        /// <summary>
        /// Generates links to generated code
        /// </summary>
        private void GenerateLinks(StringBuilder sb, CodeToGenerateType codeToGenerateType, Table table)
        {
            // Helper files are named outright rather than built from a table: Dbase always, and
            // Functions only when _isFormsGenProduct is set.
            if (codeToGenerateType == CodeToGenerateType.Helper)
            {
                // For ASPNET45 only plain names are written, because those files are not linked by
                // path.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("                    <li>Dbase" + _fileExtension + "</li>");

                    if (_isFormsGenProduct)
                    {
                        sb.AppendLine("                    <li>Functions" + _fileExtension + "</li>");
                    }
                }
                else
                {
                    // The link path is _directory followed by a Helper folder written with
                    // backslashes. For example, a directory of "C:\Out" with C# gives
                    // "C:\Out\Helper\Dbase.cs".
                    sb.AppendLine("                    <li><a href=\"" + _directory + "\\Helper\\Dbase" + _fileExtension + "\">Dbase" + _fileExtension + "</a></li>");

                    if (_isFormsGenProduct)
                    {
                        sb.AppendLine("                    <li><a href=\"" + _directory + "\\Helper\\Functions" + _fileExtension + "\">Functions" + _fileExtension + "</a></li>");
                    }
                }
            }
            else if (codeToGenerateType == CodeToGenerateType.DomainHelper)
            {
                // DomainHelper always lists these two fixed names without links, whatever the app
                // type, and nothing in GenerateFeaturesForCodeToGenerate describes them.
                sb.AppendLine("                    <li>CrudOperation" + _fileExtension + "</li>");
                sb.AppendLine("                    <li>FieldType" + _fileExtension + "</li>");
            }
            else
            {
                // The table must not be null in this branch. WriteLinks passes null only for
                // Helper and DomainHelper, which are handled above.
                var word = GetWordByCodeToGenerateType(codeToGenerateType);
                // An empty word gives just the table name. For example, table "Orders" with
                // Language.CSharp as a BusinessObject becomes "Orders.cs". Other types put their
                // MyConstants word between the name and the extension.
                var fileName = table.Name + word + _fileExtension;

                // ASPNET45 shows only the file name. Other app types wrap the same name in a link
                // to its full path.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("                    <li>" + fileName + "</li>");
                }
                else
                {
                    // The folder constant is placed straight after _directory, so any separator
                    // has to come from one of those two strings.
                    var folder = GetFolderByCodeToGenerateType(codeToGenerateType);
                    // This is the same name as fileName with the directory and folder in front.
                    // For example, "Orders" as a BusinessObject gives _directory +
                    // DirectoryBusinessObject + "Orders.cs".
                    var fullFileNamePath = _directory + folder + table.Name + word + _fileExtension;

                    // Write the HREF
                    sb.AppendLine("                    <li><a href=\"" + fullFileNamePath + "\">" + fileName + "</a></li>");
                }
            }
        }

        /// <summary>
        /// Generates links to generated stored procedures
        /// </summary>
        private void GenerateStoredProcLinks(StringBuilder sb, Table table, StoredProcName storedProc)
        {
            // The three "By" procedures exist once per foreign key column, so they are listed per
            // column. A table with no foreign key adds nothing for them.
            switch (storedProc)
            {
                case StoredProcName.SelectAllBy:
                case StoredProcName.SelectSkipAndTakeBy:
                case StoredProcName.GetRecordCountBy:
                {
                    var fkTableList = new StringBuilder();
                    var index = 0;

                    // Each foreign key column produces one list item, in the order the columns
                    // appear in table.Columns.
                    foreach (Column column in table.Columns)
                    {
                        if (column.IsForeignKey)
                        {
                            string name = column.ForeignKeyTableName;

                            // Added to make sure two columns with the same name will
                            // be distinguished - (Example: two foreign key columns both named FK_Users.
                            // One might be for UpdatedByUserID and the other for CreatedByUserID.
                            // Otherwise a compiler error occurs because a method already exists.
                            if (fkTableList.ToString().Contains(column.ForeignKeyTableName + ","))
                            {
                                index++;
                                name = name + index.ToString();
                            }

                            // Unlike the default branch, this name also depends on the column, so
                            // that each foreign key gets a different procedure name.
                            var sprocName = Functions.GetStoredProcNameBy(table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, storedProc);

                            sb.AppendLine("                    <li>" + sprocName + "</li>");
                        }
                    }

                    break;
                }
                default:
                {
                    // Every other procedure has one name per table, built from the table and the
                    // prefix and suffix settings.
                    var procName = Functions.GetStoredProcName(table, storedProc, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

                    switch (storedProc)
                    {
                        // These three are listed only for tables that have columns other than
                        // keys. Tables holding only key columns get none of them.
                        case StoredProcName.SelectByPrimaryKey:
                        case StoredProcName.Update:
                        case StoredProcName.SelectDropDownListData:
                        {
                            if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                            {
                                // The Update item carries two line breaks so that a blank gap
                                // closes this table's group in the list.
                                if (storedProc == StoredProcName.Update)
                                {
                                    sb.AppendLine("                    <li>" + procName + "<br/><br/></li>");
                                }
                                else
                                {
                                    sb.AppendLine("                    <li>" + procName + "</li>");
                                }
                            }
                            else
                            {
                                // Tables holding only key columns have no Update item, but their
                                // group still needs the closing gap, so it is added to the last
                                // item already in the builder.
                                if (storedProc == StoredProcName.Update)
                                {
                                    // There is only one Update procedure generated for every join table
                                    // set the index of the closures break to the last part of the select statement
                                    sb.Replace("</li>", "<br/><br/></li>", sb.ToString().LastIndexOf("</li>"), 5);
                                }
                            }

                            break;
                        }
                        default:
                        {
                            // Delete, Insert, SelectAll, the count and paging procedures and
                            // SelectTotals are always listed once called, even for tables holding
                            // only key columns.
                            sb.AppendLine("                    <li>" + procName + "</li>");

                            break;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Generates the features html text for each of the CodeToGenerate bullets
        /// </summary>
        private void GenerateFeaturesForCodeToGenerate(StringBuilder sb, CodeToGenerateType codeToGenerateType)
        {
            // Each case writes a fixed nested bullet list describing that kind of code. A type
            // with no case, such as DomainHelper, writes nothing and leaves its Features cell
            // empty.
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Data Layer class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Encapsulates calls to Stored Procedures or Dynamic SQL</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    // Folder names come from the same MyConstants values that
                    // GetFolderByCodeToGenerateType uses for link paths, so the described folder
                    // matches the linked one.
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDataLayerBase + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.DataLayer:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the gateway data layer object the middle tier objects call</b></li>");
                    sb.AppendLine("                    <li>Inherits from the respective DataLayerBase class</li>");
                    sb.AppendLine("                    <li>You can add additional code here (it will not be overwritten by the generator)</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDataLayer + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.BusinessObjectBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Business Object class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Contains table fields as properties</li>");
                    sb.AppendLine("                    <li>Encapsulates calls to the data layer</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryBusinessObjectBase + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.BusinessObject:
                    sb.AppendLine("                <ul>");
                    // Only the Business Object bullets and the Code Example bullets include an
                    // item shown in red.
                    sb.AppendLine("                    <li style=\"color: red;\"><b>Note: The only code you call from your application</b></li>");
                    sb.AppendLine("                    <li><b>Used as the gateway middle layer object the client calls</b></li>");
                    sb.AppendLine("                    <li>Most CRUD calls can be made in one (1) line of code</li>");
                    sb.AppendLine("                    <li>Inherits from the respective BusinessObjectBase class</li>");
                    sb.AppendLine("                    <li>You can add additional code here (it will not be overwritten by the generator)</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryBusinessObject + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.Models:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Inherited by the Business Object Base class</b></li>");
                    sb.AppendLine("                    <li>Inherits from the respective ModelBase class</li>");
                    sb.AppendLine("                    <li>You can add additional code (properties) here (it will not be overwritten by the generator)</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryModels + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.ModelsBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Models class</b></li>");
                    sb.AppendLine("                    <li><b>Promotes code separation.  Fields are separated from the Business Object Base class and placed here instead.</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Contains table fields as properties</li>");
                    sb.AppendLine("                    <li>Properties contain Data Annotation attributes used for model validation</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryModelsBase + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.BusinessObjectCollection:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the Collection of the Business Object Class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryBusinessObjectCollection + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.CodeExample:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li style=\"color: red;\"><b>Generated solely to show how to use the Generated Code</b></li>");
                    sb.AppendLine("                    <li>Example code can be copied and pasted directly to your client code (ASP.Net web forms, Win Forms, Web Services, etc.)</li>");
                    sb.AppendLine("                    <li>You can delete the whole directory if you don't need it</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryExamples + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                // These bullets are written whether or not any procedure names were listed, for
                // example when every selected table produced nothing.
                case CodeToGenerateType.StoredProcedure:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Created in the database and used for CRUD operations</b></li>");
                    sb.AppendLine("                    <li><b>Do not rewrite or edit generated stored procedure, instead, add a new one</b></li>");
                    sb.AppendLine("                    <li>Generated Stored Procedures may include; select all, select by primary key, insert, update, delete, and more operations</li>");
                    sb.AppendLine("                    <li>Generated only when the Stored Procedure option is selected</li>");
                    // This count is fixed text and is not computed from what WriteStoredProcLinks
                    // actually listed.
                    sb.AppendLine("                    <li>At least 5 Stored Procedures are generated per table (for most tables)</li>");
                    sb.AppendLine("                    <li>Located directly in the database</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.DynamicSql:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains T-SQL CRUD operations in the code</b></li>");
                    sb.AppendLine("                    <li><b>Do not rewrite or edit generated Dynamic SQL, instead, new dynamic sql should be added in the DataLayer class (please see tutorial)</b></li>");
                    sb.AppendLine("                    <li>Generated Dynamic SQL may include; select all, select by primary key, insert, update, delete, and more operations</li>");
                    sb.AppendLine("                    <li>Generated only when the Dynamic SQL option is selected</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDynamicSQL + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                // These bullets follow the same rule as GenerateLinks, mentioning Functions only
                // when _isFormsGenProduct is set, so the list and its description agree.
                case CodeToGenerateType.Helper:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains minimal helper methods</b></li>");
                    sb.AppendLine("                    <li>Dbase" + _fileExtension + " contains static/shared methods/functions that connect to the database</li>");
                    sb.AppendLine("                    <li>Dbase" + _fileExtension + " contains the connection string to the database</li>");

                    if (_isFormsGenProduct)
                    {
                        sb.AppendLine("                    <li>Functions" + _fileExtension + " contains static/shared functions/methods used in GridViews</li>");
                    }
                    // This folder text matches the Helper path that GenerateLinks uses for
                    // non-ASPNET45 links.
                    sb.AppendLine("                    <li>Located in the \\Helper\\ folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
            }
        }

        /// <summary>
        /// Returns the word placed between the table name and the extension in a file name.
        /// BusinessObject and StoredProcedure get an empty word, so the file is named after the
        /// table alone. Types with no case return null, which C# concatenation treats as an empty
        /// string.
        /// </summary>
        private string GetWordByCodeToGenerateType(CodeToGenerateType codeToGenerateType)
        {
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    return MyConstants.WordDataLayerBase;
                case CodeToGenerateType.DataLayer:
                    return MyConstants.WordDataLayer;
                case CodeToGenerateType.BusinessObjectBase:
                    return MyConstants.WordBase;
                case CodeToGenerateType.BusinessObject:
                    return String.Empty;
                case CodeToGenerateType.BusinessObjectCollection:
                    return MyConstants.WordCollection;
                case CodeToGenerateType.CodeExample:
                    return MyConstants.WordExample;
                case CodeToGenerateType.StoredProcedure:
                    return String.Empty;
                case CodeToGenerateType.DynamicSql:
                    return MyConstants.WordSQL;
                case CodeToGenerateType.Models:
                    return MyConstants.WordModel;
                case CodeToGenerateType.ModelsBase:
                    return MyConstants.WordModelBase;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the folder placed after _directory in a link path. StoredProcedure shares the
        /// dynamic SQL folder, and types with no case return null, which concatenation treats as
        /// empty. GenerateLinks calls this only for non-ASPNET45 app types.
        /// </summary>
        private string GetFolderByCodeToGenerateType(CodeToGenerateType codeToGenerateType)
        {
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    return MyConstants.DirectoryDataLayerBase;
                case CodeToGenerateType.DataLayer:
                    return MyConstants.DirectoryDataLayer;
                case CodeToGenerateType.BusinessObjectBase:
                    return MyConstants.DirectoryBusinessObjectBase;
                case CodeToGenerateType.BusinessObject:
                    return MyConstants.DirectoryBusinessObject;
                case CodeToGenerateType.BusinessObjectCollection:
                    return MyConstants.DirectoryBusinessObjectCollection;
                case CodeToGenerateType.CodeExample:
                    return MyConstants.DirectoryExamples;
                case CodeToGenerateType.StoredProcedure:
                case CodeToGenerateType.DynamicSql:
                    return MyConstants.DirectoryDynamicSQL;
                case CodeToGenerateType.Models:
                    return MyConstants.DirectoryModels;
                case CodeToGenerateType.ModelsBase:
                    return MyConstants.DirectoryModelsBase;
                default:
                    return null;
            }
        }
    }
}
