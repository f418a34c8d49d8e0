/*
 * Stores the settings for generating a grid view of one table, chooses the master page and
 * placeholder names by application type, and then runs generation right away inside the
 * constructor. In FilterBy mode it runs once for each qualifying foreign-key column, and sets
 * _fkColumn and _fkTable before each run so the shared generators see that key. Otherwise it runs
 * once. Each run builds the web form first and then the code in C# or VB.NET.
 */
using System;
using System.Data;
using CodeGenAPI451.Enum;
using System.Text;

namespace CodeGenAPI451
{
    public partial class GridView
    {
        #region VARIABLES

        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private String _fileExtension;
        private String _nameSpace;
        private String _directory;
        private Language _language;
        private String _languageAbbreviation;
        private GridViewType _gridViewType;
        private GridViewStyle _gridViewStyle;
        private String _gridViewSkinId;
        private Int32 _delimitedForeignKeyCtr;
        private StringBuilder _delimitedForeignKeyTableNames = new StringBuilder();
        private string _dotDotSlash = "../";
        private Table _fkTable;
        private Column _fkColumn;
        /// <summary>
        /// This default remains only when the parameterless constructor is used. The full
        /// constructor replaces it with a width computed from the table.
        /// </summary>
        private string _fixedGridWidth = "1400";
        private bool _isUseJQueryValidation;
        private bool _isOrganizeGeneratedWebForms;
        private String _fileName;
        private String _fileNameOnly;
        private OrganizeWebForm _organizeWebForm;
        private ApplicationVersion _appVersion;
        private ApplicationType _appType;
        private String _masterPageName;
        private String _headContentPlaceHolderName;
        private String _mainContentPlaceHolderName;
        private bool _isSqlVersion2012OrHigher;
        private bool _isUseFriendlyUrls;
        private DatabaseObjectToGenerateFrom _generateFrom;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Leaves every field at its default and generates nothing.
        /// </summary>
        public GridView()
        {

        }

        public GridView(GridViewType gridViewType, GridViewStyle gridViewStyle, Table table,
            Tables selectedTables, DataTable referencedTables,
            String fileExtension, String nameSpace, Language language,
            String languageAbbreviation, String path,
            Boolean isOrganizeGeneratedWebForms,
            OrganizeWebForm organizeWebForm, ApplicationVersion appVersion,
            Boolean isUseJQueryValidation = true,
            ApplicationType appType = ApplicationType.ASPNET,
            Boolean isSqlVersion2012OrHigher = false,
            bool isUseFriendlyUrls = false,
            DatabaseObjectToGenerateFrom generateFrom = DatabaseObjectToGenerateFrom.Tables)
        {
            _gridViewType = gridViewType;
            _gridViewStyle = gridViewStyle;
            // The enum member's name is appended, so a style named X gives the skin id
            // "GridViewX".
            _gridViewSkinId = "GridView" + _gridViewStyle.ToString();
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            // A backslash is appended so file names can be concatenated directly. For example,
            // "C:\Out" becomes "C:\Out\". A path that already ends in a backslash gets a second
            // one.
            _directory = path + @"\";
            _language = language;
            _languageAbbreviation = languageAbbreviation;
            _isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            _isUseJQueryValidation = isUseJQueryValidation;
            _organizeWebForm = organizeWebForm;
            _appVersion = appVersion;
            _appType = appType;
            // These names apply to every application type except ASPNET45, which overrides them
            // below.
            _masterPageName = "MasterPage";
            _headContentPlaceHolderName = "head";
            _mainContentPlaceHolderName = "ContentPlaceHolder1";
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;
            // This depends on _table, which is assigned above.
            _fixedGridWidth = Functions.GetGridViewSearchFixedWidth(_table);
            _isUseFriendlyUrls = isUseFriendlyUrls;
            _generateFrom = generateFrom;

            if (_appType == ApplicationType.ASPNET45)
            {
                _masterPageName = "Site";
                _headContentPlaceHolderName = "HeadContent";
                _mainContentPlaceHolderName = "MainContent";
            }

            // Generation runs from here, so every field, including the ASPNET45 overrides, must be
            // assigned before this point.
            if (_gridViewType == GridViewType.FilterBy)
            {
                GenerateFilterBy();
            }
            else
            {
                Generate();
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// The web form is generated before the code. Any language other than CSharp falls through
        /// to the VB.NET generator.
        /// </summary>
        private void Generate()
        {
            GenerateWebForm();

            if (_language == Language.CSharp) //c#
            {
                GenerateCodeCS();
            }
            else //vb.net
            {
                GenerateCodeVB();
            }
        }

        private void GenerateFilterBy()
        {
            // A table without foreign keys produces no output in FilterBy mode.
            if (_table.ForeignKeyCount > 0)
            {
                foreach (Column c in _table.Columns)
                {
                    // Only columns whose foreign-key table is also selected and has exactly one
                    // primary key qualify. Each one triggers a full generation pass.
                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        // These fields are overwritten on each pass, so after the loop they hold
                        // the last qualifying column. Outside FilterBy mode they are never set.
                        _fkColumn = c;
                        _fkTable = c.ForeignKeyTable;
                        Generate();
                    }
                }
            }
        }

        #endregion
    }
}
