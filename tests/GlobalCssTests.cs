/*
 * Checks the stylesheet generator. The Professional edition imports the chosen jQuery UI theme and
 * the core styles and carries grid pager rules. The Express edition gets no imports and no grid
 * rules, only basic ones such as link hover.
 */
using Xunit;

namespace CodeGenAPI451.Tests
{
    public class GlobalCssTests
    {
        [Fact]
        public void ImportsTheThemeAndValidationStyles()
        {
            string file = Schema.NewFolder() + "Global.css";

            // The theme name "sunny" becomes a folder in the import path of the theme stylesheet.
            new GlobalCss(file, "sunny", true, "Professional");

            string css = Schema.Read(file);
            Assert.Contains("@import \"../JQueryThemes/sunny/jquery-ui-1.8.11.custom.css\";", css);
            Assert.Contains("@import \"core.css\";", css);
            Assert.Contains(".gridviewPagerStyle a {", css);
        }

        [Fact]
        public void TheExpressEditionGetsOnlyTheBodyAndLinkRules()
        {
            string file = Schema.NewFolder() + "Global.css";

            new GlobalCss(file, "sunny", true, "Express");

            string css = Schema.Read(file);
            Assert.DoesNotContain("@import", css);
            Assert.DoesNotContain("gridview", css);
            Assert.Contains("a:hover {", css);
        }
    }
}
