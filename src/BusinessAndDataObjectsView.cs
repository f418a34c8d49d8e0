/*
 * Writes one Razor view page, BusinessAndDataObjects.cshtml or .vbhtml, into the Home folder of
 * the generated site's views directory. The page lists, for the selected tables, the generated
 * business object, data layer and example file names, the stored procedures or dynamic SQL
 * classes, and the helper files. Building the object does all the work: the constructor stores the
 * settings and calls Generate, which writes one HTML table row pair per category. Each category is
 * opened by GenerateTagsBeforeLinks and closed by GenerateTagsAfterLinks, and the two must stay
 * paired. The _isAlternateColor field carries state from one category to the next so that content
 * rows alternate background colors.
 */
using CodeGenAPI451.Enum;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace CodeGenAPI451
{
    /// <summary>
    /// This class generates a Single View file.
    /// This file lists the business objects, data layer classes and stored procedures generated in this project.
    /// </summary>
    public class BusinessAndDataObjectsView
    {
        /// <summary>
        /// Table collection iterated once per category; every category except the helpers lists one
        /// or more entries per table.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Extension shown in the listed file names and also used to build the view's own file
        /// name; switched to ".vb" in the constructor for VB.
        /// </summary>
        private string _fileExtension = ".cs";
        /// <summary>
        /// Full output folder: the caller's path plus the view directory constant plus "Home\", so
        /// the page lands in the Home views folder.
        /// </summary>
        private string _path;
        private Language _language;
        private string _websiteName;
        private bool _isUseStoredProcedure;
        private IsCheckedView _isCheckedView;
        private ViewNames _viewNames;
        private bool _isUseWebApi;
        private DatabaseObjectToGenerateFrom _generateFrom;
        private ApplicationVersion _appVersion;
        private ApplicationType _appType;

        /// <summary>
        /// Shared toggle read and flipped by GenerateTagsBeforeLinks on every category; starts
        /// false, so the first category's content row gets the alternate color, the second gets
        /// white, and so on.
        /// </summary>
        private bool _isAlternateColor;
        /// <summary>
        /// Content row background for every other category; picked in the constructor from the
        /// application type.
        /// </summary>
        private string _alternateBackgroundColor;
        /// <summary>
        /// Background of each category's title row; picked in the constructor from the application
        /// type.
        /// </summary>
        private string _categoryTitleBackgroundColor;

        /// <summary>
        /// When true, the Helper category lists Functions and describes it; otherwise that
        /// category's list is empty and its features omit the Functions line.
        /// </summary>
        private bool _isFormsGenProduct;

        /// <summary>
        /// This index and the prefix and suffix below are passed unchanged to
        /// Functions.GetStoredProcName and GetStoredProcNameBy, which build the listed procedure
        /// names.
        /// </summary>
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        private string _directory;

        /// <summary>
        /// Makes the full constructor the only way to create an instance, so an object always has
        /// its settings and has written its file.
        /// </summary>
        private BusinessAndDataObjectsView() { }

        /// <summary>
        /// Stores every setting and then writes the view file at once through Generate; the caller
        /// gets back an object whose work is already done, and any I/O exception from writing
        /// surfaces here.
        /// </summary>
        public BusinessAndDataObjectsView(Tables selectedTables, string path, Language language, string websiteName,
            DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion,
            bool isUseStoredProcedure, IsCheckedView isCheckedView, ViewNames viewNames,
            bool isUseWebApi, ApplicationType appType, bool isFormsGenProduct, int spPrefixSuffixIndex, 
            string storedProcPrefix, string storedProcSuffix, string directory)
        {
            _selectedTables = selectedTables;
            // Appends the Home subfolder to the caller's path; for example a path ending in a
            // backslash plus the view directory constant gives the folder the file is written
            // into.
            _path = path + MyConstants.DirectoryView + "Home\\";
            _language = language;
            // Trim throws if websiteName is null, so callers must pass a string.
            _websiteName = websiteName.Trim();
            _isUseStoredProcedure = isUseStoredProcedure;

            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;

            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _isCheckedView = isCheckedView;
            _viewNames = viewNames;
            _isUseWebApi = isUseWebApi;
            _appType = appType;

            _isFormsGenProduct = isFormsGenProduct;
            // Keeps the caller's path as given, without the view directory and Home suffix added
            // to _path.
            _directory = path;
            
            // ASPNET45 gets its own title and alternate colors; every other application type
            // shares the second pair.
            if (_appType == ApplicationType.ASPNET45)
            {
                _categoryTitleBackgroundColor = "#6D00D9";
                _alternateBackgroundColor = "#F2E6FF"; //alternate 2
            }
            else
            {
                _categoryTitleBackgroundColor = "#507CD1";
                _alternateBackgroundColor = "#F5F5F5"; //alternate 2
            }

            // Only VB switches the extension; any other language keeps ".cs", and Generate then
            // writes C# Razor syntax.
            if (language == CodeGenAPI451.Enum.Language.VB)
            {
                _fileExtension = ".vb";
            }

            // Must come last, since Generate reads every field set above, including the colors and
            // the extension.
            Generate();
        }

        /// <summary>
        /// Builds the whole page in a StringBuilder and writes it in one call, so the file gets its
        /// content only at the end; the category order below is the row order on the page.
        /// </summary>
        private void Generate()
        {
            // The name joins the extension and "html": ".cs" gives BusinessAndDataObjects.cshtml
            // and ".vb" gives BusinessAndDataObjects.vbhtml. StreamWriter replaces an existing
            // file and throws if the folder does not exist; the using block flushes and closes it.
            using (StreamWriter sw = new StreamWriter(_path + "BusinessAndDataObjects" + _fileExtension + "html"))
            {
                StringBuilder sb = new StringBuilder();

                // Razor header: C# uses an @{ } block, VB an @Code ... End Code block, each
                // pointing at the shared layout with the matching extension.
                if (_language == CodeGenAPI451.Enum.Language.CSharp)
                {
                    sb.AppendLine("@{");
                    sb.AppendLine("    ViewBag.Title = \"Generated Business and Data Objects\";");
                    sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.cshtml\";");
                    sb.AppendLine("}");
                }
                else
                {
                    sb.AppendLine("@Code");
                    sb.AppendLine("    ViewBag.Title = \"Generated Business and Data Objects\"");
                    sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                    sb.AppendLine("End Code");
                }

                sb.AppendLine("");

                sb.AppendLine("<b>Thank You for using AspxFormsGen MVC 5 Professional+. Listed below are the Middle-Tier, Data-Tier, and SQL code generated by AspxFormsGen MVC 5 Professional+.</b><br/><br/>");
                // Opens the single table that every category row is appended into; closed after
                // the last category below.
                sb.AppendLine("<table style=\"width: 100%\">");

                // Each WriteLinks call adds a title row and a content row; with the toggle
                // starting false, this first category gets the alternate background.
                WriteLinks(sb, "Business Object Classes <i>(Infrastructure/BusinessObject folder)</i>", CodeToGenerateType.BusinessObject);
                WriteLinks(sb, "Business Object Base Classes <i>(Infrastructure/BusinessObjectBase folder)</i>", CodeToGenerateType.BusinessObjectBase);
                WriteLinks(sb, "Business Object Collection Classes <i>(Infrastructure/BusinessObjectCollection folder)</i>", CodeToGenerateType.BusinessObjectCollection);
                WriteLinks(sb, "Data Layer Classes <i>(Infrastructure/DataLayer folder)</i>", CodeToGenerateType.DataLayer);
                WriteLinks(sb, "Data Layer Base Classes <i>(Infrastructure/DataLayerBase folder)</i>", CodeToGenerateType.DataLayerBase);
                WriteLinks(sb, "Code Examples <i>(Infrastructure/Example folder)</i>", CodeToGenerateType.CodeExample);

                // Only the MVC5 application version adds the SQL and helper categories; for any
                // other version the table ends after Code Examples.
                if (_appVersion == ApplicationVersion.MVC5)
                {
                    // Exactly one of the two SQL categories appears: stored procedure names when
                    // stored procedures are used, dynamic SQL class files otherwise.
                    if (_isUseStoredProcedure)
                    {
                        WriteStoredProcLinks(sb, "Stored Procedures <i>(Generated in SQL Server)</i>");
                    }
                    else
                    {
                        WriteLinks(sb, "Dynamic SQL Classes <i>(Infrastructure/SQL folder)</i>", CodeToGenerateType.DynamicSql);
                    }

                    WriteLinks(sb, "Helper Classes <i>(Infrastructure/Helper folder)</i>", CodeToGenerateType.Helper);
                    WriteLinks(sb, "Helper Classes <i>(Domain folder)</i>", CodeToGenerateType.DomainHelper);
                }

                sb.AppendLine("</table>");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes one category: title row, one list item per file, then the features cell. Helper
        /// and DomainHelper list fixed file names with no table; every other type lists one file
        /// per table.
        /// </summary>
        private void WriteLinks(StringBuilder sb, string title, CodeToGenerateType codeToGenerateType)
        {
            GenerateTagsBeforeLinks(sb, title);

            if (codeToGenerateType == CodeToGenerateType.Helper || codeToGenerateType == CodeToGenerateType.DomainHelper)
            {
                // A null table is passed because the helper branches of GenerateLinks never read
                // it.
                GenerateLinks(sb, codeToGenerateType, null);
            }
            else
            {
                foreach (var dictEntry in _selectedTables)
                {
                    Table table = dictEntry;

                    // Tables made up only of primary and foreign key columns get no file in these
                    // categories and are skipped.
                    if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == true)
                    {
                        continue;
                    }

                    GenerateLinks(sb, codeToGenerateType, table);
                }
            }

            GenerateTagsAfterLinks(sb, codeToGenerateType);
        }

        /// <summary>
        /// Lists stored procedure names table by table in a fixed order. Unlike WriteLinks it does
        /// not skip key-only tables here; GenerateStoredProcLinks itself leaves out the procedures
        /// such tables lack.
        /// </summary>
        private void WriteStoredProcLinks(StringBuilder sb, string title)
        {
            GenerateTagsBeforeLinks(sb, title);

            foreach (var dictEntry in _selectedTables)
            {
                Table table = dictEntry;

                // Tables get the full procedure set, gated by application type; any other source
                // only gets SelectAll per object.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Table)
                {
                    // Delete is always listed first for a table, so at least one list item exists
                    // before Update runs; the key-only branch of GenerateStoredProcLinks depends
                    // on that when it looks for the last closing tag.
                    GenerateStoredProcLinks(sb, table, StoredProcName.Delete);

                    // Record count procedures are listed only for ASPNET45 and ASPNETMVC5; other
                    // application types skip them.
                    if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.GetRecordCount);
                        GenerateStoredProcLinks(sb, table, StoredProcName.GetRecordCountBy);
                    }

                    if (_appType == ApplicationType.ASPNETMVC5)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.GetRecordCountWhereDynamic);
                    }

                    GenerateStoredProcLinks(sb, table, StoredProcName.Insert);
                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectAll);

                    if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectAllBy);
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectAllWhereDynamic);
                    }

                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectByPrimaryKey);
                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectDropDownListData);

                    if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectSkipAndTake);
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectSkipAndTakeBy);

                        // Totals are listed only for tables with a money or decimal column, and
                        // only for the two application types above.
                        if (table.IsContainsMoneyOrDecimalField == true)
                        {
                            GenerateStoredProcLinks(sb, table, StoredProcName.SelectTotals);
                        }
                    }

                    if (_appType == ApplicationType.ASPNETMVC5)
                    {
                        GenerateStoredProcLinks(sb, table, StoredProcName.SelectSkipAndTakeWhereDynamic);
                    }

                    // Update is listed last per table, and GenerateStoredProcLinks appends two
                    // line breaks to it so that each table's group is set apart visually.
                    GenerateStoredProcLinks(sb, table, StoredProcName.Update);
                }
                else
                {
                    GenerateStoredProcLinks(sb, table, StoredProcName.SelectAll);
                }
            }

            // StoredProcedure selects the stored procedure features text, even though the link
            // rows above came from the stored procedure methods.
            GenerateTagsAfterLinks(sb, CodeToGenerateType.StoredProcedure);
        }

        /// <summary>
        /// Opens a category: a title row with the given title and a "Features" header, then a
        /// content row whose first cell starts a list. The caller must add list items and then call
        /// GenerateTagsAfterLinks to close the list, cell and row.
        /// </summary>
        private void GenerateTagsBeforeLinks(StringBuilder sb, string title)
        {
            string bkgrndColor;

            // Flips the shared toggle on every call, so consecutive categories alternate: first
            // the alternate color, then white, then alternate again.
            if (_isAlternateColor == true)
            {
                bkgrndColor = "white";
                _isAlternateColor = false;
            }
            else //skip every other line
            {
                bkgrndColor = _alternateBackgroundColor; //alternateColor

                _isAlternateColor = true;
            }

            sb.AppendLine("        <tr style=\"color: White; background-color: " + _categoryTitleBackgroundColor + "; font-weight: bold; font-size: 12px; height: 18px; padding: 8px;\">");
            // The title is inserted as raw HTML, which is how the italic folder hints in the
            // callers' titles render.
            sb.AppendLine("            <td>" + title + "</td>");
            sb.AppendLine("            <td style=\"text-align: center;\">Features</td>");
            sb.AppendLine("        </tr>");
            sb.AppendLine("        <tr style=\"background-color: " + bkgrndColor + "; padding: 8px;\">");
            sb.AppendLine("            <td style=\"vertical-align: top;\">");
            sb.AppendLine("                <ul>");
        }

        /// <summary>
        /// Closes the list and cell opened by GenerateTagsBeforeLinks, then fills the second cell
        /// with the features list for the given type.
        /// </summary>
        private void GenerateTagsAfterLinks(StringBuilder sb, CodeToGenerateType codeToGenerateType)
        {
            sb.AppendLine("                </ul>");
            sb.AppendLine("            </td>");
            sb.AppendLine("            <td style=\"vertical-align: top;\">");

            GenerateFeaturesForCodeToGenerate(sb, codeToGenerateType);

            sb.AppendLine("            </td>");
            sb.AppendLine("        </tr>");
        }

        /// <summary>
        /// Writes the list item or items for one file entry. For a table-based type the name is
        /// table name + type suffix + extension, e.g. a table "Customer" in the collection category
        /// gives Customer, then the collection word constant, then ".cs".
        /// </summary>
        private void GenerateLinks(StringBuilder sb, CodeToGenerateType codeToGenerateType, Table table)
        {
            // Helper lists Functions only when _isFormsGenProduct is true; otherwise it writes
            // nothing, leaving the category's list empty.
            if (codeToGenerateType == CodeToGenerateType.Helper)
            {
                if (_isFormsGenProduct == true)
                {
                    sb.AppendLine("                    <li>Functions" + _fileExtension + "</li>");
                }
            }
            else if (codeToGenerateType == CodeToGenerateType.DomainHelper)
            {
                // DomainHelper always lists the same two files, whatever tables are selected.
                sb.AppendLine("                    <li>CrudOperation" + _fileExtension + "</li>");
                sb.AppendLine("                    <li>FieldType" + _fileExtension + "</li>");
            }
            else
            {
                // BusinessObject yields an empty suffix, so its entry is just the table name plus
                // extension.
                string wordSuffix = GetWordByCodeToGenerateType(codeToGenerateType);
                string businessObject = table.Name + wordSuffix + _fileExtension;

                sb.AppendLine("                    <li>" + businessObject + "</li>");
            }
        }

        /// <summary>
        /// Writes the list entries for one stored procedure of one table. Names come from
        /// Functions, using the prefix and suffix settings. The "By" procedures produce one entry
        /// per foreign key column; the others produce at most one entry.
        /// </summary>
        private void GenerateStoredProcLinks(StringBuilder sb, Table table, StoredProcName storedProc)
        {
            if (storedProc == StoredProcName.GetRecordCountBy || storedProc == StoredProcName.SelectAllBy ||
                storedProc == StoredProcName.SelectSkipAndTakeBy)
            {
                StringBuilder tableNamesFrequency = new StringBuilder();
                int tableNameFreqCount = 0;
                string foreignKeyTableNameUnique;
                string storedProcName;

                // One name per foreign key column, built by GetStoredProcNameBy from the table,
                // the column and the procedure kind; a table with no foreign keys gets no entry
                // for these procedures.
                foreach (Column column in table.Columns)
                {
                    if (column.IsForeignKey == true)
                    {
                        foreignKeyTableNameUnique = column.ForeignKeyTableName;

                        if (tableNamesFrequency.ToString().Contains(column.ForeignKeyTableName + ","))
                        {
                            tableNameFreqCount++;
                            foreignKeyTableNameUnique += tableNameFreqCount.ToString();
                        }

                        storedProcName = Functions.GetStoredProcNameBy(table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, storedProc);

                        sb.AppendLine("                    <li>" + storedProcName + "</li>");
                    }
                }
            }
            else
            {
                string output = Functions.GetStoredProcName(table, storedProc, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

                // These three procedures are not listed for tables made up only of primary and
                // foreign key columns.
                if (storedProc == StoredProcName.SelectByPrimaryKey || storedProc == StoredProcName.Update ||
                    storedProc == StoredProcName.SelectDropDownListData)
                {
                    if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                    {
                        if (storedProc == StoredProcName.Update)
                        {
                            // Two line breaks after Update separate this table's group from the
                            // next table's.
                            sb.AppendLine("                    <li>" + output + "<br/><br/></li>");
                        }
                        else
                        {
                            sb.AppendLine("                    <li>" + output + "</li>");
                        }
                    }
                    else
                    {
                        // For a key-only table Update is not listed, so the break goes onto the
                        // last list item already written: LastIndexOf finds the final "</li>" in
                        // the whole builder, and Replace rewrites just those 5 characters. That
                        // item belongs to this table, since Delete was listed first.
                        if (storedProc == StoredProcName.Update)
                        {
                            //remove last li tag and append new li and <br>
                            sb.Replace("</li>", "<br/><br/></li>", sb.ToString().LastIndexOf("</li>"), 5);
                        }
                    }
                }
                else
                {
                    // Every other procedure kind is listed unconditionally with its generated
                    // name.
                    sb.AppendLine("                    <li>" + output + "</li>");
                }
            }
        }

        /// <summary>
        /// Writes the fixed bullet list shown in a category's Features cell. Folder names come from
        /// MyConstants, except the Helper and Domain folders, which are written as literal text.
        /// Any type not matched writes nothing, leaving the cell empty.
        /// </summary>
        private void GenerateFeaturesForCodeToGenerate(StringBuilder sb, CodeToGenerateType codeToGenerateType)
        {
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Data Layer class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Encapsulates calls to Stored Procedures or Dynamic SQL</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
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
                // Stored procedures name no folder, since their list says they live in the
                // database.
                case CodeToGenerateType.StoredProcedure:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Created in the database and used for CRUD operations</b></li>");
                    sb.AppendLine("                    <li><b>Do not rewrite or edit generated stored procedure, instead, add a new one</b></li>");
                    sb.AppendLine("                    <li>Generated Stored Procedures may include; select all, select by primary key, insert, update, delete, select/skip/take, select dynamic (search), get record count and more operations</li>");
                    sb.AppendLine("                    <li>Generated only when the Stored Procedure option is selected</li>");
                    sb.AppendLine("                    <li>At least 5 Stored Procedures are generated per table (for most tables)</li>");
                    sb.AppendLine("                    <li>Located directly in the database</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.DynamicSql:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains T-SQL CRUD (AD HOC) operations in the code</b></li>");
                    sb.AppendLine("                    <li><b>Do not rewrite or edit generated Dynamic SQL, instead, new dynamic sql should be added in the DataLayer class (please see tutorial)</b></li>");
                    sb.AppendLine("                    <li>Generated Dynamic SQL may include; select all, select by primary key, insert, update, delete, select/skip/take, select dynamic (search), get record count and more operations</li>");
                    sb.AppendLine("                    <li>Generated only when the Dynamic SQL option is selected</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDynamicSQL + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.Helper:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains minimal helper methods</b></li>");

                    // The Functions line appears only when Functions itself was listed by
                    // GenerateLinks, so the two stay in step.
                    if (_isFormsGenProduct == true)
                    {
                        sb.AppendLine("                    <li>Functions" + _fileExtension + " contains static/shared functions/methods used in GridViews</li>");
                    }

                    sb.AppendLine("                    <li>Located in the \\Helper\\ folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.DomainHelper:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains helper enum methods</b></li>");
                    sb.AppendLine("                    <li>Located in the \\Domain\\ folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the word placed between table name and extension in a listed file name.
        /// BusinessObject and StoredProcedure give an empty string, and any other unmatched type
        /// gives null; Helper and DomainHelper never reach here because GenerateLinks handles them
        /// first.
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
                    return "";

                case CodeToGenerateType.BusinessObjectCollection:
                    return MyConstants.WordCollection;

                case CodeToGenerateType.CodeExample:
                    return MyConstants.WordExample;

                case CodeToGenerateType.StoredProcedure:
                    return "";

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
        /// Maps each table-based code type to its folder constant from MyConstants; any type not
        /// matched, including Helper and DomainHelper, gives null.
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
                    return MyConstants.DirectoryDynamicSQL;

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
