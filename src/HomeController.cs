using System;
using System.IO;
using System.Text;

namespace CodeGenAPI451
{
    /// <summary>
    /// Creating an instance writes a HomeController source file with Index and
    /// BusinessAndDataObjects actions; no method has to be called afterwards.
    /// </summary>
    public class HomeController
    {
        private string _path;
        private CodeGenAPI451.Enum.Language _language;
        private string _websiteName;     
        /// <summary>
        /// Starts as C#; the constructor switches it to ".vb" before the VB generator runs, because
        /// both generators build their output path from it.
        /// </summary>
        private string _fileExtension=".cs";

        /// <summary>
        /// Kept private so that every instance is given a path, a language and a website name.
        /// </summary>
        private HomeController() { }

        public HomeController(string path, CodeGenAPI451.Enum.Language language, string websiteName)
        {
            _path = path;
            _language = language;
            _websiteName = websiteName;
           
            // Only CSharp produces C# output; any other Language value goes to the VB branch.
            if (language == Enum.Language.CSharp)
                GenerateCodeCS();
            else
            {
                // This has to be set before GenerateCodeVB runs, or the VB code would be written
                // under a .cs file name.
                _fileExtension = ".vb";
                GenerateCodeVB();
            }
        }

        private void GenerateCodeCS()
        {
            // The path is plain concatenation with no separator added, so _path needs its own
            // trailing separator; StreamWriter overwrites any existing file with that name.
            using (StreamWriter writer = new StreamWriter(_path + MyConstants.WordHomeController+ _fileExtension))
            {
                StringBuilder myCode = new StringBuilder();
                myCode.AppendLine("using System;");
                myCode.AppendLine("using System.Collections.Generic;");
                myCode.AppendLine("using System.Linq;");
                myCode.AppendLine("using System.Web;");
                myCode.AppendLine("using System.Web.Mvc;");
                myCode.AppendLine("");
                // The website name becomes the namespace root, so for example "Shop" yields
                // "Shop.Controllers".
                myCode.AppendLine("namespace " + _websiteName + ".Controllers");
                myCode.AppendLine("{");
                myCode.AppendLine("    public class HomeController : Controller");
                myCode.AppendLine("    {");
                myCode.AppendLine("        public ActionResult Index()");
                myCode.AppendLine("        {");
                myCode.AppendLine("            return View();");
                myCode.AppendLine("        }");
                myCode.AppendLine("");
                myCode.AppendLine("        public ActionResult BusinessAndDataObjects()");
                myCode.AppendLine("        {");
                myCode.AppendLine("            return View();");
                myCode.AppendLine("        }");
                myCode.AppendLine("    }");
                myCode.AppendLine("}");
                // The whole text is built first and written in one call; disposing the writer
                // flushes it to disk.
                writer.Write(myCode.ToString());
            }
        }

        private void GenerateCodeVB()
        {
            // Same path rule as the C# generator, with the extension now ".vb".
            using (StreamWriter writer = new StreamWriter(_path + MyConstants.WordHomeController+ _fileExtension))
            {
                StringBuilder myCode = new StringBuilder();
                // VB prefixes the project's RootNamespace (the website name), as in the other VB files.
                myCode.AppendLine("Namespace Controllers");
                myCode.AppendLine("");
                myCode.AppendLine("    Public Class HomeController");
                // The generated VB file has no Imports statements, so the base class is written
                // out in full.
                myCode.AppendLine("        Inherits System.Web.Mvc.Controller");
                myCode.AppendLine("");
                myCode.AppendLine("        Function Index() As ActionResult");
                myCode.AppendLine("            Return View()");
                myCode.AppendLine("        End Function");
                myCode.AppendLine("");
                myCode.AppendLine("        Function BusinessAndDataObjects() As ActionResult");
                myCode.AppendLine("            Return View()");
                myCode.AppendLine("        End Function");
                myCode.AppendLine("    End Class");
                myCode.AppendLine("");
                myCode.AppendLine("End Namespace");
                writer.Write(myCode.ToString());
            }
        }
    }
}
