/*
 * Writes a site stylesheet to disk as soon as a GlobalCss is built with a path; the parameterless
 * constructor writes nothing. The full constructor copies its arguments into fields, then picks
 * one of two generators by application type. ASPNET45 gets a long fixed stylesheet. Every other
 * type gets a shorter one that depends on the theme name, the validation flag and whether the
 * version reads "express". Both generators open a StreamWriter on the path, build the whole text
 * in a StringBuilder and write it in one call, taking every input from the fields, which must be
 * set first.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace CodeGenAPI451
{
    /// <summary>
    /// The class exposes nothing the caller can read back. Its only visible effect is the file the
    /// parameterized constructor writes, so constructing an instance is the whole operation, and
    /// writing again needs a new instance.
    /// </summary>
    public class GlobalCss
    {
        // private datamembers
        private string _fullFileNamePath;
        private string _jqueryTheme;
        /// <summary>
        /// Adds the validation imports and rules only when the type is not ASPNET45 and the version
        /// is not express. The ASPNET45 output carries its own copy of the form rules whatever this
        /// flag says.
        /// </summary>
        private bool _isUseJqueryValidation;
        /// <summary>
        /// Compared against "express" after ToLower, so any casing matches. It must not be null on
        /// the non-ASPNET45 path, where ToLower is called on it twice; the ASPNET45 generator never
        /// reads it.
        /// </summary>
        private string _appVersion;
        /// <summary>
        /// Only ASPNET45 is tested for. Every other value, including the default ASPNET, takes the
        /// shorter generator.
        /// </summary>
        private ApplicationType _appType;

        // public methods
        public GlobalCss()
        {
            // default constructor - empty
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="fullFileNamePath"></param>
        /// <param name="jqueryTheme"></param>
        /// <param name="isUseJqueryValidation"></param>
        public GlobalCss(
            string fullFileNamePath,
            string jqueryTheme,
            bool isUseJqueryValidation,
            string appVersion,
            ApplicationType appType = ApplicationType.ASPNET)
        {
            // All five fields are assigned before either generator runs. The generators read only
            // fields, so calling one above these lines would make it see nulls and false.
            _fullFileNamePath = fullFileNamePath;
            _jqueryTheme = jqueryTheme;
            _isUseJqueryValidation = isUseJqueryValidation;
            _appVersion = appVersion;
            _appType = appType;
            // The choice is made once, here in the constructor, and nothing else can run a
            // generator on this object later.
            if (_appType == ApplicationType.ASPNET45)
            {
                // Apart from the file path, none of the constructor arguments affect what this
                // generator writes.
                GenerateCss45();
            }
            else
            {
                // Taken for ASPNET and any other type that is not ASPNET45; theme, validation flag
                // and version all shape this output.
                GenerateCss();
            }
        }

        // private methods

        private void GenerateCss()
        {
            // The StreamWriter(string) constructor creates the file or truncates an existing one,
            // writing UTF-8. It throws if the folder is missing or the path can't be written, and
            // that exception escapes the GlobalCss constructor. The using block disposes the
            // writer, flushing and closing it even when a later line throws.
            using (StreamWriter outfile = new StreamWriter(_fullFileNamePath))
            {
                // The whole text is assembled in memory and written once at the end. Because the
                // file is already open and empty by now, a throw before the final Write, such as a
                // null version at the next line, leaves an empty file on disk.
                StringBuilder sb = new StringBuilder();
                // For "Express" or "EXPRESS", ToLower yields "express" and the test is false, so
                // the jQuery UI and validation sections are skipped; any other version string,
                // such as "standard", keeps them. ToLower uses the current culture's casing rules.
                if (_appVersion.ToLower() != "express")
                {
                    // CSS ignores an @import that follows any other rule, so the import block must
                    // open the file. The banner comment before it is not a rule and does not break
                    // this.
                    sb.AppendLine(@"/**************************** jquery ui *******************************/");
                    // The doubled quotes of the verbatim string become single quote characters.
                    // With theme "smoothness" this emits @import
                    // "../JQueryThemes/smoothness/jquery-ui-1.8.11.custom.css"; and the path
                    // resolves against the stylesheet's own folder, not the page's.
                    sb.AppendLine(@"@import ""../JQueryThemes/" + _jqueryTheme + @"/jquery-ui-1.8.11.custom.css"";");
                    sb.AppendLine(@"");
                    // Nested inside the express test, so an express build never gets validation
                    // rules even when this flag is true. These three imports still come before any
                    // style rule, which keeps them valid.
                    if (_isUseJqueryValidation)
                    {
                        sb.AppendLine(@"/**************************** jquery validate *************************/");
                        // Bare file names resolve against the folder this stylesheet is served
                        // from, so core.css, cmxformTemplate.css and cmxform.css must sit beside
                        // it.
                        sb.AppendLine(@"@import ""core.css"";");
                        sb.AppendLine(@"@import ""cmxformTemplate.css"";");
                        sb.AppendLine(@"@import ""cmxform.css"";");
                        sb.AppendLine(@"");
                        // With the 12px body size set below inherited by the form, 50em works out
                        // to 600px.
                        sb.AppendLine(@"form.MasterPageForm1 { width: 50em; }");
                        sb.AppendLine(@"");
                        // Each marker draws a 16px icon from ../Images as a non-repeating
                        // background at the top left, and the 16px left padding starts the text
                        // after it. Unchecked.gif and Checked.gif must exist in that folder.
                        sb.AppendLine(@"em.error {");
                        sb.AppendLine(@"    background: url(""../Images/Unchecked.gif"") no-repeat 0px 0px;");
                        sb.AppendLine(@"    padding-left: 16px;");
                        sb.AppendLine(@"}");
                        sb.AppendLine(@"");
                        sb.AppendLine(@"em.success {");
                        sb.AppendLine(@"    background: url(""../Images/Checked.gif"") no-repeat 0px 0px;");
                        sb.AppendLine(@"    padding-left: 16px;");
                        sb.AppendLine(@"}");
                        sb.AppendLine(@"");
                        // Imported sheets count as earlier in the cascade. A rule here with the
                        // same specificity as one in cmxform.css therefore wins over it.
                        sb.AppendLine(@"form.MasterPageForm1 label.error {");
                        sb.AppendLine(@"    margin-left: auto;");
                        sb.AppendLine(@"}");
                        sb.AppendLine(@"");
                        // A second em.error rule. Both apply, so error markers get the icon, the
                        // padding and black text together.
                        sb.AppendLine(@"em.error { color: black; }");
                        // Hides the element whose id is warning in every page that uses this
                        // sheet.
                        sb.AppendLine(@"#warning { display: none; }");
                        sb.AppendLine(@"");
                    }
                }
                // Written for every non-ASPNET45 build, express or not. For an express build this
                // block and the link rules are the whole file.
                sb.AppendLine(@"/****************************** body ********************************/");
                // Textarea is named beside body so that it takes the same font family, 12px size
                // and black text as the page body.
                sb.AppendLine(@"body, textarea {");
                sb.AppendLine(@"   font-family: 'lucida grande', helvetica, verdana, arial, sans-serif;");
                sb.AppendLine(@"   font-size: 12px;");
                sb.AppendLine(@"   color: #000000;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");
                // Visited links stay underlined. This rule comes before a:hover, which has the
                // same specificity and wins only by coming later, so swapping them would stop
                // hover from removing the underline.
                sb.AppendLine(@"a:link, a:visited {");
                sb.AppendLine(@"   text-decoration: underline;");
                sb.AppendLine(@"}");
                sb.AppendLine(@"");
                // Hovering removes the underline. A border width alone draws nothing without a
                // border style, and this rule sets none.
                sb.AppendLine(@"a:hover {");
                sb.AppendLine(@"   text-decoration: none;");
                sb.AppendLine(@"   border-bottom-width: 1px;");
                sb.AppendLine(@"}");

                // Same test as above, repeated so the grid rules can follow the shared body
                // section. An express build ends with the hover rule.
                if (_appVersion.ToLower() != "express")
                {
                    // The hover rule ends without a blank line, so this one separates it from the
                    // grid section.
                    sb.AppendLine(@""); // blank line
                    sb.AppendLine(@"/****************************** gridview ****************************/");
                    // Pager links get 2px vertical and 10px horizontal padding and two-tone
                    // borders, #777777 on top and left and #333333 on bottom and right, which
                    // gives each page number a raised edge.
                    sb.AppendLine(@".gridviewPagerStyle a {");
                    sb.AppendLine(@"    font-size: smaller;");
                    sb.AppendLine(@"    color: #ffffff;");
                    sb.AppendLine(@"    text-decoration: none;");
                    sb.AppendLine(@"    padding: 2px 10px 2px 10px;");
                    sb.AppendLine(@"    border-top: solid 1px #777777;");
                    sb.AppendLine(@"    border-right: solid 1px #333333;");
                    sb.AppendLine(@"    border-bottom: solid 1px #333333;");
                    sb.AppendLine(@"    border-left: solid 1px #777777;");
                    sb.AppendLine(@"    background-color: White;");
                    sb.AppendLine(@"}");
                    sb.AppendLine(@"");
                    // In an ASP.NET GridView pager the current page number is rendered as a span,
                    // not a link. This rule gives it the same box in bold black on #EFF3FB to set
                    // it apart from the linked numbers.
                    sb.AppendLine(@".gridviewPagerStyle span {");
                    sb.AppendLine(@"    font-size: smaller;");
                    sb.AppendLine(@"    font-weight: bold;");
                    sb.AppendLine(@"    color: #000000;");
                    sb.AppendLine(@"    text-decoration: none;");
                    sb.AppendLine(@"    padding: 2px 10px 2px 10px;");
                    sb.AppendLine(@"    border-top: solid 1px #777777;");
                    sb.AppendLine(@"    border-right: solid 1px #333333;");
                    sb.AppendLine(@"    border-bottom: solid 1px #333333;");
                    sb.AppendLine(@"    border-left: solid 1px #777777;");
                    sb.AppendLine(@"    background-color: #EFF3FB;");
                    sb.AppendLine(@"}");
                    sb.AppendLine(@"");
                    // Gives every cell of a table carrying this class a 1px light grey border.
                    sb.AppendLine(@".gridviewGridLines td {");
                    sb.AppendLine(@"    border: 1px solid #E5E5E5;");
                    sb.AppendLine(@"}");
                    sb.AppendLine(@"");
                    // Nothing in this stylesheet assigns the class. It takes effect only where
                    // markup or script adds it to an element.
                    sb.AppendLine(@".gridviewHighlight {");
                    sb.AppendLine(@"    background-color: Black;");
                    sb.AppendLine(@"}");
                }
                

                // The single write of the built text; disposing the writer flushes it to disk.
                // AppendLine uses Environment.NewLine, so the file uses the platform's line
                // endings and ends with one.
                outfile.Write(sb.ToString()); 
            }
        }

        /// <summary>
        /// Writes one fixed stylesheet for ASPNET45 projects. It holds base rules that reset
        /// browser defaults, the same form, link and grid rules as GenerateCss, layout and control
        /// rules, helper classes, empty responsive media blocks and print rules. Only the path
        /// comes from the fields, so every call produces the same content.
        /// </summary>
        private void GenerateCss45()
        {
            // Opening and disposal work as in GenerateCss: the file is created or truncated here
            // and flushed when the block ends.
            using (StreamWriter outfile = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();
                // Every literal in this method is padded with trailing spaces to one width. The
                // spaces are written into the file as well; CSS parsers ignore them, but they make
                // each output line longer than its content.
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * HTML5 Boilerplate                                                                    ");
                sb.AppendLine(@" *                                                                                      ");
                sb.AppendLine(@" * What follows is the result of much research on cross-browser styling.                ");
                sb.AppendLine(@" * Credit left inline and big thanks to Alex Sample, Jordan Example,                    ");
                sb.AppendLine(@" * Casey Placeholder, and the H5BP dev community and team.                              ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // The banners are CSS comments, so they stay in the output without affecting how
                // any page renders.
                sb.AppendLine(@"/* ==========================================================================           ");
                sb.AppendLine(@"   Base styles: opinionated defaults                                                    ");
                sb.AppendLine(@"   ========================================================================== */        ");
                sb.AppendLine(@"                                                                                        ");
                // Naming the form controls beside html gives them black text directly rather than
                // relying on inheritance.
                sb.AppendLine(@"html,                                                                                   ");
                sb.AppendLine(@"button,                                                                                 ");
                sb.AppendLine(@"input,                                                                                  ");
                sb.AppendLine(@"select,                                                                                 ");
                sb.AppendLine(@"textarea {                                                                              ");
                sb.AppendLine(@"    color: #000000;                                                                     ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                // Auto side margins centre a body 80% of the viewport wide, and its text is
                // centred too; .maincontent below sets text back to left. A line-height of 1.4 at
                // 12px gives lines about 16.8px tall.
                sb.AppendLine(@"body {                                                                                  ");
                sb.AppendLine(@"    font-family: 'sans-serif', 'lucida grande', 'helvetica', 'verdana', 'arial';        ");
                sb.AppendLine(@"    font-size: 12px;                                                                    ");
                sb.AppendLine(@"    color: #000000;                                                                     ");
                sb.AppendLine(@"    line-height: 1.4;                                                                   ");
                sb.AppendLine(@"    max-width: 80%;                                                                     ");
                sb.AppendLine(@"    margin: 0 auto;                                                                     ");
                sb.AppendLine(@"    text-align: center;                                                                 ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Remove text-shadow in selection highlight: h5bp.com/i                                ");
                sb.AppendLine(@" * These selection declarations have to be separate.                                    ");
                sb.AppendLine(@" * Customize the background color to match your design.                                 ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // A browser drops a whole rule when any selector in its list is unknown to it.
                // Combining the prefixed ::-moz-selection with ::selection would therefore lose
                // the highlight wherever either one is unsupported.
                sb.AppendLine(@"::-moz-selection {                                                                      ");
                sb.AppendLine(@"    background: #b3d4fc;                                                                ");
                sb.AppendLine(@"    text-shadow: none;                                                                  ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                // Same light blue highlight with no text shadow, for browsers that support the
                // unprefixed pseudo-element.
                sb.AppendLine(@"::selection {                                                                           ");
                sb.AppendLine(@"    background: #b3d4fc;                                                                ");
                sb.AppendLine(@"    text-shadow: none;                                                                  ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * A better looking default horizontal rule                                             ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // The rule is drawn by its 1px top border alone. border: 0 clears the default
                // borders first, and the 1px height keeps the box thin.
                sb.AppendLine(@"hr {                                                                                    ");
                sb.AppendLine(@"    display: block;                                                                     ");
                sb.AppendLine(@"    height: 1px;                                                                        ");
                sb.AppendLine(@"    border: 0;                                                                          ");
                sb.AppendLine(@"    border-top: 1px solid #ccc;                                                         ");
                sb.AppendLine(@"    margin: 1em 0;                                                                      ");
                sb.AppendLine(@"    padding: 0;                                                                         ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Remove the gap between images and the bottom of their containers: h5bp.com/i/440     ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // Middle alignment takes images off the text baseline. border: none drops the
                // border some browsers draw around linked images.
                sb.AppendLine(@"img {                                                                                   ");
                sb.AppendLine(@"    vertical-align: middle;                                                             ");
                sb.AppendLine(@"    border: none;                                                                       ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Remove default fieldset styles.                                                      ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // Zeroes the border, margin and padding browsers give a fieldset, so grouped form
                // fields line up with the rest of the form.
                sb.AppendLine(@"fieldset {                                                                              ");
                sb.AppendLine(@"    border: 0;                                                                          ");
                sb.AppendLine(@"    margin: 0;                                                                          ");
                sb.AppendLine(@"    padding: 0;                                                                         ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Allow only vertical resizing of textareas.                                           ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // Users may still drag a textarea taller, but not wider, so it can't push past the
                // 80% body width.
                sb.AppendLine(@"textarea {                                                                              ");
                sb.AppendLine(@"    resize: vertical;                                                                   ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/* ==========================================================================           ");
                sb.AppendLine(@"   Chrome Frame prompt                                                                  ");
                sb.AppendLine(@"   ========================================================================== */        ");
                sb.AppendLine(@"                                                                                        ");
                // Small vertical margin and padding with a grey background and black text for
                // elements carrying the .chromeframe class.
                sb.AppendLine(@".chromeframe {                                                                          ");
                sb.AppendLine(@"    margin: 0.2em 0;                                                                    ");
                sb.AppendLine(@"    background: #ccc;                                                                   ");
                sb.AppendLine(@"    color: #000;                                                                        ");
                sb.AppendLine(@"    padding: 0.2em 0;                                                                   ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/* ==========================================================================           ");
                sb.AppendLine(@"   Author's custom styles                                                               ");
                sb.AppendLine(@"   ========================================================================== */        ");
                sb.AppendLine(@"                                                                                        ");
                // The same form, em.error, em.success, error-label and #warning rules as the
                // validation block in GenerateCss, but written every time and without the black
                // em.error colour rule. No validation or jQuery UI @import comes with them in this
                // variant.
                sb.AppendLine(@"form.MasterPageForm1 { width: 50em; }                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"em.error {                                                                              ");
                // As in GenerateCss, the doubled quotes of the verbatim string become single quote
                // characters around the image URL.
                sb.AppendLine(@"    background: url(""../Images/Unchecked.gif"") no-repeat 0px 0px;                     ");
                sb.AppendLine(@"    padding-left: 16px;                                                                 ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"em.success {                                                                            ");
                sb.AppendLine(@"    background: url(""../Images/Checked.gif"") no-repeat 0px 0px;                       ");
                sb.AppendLine(@"    padding-left: 16px;                                                                 ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"form.MasterPageForm1 label.error {                                                      ");
                sb.AppendLine(@"    margin-left: auto;                                                                  ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"#warning { display: none; }                                                             ");
                sb.AppendLine(@"                                                                                        ");
                // The same link rules as GenerateCss, in the same order so that hover still wins,
                // placed here after the custom form rules.
                sb.AppendLine(@"a:link, a:visited {                                                                     ");
                sb.AppendLine(@"   text-decoration: underline;                                                          ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"a:hover {                                                                               ");
                sb.AppendLine(@"   text-decoration: none;                                                               ");
                sb.AppendLine(@"   border-bottom-width: 1px;                                                            ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                // The same four grid rules as GenerateCss, written unconditionally, followed by an
                // extra rule for inline grid items.
                sb.AppendLine(@"/****************************** gridview ****************************/                  ");
                sb.AppendLine(@".gridviewPagerStyle a {                                                                 ");
                sb.AppendLine(@"    font-size: smaller;                                                                 ");
                sb.AppendLine(@"    color: #ffffff;                                                                     ");
                sb.AppendLine(@"    text-decoration: none;                                                              ");
                sb.AppendLine(@"    padding: 2px 10px 2px 10px;                                                         ");
                sb.AppendLine(@"    border-top: solid 1px #777777;                                                      ");
                sb.AppendLine(@"    border-right: solid 1px #333333;                                                    ");
                sb.AppendLine(@"    border-bottom: solid 1px #333333;                                                   ");
                sb.AppendLine(@"    border-left: solid 1px #777777;                                                     ");
                sb.AppendLine(@"    background-color: White;                                                            ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".gridviewPagerStyle span {                                                              ");
                sb.AppendLine(@"    font-size: smaller;                                                                 ");
                sb.AppendLine(@"    font-weight: bold;                                                                  ");
                sb.AppendLine(@"    color: #000000;                                                                     ");
                sb.AppendLine(@"    text-decoration: none;                                                              ");
                sb.AppendLine(@"    padding: 2px 10px 2px 10px;                                                         ");
                sb.AppendLine(@"    border-top: solid 1px #777777;                                                      ");
                sb.AppendLine(@"    border-right: solid 1px #333333;                                                    ");
                sb.AppendLine(@"    border-bottom: solid 1px #333333;                                                   ");
                sb.AppendLine(@"    border-left: solid 1px #777777;                                                     ");
                sb.AppendLine(@"    background-color: #EFF3FB;                                                          ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".gridviewGridLines td {                                                                 ");
                sb.AppendLine(@"    border: 1px solid #E5E5E5;                                                          ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".gridviewHighlight {                                                                    ");
                sb.AppendLine(@"    background-color: Black;                                                            ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                // Caps an item at 100px wide. Word-wrap lets long words break inside that width,
                // and overflow: hidden clips whatever still doesn't fit.
                sb.AppendLine(@".inlineGridViewItemStyle {                                                              ");
                sb.AppendLine(@"    width: 100px;                                                                       ");
                sb.AppendLine(@"    max-width: 100px;                                                                   ");
                sb.AppendLine(@"    overflow: hidden;                                                                   ");
                sb.AppendLine(@"    word-wrap: break-word;                                                              ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/****************************** header ****************************/                    ");
                sb.AppendLine(@"header h1 {                                                                             ");
                // The h1 inside a header element shows ../Images/YourLogo.jpg as a 191 by 40 pixel
                // background. The image must exist at that path relative to this stylesheet.
                sb.AppendLine(@"    background-image: url('../Images/YourLogo.jpg');                                    ");
                sb.AppendLine(@"    width: 191px;                                                                       ");
                sb.AppendLine(@"    height: 40px;                                                                       ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/****************************** main content ****************************/              ");
                // Restores left alignment inside the content area, overriding the centred text
                // that body sets.
                sb.AppendLine(@".maincontent {                                                                          ");
                sb.AppendLine(@"    text-align: left;                                                                   ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                // The indentation of this and the following rules is cosmetic. Plain CSS has no
                // nesting, so the label, input, textarea, select and button rules apply across the
                // whole page, not only inside .maincontent.
                sb.AppendLine(@"    label {                                                                             ");
                sb.AppendLine(@"        display: block;                                                                 ");
                sb.AppendLine(@"        font-size: 1.2em;                                                               ");
                sb.AppendLine(@"        font-weight: 600;                                                               ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // The class selector makes this more specific than the plain label rule above, so
                // checkbox labels stay inline beside their box.
                sb.AppendLine(@"    label.checkbox {                                                                    ");
                sb.AppendLine(@"        display: inline;                                                                ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // Controls get a light border, a white background and 1.2em text. Relative to an
                // inherited 12px, 1.2em is about 14.4px, and 5px padding surrounds the text.
                sb.AppendLine(@"    input, textarea, select {                                                           ");
                sb.AppendLine(@"        border: 1px solid #e2e2e2;                                                      ");
                sb.AppendLine(@"        background: #fff;                                                               ");
                sb.AppendLine(@"        font-size: 1.2em;                                                               ");
                sb.AppendLine(@"        margin-top: 2px;                                                                ");
                sb.AppendLine(@"        margin-bottom: 2px;                                                             ");
                sb.AppendLine(@"        padding: 5px;                                                                   ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // On focus only the border colour changes, to a light blue; its width stays at
                // 1px, so the control does not shift.
                sb.AppendLine(@"        input:focus, textarea:focus {                                                   ");
                sb.AppendLine(@"            border: 1px solid #7ac0da;                                                  ");
                sb.AppendLine(@"        }                                                                               ");
                sb.AppendLine(@"                                                                                        ");
                // The doubled quotes produce input[type="checkbox"]. The attribute selector makes
                // this more specific than the plain input rule, so checkboxes get a transparent
                // background and automatic width.
                sb.AppendLine(@"        input[type=""checkbox""] {                                                      ");
                sb.AppendLine(@"            background: transparent;                                                    ");
                sb.AppendLine(@"            border: 1px solid #e2e2e2;                                                  ");
                sb.AppendLine(@"            width: auto;                                                                ");
                sb.AppendLine(@"        }                                                                               ");
                sb.AppendLine(@"                                                                                        ");
                // Submit inputs, button inputs and button elements share one bold, padded style
                // with a pointer cursor and an 8px gap to the right.
                sb.AppendLine(@"    input[type=""submit""],                                                             ");
                sb.AppendLine(@"    input[type=""button""],                                                             ");
                sb.AppendLine(@"    button {                                                                            ");
                sb.AppendLine(@"        background-color: #d3dce0;                                                      ");
                sb.AppendLine(@"        border: 1px solid #787878;                                                      ");
                sb.AppendLine(@"        cursor: pointer;                                                                ");
                sb.AppendLine(@"        font-size: 1.2em;                                                               ");
                sb.AppendLine(@"        font-weight: 600;                                                               ");
                sb.AppendLine(@"        padding: 7px;                                                                   ");
                sb.AppendLine(@"        margin-right: 8px;                                                              ");
                sb.AppendLine(@"        width: auto;                                                                    ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/* ==========================================================================           ");
                sb.AppendLine(@"   Helper classes                                                                       ");
                sb.AppendLine(@"   ========================================================================== */        ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Image replacement                                                                    ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // An element with .ir keeps its box but hides its text, leaving room for a
                // background image.
                sb.AppendLine(@".ir {                                                                                   ");
                sb.AppendLine(@"    background-color: transparent;                                                      ");
                sb.AppendLine(@"    border: 0;                                                                          ");
                sb.AppendLine(@"    overflow: hidden;                                                                   ");
                sb.AppendLine(@"    /* IE 6/7 fallback */                                                               ");
                // Only old IE versions parse a property name with a leading asterisk. So only they
                // shift the text 9999px off screen, while other browsers skip the line.
                sb.AppendLine(@"    *text-indent: -9999px;                                                              ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".ir:before {                                                                            ");
                // The doubled quotes produce content: "" in the file, which creates a zero-width
                // pseudo-element as tall as its parent in front of the text.
                sb.AppendLine(@"    content: """";                                                                      ");
                sb.AppendLine(@"    display: block;                                                                     ");
                sb.AppendLine(@"    width: 0;                                                                           ");
                sb.AppendLine(@"    height: 100%;                                                                       ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Hide from both screenreaders and browsers: h5bp.com/u                                ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // !important makes this beat any other display rule, so the element stays hidden
                // even where a more specific rule shows it.
                sb.AppendLine(@".hidden {                                                                               ");
                sb.AppendLine(@"    display: none !important;                                                           ");
                sb.AppendLine(@"    visibility: hidden;                                                                 ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Hide only visually, but have it available for screenreaders: h5bp.com/v              ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // Shrinks the element to a 1 by 1 pixel box, clipped and taken out of the flow by
                // absolute positioning. It disappears from view but stays in the page content.
                sb.AppendLine(@".visuallyhidden {                                                                       ");
                sb.AppendLine(@"    border: 0;                                                                          ");
                sb.AppendLine(@"    clip: rect(0 0 0 0);                                                                ");
                sb.AppendLine(@"    height: 1px;                                                                        ");
                sb.AppendLine(@"    margin: -1px;                                                                       ");
                sb.AppendLine(@"    overflow: hidden;                                                                   ");
                sb.AppendLine(@"    padding: 0;                                                                         ");
                sb.AppendLine(@"    position: absolute;                                                                 ");
                sb.AppendLine(@"    width: 1px;                                                                         ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Extends the .visuallyhidden class to allow the element to be focusable               ");
                sb.AppendLine(@" * when navigated to via the keyboard: h5bp.com/p                                       ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // When such an element has keyboard focus or is active, clip, size, margin and
                // position return to normal so it shows in place.
                sb.AppendLine(@".visuallyhidden.focusable:active,                                                       ");
                sb.AppendLine(@".visuallyhidden.focusable:focus {                                                       ");
                sb.AppendLine(@"    clip: auto;                                                                         ");
                sb.AppendLine(@"    height: auto;                                                                       ");
                sb.AppendLine(@"    margin: 0;                                                                          ");
                sb.AppendLine(@"    overflow: visible;                                                                  ");
                sb.AppendLine(@"    position: static;                                                                   ");
                sb.AppendLine(@"    width: auto;                                                                        ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Hide visually and from screenreaders, but maintain layout                            ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                // Unlike .hidden, the element keeps its space in the layout; only its rendering is
                // switched off.
                sb.AppendLine(@".invisible {                                                                            ");
                sb.AppendLine(@"    visibility: hidden;                                                                 ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * Clearfix: contain floats                                                             ");
                sb.AppendLine(@" *                                                                                      ");
                sb.AppendLine(@" * For modern browsers                                                                  ");
                sb.AppendLine(@" * 1. The space content is one way to avoid an Opera bug when the                       ");
                sb.AppendLine(@" *    `contenteditable` attribute is included anywhere else in the document.            ");
                sb.AppendLine(@" *    Otherwise it causes space to appear at the top and bottom of elements             ");
                sb.AppendLine(@" *    that receive the `clearfix` class.                                                ");
                sb.AppendLine(@" * 2. The use of `table` rather than `block` is only necessary if using                 ");
                sb.AppendLine(@" *    `:before` to contain the top-margins of child elements.                           ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".clearfix:before,                                                                       ");
                sb.AppendLine(@".clearfix:after {                                                                       ");
                // The doubled quotes produce content: " ", a single space, which the emitted
                // comments give as the reason for the table display.
                sb.AppendLine(@"    content: "" ""; /* 1 */                                                             ");
                sb.AppendLine(@"    display: table; /* 2 */                                                             ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".clearfix:after {                                                                       ");
                sb.AppendLine(@"    clear: both;                                                                        ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/*                                                                                      ");
                sb.AppendLine(@" * For IE 6/7 only                                                                      ");
                sb.AppendLine(@" * Include this rule to trigger hasLayout and contain floats.                           ");
                sb.AppendLine(@" */                                                                                     ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@".clearfix {                                                                             ");
                // The leading asterisk again limits this to old IE, where zoom: 1 switches on the
                // float containment the comment above describes.
                sb.AppendLine(@"    *zoom: 1;                                                                           ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/* ==========================================================================           ");
                sb.AppendLine(@"   EXAMPLE Media Queries for Responsive Design.                                         ");
                sb.AppendLine(@"   Theses examples override the primary ('mobile first') styles.                        ");
                sb.AppendLine(@"   Modify as content requires.                                                          ");
                sb.AppendLine(@"   ========================================================================== */        ");
                sb.AppendLine(@"                                                                                        ");
                // Both media blocks hold only comments and change nothing until rules are added. A
                // 35em media query is measured against the browser's default font size, 560px at
                // the common 16px.
                sb.AppendLine(@"@media only screen and (min-width: 35em) {                                              ");
                sb.AppendLine(@"    /* Style adjustments for viewports that meet the condition */                       ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                // A device pixel ratio of 1.5 matches 144dpi because CSS counts 96dpi as one pixel
                // per CSS pixel, and 1.5 × 96 = 144. The second query covers browsers that
                // understand only the resolution feature.
                sb.AppendLine(@"@media only screen and (-webkit-min-device-pixel-ratio: 1.5),                           ");
                sb.AppendLine(@"       only screen and (min-resolution: 144dpi) {                                       ");
                sb.AppendLine(@"    /* Style adjustments for high resolution devices */                                 ");
                sb.AppendLine(@"}                                                                                       ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"/* ==========================================================================           ");
                sb.AppendLine(@"   Print styles.                                                                        ");
                sb.AppendLine(@"   Inlined to avoid required HTTP connection: h5bp.com/r                                ");
                sb.AppendLine(@"   ========================================================================== */        ");
                sb.AppendLine(@"                                                                                        ");
                // When printing, every element loses its background and shadows and gets black
                // text. !important keeps any screen rule from winning over these.
                sb.AppendLine(@"@media print {                                                                          ");
                sb.AppendLine(@"    * {                                                                                 ");
                sb.AppendLine(@"        background: transparent !important;                                             ");
                sb.AppendLine(@"        color: #000 !important; /* Black prints faster: h5bp.com/s */                   ");
                sb.AppendLine(@"        box-shadow: none !important;                                                    ");
                sb.AppendLine(@"        text-shadow: none !important;                                                   ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    a,                                                                                  ");
                sb.AppendLine(@"    a:visited {                                                                         ");
                sb.AppendLine(@"        text-decoration: underline;                                                     ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    a[href]:after {                                                                     ");
                // The doubled quotes produce content: " (" attr(href) ")". A link to /about whose
                // text is About therefore prints as About (/about).
                sb.AppendLine(@"        content: "" ("" attr(href) "")"";                                               ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    abbr[title]:after {                                                                 ");
                sb.AppendLine(@"        content: "" ("" attr(title) "")"";                                              ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    /*                                                                                  ");
                sb.AppendLine(@"     * Don't show links for images, or javascript/internal links                        ");
                sb.AppendLine(@"     */                                                                                 ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    .ir a:after,                                                                        ");
                // These selectors have the same specificity as a[href]:after, so they win only by
                // coming later. Moving them above that rule would bring back printed URLs for
                // script links, in-page anchors and .ir links.
                sb.AppendLine(@"    a[href^=""javascript:""]:after,                                                     ");
                sb.AppendLine(@"    a[href^=""#""]:after {                                                              ");
                sb.AppendLine(@"        content: """";                                                                  ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    pre,                                                                                ");
                sb.AppendLine(@"    blockquote {                                                                        ");
                sb.AppendLine(@"        border: 1px solid #999;                                                         ");
                sb.AppendLine(@"        page-break-inside: avoid;                                                       ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // Showing thead as a table header group makes printers repeat a table's header row
                // at the top of each page the table spans.
                sb.AppendLine(@"    thead {                                                                             ");
                sb.AppendLine(@"        display: table-header-group; /* h5bp.com/t */                                   ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                sb.AppendLine(@"    tr,                                                                                 ");
                sb.AppendLine(@"    img {                                                                               ");
                sb.AppendLine(@"        page-break-inside: avoid;                                                       ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // Inside print, !important keeps images from running wider than their container,
                // and so from running off the printed page.
                sb.AppendLine(@"    img {                                                                               ");
                sb.AppendLine(@"        max-width: 100% !important;                                                     ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // Sets a 0.5cm margin on every printed page.
                sb.AppendLine(@"    @page {                                                                             ");
                sb.AppendLine(@"        margin: 0.5cm;                                                                  ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // At least three lines of a paragraph or h2/h3 heading must stay together at the
                // bottom and at the top of a printed page.
                sb.AppendLine(@"    p,                                                                                  ");
                sb.AppendLine(@"    h2,                                                                                 ");
                sb.AppendLine(@"    h3 {                                                                                ");
                sb.AppendLine(@"        orphans: 3;                                                                     ");
                sb.AppendLine(@"        widows: 3;                                                                      ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"                                                                                        ");
                // Headings avoid a page break right after them, so a heading is not left at the
                // foot of a page apart from its text.
                sb.AppendLine(@"    h2,                                                                                 ");
                sb.AppendLine(@"    h3 {                                                                                ");
                sb.AppendLine(@"        page-break-after: avoid;                                                        ");
                sb.AppendLine(@"    }                                                                                   ");
                sb.AppendLine(@"}                                                                                       ");



                // Written once here; disposing the writer flushes it. The file ends with a line
                // break after the padded closing brace of the print block.
                outfile.Write(sb.ToString());
            }
        }
    }
}
