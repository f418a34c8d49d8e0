/*
 * Builds the complete text of an MSBuild project file for a generated ASP.NET MVC 4 web
 * application and writes it to a single path. The public constructor stores the options and then
 * calls Generate, so creating an object is the whole operation and nothing needs to be called
 * afterwards. Generate first walks the selected tables once, sorted by name, and fills one text
 * buffer for each kind of generated source file. It then emits the fixed header, the
 * language-specific settings and references, and splices those buffers into the Compile item group
 * in a set order. A second pass adds per-table Razor views, and the finished text is written in
 * one call.
 */
using System;
using System.Linq;
using System.Text;
using CodeGenAPI451.Enum;
using System.IO;

namespace CodeGenAPI451
{
    /// <summary>
    /// Its only public member is the constructor. Every field is assigned there and afterwards only
    /// read by Generate, so the fields form a fixed snapshot of the options for one run. Once the
    /// constructor returns, the project file is already on disk. The instance then has nothing
    /// further to do, and calling the constructor again with the same path replaces the file.
    /// </summary>
    public class Mvc4ProjectFile
    {
        #region Private Members

        /// <summary>
        /// The tables to emit entries for. Each of the three passes enumerates it through OrderBy
        /// on Name. A null value therefore makes the first pass throw. An empty collection yields a
        /// project that holds only the fixed entries. Two tables with the same Name produce
        /// identical duplicate items, because no step removes duplicates.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Suffix appended to every generated code file name and, with "html" added after it, to
        /// every Razor view name. It therefore has to include the leading dot. With ".cs", a
        /// controller ends in ".cs" and a view in ".cshtml"; with ".vb", they end in ".vb" and
        /// ".vbhtml". Without the dot the names run together, for example "Indexcshtml".
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Destination of the project file. Generate opens it through a StreamWriter, which creates
        /// the file or truncates an existing one before any text is built, so an earlier project
        /// file at this path is replaced in full.
        /// </summary>
        private string _fullFileNamePath;
        /// <summary>
        /// Chooses between C# and VB output. The tests are written in two forms: the constructor
        /// and the My Project block compare against VB, while the property groups, the references
        /// and the build-targets import compare against CSharp. The two forms agree only for those
        /// two values, so a maintainer adding a language must revisit both kinds of test.
        /// </summary>
        private Language _language;
        /// <summary>
        /// Used as written for RootNamespace, AssemblyName and, in VB, the documentation file name.
        /// It therefore has to be valid both as a namespace and as a file name. The constructor
        /// strips surrounding whitespace before storing it.
        /// </summary>
        private string _websiteName;
        /// <summary>
        /// Written between braces as the project's own GUID, so the caller must pass it without
        /// braces. A value that already has them would come out as a doubled pair, and an empty
        /// value as an empty pair of braces.
        /// </summary>
        private string _projectGuid;
        /// <summary>
        /// When true, no per-table SQL class entry is written for any table. When false, SQL
        /// entries are written unless the edition is Free.
        /// </summary>
        private bool _isUseStoredProcedure;
        /// <summary>
        /// One flag per kind of selectable table view, each deciding whether that view file is
        /// listed. The flags are read only for Tables generation in editions other than Free. The
        /// exception is the AddRecord and UpdateRecord pair, which also switches on the shared
        /// add/edit partials in every edition and for either generation source.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// Base file names for each kind of view. A name is joined to the table's folder, and for
        /// grouped views also to a column name, before the extension and "html" are added.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// Whether code comes from database tables or from database views. Tables enables view
        /// models and the full range of selectable views. Views adds no view models and lists only
        /// the read-only list view for each table.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Edition tier that gates several entries. Free drops the SQL classes, the Dbase and
        /// Functions helpers and every view except Unbound. Only ProfessionalPlus and Subscription
        /// add the Domain classes.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Third GUID in ProjectTypeGuids. The constructor picks it once from the language, and it
        /// is only read afterwards.
        /// </summary>
        private string _solutionProjectGuid;
        /// <summary>
        /// When true, Fields and FieldsBase model entries are added for every table. The Web API
        /// controller pair is added only for tables whose IsContainsPrimaryAndForeignKeyColumnsOnly
        /// is false.
        /// </summary>
        private bool _isUseWebApi;

        #endregion

        #region Default Constructor

        /// <summary>
        /// Private and empty, so code outside the class cannot create an instance without supplying
        /// every option. The parameterized constructor is the only path that writes a file.
        /// </summary>
        private Mvc4ProjectFile()
        {
        }

        #endregion

        #region Parameterized Constructor

        /// <summary>
        /// Copies every argument into its field, derives the project type GUID from the language,
        /// and finally runs Generate. The file is therefore written, or an exception propagates,
        /// before the constructor returns. No argument is checked here beyond trimming the website
        /// name, so empty strings and unexpected enum values pass straight into the generated text.
        /// </summary>
        public Mvc4ProjectFile(Tables selectedTables, string fullFileNamePath, Language language, string websiteName,
            string projectGuid, DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion,
            bool isUseStoredProcedure, IsCheckedView isCheckedView, ViewNames viewNames, string fileExtension,
            bool isUseWebApi)
        {
            this._selectedTables = selectedTables;
            this._fullFileNamePath = fullFileNamePath;
            this._language = language;
            // Trim removes leading and trailing whitespace, so a name typed as " Shop " is written
            // as "Shop" in RootNamespace and AssemblyName. A null websiteName throws a
            // NullReferenceException on this line, before any file is opened.
            this._websiteName = websiteName.Trim();
            this._projectGuid = projectGuid;
            this._generateFrom = generateFrom;
            this._appVersion = appVersion;
            this._isUseStoredProcedure = isUseStoredProcedure;
            this._isCheckedView = isCheckedView;
            this._viewNames = viewNames;
            this._fileExtension = fileExtension;
            this._isUseWebApi = isUseWebApi;
            // Any language other than VB gets the default project type GUID. It is the last of the
            // three project type GUIDs written in ProjectTypeGuids.
            if (language == Language.VB)
            {
                this._solutionProjectGuid = MyConstants.SolutionProjectGuidVB;
            }
            else
            {
                this._solutionProjectGuid = MyConstants.SolutionProjectGuid;
            }
            // Must stay the last statement, because Generate reads every field, including the GUID
            // assigned just above. If the call ran earlier, unassigned strings would be null and
            // concatenate as empty text; the third ProjectTypeGuids entry, for example, would
            // become an empty pair of braces.
            Generate();
        }
       
        #endregion

        #region Private Methods

        /// <summary>
        /// Generate section
        /// </summary>
        private void Generate()
        {
            // The using block disposes the writer, which flushes and closes the file even if an
            // exception escapes. The StreamWriter constructor creates or truncates the file at
            // once, while text is written only at the very end. A failure while the text is being
            // built therefore leaves an empty file at the path. The writer's default encoding is
            // UTF-8 without a byte order mark, which agrees with the encoding named in the XML
            // declaration.
            using (StreamWriter streamWriter = new StreamWriter(this._fullFileNamePath))
            {
                // Accumulates the whole document from the XML declaration to the closing Project
                // tag. Nothing reaches the stream until the final Write call.
                StringBuilder csprojectFile = new StringBuilder();
                // The remaining seventeen builders each collect one category of per-table Compile
                // line during the first loop. Keeping them apart lets the output group every entry
                // of a category together, in table-name order, instead of interleaving all
                // categories table by table. They are later appended into the Compile item group
                // in a fixed sequence. A builder whose condition never held stays empty and adds
                // nothing.
                StringBuilder fileControllerBase = new StringBuilder();
                StringBuilder fileController = new StringBuilder();
                StringBuilder fileBusinessObjectBase = new StringBuilder();
                StringBuilder fileBusinessObjectCollection = new StringBuilder();
                StringBuilder fileBusinessObject = new StringBuilder();
                StringBuilder fileDataLayerBase = new StringBuilder();
                StringBuilder fileDataLayer = new StringBuilder();
                // Filled only when stored procedures are off and the edition is not Free, so it is
                // often empty.
                StringBuilder fileSql = new StringBuilder();
                StringBuilder fileExample = new StringBuilder();
                StringBuilder fileModelBase = new StringBuilder();
                StringBuilder fileModel = new StringBuilder();
                // Both Fields buffers are filled only when Web API is on. They are appended just
                // before the model buffers.
                StringBuilder fileFieldsBase = new StringBuilder();
                StringBuilder fileFields = new StringBuilder();
                // The view-model buffers need Tables generation and a table that is not limited to
                // key columns, so generating from Views leaves them empty.
                StringBuilder fileViewModelBase = new StringBuilder();
                StringBuilder fileViewModel = new StringBuilder();
                // The Web API buffers need both the Web API option and a table whose
                // IsContainsPrimaryAndForeignKeyColumnsOnly is false.
                StringBuilder fileWebApiBase = new StringBuilder();
                StringBuilder fileWebApi = new StringBuilder();

                // Sorting by Name makes the output independent of the order in which tables were
                // selected, so regenerating from the same selection yields the same text. OrderBy
                // is stable, so tables with equal names keep their relative input order. The two
                // later loops use the same ordering, so views and partials follow the same
                // sequence as the code files.
                foreach (Table table in _selectedTables.OrderBy(st => st.Name))
                {
                    // When IsContainsPrimaryAndForeignKeyColumnsOnly is true, the table gets no
                    // controller pair here. It also gets no view models, no Web API controllers
                    // and no views, because those tests repeat this condition. It still gets
                    // business objects, data layers, examples and models, since those lines sit
                    // outside any such test.
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        // Each line is an MSBuild Compile item whose path is relative to the
                        // project directory. For a table named Product and the extension ".cs",
                        // the path is "Controllers\Base\" + "Product" +
                        // MyConstants.WordControllerBase + ".cs", indented by eight spaces, with
                        // AppendLine adding the newline. The table name goes in as it is, so it
                        // must work both as part of a file name and inside an XML attribute value.
                        fileControllerBase.AppendLine("        <Compile Include=\"Controllers\\Base\\" + table.Name + MyConstants.WordControllerBase + _fileExtension + "\" />");
                        fileController.AppendLine("        <Compile Include=\"Controllers\\" + table.Name + MyConstants.WordController + _fileExtension + "\" />");
                    }
                    // The business object base, collection and plain class are listed for every
                    // table with no condition at all. Only the plain class has no suffix word, so
                    // its file name is just the table name plus the extension, for example
                    // "Infrastructure\BusinessObject\Product.cs".
                    fileBusinessObjectBase.AppendLine("        <Compile Include=\"Infrastructure\\BusinessObjectBase\\" + table.Name + MyConstants.WordBase + _fileExtension + "\" />");
                    fileBusinessObjectCollection.AppendLine("        <Compile Include=\"Infrastructure\\BusinessObjectCollection\\" + table.Name + MyConstants.WordCollection + _fileExtension + "\" />");
                    fileBusinessObject.AppendLine("        <Compile Include=\"Infrastructure\\BusinessObject\\" + table.Name + _fileExtension + "\" />");
                    // The data-layer base and data-layer entries are likewise unconditional and
                    // are added once per table.
                    fileDataLayerBase.AppendLine("        <Compile Include=\"Infrastructure\\DataLayerBase\\" + table.Name + MyConstants.WordDataLayerBase + _fileExtension + "\" />");
                    fileDataLayer.AppendLine("        <Compile Include=\"Infrastructure\\DataLayer\\" + table.Name + MyConstants.WordDataLayer + _fileExtension + "\" />");
                    // Both conditions must hold. The SQL class is listed only when stored
                    // procedures are not used and the edition is not Free. With stored procedures
                    // on, or in the Free edition, no SQL entry appears for any table.
                    if (!_isUseStoredProcedure && this._appVersion != ApplicationVersion.Free)
                    {
                        fileSql.AppendLine("        <Compile Include=\"Infrastructure\\SQL\\" + table.Name + MyConstants.WordSQL + _fileExtension + "\" />");
                    }
                    // The example class is listed for every table regardless of any option.
                    fileExample.AppendLine("        <Compile Include=\"Infrastructure\\Example\\" + table.Name + MyConstants.WordExample + _fileExtension + "\" />");
                    // The model base and model entries are added for every table, including those
                    // limited to key columns. This differs from controllers, view models and Web
                    // API controllers, which skip such tables.
                    fileModelBase.AppendLine("        <Compile Include=\"Models\\Base\\" + table.Name + MyConstants.WordModelBase + _fileExtension + "\" />");
                    fileModel.AppendLine("        <Compile Include=\"Models\\" + table.Name + MyConstants.WordModel + _fileExtension + "\" />");
                    // Fields and FieldsBase depend only on the Web API flag and not on the table
                    // kind. A table limited to key columns therefore gets them even though it gets
                    // no Web API controller.
                    if (this._isUseWebApi)
                    {
                        fileFieldsBase.AppendLine("        <Compile Include=\"Models\\FieldsBase\\" + table.Name + MyConstants.WordFieldsBase + _fileExtension + "\" />");
                        fileFields.AppendLine("        <Compile Include=\"Models\\Fields\\" + table.Name + MyConstants.WordFields + _fileExtension + "\" />");
                    }
                    // View models need a table that is not limited to key columns and Tables
                    // generation. With Views generation no view model is listed for any table.
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly && _generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        fileViewModelBase.AppendLine("        <Compile Include=\"ViewModels\\Base\\" + table.Name + MyConstants.WordViewModelBase + _fileExtension + "\" />");
                        fileViewModel.AppendLine("        <Compile Include=\"ViewModels\\" + table.Name + MyConstants.WordViewModel + _fileExtension + "\" />");
                    }
                    // The Web API pair lives under WebApi. Its names join the table name,
                    // MyConstants.WordApi and the controller suffix word. For Product with ".cs",
                    // the base entry is "WebApi\Base\" + "Product" + WordApi + WordControllerBase
                    // + ".cs".
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly && this._isUseWebApi)
                    {
                        fileWebApiBase.AppendLine("        <Compile Include=\"WebApi\\Base\\" + table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + _fileExtension + "\" />");
                        fileWebApi.AppendLine("        <Compile Include=\"WebApi\\" + table.Name + MyConstants.WordApi + MyConstants.WordController + _fileExtension + "\" />");
                    }
                }

                // The declared UTF-8 encoding agrees with the StreamWriter's default encoding, so
                // the declaration matches the bytes on disk.
                csprojectFile.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                // ToolsVersion 4.0 and the MSBuild 2003 namespace mark this as a classic, non-SDK
                // project. Everything appended afterwards must stay inside this element, which is
                // closed only by the last line appended.
                csprojectFile.AppendLine("<Project ToolsVersion=\"4.0\" DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">");
                // Imports Microsoft.Common.props only when it exists under the tools folder, so
                // the project still loads where that file is absent.
                csprojectFile.AppendLine("    <Import Project=\"$(MSBuildExtensionsPath)\\$(MSBuildToolsVersion)\\Microsoft.Common.props\" Condition=\"Exists('$(MSBuildExtensionsPath)\\$(MSBuildToolsVersion)\\Microsoft.Common.props')\" />");
                csprojectFile.AppendLine("    <PropertyGroup>");
                // Configuration and Platform default to Debug and AnyCPU only when no value has
                // been supplied, for example from the command line. The conditional groups below
                // match exactly "Debug|AnyCPU" and "Release|AnyCPU", so any other pair gets
                // neither group.
                csprojectFile.AppendLine("        <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>");
                csprojectFile.AppendLine("        <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>");
                // ProductVersion is written as an opening and a closing tag on separate lines,
                // which gives an element holding only whitespace.
                csprojectFile.AppendLine("        <ProductVersion>");
                csprojectFile.AppendLine("        </ProductVersion>");
                csprojectFile.AppendLine("        <SchemaVersion>2.0</SchemaVersion>");
                // The caller's GUID gets its braces here. For input "abc..." the element reads
                // "{abc...}".
                csprojectFile.AppendLine("        <ProjectGuid>{" + this._projectGuid + "}</ProjectGuid>");
                // Three brace-wrapped GUIDs separated by semicolons: the MVC 4 constant, the
                // flavor constant and the language GUID chosen in the constructor. The flavor
                // constant is used again for the FlavorProperties element near the end. Both spots
                // read the same constant, so they cannot drift apart.
                csprojectFile.AppendLine("        <ProjectTypeGuids>{" + MyConstants.ProjectTypeGuidsMVC4 + "};{" + MyConstants.FlavorPropertiesGuid + "};{" + this._solutionProjectGuid + "}</ProjectTypeGuids>");
                // Library output means the build produces a class library assembly, not an
                // executable.
                csprojectFile.AppendLine("        <OutputType>Library</OutputType>");
                csprojectFile.AppendLine("        <AppDesignerFolder>Properties</AppDesignerFolder>");
                // RootNamespace and AssemblyName both take the trimmed website name. With the name
                // "Shop" and the bin\ output path set below, the build produces bin\Shop.dll.
                csprojectFile.AppendLine("        <RootNamespace>" + this._websiteName + "</RootNamespace>");
                csprojectFile.AppendLine("        <AssemblyName>" + this._websiteName + "</AssemblyName>");
                csprojectFile.AppendLine("        <TargetFrameworkVersion>v4.5</TargetFrameworkVersion>");
                // Setting MvcBuildViews to false keeps the view-compiling target at the end of the
                // document from running, unless the property is overridden from outside.
                csprojectFile.AppendLine("        <MvcBuildViews>false</MvcBuildViews>");
                // IIS Express is selected. Its SSL port and authentication settings are written as
                // empty self-closing elements.
                csprojectFile.AppendLine("        <UseIISExpress>true</UseIISExpress>");
                csprojectFile.AppendLine("        <IISExpressSSLPort />");
                csprojectFile.AppendLine("        <IISExpressAnonymousAuthentication />");
                csprojectFile.AppendLine("        <IISExpressWindowsAuthentication />");
                csprojectFile.AppendLine("        <IISExpressUseClassicPipelineMode />");
                csprojectFile.AppendLine("    </PropertyGroup>");
                // Properties in this group apply only when the joined Configuration|Platform
                // string is exactly Debug|AnyCPU. The single quotes and spaces belong to MSBuild's
                // condition syntax.
                csprojectFile.AppendLine("    <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">");
                // Here the test is for CSharp, so VB and any other value take the else branch.
                if (this._language == Language.CSharp)
                {
                    // C# Debug uses full symbols, no optimization, output to bin\, prompt error
                    // reporting and warning level 4.
                    csprojectFile.AppendLine("        <DebugSymbols>true</DebugSymbols>");
                    csprojectFile.AppendLine("        <DebugType>full</DebugType>");
                    csprojectFile.AppendLine("        <Optimize>false</Optimize>");
                    csprojectFile.AppendLine("        <OutputPath>bin\\</OutputPath>");
                    // DEBUG and TRACE are defined here, while Release defines only TRACE. Code
                    // under #if DEBUG therefore compiles in Debug alone.
                    csprojectFile.AppendLine("        <DefineConstants>DEBUG;TRACE</DefineConstants>");
                    csprojectFile.AppendLine("        <ErrorReport>prompt</ErrorReport>");
                    csprojectFile.AppendLine("        <WarningLevel>4</WarningLevel>");
                }
                else
                {
                    // VB expresses the same symbols through the boolean DefineDebug and
                    // DefineTrace elements instead of DefineConstants. Its Debug group has no
                    // Optimize element.
                    csprojectFile.AppendLine("        <DebugSymbols>true</DebugSymbols>");
                    csprojectFile.AppendLine("        <DebugType>full</DebugType>");
                    csprojectFile.AppendLine("        <DefineDebug>true</DefineDebug>");
                    csprojectFile.AppendLine("        <DefineTrace>true</DefineTrace>");
                    csprojectFile.AppendLine("        <OutputPath>bin\\</OutputPath>");
                    // The documentation file is the website name plus ".xml", for example
                    // "Shop.xml" when the name is "Shop".
                    csprojectFile.AppendLine("        <DocumentationFile>" + _websiteName + ".xml</DocumentationFile>");
                    // The same warning-suppression list appears in both VB configurations. A
                    // change to one must be copied to the other to keep them alike.
                    csprojectFile.AppendLine("        <NoWarn>42016,41999,42017,42018,42019,42032,42036,42020,42021,42022</NoWarn>");
                }
                csprojectFile.AppendLine("    </PropertyGroup>");
                // Release mirrors Debug but uses pdbonly symbols and turns optimization on. The
                // same bin\ output path is shared by both configurations.
                csprojectFile.AppendLine("    <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">");
                if (this._language == Language.CSharp)
                {
                    csprojectFile.AppendLine("        <DebugType>pdbonly</DebugType>");
                    csprojectFile.AppendLine("        <Optimize>true</Optimize>");
                    csprojectFile.AppendLine("        <OutputPath>bin\\</OutputPath>");
                    // Release defines only TRACE, so DEBUG-only code is left out.
                    csprojectFile.AppendLine("        <DefineConstants>TRACE</DefineConstants>");
                    csprojectFile.AppendLine("        <ErrorReport>prompt</ErrorReport>");
                    csprojectFile.AppendLine("        <WarningLevel>4</WarningLevel>");
                }
                else
                {
                    csprojectFile.AppendLine("        <DebugType>pdbonly</DebugType>");
                    // DefineDebug is false and DefineTrace stays true, which is the VB form of the
                    // C# TRACE-only setting.
                    csprojectFile.AppendLine("        <DefineDebug>false</DefineDebug>");
                    csprojectFile.AppendLine("        <DefineTrace>true</DefineTrace>");
                    csprojectFile.AppendLine("        <Optimize>true</Optimize>");
                    csprojectFile.AppendLine("        <OutputPath>bin\\</OutputPath>");
                    csprojectFile.AppendLine("        <DocumentationFile>" + _websiteName + ".xml</DocumentationFile>");
                    csprojectFile.AppendLine("        <NoWarn>42016,41999,42017,42018,42019,42032,42036,42020,42021,42022</NoWarn>");
                }
                csprojectFile.AppendLine("    </PropertyGroup>");
                // The C# branch references a wider set of assemblies, including Entity Framework,
                // Newtonsoft.Json, the DotNetOpenAuth and OData libraries, WebGrease and
                // Antlr3.Runtime. The VB branch references none of these.
                if (this._language == Language.CSharp)
                {
                    csprojectFile.AppendLine("    <ItemGroup>");
                    // HintPath values are resolved relative to the project directory, so
                    // "..\packages\" points at a packages folder one level above it. If the
                    // package is not present there, the reference cannot be resolved through this
                    // path.
                    csprojectFile.AppendLine("        <Reference Include=\"WebActivator\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\WebActivator.1.2.0.0\\lib\\NETFramework40\\WebActivator.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // Framework assemblies are named without a HintPath or version and are
                    // resolved from the installed framework.
                    csprojectFile.AppendLine("        <Reference Include=\"Microsoft.CSharp\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Data\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Data.Entity\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Drawing\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.DynamicData\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Entity\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.ApplicationServices\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.ComponentModel.DataAnnotations\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Core\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Data.DataSetExtensions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Xml.Linq\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Extensions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Abstractions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Routing\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Xml\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Configuration\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Transactions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Services\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.EnterpriseServices\" />");
                    // Entity Framework comes from its package's net45 folder, while most other
                    // packages here use net40 folders.
                    csprojectFile.AppendLine("        <Reference Include=\"EntityFramework\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\EntityFramework.5.0.0\\lib\\net45\\EntityFramework.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // A fully qualified name pins version, culture and public key token. Private
                    // set to True makes the build copy the assembly into the output folder.
                    csprojectFile.AppendLine("        <Reference Include=\"Microsoft.Web.Infrastructure, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.Web.Infrastructure.1.0.0.0\\lib\\net40\\Microsoft.Web.Infrastructure.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"Microsoft.Web.Mvc.FixedDisplayModes, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.Mvc.FixedDisplayModes.1.0.0\\lib\\net40\\Microsoft.Web.Mvc.FixedDisplayModes.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"Newtonsoft.Json\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Newtonsoft.Json.4.5.11\\lib\\net40\\Newtonsoft.Json.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // System.Net.Http is written as an empty opening and closing pair. XML treats
                    // this the same as the self-closing form used for other framework references.
                    csprojectFile.AppendLine("        <Reference Include=\"System.Net.Http\">");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Net.Http.Formatting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.Client.4.0.20710.0\\lib\\net40\\System.Net.Http.Formatting.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Net.Http.WebRequest\">");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Helpers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.2.0.20710.0\\lib\\net40\\System.Web.Helpers.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // The Web API core and web-host references carry no Private element, unlike
                    // the MVC and Web Pages references near them.
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Http, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.Core.4.0.20710.0\\lib\\net40\\System.Web.Http.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Http.WebHost, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.WebHost.4.0.20710.0\\lib\\net40\\System.Web.Http.WebHost.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // MVC itself is referenced from its package folder with Private set, so
                    // System.Web.Mvc is copied into bin with the site.
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Mvc, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.Mvc.4.0.20710.0\\lib\\net40\\System.Web.Mvc.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Optimization\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.Web.Optimization.1.0.0\\lib\\net40\\System.Web.Optimization.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Razor, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.Razor.2.0.20715.0\\lib\\net40\\System.Web.Razor.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.WebPages, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.2.0.20710.0\\lib\\net40\\System.Web.WebPages.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.WebPages.Deployment, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.2.0.20710.0\\lib\\net40\\System.Web.WebPages.Deployment.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.WebPages.Razor, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.2.0.20710.0\\lib\\net40\\System.Web.WebPages.Razor.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"WebMatrix.Data, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.Data.2.0.20710.0\\lib\\net40\\WebMatrix.Data.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"Microsoft.Web.WebPages.OAuth, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.OAuth.2.0.20710.0\\lib\\net40\\Microsoft.Web.WebPages.OAuth.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"WebMatrix.WebData, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.WebData.2.0.20710.0\\lib\\net40\\WebMatrix.WebData.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // The DotNetOpenAuth assemblies come from the net45-full folders of their
                    // packages. Each one names the same version and public key token.
                    csprojectFile.AppendLine("        <Reference Include=\"DotNetOpenAuth.AspNet, Version=4.1.0.0, Culture=neutral, PublicKeyToken=2780ccd10d57b246, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\DotNetOpenAuth.AspNet.4.1.4.12333\\lib\\net45-full\\DotNetOpenAuth.AspNet.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"DotNetOpenAuth.Core, Version=4.1.0.0, Culture=neutral, PublicKeyToken=2780ccd10d57b246, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\DotNetOpenAuth.Core.4.1.4.12333\\lib\\net45-full\\DotNetOpenAuth.Core.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"DotNetOpenAuth.OAuth.Consumer, Version=4.1.0.0, Culture=neutral, PublicKeyToken=2780ccd10d57b246, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\DotNetOpenAuth.OAuth.Consumer.4.1.4.12333\\lib\\net45-full\\DotNetOpenAuth.OAuth.Consumer.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"DotNetOpenAuth.OAuth, Version=4.1.0.0, Culture=neutral, PublicKeyToken=2780ccd10d57b246, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\DotNetOpenAuth.OAuth.Core.4.1.4.12333\\lib\\net45-full\\DotNetOpenAuth.OAuth.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"DotNetOpenAuth.OpenId, Version=4.1.0.0, Culture=neutral, PublicKeyToken=2780ccd10d57b246, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\DotNetOpenAuth.OpenId.Core.4.1.4.12333\\lib\\net45-full\\DotNetOpenAuth.OpenId.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"DotNetOpenAuth.OpenId.RelyingParty, Version=4.1.0.0, Culture=neutral, PublicKeyToken=2780ccd10d57b246, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\DotNetOpenAuth.OpenId.RelyingParty.4.1.4.12333\\lib\\net45-full\\DotNetOpenAuth.OpenId.RelyingParty.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // The OData, Edm and Spatial assemblies each come from a separate package
                    // folder and are copied to the output.
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Http.OData, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.OData.4.0.0\\lib\\net40\\System.Web.Http.OData.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"Microsoft.Data.Edm, Version=5.2.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.Data.Edm.5.2.0\\lib\\net40\\Microsoft.Data.Edm.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"Microsoft.Data.OData, Version=5.2.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.Data.OData.5.2.0\\lib\\net40\\Microsoft.Data.OData.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Spatial, Version=5.2.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\System.Spatial.5.2.0\\lib\\net40\\System.Spatial.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // WebGrease and Antlr3.Runtime share the WebGrease package folder. Their hint
                    // paths have no framework subfolder.
                    csprojectFile.AppendLine("        <Reference Include=\"WebGrease\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\WebGrease.1.3.0\\lib\\WebGrease.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"Antlr3.Runtime\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\WebGrease.1.3.0\\lib\\Antlr3.Runtime.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    // Closes the C# reference group. The C# branch adds no Import items.
                    csprojectFile.AppendLine("    </ItemGroup>");
                }
                else
                {
                    // The VB branch references a different, shorter assembly set with fixed
                    // versions, and it adds project-wide namespace imports, which C# has no
                    // equivalent for.
                    csprojectFile.AppendLine("    <ItemGroup>");
                    // VB repeats the MVC, Web Pages, Web API and optimization references with the
                    // same hint paths as the C# branch. A change to one of those package paths
                    // therefore has to be made in both branches.
                    csprojectFile.AppendLine("        <Reference Include=\"System.ComponentModel.DataAnnotations\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Data.Entity\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Mvc, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.Mvc.4.0.20710.0\\lib\\net40\\System.Web.Mvc.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.WebPages, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.2.0.20710.0\\lib\\net40\\System.Web.WebPages.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Helpers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <Private>True</Private>");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebPages.2.0.20710.0\\lib\\net40\\System.Web.Helpers.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Net.Http\">");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Net.Http.Formatting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.Client.4.0.20710.0\\lib\\net40\\System.Net.Http.Formatting.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Http, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.Core.4.0.20710.0\\lib\\net40\\System.Web.Http.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Http.WebHost, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.WebApi.WebHost.4.0.20710.0\\lib\\net40\\System.Web.Http.WebHost.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Optimization\">");
                    csprojectFile.AppendLine("          <HintPath>..\\packages\\Microsoft.AspNet.Web.Optimization.1.0.0\\lib\\net40\\System.Web.Optimization.dll</HintPath>");
                    csprojectFile.AppendLine("        </Reference>");
                    csprojectFile.AppendLine("        <Reference Include=\"System\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Data\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Drawing\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.DynamicData\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Entity\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.ApplicationServices\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Core\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Data.DataSetExtensions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Xml.Linq\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Extensions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Abstractions\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Routing\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Xml\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Configuration\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.Web.Services\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"System.EnterpriseServices\" />");
                    csprojectFile.AppendLine("        <Reference Include=\"WebActivator, Version=1.1.0.0, Culture=neutral, processorArchitecture=MSIL\" />");
                    csprojectFile.AppendLine("    </ItemGroup>");
                    // Each Import item makes a namespace visible to every VB source file in the
                    // project, so generated VB code can use, for example, the System.Web.Mvc types
                    // without its own Imports statement.
                    csprojectFile.AppendLine("    <ItemGroup>");
                    csprojectFile.AppendLine("        <Import Include=\"Microsoft.VisualBasic\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Collections\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Collections.Generic\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Data\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Linq\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Xml.Linq\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Diagnostics\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Collections.Specialized\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Configuration\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Text\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Text.RegularExpressions\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Caching\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Mvc\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Mvc.Ajax\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Mvc.Html\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Routing\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.SessionState\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Security\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.Profile\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.UI\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.UI.WebControls\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.UI.WebControls.WebParts\" />");
                    csprojectFile.AppendLine("        <Import Include=\"System.Web.UI.HtmlControls\" />");
                    csprojectFile.AppendLine("    </ItemGroup>");
                }
                // Opens the single item group that holds every Compile entry. The fixed entries
                // and the per-table buffers are interleaved in the order that follows.
                csprojectFile.AppendLine("    <ItemGroup>");
                // The five App_Start classes are listed for every project, whatever the options.
                // Their names are MyConstants words plus the extension.
                csprojectFile.AppendLine("        <Compile Include=\"App_Start\\" + MyConstants.WordAuthConfig + _fileExtension + "\" />");
                csprojectFile.AppendLine("        <Compile Include=\"App_Start\\" + MyConstants.WordBundleConfig + _fileExtension + "\" />");
                csprojectFile.AppendLine("        <Compile Include=\"App_Start\\" + MyConstants.WordFilterConfig + _fileExtension + "\" />");
                csprojectFile.AppendLine("        <Compile Include=\"App_Start\\" + MyConstants.WordRouteConfig + _fileExtension + "\" />");
                csprojectFile.AppendLine("        <Compile Include=\"App_Start\\" + MyConstants.WordWebApiConfig + _fileExtension + "\" />");
                // HomeController is always listed, even when no tables are selected.
                csprojectFile.AppendLine("        <Compile Include=\"Controllers\\HomeController" + _fileExtension + "\" />");
                // Each buffer line already ends with a newline, so Append instead of AppendLine
                // keeps one entry per line with no blank lines in between. Controller bases come
                // before the controllers.
                csprojectFile.Append(fileControllerBase.ToString());
                csprojectFile.Append(fileController.ToString());
                // Only the ProfessionalPlus and Subscription editions get the Domain classes
                // CrudOperation and FieldType. Free and every other tier skip them.
                if (_appVersion == ApplicationVersion.ProfessionalPlus || _appVersion == ApplicationVersion.Subscription)
                {
                    csprojectFile.AppendLine("        <Compile Include=\"Domain\\CrudOperation" + _fileExtension + "\" />");
                    csprojectFile.AppendLine("        <Compile Include=\"Domain\\FieldType" + _fileExtension + "\" />");
                }
                // The Global.asax code file is nested under Global.asax through DependentUpon.
                // Global.asax itself is listed further down as Content.
                csprojectFile.AppendLine("        <Compile Include=\"Global.asax" + _fileExtension + "\">");
                csprojectFile.AppendLine("          <DependentUpon>Global.asax</DependentUpon>");
                csprojectFile.AppendLine("        </Compile>");
                // Infrastructure entries follow in a fixed order: business object base,
                // collection, business object, data-layer base, data layer, SQL, example.
                csprojectFile.Append(fileBusinessObjectBase.ToString());
                csprojectFile.Append(fileBusinessObjectCollection.ToString());
                csprojectFile.Append(fileBusinessObject.ToString());
                csprojectFile.Append(fileDataLayerBase.ToString());
                csprojectFile.Append(fileDataLayer.ToString());
                // Appending an empty builder adds nothing, so when no SQL entries were collected
                // no line appears here.
                csprojectFile.Append(fileSql.ToString());                               
                csprojectFile.Append(fileExample.ToString());
                // Every edition except Free adds the Dbase and Functions helper classes.
                if (_appVersion != ApplicationVersion.Free)
                {
                    csprojectFile.AppendLine("        <Compile Include=\"Infrastructure\\Helper\\Dbase" + _fileExtension + "\" />");
                    csprojectFile.AppendLine("        <Compile Include=\"Infrastructure\\Helper\\Functions" + _fileExtension + "\" />");
                }
                // The Fields buffers come before the model buffers. They are empty whenever Web
                // API is off.
                csprojectFile.Append(fileFieldsBase.ToString());
                csprojectFile.Append(fileFields.ToString());
                csprojectFile.Append(fileModelBase.ToString());
                csprojectFile.Append(fileModel.ToString());
                // VB needs the My Project items: AssemblyInfo, three designer files, a resource
                // file and two generator inputs. The else branch uses the single
                // Properties\AssemblyInfo file instead.
                if (this._language == Language.VB)
                {
                    csprojectFile.AppendLine("        <Compile Include=\"My Project\\AssemblyInfo" + _fileExtension + "\" />");
                    // The designer file names end in a literal ".vb" rather than _fileExtension.
                    // Only AssemblyInfo in this block takes its extension from the field.
                    csprojectFile.AppendLine("        <Compile Include=\"My Project\\Application.Designer.vb\">");
                    csprojectFile.AppendLine("            <AutoGen>True</AutoGen>");
                    csprojectFile.AppendLine("            <DependentUpon>Application.myapp</DependentUpon>");
                    csprojectFile.AppendLine("        </Compile>");
                    // AutoGen and DependentUpon mark each designer file as generated from its
                    // source file and nested beneath it.
                    csprojectFile.AppendLine("        <Compile Include=\"My Project\\Resources.Designer.vb\">");
                    csprojectFile.AppendLine("            <AutoGen>True</AutoGen>");
                    csprojectFile.AppendLine("            <DesignTime>True</DesignTime>");
                    csprojectFile.AppendLine("            <DependentUpon>Resources.resx</DependentUpon>");
                    csprojectFile.AppendLine("        </Compile>");
                    csprojectFile.AppendLine("        <Compile Include=\"My Project\\Settings.Designer.vb\">");
                    csprojectFile.AppendLine("            <AutoGen>True</AutoGen>");
                    csprojectFile.AppendLine("            <DependentUpon>Settings.settings</DependentUpon>");
                    csprojectFile.AppendLine("            <DesignTimeSharedInput>True</DesignTimeSharedInput>");
                    csprojectFile.AppendLine("        </Compile>");
                    // Resources.resx is built as an embedded resource. Its Generator regenerates
                    // Resources.Designer.vb into the My.Resources namespace.
                    csprojectFile.AppendLine("        <EmbeddedResource Include=\"My Project\\Resources.resx\">");
                    csprojectFile.AppendLine("            <Generator>VbMyResourcesResXFileCodeGenerator</Generator>");
                    csprojectFile.AppendLine("            <LastGenOutput>Resources.Designer.vb</LastGenOutput>");
                    csprojectFile.AppendLine("            <CustomToolNamespace>My.Resources</CustomToolNamespace>");
                    csprojectFile.AppendLine("            <SubType>Designer</SubType>");
                    csprojectFile.AppendLine("        </EmbeddedResource>");
                    // Application.myapp and Settings.settings are None items. They are neither
                    // compiled nor deployed and serve only as input to the generators named inside
                    // them.
                    csprojectFile.AppendLine("        <None Include=\"My Project\\Application.myapp\">");
                    csprojectFile.AppendLine("            <Generator>MyApplicationCodeGenerator</Generator>");
                    csprojectFile.AppendLine("            <LastGenOutput>Application.Designer.vb</LastGenOutput>");
                    csprojectFile.AppendLine("        </None>");
                    csprojectFile.AppendLine("        <None Include=\"My Project\\Settings.settings\">");
                    csprojectFile.AppendLine("            <Generator>SettingsSingleFileGenerator</Generator>");
                    csprojectFile.AppendLine("            <CustomToolNamespace>My</CustomToolNamespace>");
                    csprojectFile.AppendLine("            <LastGenOutput>Settings.Designer.vb</LastGenOutput>");
                    csprojectFile.AppendLine("        </None>");
                }
                else
                {
                    // Every language except VB lists Properties\AssemblyInfo here.
                    csprojectFile.AppendLine("        <Compile Include=\"Properties\\AssemblyInfo" + _fileExtension + "\" />");
                }
                // View models and Web API controllers close the Compile group. Any of these four
                // buffers may be empty, depending on the options and tables.
                csprojectFile.Append(fileViewModelBase.ToString());
                csprojectFile.Append(fileViewModel.ToString());
                csprojectFile.Append(fileWebApiBase.ToString());
                csprojectFile.Append(fileWebApi.ToString());
                csprojectFile.AppendLine("    </ItemGroup>");
                // A single Content group lists the static site files. None of its entries depends
                // on an option or a table, and Content is the item type a web application project
                // publishes with the site.
                csprojectFile.AppendLine("  <ItemGroup>");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\ActivityIndicator.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Add.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\ArrowDown.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\ArrowUp.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Calendar.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Checked.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Delete.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Edit.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\heroAccent.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\MoreInfo.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Spacer.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\Unchecked.gif\" />");
                // A minified stylesheet marked DependentUpon its source is shown nested under that
                // source. The same pattern recurs for the redmond theme and for several scripts.
                csprojectFile.AppendLine("    <Content Include=\"Content\\Site.min.css\">");
                csprojectFile.AppendLine("      <DependentUpon>Site.css</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Styles\\ellipsis-xbl.xml\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Styles\\searchFilter.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Styles\\ui.jqgrid.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Styles\\ui.jqgrid.min.css\">");
                csprojectFile.AppendLine("      <DependentUpon>ui.jqgrid.css</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Styles\\ui.multiselect.css\" />");
                // The base jQuery UI theme lists its images and one stylesheet per widget.
                // Minified copies of these follow under a minified subfolder.
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_glass_55_fbf9ee_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_glass_75_dadada_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_glass_75_e6e6e6_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-bg_highlight-soft_75_cccccc_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-icons_2e83ff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-icons_888888_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery-ui.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.accordion.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.all.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.autocomplete.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.base.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.button.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.core.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.datepicker.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.dialog.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.menu.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.progressbar.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.resizable.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.selectable.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.slider.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.spinner.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.tabs.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\jquery.ui.tooltip.css\" />");
                // The minified copies have no DependentUpon, so they appear as separate files
                // rather than nested under their sources.
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_glass_55_fbf9ee_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_glass_75_dadada_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_glass_75_e6e6e6_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-bg_highlight-soft_75_cccccc_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-icons_2e83ff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-icons_888888_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.accordion.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.autocomplete.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.button.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.core.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.datepicker.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.dialog.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.menu.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.progressbar.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.resizable.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.selectable.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.slider.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.spinner.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.tabs.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.theme.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\base\\minified\\jquery.ui.tooltip.min.css\" />");
                // Each further theme folder follows one shape: an images folder, a minified full
                // stylesheet and a theme stylesheet. Image file names are written out literally
                // and must be edited by hand if the files change.
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_diagonals-thick_8_333333_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_flat_65_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_glass_40_111111_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_glass_55_1c1c1c_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_highlight-hard_100_f9f9f9_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_highlight-hard_40_aaaaaa_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_highlight-soft_50_aaaaaa_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_inset-hard_45_cd0a0a_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-bg_inset-hard_55_ffeb80_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-icons_4ca300_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-icons_bbbbbb_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-icons_ededed_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-icons_ffcf29_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\black-tie\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_diagonals-thick_75_f3d8d8_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_dots-small_65_a6a6a6_2x2.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_flat_0_333333_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_flat_65_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_glass_55_fbf8ee_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_highlight-hard_100_eeeeee_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_highlight-hard_100_f6f6f6_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-bg_highlight-soft_15_cc0000_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-icons_004276_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-icons_cc0000_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\blitzer\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_diagonals-thick_90_eeeeee_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_flat_15_cd0a0a_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_glass_100_e4f1fb_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_glass_50_3baae3_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_glass_80_d7ebf9_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_highlight-hard_100_f2f5f7_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_highlight-hard_70_000000_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_highlight-soft_100_deedf7_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-bg_highlight-soft_25_ffef8f_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-icons_2694e8_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-icons_2e83ff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-icons_3d80b3_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-icons_72a7cf_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\cupertino\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_flat_30_cccccc_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_glass_40_ffc73d_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_highlight-hard_20_0972a5_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_highlight-soft_33_003147_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_highlight-soft_35_222222_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_highlight-soft_44_444444_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_highlight-soft_80_eeeeee_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-bg_loop_25_000000_21x21.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-icons_4b8e0b_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-icons_a83300_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-icons_cccccc_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dark-hive\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_diagonals-thick_15_0b3e6f_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_dots-medium_30_0b58a2_4x4.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_dots-small_20_333333_2x2.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_dots-small_30_a32d00_2x2.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_dots-small_40_00498f_2x2.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_flat_40_292929_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-bg_gloss-wave_20_111111_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-icons_00498f_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-icons_98d2fb_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-icons_9ccdfc_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\dot-luv\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_flat_55_994d53_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_flat_55_fafafa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_gloss-wave_30_3d3644_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_highlight-soft_100_dcd9de_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_highlight-soft_100_eae6ea_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_highlight-soft_25_30273a_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-bg_highlight-soft_45_5f5964_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-icons_734d99_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-icons_8d78a5_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-icons_a8a3ae_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-icons_ebccce_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\eggplant\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_diagonals-small_25_c5ddfc_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_diagonals-thick_20_e69700_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_diagonals-thick_22_1484e6_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_diagonals-thick_26_2293f7_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_flat_0_e69700_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_flat_0_e6b900_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_highlight-soft_100_f9f9f9_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-bg_inset-hard_100_eeeeee_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-icons_0a82eb_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-icons_0b54d5_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-icons_5fa5e3_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-icons_fcdd4a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\excite-bike\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_flat_55_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_highlight-soft_100_f6f6f6_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_highlight-soft_25_0073ea_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-bg_highlight-soft_50_dddddd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-icons_0073ea_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-icons_666666_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-icons_ff0084_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\flick\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_diagonals-small_40_db4865_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_diagonals-small_50_93c3cd_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_diagonals-small_50_ff3853_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_diagonals-small_75_ccd232_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_dots-medium_80_ffff38_4x4.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_dots-small_35_35414f_2x2.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_flat_75_ba9217_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-bg_white-lines_85_f7f7ba_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-icons_88a206_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-icons_c02669_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-icons_e1e463_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-icons_ffeb33_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\hot-sneaks\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_flat_75_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_glass_100_f5f0e5_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_glass_25_cb842e_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_glass_70_ede4d4_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_highlight-hard_100_f4f0ec_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_highlight-hard_65_fee4bd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_highlight-hard_75_f5f5b5_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-bg_inset-soft_100_f4f0ec_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-icons_c47a23_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-icons_cb672b_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-icons_f08000_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-icons_f35f07_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-icons_ff7519_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\humanity\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_diagonals-small_0_aaaaaa_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_diagonals-thick_15_444444_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_diagonals-thick_95_ffdc2e_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_glass_55_fbf5d0_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_highlight-hard_30_285c00_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_highlight-soft_33_3a8104_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_highlight-soft_50_4eb305_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_highlight-soft_60_4ca20b_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-bg_inset-soft_10_285c00_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-icons_4eb305_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-icons_72b42d_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\le-frog\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_glass_15_5f391b_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_gloss-wave_20_1c160d_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_gloss-wave_25_453326_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_gloss-wave_30_44372c_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_highlight-soft_20_201913_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_highlight-soft_20_619226_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-bg_inset-soft_10_201913_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-icons_9bcc60_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-icons_add978_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-icons_e3ddc9_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-icons_f1fd86_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\mint-choc\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_flat_55_c0402a_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_flat_55_eeeeee_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_glass_100_f8f8f8_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_glass_35_dddddd_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_glass_60_eeeeee_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_inset-hard_75_999999_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-bg_inset-soft_50_c9c9c9_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-icons_3383bb_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-icons_70b2e1_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-icons_999999_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\images\\ui-icons_fbc856_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\overcast\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_diagonal-maze_20_6e4f1c_10x10.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_diagonal-maze_40_000000_10x10.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_10_eceadf_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_10_f8f7f6_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_15_eceadf_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_15_f7f3de_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_15_ffffff_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_65_654b24_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-bg_fine-grain_68_b83400_60x60.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-icons_3572ac_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-icons_8c291d_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-icons_b83400_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-icons_fbdb93_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\pepper-grinder\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_flat_55_fbec88_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_glass_75_d0e5f5_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_glass_85_dfeffc_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_gloss-wave_55_5c9ccc_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_inset-hard_100_f5f8f9_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-bg_inset-hard_100_fcfdfd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_217bc0_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_2e83ff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_469bdd_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_6da8d5_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_d8e7f3_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\images\\ui-icons_f9bd01_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\jquery.ui.theme.css\" />");
                // Among the named theme folders, only redmond also lists a minified theme
                // stylesheet nested under its theme stylesheet.
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\redmond\\jquery.ui.theme.min.css\">");
                csprojectFile.AppendLine("      <DependentUpon>jquery.ui.theme.css</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_glass_55_fbf9ee_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_glass_75_dadada_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_glass_75_e6e6e6_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-bg_highlight-soft_75_cccccc_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-icons_2e83ff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-icons_454545_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-icons_888888_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\smoothness\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_glass_55_fcf0ba_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_gloss-wave_100_ece8da_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_highlight-hard_100_f5f3e5_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_highlight-hard_100_fafaf4_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_highlight-hard_15_459e00_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_highlight-hard_95_cccccc_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_highlight-soft_25_67b021_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_highlight-soft_95_ffedad_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-bg_inset-soft_15_2b2922_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-icons_808080_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-icons_847e71_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-icons_8DC262_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-icons_eeeeee_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\south-street\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_flat_55_999999_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_flat_75_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_glass_45_0078ae_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_glass_55_f8da4e_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_glass_75_79c9ec_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_gloss-wave_45_e14f1c_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_gloss-wave_50_6eac2c_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_gloss-wave_75_2191c0_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-bg_inset-hard_100_fcfdfd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_0078ae_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_056b93_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_d8e7f3_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_e0fdff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_f5e175_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_f7a50d_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\images\\ui-icons_fcd113_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\start\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_diagonals-medium_20_d34d17_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_flat_30_cccccc_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_gloss-wave_45_817865_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_gloss-wave_60_fece2f_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_gloss-wave_70_ffdd57_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_gloss-wave_90_fff9e5_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_highlight-soft_100_feeebd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-bg_inset-soft_30_ffffff_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_3d3d3d_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_bd7b00_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_d19405_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_eb990f_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_ed9f26_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_fadc7a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\images\\ui-icons_ffe180_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\sunny\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_diamond_10_4f4221_10x8.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_diamond_20_372806_10x8.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_diamond_25_675423_10x8.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_diamond_25_d5ac5d_10x8.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_diamond_8_261803_10x8.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_diamond_8_443113_10x8.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_flat_75_ddd4b0_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-bg_highlight-hard_65_fee4bd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_070603_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_e8e2b5_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_e9cd86_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_efec9f_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_f2ec64_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_f9f2bd_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\images\\ui-icons_ff7519_256x240.png\" />");
                // Besides base, swanky-purse is the only theme folder that also lists an
                // unminified jquery-ui.css.
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\jquery-ui.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\swanky-purse\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_diagonals-small_50_262626_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_flat_0_303030_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_flat_0_4c4c4c_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_glass_40_0a0a0a_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_glass_55_f1fbe5_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_glass_60_000000_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_gloss-wave_55_000000_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_gloss-wave_85_9fda58_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-bg_gloss-wave_95_f6ecd5_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-icons_000000_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-icons_1f1f1f_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-icons_9fda58_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-icons_b8ec79_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\trontastic\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_flat_30_cccccc_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_glass_20_555555_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_glass_40_0078a3_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_glass_40_ffc73d_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_gloss-wave_25_333333_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_highlight-soft_80_eeeeee_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_inset-soft_25_000000_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-bg_inset-soft_30_f58400_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-icons_4b8e0b_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-icons_a83300_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-icons_cccccc_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-darkness\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_diagonals-thick_18_b81900_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_diagonals-thick_20_666666_40x40.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_flat_10_000000_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_glass_100_f6f6f6_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_glass_100_fdf5ce_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_gloss-wave_35_f6a828_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_highlight-soft_100_eeeeee_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-bg_highlight-soft_75_ffe45c_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-icons_222222_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-icons_228ef1_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-icons_ef8c08_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-icons_ffd27a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\images\\ui-icons_ffffff_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\ui-lightness\\jquery.ui.theme.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\animated-overlay.gif\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_gloss-wave_16_121212_500x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_highlight-hard_15_888888_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_highlight-hard_55_555555_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_highlight-soft_35_adadad_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_highlight-soft_60_dddddd_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-bg_inset-soft_15_121212_1x100.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_666666_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_aaaaaa_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_bbbbbb_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_c98000_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_cccccc_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_cd0a0a_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\images\\ui-icons_f29a00_256x240.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\jquery-ui.min.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\themes\\vader\\jquery.ui.theme.css\" />");
                // Global.asax is Content, while its code file is the Compile item nested beneath
                // it.
                csprojectFile.AppendLine("    <Content Include=\"favicon.ico\" />");
                csprojectFile.AppendLine("    <Content Include=\"Global.asax\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\grid.addons.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\grid.postext.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\grid.setcolumns.js\" />");
                // One jqGrid locale script per language code. Only the English locale also has a
                // minified copy and a source map listed.
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-ar.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-bg.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-bg1251.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-cat.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-cn.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-cs.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-da.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-de.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-dk.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-el.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-en.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-en.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-es.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-fa.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-fi.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-fr.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-gl.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-he.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-hr.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-hr1250.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-hu.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-id.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-is.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-it.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-ja.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-kr.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-lt.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-mne.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-nl.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-no.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-pl.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-pt-br.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-pt.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-ro.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-ru.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-sk.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-sr-latin.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-sr.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-sv.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-th.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-tr.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-tw.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-ua.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-vi.js\" />");
                // The minified scripts and their source maps are nested under the readable script
                // they belong to.
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listcrud.min.js\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listcrud.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listcrud.min.js.map\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listcrud.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\additional-methods.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listcrud.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listcrudredirect.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listinline.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listsearch.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listcrudredirect.min.js\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listcrudredirect.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listcrudredirect.min.js.map\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listcrudredirect.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listinline.min.js\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listinline.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listinline.min.js.map\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listinline.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listsearch.min.js\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listsearch.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jqgrid-listsearch.min.js.map\">");
                csprojectFile.AppendLine("      <DependentUpon>jqgrid-listsearch.js</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                // Library scripts carry version numbers in their file names, so replacing a
                // library means renaming these entries as well.
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery-2.0.3.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery-migrate-1.2.1.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery-ui-1.10.3.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.contextmenu.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.jqGrid.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.jqGrid.src.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.searchFilter.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.tablednd.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.unobtrusive-ajax.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.unobtrusive-ajax.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\i18n\\grid.locale-en.min.js.map\" />");
                // The vsdoc script is a None item, so it stays in the project but is not Content.
                csprojectFile.AppendLine("    <None Include=\"Scripts\\jquery.validate-vsdoc.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.validate.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\jquery.validate.unobtrusive.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\knockout-2.2.1.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\modernizr-2.6.2.min.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\ui.multiselect.js\" />");
                // Web.Debug.config and Web.Release.config are nested under Web.config.
                csprojectFile.AppendLine("    <Content Include=\"Web.config\" />");
                csprojectFile.AppendLine("    <Content Include=\"Web.Debug.config\">");
                csprojectFile.AppendLine("      <DependentUpon>Web.config</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Web.Release.config\">");
                csprojectFile.AppendLine("      <DependentUpon>Web.config</DependentUpon>");
                csprojectFile.AppendLine("    </Content>");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Site.css\" />");
                csprojectFile.AppendLine("    <Content Include=\"Scripts\\_references.js\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\accent.png\" />");
                csprojectFile.AppendLine("    <Content Include=\"Content\\Images\\bullet.png\" />");
                // Razor view names are the code extension plus "html". With ".vb" this entry
                // becomes "Views\_ViewStart.vbhtml"; with ".cs", "Views\_ViewStart.cshtml".
                csprojectFile.AppendLine("    <Content Include=\"Views\\_ViewStart" + _fileExtension + "html\" />");
                csprojectFile.AppendLine("    <Content Include=\"Views\\Home\\BusinessAndDataObjects" + _fileExtension + "html\" />");
                csprojectFile.AppendLine("    <Content Include=\"Views\\Home\\Index" + _fileExtension + "html\" />");
                csprojectFile.AppendLine("    <Content Include=\"Views\\Shared\\Error" + _fileExtension + "html\" />");
                csprojectFile.AppendLine("    <Content Include=\"Views\\Shared\\_Layout" + _fileExtension + "html\" />");
                // The Views folder has its own Web.config, listed apart from the root one.
                csprojectFile.AppendLine("    <Content Include=\"Views\\Web.config\" />");
                csprojectFile.AppendLine("  </ItemGroup>");
                // An empty self-closing item group, which adds no items.
                csprojectFile.AppendLine("  <ItemGroup />");
                csprojectFile.AppendLine("  <ItemGroup>");
                // packages.config is included as Content so it appears in the project.
                csprojectFile.AppendLine("    <Content Include=\"packages.config\" />");
                csprojectFile.AppendLine("  </ItemGroup>");
                // This group gathers the per-table view files and the shared partials. With no
                // tables selected it stays empty.
                csprojectFile.AppendLine("    <ItemGroup>");
                // A second pass in the same name order as the first emits the Razor views for each
                // table.
                foreach (Table table in _selectedTables.OrderBy(st => st.Name))
                {
                    // The full view selection needs three things together: Tables generation, a
                    // table whose IsContainsPrimaryAndForeignKeyColumnsOnly is false, and any
                    // edition except Free.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && this._appVersion != ApplicationVersion.Free)
                    {
                        // Each selectable view is listed only when its flag is true. Its path is
                        // Views, the table name, the view name, the extension and "html". For
                        // table Product, an AddRecord name of "AddRecord" and ".cs", the entry is
                        // Views\Product\AddRecord.cshtml.
                        if (_isCheckedView.AddRecord)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.AddRecord + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.RecordDetails)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.RecordDetails + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.ListCrud)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListCrud + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.ListCrudRedirect)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListCrudRedirect + _fileExtension + "html\" />");
                        }
                        // Grouped views are produced once per qualifying column, so one table can
                        // yield several grouped-view files, one for each such column.
                        foreach (Column column in table.Columns)
                        {
                            // Only columns whose IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK is
                            // true produce grouped views. All other columns add nothing.
                            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                if (_isCheckedView.ListGroupedBy)
                                {
                                    // The column name is appended straight after the view name.
                                    // For table Order, column CustomerID, a ListGroupedBy name of
                                    // "ListBy" and ".cs", the path is
                                    // Views\Order\ListByCustomerID.cshtml.
                                    csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListGroupedBy + column.Name + _fileExtension + "html\" />");
                                }
                                // The grouped totals view also needs a money or decimal field. If
                                // ListTotalsGroupedBy is checked but the table has no such field,
                                // nothing is added.
                                if (table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                                {
                                    csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListTotalsGroupedBy + column.Name + _fileExtension + "html\" />");
                                }
                            }
                        }
                        if (_isCheckedView.ListInline)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListInline + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.ListReadOnly)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListReadOnly + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.ListScrollLoad)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListScrollLoad + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.ListSearch)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListSearch + _fileExtension + "html\" />");
                        }
                        // The plain totals view has the same money-or-decimal requirement as the
                        // grouped totals view.
                        if (table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListTotals + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.Unbound)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.Unbound + _fileExtension + "html\" />");
                        }
                        if (_isCheckedView.UpdateRecord)
                        {
                            csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.UpdateRecord + _fileExtension + "html\" />");
                        }
                    }
                    // With Views generation, each table not limited to key columns gets only the
                    // read-only list view, whatever the flags say.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Views && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && this._appVersion != ApplicationVersion.Free)
                    {
                        csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.ListReadOnly + _fileExtension + "html\" />");
                    }
                    // Free ignores the view flags and the generation source and lists only the
                    // Unbound view. At most one of these three blocks runs for a table: the first
                    // two need different generation sources and exclude Free, while this one
                    // requires Free.
                    if (this._appVersion == ApplicationVersion.Free && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        csprojectFile.AppendLine("        <Content Include=\"Views\\" + table.Name + "\\" + _viewNames.Unbound + _fileExtension + "html\" />");
                    }
                }
                // The shared add/edit partials depend only on the AddRecord and UpdateRecord flags
                // and on the table kind. They are listed in Free and under Views generation too.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord)
                {
                    foreach (Table table in _selectedTables.OrderBy(st => st.Name))
                    {
                        if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                        {
                            // For table Product with ".cs" the entry is
                            // Views\Shared\_AddEditProductPartial.cshtml. A table is listed once
                            // even when both flags are set.
                            csprojectFile.AppendLine("        <Content Include=\"Views\\Shared\\_AddEdit" + table.Name + "Partial" + _fileExtension + "html\" />");
                        }
                    }
                }
                // Closes the view group.
                csprojectFile.AppendLine("    </ItemGroup>");
                csprojectFile.AppendLine("  <PropertyGroup>");
                // VisualStudioVersion falls back to 10.0 only when the host has not already set
                // it. VSToolsPath is then built from it.
                csprojectFile.AppendLine("    <VisualStudioVersion Condition=\"'$(VisualStudioVersion)' == ''\">10.0</VisualStudioVersion>");
                // VSToolsPath is assigned here whenever it was empty, so it is never empty by the
                // time the web application targets are imported below.
                csprojectFile.AppendLine("    <VSToolsPath Condition=\"'$(VSToolsPath)' == ''\">$(MSBuildExtensionsPath32)\\Microsoft\\VisualStudio\\v$(VisualStudioVersion)</VSToolsPath>");
                csprojectFile.AppendLine("  </PropertyGroup>");
                // The language targets must match the source files. Only CSharp gets the C#
                // targets; every other value gets the VB targets.
                if (this._language == Language.CSharp)
                {
                    csprojectFile.AppendLine("    <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />");
                }
                else
                {
                    csprojectFile.AppendLine("    <Import Project=\"$(MSBuildBinPath)\\Microsoft.VisualBasic.targets\" />");
                }
                // Imports the web application build targets from the tools path derived above.
                csprojectFile.AppendLine("  <Import Project=\"$(VSToolsPath)\\WebApplications\\Microsoft.WebApplication.targets\" Condition=\"'$(VSToolsPath)' != ''\" />");
                // Condition="false" means this import is never loaded.
                csprojectFile.AppendLine("  <Import Project=\"$(MSBuildExtensionsPath32)\\Microsoft\\VisualStudio\\v10.0\\WebApplications\\Microsoft.WebApplication.targets\" Condition=\"false\" />");
                // This target runs after AfterBuild only when MvcBuildViews is true, and the first
                // property group sets that property to false.
                csprojectFile.AppendLine("  <Target Name=\"MvcBuildViews\" AfterTargets=\"AfterBuild\" Condition=\"'$(MvcBuildViews)'=='true'\">");
                // AspNetCompiler compiles the site from the web project output folder under the
                // virtual path "temp".
                csprojectFile.AppendLine("    <AspNetCompiler VirtualPath=\"temp\" PhysicalPath=\"$(WebProjectOutputDir)\" />");
                csprojectFile.AppendLine("  </Target>");
                csprojectFile.AppendLine("  <ProjectExtensions>");
                csprojectFile.AppendLine("    <VisualStudio>");
                // This GUID comes from the same constant as the second ProjectTypeGuids entry, so
                // these settings attach to that flavor.
                csprojectFile.AppendLine("      <FlavorProperties GUID=\"{" + MyConstants.FlavorPropertiesGuid + "}\">");
                csprojectFile.AppendLine("        <WebProjectProperties>");
                // Development server settings: no IIS, an automatically assigned port, the root
                // virtual path, no NTLM, no custom server, and settings kept in the project file
                // rather than a user file.
                csprojectFile.AppendLine("          <UseIIS>False</UseIIS>");
                csprojectFile.AppendLine("          <AutoAssignPort>True</AutoAssignPort>");
                // The port is written as a literal next to AutoAssignPort.
                csprojectFile.AppendLine("          <DevelopmentServerPort>27229</DevelopmentServerPort>");
                csprojectFile.AppendLine("          <DevelopmentServerVPath>/</DevelopmentServerVPath>");
                csprojectFile.AppendLine("          <IISUrl>");
                csprojectFile.AppendLine("          </IISUrl>");
                csprojectFile.AppendLine("          <NTLMAuthentication>False</NTLMAuthentication>");
                csprojectFile.AppendLine("          <UseCustomServer>False</UseCustomServer>");
                csprojectFile.AppendLine("          <CustomServerUrl>");
                csprojectFile.AppendLine("          </CustomServerUrl>");
                csprojectFile.AppendLine("          <SaveServerSettingsInUserFile>False</SaveServerSettingsInUserFile>");
                csprojectFile.AppendLine("        </WebProjectProperties>");
                csprojectFile.AppendLine("      </FlavorProperties>");
                csprojectFile.AppendLine("    </VisualStudio>");
                csprojectFile.AppendLine("  </ProjectExtensions>");
                // This XML comment spans several appended lines and ends only at its "-->" line.
                // Removing that closing marker would comment out the closing Project tag.
                csprojectFile.AppendLine("  <!-- To modify your build process, add your task inside one of the targets below and uncomment it. ");
                csprojectFile.AppendLine("       Other similar extension points exist, see Microsoft.Common.targets.");
                // These Target elements lie inside the XML comment, so MSBuild never reads them as
                // targets.
                csprojectFile.AppendLine("  <Target Name=\"BeforeBuild\">");
                csprojectFile.AppendLine("  </Target>");
                csprojectFile.AppendLine("  <Target Name=\"AfterBuild\">");
                csprojectFile.AppendLine("  </Target> -->");
                // Closes the root Project element opened after the XML declaration. Nothing may be
                // appended after it.
                csprojectFile.AppendLine("</Project>");

                // The whole document goes to the stream in one Write call. Disposing the writer at
                // the end of the using block then flushes and closes the file.
                streamWriter.Write(csprojectFile.ToString());
            }
        }
        #endregion
    }
}
