/*
 * Writes an MSBuild project file for a generated ASP.NET MVC web application, in C# or Visual
 * Basic, listing the code and content files produced for the tables the caller selected. The
 * public constructor copies its arguments into fields, picks the language-specific project type
 * GUID and then calls Generate at once, so creating an instance is what writes the file. Generate
 * makes up to three passes over the tables, each sorted by Name. The first fills one string per
 * code folder with Compile entries, the second adds per-table view Content entries and the third
 * adds shared partial views. These strings are stitched between fixed XML blocks that vary by
 * language and edition, and the whole document is written in one call at the end.
 */
using CodeGenAPI451.Enum;
using System.IO;
using System.Linq;

namespace CodeGenAPI451
{
    /// <summary>
    /// Has no public methods or properties. All the work happens during construction, and the
    /// fields only carry the constructor arguments into Generate. An instance has no use once it is
    /// built; callers create one for the side effect of writing the project file at
    /// fullFileNamePath.
    /// </summary>
    public class MvcProjectFile
    {
        /// <summary>
        /// Tables to describe in the project. Generate enumerates this collection up to three
        /// times, each time sorted by Name, so the collection's own order never shows in the
        /// output. An empty collection still yields a complete project that holds only the fixed
        /// entries.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Code-file extension added to every generated source path, such as .cs or .vb. View paths
        /// reuse it with html appended, so .cs becomes .cshtml and .vb becomes .vbhtml. A value
        /// without the leading dot yields names such as Orderscs, so the dot must be part of the
        /// value.
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Destination of the project file. StreamWriter creates this file, or truncates an
        /// existing one, as soon as Generate opens it, before any of the text is built.
        /// </summary>
        private string _fullFileNamePath;
        /// <summary>
        /// Target language. The constructor treats any value other than VB as C# when choosing the
        /// project type GUID. Generate tests for CSharp in its property, reference and import
        /// sections, but tests for VB in the My Project block, so each test falls back to its own
        /// default.
        /// </summary>
        private Language _language;
        /// <summary>
        /// Website name after Trim. It is used as RootNamespace and AssemblyName and, for Visual
        /// Basic, as the base of the XML documentation file name.
        /// </summary>
        private string _websiteName;
        /// <summary>
        /// Project GUID that Generate writes between braces in ProjectGuid, so it must be supplied
        /// without them; a value that already carries braces would come out doubled.
        /// </summary>
        private string _projectGuid;
        /// <summary>
        /// Affects only the per-table SQL Compile entries, which appear when this is false and the
        /// edition is not Express.
        /// </summary>
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Per-view check flags. In the Tables branch, each true flag adds one Content entry per
        /// qualifying table. AddRecord and UpdateRecord also turn on the shared add/edit partial
        /// views.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// File base names for the generated views. Each entry is built as
        /// Views\&lt;table&gt;\&lt;name&gt;&lt;extension&gt;html, and grouped views also insert a
        /// column name before the extension.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// Chooses whether the project is built from database tables or database views. Tables
        /// turns on view-model files and the full set of checked views; Views limits the view
        /// output to one read-only list per table.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Edition switch. Express drops the SQL and helper files and replaces the checked views
        /// with a single Unbound view per table. Only ProfessionalPlus and Subscription add the
        /// Domain files.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Language-specific project type GUID, chosen in the constructor and written as the third
        /// ProjectTypeGuids entry.
        /// </summary>
        private string _solutionProjectGuid;

        /// <summary>
        /// Blocks parameterless construction, so every instance comes through the full constructor
        /// and therefore writes a file.
        /// </summary>
        private MvcProjectFile() { }

        /// <summary>
        /// Stores the settings, then writes the project by calling Generate as its last step. Every
        /// field must be assigned before that call because Generate reads all of them; calling it
        /// earlier would emit nulls and default enum values. Exceptions from a null websiteName or
        /// from file access surface from this constructor, and in that case no object is returned
        /// to the caller.
        /// </summary>
        public MvcProjectFile(Tables selectedTables,
                              string fullFileNamePath,
                              Language language,
                              string websiteName,
                              string projectGuid,
                              DatabaseObjectToGenerateFrom generateFrom,
                              ApplicationVersion appVersion,
                              bool isUseStoredProcedure,
                              IsCheckedView isCheckedView,
                              ViewNames viewNames,
                              string fileExtension)
        {
            _selectedTables = selectedTables;
            _fullFileNamePath = fullFileNamePath;
            _language = language;
            // Trim strips surrounding spaces so RootNamespace and AssemblyName carry no padding. A
            // null websiteName throws here, before the output file is opened.
            _websiteName = websiteName.Trim();
            _projectGuid = projectGuid;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _isUseStoredProcedure = isUseStoredProcedure;
            _isCheckedView = isCheckedView;
            _viewNames = viewNames;
            _fileExtension = fileExtension;
            // Only VB gets the VB GUID; every other Language value falls through to the C#
            // constant.
            if (language == Language.VB)
            {
                _solutionProjectGuid = MyConstants.SolutionProjectGuidVB;
            }
            else
            {
                // The C# constant is lowercased before use, while the VB constant above is written
                // exactly as stored.
                _solutionProjectGuid = MyConstants.SolutionProjectGuid.ToLower();
            }
            // Runs last so that every field above is already set. The file exists on disk once the
            // constructor returns normally.
            Generate();
        }

        /// <summary>
        /// Builds the whole project document in memory, then writes it in one call. The work runs
        /// in this order: per-table Compile strings, then the header and property groups,
        /// references, and the Compile group assembled from those strings. Next come per-table view
        /// Content entries, fixed static content, configuration items, imports, targets and the
        /// Visual Studio extensions. The Import elements near the end must stay after the property
        /// groups, because the imported build logic reads properties defined earlier.
        /// </summary>
        private void Generate()
        {
            // The writer opens, creating or truncating the file, before any string work starts. If
            // anything below throws, the using block disposes the writer and the file is left
            // empty, because text is written only on the last line of the block.
            using (StreamWriter objStreamWriter = new StreamWriter(_fullFileNamePath))
            {
                // One accumulator per output folder. The loop below appends to them table by
                // table, and the Compile item group later emits them in a fixed folder order. As a
                // result, the entries for one folder stay together even though the loop visits
                // each table only once.
                string strCompileControllersBase = "";
                string strContentControllers = "";
                string strContentViews = "";
                string strCompileBusinessObjectBase = "";
                string strCompileBusinessCollection = "";
                string strCompileBusinessObject = "";
                string strCompileDataLayerBase = "";
                string strCompileDataLayer = "";
                string strCompileSQL = "";
                string strCompileExample = "";
                string strCompileModelBase = "";
                string strCompileModel = "";
                string strCompileViewModelBase = "";
                string strCompileViewModel = "";

                // First pass, sorted by Name so the output order does not depend on the order of
                // _selectedTables. Each table adds one line to every accumulator it qualifies for.
                // Duplicate table names would produce duplicate entries, since nothing here
                // removes repeats.
                foreach (Table table in _selectedTables.OrderBy(st => st.Name))
                {
                    // Tables flagged IsContainsPrimaryAndForeignKeyColumnsOnly get no controllers.
                    // They still get every business-object, data-layer, example and model entry
                    // below.
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        // Each entry is one indented Compile element that ends in CRLF. The path
                        // joins the folder, the table name, a suffix constant and the extension.
                        // For example, table Orders with extension .cs gives
                        // Controllers\Base\Orders followed by the WordControllerBase value and
                        // .cs. The doubled backslashes are C# escapes, so each appears once in the
                        // file.
                        strCompileControllersBase += "        <Compile Include=\"Controllers\\Base\\" +
                                                     table.Name + MyConstants.WordControllerBase + _fileExtension +
                                                     "\" />" + "\r\n";
                        // Same pattern for the Controllers folder itself, using the WordController
                        // suffix.
                        strContentControllers += "        <Compile Include=\"Controllers\\" +
                                                 table.Name + MyConstants.WordController + _fileExtension +
                                                 "\" />" + "\r\n";
                    }
                    // From here through the Model entries, every table is included whatever its
                    // key-column flag says.
                    strCompileBusinessObjectBase += "        <Compile Include=\"Infrastructure\\BusinessObjectBase\\" +
                                                    table.Name + MyConstants.WordBase + _fileExtension +
                                                    "\" />" + "\r\n";
                    // Collection entries use the WordCollection suffix in their own Infrastructure
                    // subfolder.
                    strCompileBusinessCollection += "        <Compile Include=\"Infrastructure\\BusinessObjectCollection\\" +
                                                    table.Name + MyConstants.WordCollection + _fileExtension +
                                                    "\" />" + "\r\n";
                    // The business object takes no suffix: for table Orders and extension .cs, the
                    // entry is Infrastructure\BusinessObject\Orders.cs.
                    strCompileBusinessObject += "        <Compile Include=\"Infrastructure\\BusinessObject\\" +
                                                table.Name + _fileExtension +
                                                "\" />" + "\r\n";
                    // Data-layer base and data-layer entries are added for every table, each with
                    // its own suffix constant.
                    strCompileDataLayerBase += "        <Compile Include=\"Infrastructure\\DataLayerBase\\" +
                                               table.Name + MyConstants.WordDataLayerBase + _fileExtension +
                                               "\" />" + "\r\n";
                    strCompileDataLayer += "        <Compile Include=\"Infrastructure\\DataLayer\\" +
                                           table.Name + MyConstants.WordDataLayer + _fileExtension +
                                           "\" />" + "\r\n";
                    // SQL files are listed only when stored procedures are not used and the
                    // edition is not Express. If either condition fails, strCompileSQL stays empty
                    // and adds nothing to the Compile group.
                    if (!_isUseStoredProcedure && _appVersion != ApplicationVersion.Express)
                    {
                        strCompileSQL += "        <Compile Include=\"Infrastructure\\SQL\\" +
                                         table.Name + MyConstants.WordSQL + _fileExtension +
                                         "\" />" + "\r\n";
                    }
                    // Example entries follow the same one-per-table rule as the business and
                    // data-layer entries.
                    strCompileExample += "        <Compile Include=\"Infrastructure\\Example\\" +
                                         table.Name + MyConstants.WordExample + _fileExtension +
                                         "\" />" + "\r\n";
                    // Model base and model entries go under Models\Base and Models respectively,
                    // one pair per table.
                    strCompileModelBase += "        <Compile Include=\"Models\\Base\\" +
                                           table.Name + MyConstants.WordModelBase + _fileExtension +
                                           "\" />" + "\r\n";
                    strCompileModel += "        <Compile Include=\"Models\\" +
                                       table.Name + MyConstants.WordModel + _fileExtension +
                                       "\" />" + "\r\n";

                    // View models need two conditions: the table has more than key columns only,
                    // and the source is Tables. Generating from Views leaves both view-model
                    // strings empty.
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly && _generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        strCompileViewModelBase += "        <Compile Include=\"ViewModels\\Base\\" +
                                                            table.Name + MyConstants.WordViewModelBase + _fileExtension +
                                                            "\" />" + "\r\n";
                        // Added in the same branch as the base entry above, so each view model
                        // listed has its base file listed too.
                        strCompileViewModel += "        <Compile Include=\"ViewModels\\" +
                                       table.Name + MyConstants.WordViewModel + _fileExtension +
                                       "\" />" + "\r\n";
                    }
                }

                //  START CODING THE PROJECT

                string strProject = "";
                // Every line ends in an explicit \r\n, so the file uses CRLF line endings on any
                // platform. The declaration names utf-8, which matches StreamWriter's default
                // encoding when it is constructed from a path.
                strProject += "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "\r\n";
                // Root element with ToolsVersion 4.0 and the MSBuild 2003 namespace. The
                // unprefixed child elements inherit this default namespace, which MSBuild needs in
                // order to read them.
                strProject += "<Project ToolsVersion=\"4.0\" DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" + "\r\n";
                strProject += "    <PropertyGroup>" + "\r\n";
                // These two conditions supply Debug and AnyCPU only when no value is passed in. A
                // plain build therefore matches the Debug|AnyCPU property group below.
                strProject += "        <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>" + "\r\n";
                strProject += "        <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>" + "\r\n";
                // An empty ProductVersion split over two lines, so its value is only whitespace.
                strProject += "        <ProductVersion>" + "\r\n";
                strProject += "        </ProductVersion>" + "\r\n";
                strProject += "        <SchemaVersion>2.0</SchemaVersion>" + "\r\n";
                strProject += "        <ProjectGuid>{" + _projectGuid + "}</ProjectGuid>" + "\r\n";
                // Three semicolon-separated GUIDs, each wrapped in braces here. The two fixed
                // constants come first and the language-specific _solutionProjectGuid comes last.
                // The middle one reappears as the FlavorProperties GUID in ProjectExtensions.
                strProject += "        <ProjectTypeGuids>{" + MyConstants.ProjectTypeGuids1 + "};{" + MyConstants.FlavorPropertiesGuid + "};{" + _solutionProjectGuid + "}</ProjectTypeGuids>" + "\r\n";
                strProject += "        <OutputType>Library</OutputType>" + "\r\n";
                // Both the root namespace and the assembly name come from the trimmed website
                // name, so any inner spaces in that name pass straight into both.
                strProject += "        <RootNamespace>" + _websiteName + "</RootNamespace>" + "\r\n";
                strProject += "        <AssemblyName>" + _websiteName + "</AssemblyName>" + "\r\n";
                // Target framework v4.0, which the short-name framework references below resolve
                // against.
                strProject += "        <TargetFrameworkVersion>v4.0</TargetFrameworkVersion>" + "\r\n";
                // These four Option elements are written for both languages. They are Visual Basic
                // compiler settings, here with OptionExplicit On, OptionStrict Off and OptionInfer
                // On.
                strProject += "        <OptionExplicit>On</OptionExplicit>" + "\r\n";
                strProject += "        <OptionCompare>Binary</OptionCompare>" + "\r\n";
                strProject += "        <OptionStrict>Off</OptionStrict>" + "\r\n";
                strProject += "        <OptionInfer>On</OptionInfer>" + "\r\n";
                // Keeps the MvcBuildViews target at the end from running on a normal build,
                // because that target's condition tests this exact property for the string 'true'.
                strProject += "        <MvcBuildViews>false</MvcBuildViews>" + "\r\n";
                // Together with UseIIS False in ProjectExtensions, this keeps the project off IIS
                // Express and full IIS hosting.
                strProject += "        <UseIISExpress>false</UseIISExpress>" + "\r\n";
                strProject += "    </PropertyGroup>" + "\r\n";
                // The condition string must match Configuration|Platform exactly. With the
                // defaults above it reads Debug|AnyCPU, so this group applies to a default build.
                strProject += "    <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">" + "\r\n";
                // Language chooses between C#-style and VB-style debug settings; any value other
                // than CSharp takes the VB branch.
                if (_language == Language.CSharp)
                {
                    // C# debug build: full symbols, no optimization, and DEBUG and TRACE defined
                    // through DefineConstants.
                    strProject += "        <DebugSymbols>true</DebugSymbols>" + "\r\n";
                    strProject += "        <DebugType>full</DebugType>" + "\r\n";
                    strProject += "        <Optimize>false</Optimize>" + "\r\n";
                    // Debug and Release both write to bin\, so each configuration's build output
                    // replaces the other's.
                    strProject += "        <OutputPath>bin\\</OutputPath>" + "\r\n";
                    strProject += "        <DefineConstants>DEBUG;TRACE</DefineConstants>" + "\r\n";
                    strProject += "        <ErrorReport>prompt</ErrorReport>" + "\r\n";
                    strProject += "        <WarningLevel>4</WarningLevel>" + "\r\n";
                }
                else
                {
                    // VB expresses the same debug symbols with DefineDebug and DefineTrace
                    // booleans instead of DefineConstants, and it also produces an XML
                    // documentation file.
                    strProject += "        <DebugSymbols>true</DebugSymbols>" + "\r\n";
                    strProject += "        <DebugType>full</DebugType>" + "\r\n";
                    strProject += "        <DefineDebug>true</DefineDebug>" + "\r\n";
                    strProject += "        <DefineTrace>true</DefineTrace>" + "\r\n";
                    strProject += "        <OutputPath>bin\\</OutputPath>" + "\r\n";
                    // Documentation file named after the website; a website name of Shop gives
                    // Shop.xml.
                    strProject += "        <DocumentationFile>" + _websiteName + ".xml</DocumentationFile>" + "\r\n";
                    // List of VB warning numbers to suppress, copied verbatim into both
                    // configurations. This list and the one in the Release group have to be edited
                    // together to stay alike.
                    strProject += "        <NoWarn>42016,41999,42017,42018,42019,42032,42036,42020,42021,42022</NoWarn>" + "\r\n";
                }
                strProject += "    </PropertyGroup>" + "\r\n";
                // Release group, which applies only when Configuration is passed in as Release.
                strProject += "    <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">" + "\r\n";
                if (_language == Language.CSharp)
                {
                    // C# release build: pdb-only symbols, optimization on, and TRACE without
                    // DEBUG.
                    strProject += "        <DebugType>pdbonly</DebugType>" + "\r\n";
                    strProject += "        <Optimize>true</Optimize>" + "\r\n";
                    strProject += "        <OutputPath>bin\\</OutputPath>" + "\r\n";
                    // Only TRACE is defined here, so code under DEBUG conditionals drops out of
                    // release builds.
                    strProject += "        <DefineConstants>TRACE</DefineConstants>" + "\r\n";
                    strProject += "        <ErrorReport>prompt</ErrorReport>" + "\r\n";
                    strProject += "        <WarningLevel>4</WarningLevel>" + "\r\n";
                }
                else
                {
                    // VB release mirrors the debug branch but sets DefineDebug false and Optimize
                    // true, and keeps the same documentation file and warning list.
                    strProject += "        <DebugType>pdbonly</DebugType>" + "\r\n";
                    strProject += "        <DefineDebug>false</DefineDebug>" + "\r\n";
                    strProject += "        <DefineTrace>true</DefineTrace>" + "\r\n";
                    strProject += "        <Optimize>true</Optimize>" + "\r\n";
                    strProject += "        <OutputPath>bin\\</OutputPath>" + "\r\n";
                    strProject += "        <DocumentationFile>" + _websiteName + ".xml</DocumentationFile>" + "\r\n";
                    strProject += "        <NoWarn>42016,41999,42017,42018,42019,42032,42036,42020,42021,42022</NoWarn>" + "\r\n";
                }
                strProject += "    </PropertyGroup>" + "\r\n";

                // The reference lists for the two languages are the same, except that the C# list
                // adds Microsoft.CSharp. The VB list is followed by a project-wide Import group.
                if (_language == Language.CSharp)
                {
                    strProject += "    <ItemGroup>" + "\r\n";
                    // Versioned references carry Version and Culture but no HintPath. MSBuild must
                    // therefore find these assemblies through its standard search paths when the
                    // generated project is built.
                    strProject += "        <Reference Include=\"DataAnnotationsExtensions, Version=0.6.0.0, Culture=neutral, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"DataAnnotationsExtensions.ClientValidation, Version=0.6.0.0, Culture=neutral, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.ComponentModel.DataAnnotations\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Data.Entity\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Mvc, Version=3.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.WebPages, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Helpers, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\" />" + "\r\n";
                    // Needed by C# code that uses dynamic. It is the only reference that the VB
                    // list does not contain.
                    strProject += "        <Reference Include=\"Microsoft.CSharp\" />" + "\r\n";
                    // Framework references given by short name resolve against the v4.0 target set
                    // in the first property group.
                    strProject += "        <Reference Include=\"System\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Data\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Drawing\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.DynamicData\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Entity\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.ApplicationServices\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Core\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Data.DataSetExtensions\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Xml.Linq\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Extensions\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Abstractions\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Routing\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Xml\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Configuration\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Services\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.EnterpriseServices\" />" + "\r\n";
                    // WebActivator is versioned like DataAnnotationsExtensions and likewise has no
                    // HintPath.
                    strProject += "        <Reference Include=\"WebActivator, Version=1.1.0.0, Culture=neutral, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "    </ItemGroup>" + "\r\n";
                }
                else
                {
                    // Same references as the C# list, in the same order, minus Microsoft.CSharp.
                    strProject += "    <ItemGroup>" + "\r\n";
                    strProject += "        <Reference Include=\"DataAnnotationsExtensions, Version=0.6.0.0, Culture=neutral, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"DataAnnotationsExtensions.ClientValidation, Version=0.6.0.0, Culture=neutral, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.ComponentModel.DataAnnotations\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Data.Entity\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Mvc, Version=3.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.WebPages, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Helpers, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Data\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Drawing\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.DynamicData\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Entity\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.ApplicationServices\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Core\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Data.DataSetExtensions\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Xml.Linq\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Extensions\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Abstractions\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Routing\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Xml\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Configuration\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.Web.Services\" />" + "\r\n";
                    strProject += "        <Reference Include=\"System.EnterpriseServices\" />" + "\r\n";
                    strProject += "        <Reference Include=\"WebActivator, Version=1.1.0.0, Culture=neutral, processorArchitecture=MSIL\" />" + "\r\n";
                    strProject += "    </ItemGroup>" + "\r\n";

                    // Project-level namespace imports for Visual Basic. Every VB file in the
                    // project can use these namespaces, including the MVC, Routing and Web UI
                    // ones, without its own Imports statement.
                    strProject += "    <ItemGroup>" + "\r\n";
                    strProject += "        <Import Include=\"Microsoft.VisualBasic\" />" + "\r\n";
                    strProject += "        <Import Include=\"System\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Collections\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Collections.Generic\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Data\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Linq\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Xml.Linq\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Diagnostics\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Collections.Specialized\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Configuration\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Text\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Text.RegularExpressions\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Caching\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Mvc\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Mvc.Ajax\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Mvc.Html\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Routing\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.SessionState\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Security\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.Profile\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.UI\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.UI.WebControls\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.UI.WebControls.WebParts\" />" + "\r\n";
                    strProject += "        <Import Include=\"System.Web.UI.HtmlControls\" />" + "\r\n";
                    strProject += "    </ItemGroup>" + "\r\n";
                }

                // Compile item group. Fixed files and the accumulated per-table strings are
                // emitted in a set order: controllers, optional Domain files and Global.asax
                // code-behind. Then come business objects and collections, data layers, SQL,
                // examples, helpers, models, the language's assembly info and, last, view models.
                strProject += "    <ItemGroup>" + "\r\n";
                // HomeController is always compiled, even when no tables are selected.
                strProject += "        <Compile Include=\"Controllers\\HomeController" + _fileExtension + "\" />" + "\r\n";
                // Controller strings that the first pass already limited to tables that are not
                // key-columns-only.
                strProject += strCompileControllersBase;
                strProject += strContentControllers;
                
                // Domain files appear only for ProfessionalPlus or Subscription; Express and any
                // other edition leave them out.
                if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
                {
                    strProject += "        <Compile Include=\"Domain\\CrudOperation" + _fileExtension + "\" />" + "\r\n";
                    strProject += "        <Compile Include=\"Domain\\FieldType" + _fileExtension + "\" />" + "\r\n";
                }
                // Global.asax code-behind. DependentUpon nests it under the Global.asax markup,
                // which is listed as Content in the static group further down.
                strProject += "        <Compile Include=\"Global.asax" + _fileExtension + "\">" + "\r\n";
                strProject += "            <DependentUpon>Global.asax</DependentUpon>" + "\r\n";
                strProject += "        </Compile>" + "\r\n";
                // The accumulated strings go out in this order regardless of the order they were
                // built in. An empty string, such as strCompileSQL in a stored-procedure project,
                // adds nothing.
                strProject += strCompileBusinessObjectBase;
                strProject += strCompileBusinessCollection;
                strProject += strCompileBusinessObject;
                strProject += strCompileDataLayerBase;
                strProject += strCompileDataLayer;
                strProject += strCompileSQL;
                strProject += strCompileExample;
                // The two helper files are left out only for Express.
                if (_appVersion != ApplicationVersion.Express)
                {
                    strProject += "        <Compile Include=\"Infrastructure\\Helper\\Dbase" + _fileExtension + "\" />" + "\r\n";
                    strProject += "        <Compile Include=\"Infrastructure\\Helper\\Functions" + _fileExtension + "\" />" + "\r\n";
                }
                strProject += strCompileModelBase;
                strProject += strCompileModel;
                
                // Visual Basic projects get the My Project folder: AssemblyInfo plus the
                // Application, Resources and Settings designer files. Each designer file is tied
                // to its source item by DependentUpon and regenerated by the generator named on
                // that source.
                if (_language == Language.VB)
                {
                    strProject += "        <Compile Include=\"My Project\\AssemblyInfo" + _fileExtension + "\" />" + "\r\n";
                    // Designer file names end in a literal .vb rather than _fileExtension; among
                    // the My Project entries only AssemblyInfo uses the field.
                    strProject += "        <Compile Include=\"My Project\\Application.Designer.vb\">" + "\r\n";
                    strProject += "            <AutoGen>True</AutoGen>" + "\r\n";
                    strProject += "            <DependentUpon>Application.myapp</DependentUpon>" + "\r\n";
                    strProject += "        </Compile>" + "\r\n";
                    strProject += "        <Compile Include=\"My Project\\Resources.Designer.vb\">" + "\r\n";
                    strProject += "            <AutoGen>True</AutoGen>" + "\r\n";
                    strProject += "            <DesignTime>True</DesignTime>" + "\r\n";
                    strProject += "            <DependentUpon>Resources.resx</DependentUpon>" + "\r\n";
                    strProject += "        </Compile>" + "\r\n";
                    strProject += "        <Compile Include=\"My Project\\Settings.Designer.vb\">" + "\r\n";
                    strProject += "            <AutoGen>True</AutoGen>" + "\r\n";
                    strProject += "            <DependentUpon>Settings.settings</DependentUpon>" + "\r\n";
                    strProject += "            <DesignTimeSharedInput>True</DesignTimeSharedInput>" + "\r\n";
                    strProject += "        </Compile>" + "\r\n";
                    // The resx is an embedded resource whose generator output is
                    // Resources.Designer.vb in namespace My.Resources, which matches the Compile
                    // item above.
                    strProject += "        <EmbeddedResource Include=\"My Project\\Resources.resx\">" + "\r\n";
                    strProject += "            <Generator>VbMyResourcesResXFileCodeGenerator</Generator>" + "\r\n";
                    strProject += "            <LastGenOutput>Resources.Designer.vb</LastGenOutput>" + "\r\n";
                    strProject += "            <CustomToolNamespace>My.Resources</CustomToolNamespace>" + "\r\n";
                    strProject += "            <SubType>Designer</SubType>" + "\r\n";
                    strProject += "        </EmbeddedResource>" + "\r\n";
                    // Application.myapp and Settings.settings are None items. Their LastGenOutput
                    // names match the designer Compile items above, which is how each pair stays
                    // linked.
                    strProject += "        <None Include=\"My Project\\Application.myapp\">" + "\r\n";
                    strProject += "            <Generator>MyApplicationCodeGenerator</Generator>" + "\r\n";
                    strProject += "            <LastGenOutput>Application.Designer.vb</LastGenOutput>" + "\r\n";
                    strProject += "        </None>" + "\r\n";
                    strProject += "        <None Include=\"My Project\\Settings.settings\">" + "\r\n";
                    strProject += "            <Generator>SettingsSingleFileGenerator</Generator>" + "\r\n";
                    strProject += "            <CustomToolNamespace>My</CustomToolNamespace>" + "\r\n";
                    strProject += "            <LastGenOutput>Settings.Designer.vb</LastGenOutput>" + "\r\n";
                    strProject += "        </None>" + "\r\n";
                }
                else
                {
                    // C# and any other non-VB value get only Properties\AssemblyInfo; no designer
                    // files are listed.
                    strProject += "        <Compile Include=\"Properties\\AssemblyInfo" + _fileExtension + "\" />" + "\r\n";
                }
                // View-model entries close the Compile group. Both strings are empty when
                // generating from Views.
                strProject += strCompileViewModelBase;
                strProject += strCompileViewModel;
                
                strProject += "    </ItemGroup>" + "\r\n";
                // Content group for the generated views, filled by a second sorted pass and an
                // optional third.
                strProject += "    <ItemGroup>" + "\r\n";
                // Second pass, in the same Name order as the first. Each table's views therefore
                // come out together, and tables appear in the same sequence as their code files.
                foreach (Table table in _selectedTables.OrderBy(st => st.Name))
                {
                    // For any one table, at most one of the three branches below fires. This one
                    // needs Tables and a non-Express edition, the next needs Views and a
                    // non-Express edition, and the last needs Express. All three skip
                    // key-columns-only tables. A _generateFrom value that is neither Tables nor
                    // Views, with a non-Express edition, gives the table no views.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && !table.IsContainsPrimaryAndForeignKeyColumnsOnly
                        && _appVersion != ApplicationVersion.Express)
                    {
                        // Each true flag adds one view file. For table Orders with extension .cs,
                        // a true AddRecord gives Views\Orders\ followed by the AddRecord name and
                        // .cshtml.
                        if (_isCheckedView.AddRecord)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.AddRecord + _fileExtension + "html\" />" + "\r\n";
                        }
                        if (_isCheckedView.RecordDetails)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.RecordDetails + _fileExtension + "html\" />" + "\r\n";
                        }
                        // The ListCrud and ListCrudRedirect views are independent flags, so
                        // either, both or neither may be listed.
                        if (_isCheckedView.ListCrud)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.ListCrud + _fileExtension + "html\" />" + "\r\n";
                        }
                        if (_isCheckedView.ListCrudRedirect)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.ListCrudRedirect + _fileExtension + "html\" />" + "\r\n";
                        }
                        // Grouped views are added for each qualifying foreign-key column, in the
                        // table's own column order rather than sorted.
                        foreach (Column column in table.Columns)
                        {
                            // Only columns flagged IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK
                            // produce grouped views, so a table with two such columns gets two
                            // ListGroupedBy entries.
                            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                if (_isCheckedView.ListGroupedBy)
                                {
                                    // The column name is appended to the view name. For column
                                    // CustomerID in table Orders, the file is Views\Orders\ plus
                                    // the ListGroupedBy name, then CustomerID and .cshtml.
                                    strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                                 _viewNames.ListGroupedBy + column.Name + _fileExtension + "html\" />" + "\r\n";
                                }
                                // The grouped totals view also needs a money or decimal field in
                                // the table. Without one, the column gets only the plain grouped
                                // view.
                                if (table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                                {
                                    strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                                 _viewNames.ListTotalsGroupedBy + column.Name + _fileExtension + "html\" />" + "\r\n";
                                }
                            }
                        }
                        // ListReadOnly, ListSearch, Unbound and UpdateRecord follow the grouped
                        // views, each gated only by its own flag.
                        if (_isCheckedView.ListReadOnly)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.ListReadOnly + _fileExtension + "html\" />" + "\r\n";
                        }
                        if (_isCheckedView.ListSearch)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.ListSearch + _fileExtension + "html\" />" + "\r\n";
                        }
                        // ListTotals needs both its flag and a money or decimal field, the same
                        // test used for the grouped totals view.
                        if (table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.ListTotals + _fileExtension + "html\" />" + "\r\n";
                        }
                        if (_isCheckedView.Unbound)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.Unbound + _fileExtension + "html\" />" + "\r\n";
                        }
                        if (_isCheckedView.UpdateRecord)
                        {
                            strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                                 _viewNames.UpdateRecord + _fileExtension + "html\" />" + "\r\n";
                        }
                    }
                    // Generating from Views always writes the ListReadOnly view for each table and
                    // ignores every _isCheckedView flag.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Views && !table.IsContainsPrimaryAndForeignKeyColumnsOnly
                        && _appVersion != ApplicationVersion.Express)
                    {
                        strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                             _viewNames.ListReadOnly + _fileExtension + "html\" />" + "\r\n";
                    }
                    // Express writes only the Unbound view for each table, whatever _generateFrom
                    // and the check flags say.
                    if (_appVersion == ApplicationVersion.Express && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        strProject += "        <Content Include=\"Views\\" + table.Name + "\\" +
                             _viewNames.Unbound + _fileExtension + "html\" />" + "\r\n";
                    }
                }
                // Shared add/edit partials: one for each table that is not key-columns-only,
                // whenever AddRecord or UpdateRecord is checked. This test does not look at
                // _generateFrom or _appVersion, so the partials are also listed for Views and
                // Express settings when either flag is true.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord)
                {
                    foreach (Table table in _selectedTables.OrderBy(st => st.Name))
                    {
                        if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                        {
                            // Name pattern Views\Shared\_AddEdit<table>Partial followed by the
                            // view extension; for table Orders and .cs this is
                            // _AddEditOrdersPartial.cshtml.
                            strProject += "        <Content Include=\"Views\\Shared\\_AddEdit" + table.Name + "Partial" +
                                          _fileExtension + "html\" />" + "\r\n";
                        }
                    }
                }
                // Closes the view Content group. With no tables selected and both partial flags
                // false, the group is written with no items.
                strProject += "    </ItemGroup>" + "\r\n";
                // Static content: images, jQuery UI themes, style sheets and scripts. None of
                // these entries depends on any field, so every generated project lists the same
                // files.
                strProject += "    <ItemGroup>" + "\r\n";
                // Each path is relative to the folder that holds the project file, and nothing
                // here checks that the file exists.
                strProject += "        <Content Include=\"Content\\GeneratedCode.htm\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\ActivityIndicator.gif\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Add.gif\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\ArrowDown.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\ArrowUp.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Calendar.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Checked.gif\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Delete.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Edit.gif\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\MoreInfo.gif\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Spacer.gif\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Images\\Unchecked.gif\" />" + "\r\n";
                // Theme folders share one layout: an images subfolder plus the theme's style
                // sheets. The base theme lists separate per-widget style sheets, while each other
                // theme lists a single jquery-ui-1.8.11.custom.css.
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_flat_75_ffffff_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_glass_55_fbf9ee_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_glass_65_ffffff_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_glass_75_dadada_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_glass_75_e6e6e6_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-bg_highlight-soft_75_cccccc_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-icons_2e83ff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-icons_454545_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-icons_888888_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.accordion.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.all.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.autocomplete.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.base.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.button.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.core.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.datepicker.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.dialog.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.progressbar.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.resizable.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.selectable.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.slider.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.tabs.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\base\\jquery.ui.theme.css\" />" + "\r\n";
                // Themes after base are listed alphabetically, each as its image files followed by
                // its custom style sheet. A new theme needs both parts to be complete.
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_diagonals-thick_8_333333_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_flat_65_ffffff_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_glass_40_111111_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_glass_55_1c1c1c_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_highlight-hard_100_f9f9f9_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_highlight-hard_40_aaaaaa_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_highlight-soft_50_aaaaaa_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_inset-hard_45_cd0a0a_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-bg_inset-hard_55_ffeb80_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-icons_4ca300_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-icons_bbbbbb_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-icons_ededed_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-icons_ffcf29_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                // The theme style sheet version 1.8.11 matches the jquery-ui-1.8.11 scripts listed
                // under Scripts.
                strProject += "        <Content Include=\"Content\\JQueryThemes\\black-tie\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_diagonals-thick_75_f3d8d8_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_dots-small_65_a6a6a6_2x2.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_flat_0_333333_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_flat_65_ffffff_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_flat_75_ffffff_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_glass_55_fbf8ee_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_highlight-hard_100_eeeeee_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_highlight-hard_100_f6f6f6_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-bg_highlight-soft_15_cc0000_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-icons_004276_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-icons_cc0000_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\blitzer\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_diagonals-thick_90_eeeeee_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_flat_15_cd0a0a_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_glass_100_e4f1fb_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_glass_50_3baae3_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_glass_80_d7ebf9_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_highlight-hard_100_f2f5f7_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_highlight-hard_70_000000_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_highlight-soft_100_deedf7_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-bg_highlight-soft_25_ffef8f_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-icons_2694e8_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-icons_2e83ff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-icons_3d80b3_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-icons_72a7cf_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\cupertino\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_flat_30_cccccc_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_glass_40_ffc73d_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_highlight-hard_20_0972a5_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_highlight-soft_33_003147_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_highlight-soft_35_222222_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_highlight-soft_44_444444_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_highlight-soft_80_eeeeee_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-bg_loop_25_000000_21x21.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-icons_4b8e0b_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-icons_a83300_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-icons_cccccc_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dark-hive\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_diagonals-thick_15_0b3e6f_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_dots-medium_30_0b58a2_4x4.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_dots-small_20_333333_2x2.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_dots-small_30_a32d00_2x2.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_dots-small_40_00498f_2x2.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_flat_40_292929_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-bg_gloss-wave_20_111111_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-icons_00498f_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-icons_98d2fb_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-icons_9ccdfc_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\dot-luv\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_flat_55_994d53_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_flat_55_fafafa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_gloss-wave_30_3d3644_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_highlight-soft_100_dcd9de_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_highlight-soft_100_eae6ea_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_highlight-soft_25_30273a_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-bg_highlight-soft_45_5f5964_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-icons_454545_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-icons_734d99_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-icons_8d78a5_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-icons_a8a3ae_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-icons_ebccce_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\eggplant\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_diagonals-small_25_c5ddfc_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_diagonals-thick_20_e69700_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_diagonals-thick_22_1484e6_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_diagonals-thick_26_2293f7_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_flat_0_e69700_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_flat_0_e6b900_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_highlight-soft_100_f9f9f9_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-bg_inset-hard_100_eeeeee_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-icons_0a82eb_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-icons_0b54d5_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-icons_5fa5e3_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-icons_fcdd4a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\excite-bike\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_diagonals-small_40_db4865_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_diagonals-small_50_93c3cd_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_diagonals-small_50_ff3853_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_diagonals-small_75_ccd232_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_dots-medium_80_ffff38_4x4.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_dots-small_35_35414f_2x2.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_flat_75_ba9217_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_flat_75_ffffff_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-bg_white-lines_85_f7f7ba_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-icons_454545_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-icons_88a206_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-icons_c02669_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-icons_e1e463_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-icons_ffeb33_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\hot-sneaks\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_flat_75_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_glass_100_f5f0e5_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_glass_25_cb842e_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_glass_70_ede4d4_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_highlight-hard_100_f4f0ec_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_highlight-hard_65_fee4bd_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_highlight-hard_75_f5f5b5_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-bg_inset-soft_100_f4f0ec_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-icons_c47a23_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-icons_cb672b_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-icons_f08000_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-icons_f35f07_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-icons_ff7519_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\humanity\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_diagonals-small_0_aaaaaa_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_diagonals-thick_15_444444_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_diagonals-thick_95_ffdc2e_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_glass_55_fbf5d0_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_highlight-hard_30_285c00_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_highlight-soft_33_3a8104_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_highlight-soft_50_4eb305_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_highlight-soft_60_4ca20b_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-bg_inset-soft_10_285c00_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-icons_4eb305_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-icons_72b42d_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\le-frog\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_glass_15_5f391b_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_gloss-wave_20_1c160d_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_gloss-wave_25_453326_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_gloss-wave_30_44372c_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_highlight-soft_20_201913_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_highlight-soft_20_619226_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-bg_inset-soft_10_201913_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-icons_9bcc60_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-icons_add978_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-icons_e3ddc9_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-icons_f1fd86_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\mint-choc\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_flat_55_c0402a_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_flat_55_eeeeee_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_glass_100_f8f8f8_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_glass_35_dddddd_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_glass_60_eeeeee_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_inset-hard_75_999999_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-bg_inset-soft_50_c9c9c9_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-icons_3383bb_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-icons_454545_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-icons_70b2e1_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-icons_999999_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\images\\ui-icons_fbc856_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\overcast\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_diagonal-maze_20_6e4f1c_10x10.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_diagonal-maze_40_000000_10x10.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_10_eceadf_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_10_f8f7f6_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_15_eceadf_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_15_f7f3de_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_15_ffffff_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_65_654b24_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-bg_fine-grain_68_b83400_60x60.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-icons_3572ac_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-icons_8c291d_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-icons_b83400_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-icons_fbdb93_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\pepper-grinder\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_flat_55_fbec88_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_glass_75_d0e5f5_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_glass_85_dfeffc_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_gloss-wave_55_5c9ccc_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_inset-hard_100_f5f8f9_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-bg_inset-hard_100_fcfdfd_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_217bc0_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_2e83ff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_469bdd_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_6da8d5_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_d8e7f3_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\images\\ui-icons_f9bd01_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\redmond\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_flat_75_ffffff_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_glass_55_fbf9ee_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_glass_65_ffffff_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_glass_75_dadada_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_glass_75_e6e6e6_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-bg_highlight-soft_75_cccccc_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-icons_2e83ff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-icons_454545_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-icons_888888_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\smoothness\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_glass_55_fcf0ba_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_gloss-wave_100_ece8da_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_highlight-hard_100_f5f3e5_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_highlight-hard_100_fafaf4_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_highlight-hard_15_459e00_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_highlight-hard_95_cccccc_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_highlight-soft_25_67b021_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_highlight-soft_95_ffedad_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-bg_inset-soft_15_2b2922_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-icons_808080_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-icons_847e71_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-icons_8dc262_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-icons_eeeeee_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\south-street\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_flat_55_999999_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_flat_75_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_glass_45_0078ae_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_glass_55_f8da4e_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_glass_75_79c9ec_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_gloss-wave_45_e14f1c_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_gloss-wave_50_6eac2c_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_gloss-wave_75_2191c0_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-bg_inset-hard_100_fcfdfd_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_0078ae_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_056b93_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_d8e7f3_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_e0fdff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_f5e175_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_f7a50d_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\images\\ui-icons_fcd113_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\start\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_diagonals-medium_20_d34d17_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_flat_30_cccccc_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_gloss-wave_45_817865_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_gloss-wave_60_fece2f_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_gloss-wave_70_ffdd57_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_gloss-wave_90_fff9e5_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_highlight-soft_100_feeebd_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-bg_inset-soft_30_ffffff_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_3d3d3d_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_bd7b00_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_d19405_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_eb990f_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_ed9f26_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_fadc7a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\images\\ui-icons_ffe180_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\sunny\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_diamond_10_4f4221_10x8.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_diamond_20_372806_10x8.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_diamond_25_675423_10x8.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_diamond_25_d5ac5d_10x8.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_diamond_8_261803_10x8.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_diamond_8_443113_10x8.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_flat_75_ddd4b0_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-bg_highlight-hard_65_fee4bd_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_070603_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_e8e2b5_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_e9cd86_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_efec9f_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_f2ec64_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_f9f2bd_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\images\\ui-icons_ff7519_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\swanky-purse\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_diagonals-small_50_262626_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_flat_0_303030_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_flat_0_4c4c4c_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_glass_40_0a0a0a_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_glass_55_f1fbe5_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_glass_60_000000_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_gloss-wave_55_000000_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_gloss-wave_85_9fda58_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-bg_gloss-wave_95_f6ecd5_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-icons_000000_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-icons_1f1f1f_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-icons_9fda58_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-icons_b8ec79_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\trontastic\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_flat_30_cccccc_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_glass_20_555555_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_glass_40_0078a3_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_glass_40_ffc73d_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_gloss-wave_25_333333_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_highlight-soft_80_eeeeee_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_inset-soft_25_000000_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-bg_inset-soft_30_f58400_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-icons_4b8e0b_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-icons_a83300_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-icons_cccccc_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-darkness\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_diagonals-thick_18_b81900_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_diagonals-thick_20_666666_40x40.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_flat_10_000000_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_glass_100_f6f6f6_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_glass_100_fdf5ce_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_glass_65_ffffff_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_gloss-wave_35_f6a828_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_highlight-soft_100_eeeeee_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-bg_highlight-soft_75_ffe45c_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-icons_222222_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-icons_228ef1_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-icons_ef8c08_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-icons_ffd27a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\images\\ui-icons_ffffff_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\ui-lightness\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_gloss-wave_16_121212_500x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_highlight-hard_15_888888_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_highlight-hard_55_555555_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_highlight-soft_35_adadad_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_highlight-soft_60_dddddd_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-bg_inset-soft_15_121212_1x100.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_666666_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_aaaaaa_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_bbbbbb_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_c98000_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_cccccc_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_cd0a0a_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\images\\ui-icons_f29a00_256x240.png\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\JQueryThemes\\vader\\jquery-ui-1.8.11.custom.css\" />" + "\r\n";
                // Site-wide style sheets under Content\Styles. This ui.jqgrid.css is a separate
                // item from the one under Scripts\css further down.
                strProject += "        <Content Include=\"Content\\Styles\\jquery.tooltip.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Styles\\Site.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Styles\\ui.jqgrid.css\" />" + "\r\n";
                strProject += "        <Content Include=\"Content\\Styles\\ui.multiselect.css\" />" + "\r\n";
                // Markup half of Global.asax; its code-behind is the Compile item that has
                // DependentUpon Global.asax.
                strProject += "        <Content Include=\"Global.asax\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\css\\ui.jqgrid.css\" />" + "\r\n";
                // grid.locale-en.js appears both here at the Scripts root and under
                // Scripts\js\i18n. They are different paths and therefore different items.
                strProject += "        <Content Include=\"Scripts\\grid.locale-en.js\" />" + "\r\n";
                // These three scripts are listed whatever _isCheckedView holds.
                strProject += "        <Content Include=\"Scripts\\jqgrid-listcrud.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jqgrid-listcrudredirect.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jqgrid-listsearch.js\" />" + "\r\n";
                // Both jQuery 1.5.1 and 1.5.2 are listed, each in full and minified form, with a
                // vsdoc file for 1.5.1 only.
                strProject += "        <Content Include=\"Scripts\\jquery-1.5.1-vsdoc.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery-1.5.1.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery-1.5.1.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery-1.5.2.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery-1.5.2.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery-ui-1.8.11.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery-ui-1.8.11.min.js\" />" + "\r\n";
                // jqGrid is listed here as one minified file and again as separate source modules
                // under Scripts\js.
                strProject += "        <Content Include=\"Scripts\\jquery.jqGrid.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.tooltip.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.unobtrusive-ajax.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.unobtrusive-ajax.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.validate-vsdoc.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.validate.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.validate.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.validate.unobtrusive.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\jquery.validate.unobtrusive.min.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.addons.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.base.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.celledit.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.common.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.custom.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.filter.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.formedit.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.grouping.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.import.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.inlinedit.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.jqueryui.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.loader.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.postext.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.setcolumns.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.subgrid.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.tbltogrid.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\grid.treegrid.js\" />" + "\r\n";
                // jqGrid locale files, one per language code, all listed regardless of the site's
                // language.
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-ar.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-bg.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-bg1251.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-cat.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-cn.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-cs.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-da.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-de.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-el.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-en.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-es.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-fa.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-fi.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-fr.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-gl.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-he.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-hu.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-is.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-it.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-ja.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-lt.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-mne.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-nl.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-no.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-pl.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-pt-br.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-pt.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-ro.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-ru.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-sk.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-sr.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-sv.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-th.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-tr.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\i18n\\grid.locale-ua.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\jqDnR.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\jqModal.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\jquery.contextmenu.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\jquery.fmatter.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\jquery.searchFilter.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\jquery.tablednd.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\JsonXml.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\js\\ui.multiselect.js\" />" + "\r\n";
                // Debug and release copies of the Ajax and MVC Ajax and validation scripts sit
                // beside the unobtrusive jQuery scripts, and all of them are included as content.
                strProject += "        <Content Include=\"Scripts\\MicrosoftAjax.debug.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\MicrosoftAjax.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\MicrosoftMvcAjax.debug.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\MicrosoftMvcAjax.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\MicrosoftMvcValidation.debug.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\MicrosoftMvcValidation.js\" />" + "\r\n";
                // modernizr in full and minified form closes the static content list.
                strProject += "        <Content Include=\"Scripts\\modernizr-1.7.js\" />" + "\r\n";
                strProject += "        <Content Include=\"Scripts\\modernizr-1.7.min.js\" />" + "\r\n";
                strProject += "    </ItemGroup>" + "\r\n";
                // Configuration files and the fixed views every project has. The view paths again
                // use _fileExtension plus html.
                strProject += "    <ItemGroup>" + "\r\n";
                strProject += "        <Content Include=\"packages.config\" />" + "\r\n";
                strProject += "        <Content Include=\"Views\\Home\\Index" + _fileExtension + "html\" />" + "\r\n";
                // Error view and layout live under Views\Shared and are listed whatever the table
                // selection.
                strProject += "        <Content Include=\"Views\\Shared\\Error" + _fileExtension + "html\" />" + "\r\n";
                strProject += "        <Content Include=\"Views\\Shared\\_Layout" + _fileExtension + "html\" />" + "\r\n";
                // Views\Web.config is a separate item from the root Web.config below.
                strProject += "        <Content Include=\"Views\\Web.config\" />" + "\r\n";
                strProject += "        <Content Include=\"Views\\_ViewStart" + _fileExtension + "html\" />" + "\r\n";
                strProject += "        <Content Include=\"Web.config\" />" + "\r\n";
                // The Debug and Release transform files nest under Web.config through
                // DependentUpon.
                strProject += "        <Content Include=\"Web.Debug.config\">" + "\r\n";
                strProject += "            <DependentUpon>Web.config</DependentUpon>" + "\r\n";
                strProject += "        </Content>" + "\r\n";
                strProject += "        <Content Include=\"Web.Release.config\">" + "\r\n";
                strProject += "            <DependentUpon>Web.config</DependentUpon>" + "\r\n";
                strProject += "        </Content>" + "\r\n";
                strProject += "    </ItemGroup>" + "\r\n";

                // An empty ItemGroup is valid MSBuild and adds no items.
                strProject += "    <ItemGroup />" + "\r\n";

                // The language targets are imported after all properties and items above. MSBuild
                // evaluates the file in document order, and the imported build logic reads values
                // defined earlier, such as OutputPath.
                if (_language == Language.CSharp)
                {
                    strProject += "    <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />" + "\r\n";
                }
                else
                {
                    // Any language value other than CSharp imports the Visual Basic targets.
                    strProject += "    <Import Project=\"$(MSBuildBinPath)\\Microsoft.VisualBasic.targets\" />" + "\r\n";
                }

                // Web application targets from the v10.0 Visual Studio folder under
                // MSBuildExtensionsPath32. A build machine without that file cannot load the
                // project, because a missing Import is an MSBuild error.
                strProject += "    <Import Project=\"$(MSBuildExtensionsPath32)\\Microsoft\\VisualStudio\\v10.0\\WebApplications\\Microsoft.WebApplication.targets\" />" + "\r\n";
                // Emitted as an XML comment: the opening marker here and the closing marker on the
                // AfterBuild line enclose two empty targets. They have no effect until someone
                // uncomments them in the generated file.
                strProject += "    <!-- To modify your build process, add your task inside one of the targets below and uncomment it." + "\r\n";
                strProject += "       Other similar extension points exist, see Microsoft.Common.targets." + "\r\n";
                strProject += "  <Target Name=\"BeforeBuild\">" + "\r\n";
                strProject += "  </Target>" + "\r\n";
                strProject += "  <Target Name=\"AfterBuild\">" + "\r\n";
                strProject += "  </Target> -->" + "\r\n";
                // Runs after AfterBuild only when MvcBuildViews is 'true'. The header sets it to
                // false, so the target runs only when a build overrides that property.
                strProject += "    <Target Name=\"MvcBuildViews\" AfterTargets=\"AfterBuild\" Condition=\"'$(MvcBuildViews)'=='true'\">" + "\r\n";
                // Precompiles the site from WebProjectOutputDir under the virtual path temp, so
                // errors in views surface at build time.
                strProject += "        <AspNetCompiler VirtualPath=\"temp\" PhysicalPath=\"$(WebProjectOutputDir)\" />" + "\r\n";
                strProject += "    </Target>" + "\r\n";
                // Visual Studio web project settings, stored under the flavor GUID.
                strProject += "    <ProjectExtensions>" + "\r\n";
                strProject += "        <VisualStudio>" + "\r\n";
                // Same constant as the second ProjectTypeGuids entry, so both places change
                // together when that constant changes.
                strProject += "            <FlavorProperties GUID=\"{" + MyConstants.FlavorPropertiesGuid + "}\">" + "\r\n";
                strProject += "                <WebProjectProperties>" + "\r\n";
                // Hosts the site on the development server rather than IIS, at virtual path /,
                // with AutoAssignPort set to True and the port value given below.
                strProject += "                    <UseIIS>False</UseIIS>" + "\r\n";
                strProject += "                    <AutoAssignPort>True</AutoAssignPort>" + "\r\n";
                strProject += "                    <DevelopmentServerPort>61271</DevelopmentServerPort>" + "\r\n";
                strProject += "                    <DevelopmentServerVPath>/</DevelopmentServerVPath>" + "\r\n";
                // Empty IISUrl and CustomServerUrl are split over two lines like ProductVersion,
                // leaving whitespace values.
                strProject += "                    <IISUrl>" + "\r\n";
                strProject += "                    </IISUrl>" + "\r\n";
                strProject += "                    <NTLMAuthentication>False</NTLMAuthentication>" + "\r\n";
                strProject += "                    <UseCustomServer>False</UseCustomServer>" + "\r\n";
                strProject += "                    <CustomServerUrl>" + "\r\n";
                strProject += "                    </CustomServerUrl>" + "\r\n";
                // Keeps server settings in the project file itself rather than in a per-user file.
                strProject += "                    <SaveServerSettingsInUserFile>False</SaveServerSettingsInUserFile>" + "\r\n";
                strProject += "                </WebProjectProperties>" + "\r\n";
                strProject += "            </FlavorProperties>" + "\r\n";
                strProject += "        </VisualStudio>" + "\r\n";
                strProject += "    </ProjectExtensions>" + "\r\n";
                // Closes the root Project element opened in the header; every ItemGroup and
                // PropertyGroup above is already closed at this point.
                strProject += "</Project>" + "\r\n";
                // The only write. The whole document goes out at once, and disposal at the end of
                // the using block flushes it to disk.
                objStreamWriter.Write(strProject);
            }
        }
    }
}
