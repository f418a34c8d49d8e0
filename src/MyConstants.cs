/*
 * Holds the fixed strings the code generators share as compile-time constants: relative folder
 * paths, bare project type GUIDs, and the words used to build class, file and namespace names.
 * Because these are const, each value is copied into every assembly that reads it, so a changed
 * value reaches that assembly only after it is rebuilt.
 */
namespace CodeGenAPI451
{
    /// <summary>
    /// The words, folders and project GUIDs the generators name. A folder ends in a backslash
    /// because callers put a file name right after it; the folders follow the Compile and Content
    /// lines that MvcProjectFile and Mvc4ProjectFile write.
    /// </summary>
    public static class MyConstants
    {
        /// <summary>
        /// Most Base folders sit inside their parent, for example Controllers\\Base\\ under
        /// Controllers\\. The Infrastructure and Fields base folders are siblings instead, for
        /// example DataLayerBase\\ beside DataLayer\\.
        /// </summary>
        public const string DirectoryApiController = "WebApi\\";
        public const string DirectoryApiControllerBase = "WebApi\\Base\\";
        public const string DirectoryBusinessObject = "Infrastructure\\BusinessObject\\";
        public const string DirectoryBusinessObjectBase = "Infrastructure\\BusinessObjectBase\\";
        public const string DirectoryBusinessObjectCollection = "Infrastructure\\BusinessObjectCollection\\";
        public const string DirectoryController = "Controllers\\";
        public const string DirectoryControllerBase = "Controllers\\Base\\";
        public const string DirectoryDataLayer = "Infrastructure\\DataLayer\\";
        public const string DirectoryDataLayerBase = "Infrastructure\\DataLayerBase\\";
        public const string DirectoryDynamicSQL = "Infrastructure\\SQL\\";
        public const string DirectoryExamples = "Infrastructure\\Example\\";
        public const string DirectoryFields = "Models\\Fields\\";
        public const string DirectoryFieldsBase = "Models\\FieldsBase\\";
        /// <summary>
        /// DirectoryModel and DirectoryModels hold the same folder, as do DirectoryModelBase and
        /// DirectoryModelsBase, so changing one of a pair leaves code that reads the other on the
        /// old value.
        /// </summary>
        public const string DirectoryModel = "Models\\";
        public const string DirectoryModelBase = "Models\\Base\\";
        public const string DirectoryModels = "Models\\";
        public const string DirectoryModelsBase = "Models\\Base\\";
        public const string DirectoryView = "Views\\";
        public const string DirectoryViewModel = "ViewModels\\";
        public const string DirectoryViewModelBase = "ViewModels\\Base\\";
        public const string DirectoryWinFormAdd = "Forms\\Add\\";
        public const string DirectoryWinFormDetails = "Forms\\Details\\";
        public const string DirectoryWinFormEdit = "Forms\\Edit\\";
        public const string DirectoryWinFormUnbound = "Forms\\Unbound\\";
        /// <summary>
        /// The two user control folders sit under UserControls\\, not under Forms\\ like the four
        /// form folders above.
        /// </summary>
        public const string DirectoryWinFormUnboundUserControl = "UserControls\\Unbound\\";
        public const string DirectoryWinFormUserControl = "UserControls\\AddEdit\\";

        /// <summary>
        /// The GUIDs carry no braces, so any text that needs braced GUIDs must add the braces
        /// around these values.
        /// </summary>
        public const string FlavorPropertiesGuid = "349C5851-65DF-11DA-9384-00065B846F21";
        public const string ProjectTypeGuids1 = "E53F8FEA-EAE0-44A6-8774-FFD645390401";
        public const string ProjectTypeGuidsMVC4 = "E3E379DF-F4C6-4180-9B81-6769533ABE47";
        public const string SolutionProjectGuid = "FAE04EC0-301F-11D3-BF4B-00C04F79EFBC";
        public const string SolutionProjectGuidVB = "F184B08F-C81C-45F6-A57F-5ABD9991F28F";

        /// <summary>
        /// The words hold no separators. A Dot form joins two words with a period into a namespace
        /// segment, for example WordControllers + "." + WordBase gives Controllers.Base. A plain
        /// Base form joins them directly, for example WordController + WordBase gives
        /// ControllerBase.
        /// </summary>
        public const string WordApi = "Api";
        public const string WordAuthConfig = "AuthConfig";
        public const string WordBase = "Base";
        public const string WordBundleConfig = "BundleConfig";
        public const string WordBusinessObject = "BusinessObject";
        public const string WordCollection = "Collection";
        public const string WordController = "Controller";
        public const string WordControllerBase = "ControllerBase";
        public const string WordControllers = "Controllers";
        public const string WordControllersDotBase = "Controllers.Base";
        public const string WordDataLayer = "DataLayer";
        public const string WordDataLayerBase = "DataLayerBase";
        public const string WordDbase = "Dbase";
        /// <summary>
        /// The leading period lets this word be appended directly to a file name, for example
        /// "Orders" + WordDotAspx gives Orders.aspx.
        /// </summary>
        public const string WordDotAspx = ".aspx";
        public const string WordDropDownListData = "DropDownListData";
        public const string WordExample = "Example";
        public const string WordFields = "Fields";
        public const string WordFieldsBase = "FieldsBase";
        /// <summary>
        /// The namespace segment Fields.Base and the folder Models\\FieldsBase\\ are spelled
        /// differently, so one cannot be built from the other by swapping the separator.
        /// </summary>
        public const string WordFieldsDotBase = "Fields.Base";
        public const string WordFilterConfig = "FilterConfig";
        public const string WordGridAddEdit = "GridAddEdit";
        public const string WordHomeController = "HomeController";
        public const string WordIndex = "Index";
        public const string WordModel = "Model";
        public const string WordModelBase = "ModelBase";
        public const string WordModels = "Models";
        public const string WordModelsDotBase = "Models.Base";
        public const string WordRouteConfig = "RouteConfig";
        public const string WordSQL = "SQL";
        public const string WordTotal = "Total";
        /// <summary>
        /// This is WordTotal with a leading underscore.
        /// </summary>
        public const string WordUnderScoreTotal = "_Total";
        public const string WordViewModel = "ViewModel";
        public const string WordViewModelBase = "ViewModelBase";
        public const string WordViewModels = "ViewModels";
        public const string WordViewModelsDotBase = "ViewModels.Base";
        public const string WordWeb = "Web";
        public const string WordWebApiConfig = "WebApiConfig";
    }
}
