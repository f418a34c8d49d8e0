/*
 * Creates, for one table, a web form file named table name + MyConstants.WordGridAddEdit + .aspx
 * and a code-behind file with the language extension appended, all during construction. The
 * constructor stores its arguments, writes the form, then picks the C# or VB generator from the
 * language.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using CodeGenAPI451;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public class XTemplate
    {
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private string _fileExtension;
        private string _nameSpace;
        private string _directory;
        private CodeGenAPI451.Enum.Language _language;
        private string __languageAbbreviation;
        private TargetFramework _targetFramework;
        
        /// <summary>
        /// For WebForm and code that supports CRUD.
        /// </summary>
        public XTemplate() { }
        /// <summary>
        /// Runs all generation from the constructor, after every field is set, because the
        /// generators read _directory, _table and _fileExtension.
        /// </summary>
        public XTemplate(Table table, Tables selectedTables, DataTable referencedTables, string fileExtension, string nameSpace, string directory,
                            CodeGenAPI451.Enum.Language language, string languageAbbreviation, TargetFramework targetFramework)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            _directory = directory;
            _language = language;
            __languageAbbreviation = languageAbbreviation;
            _targetFramework = targetFramework;

            GenerateWebForm();

            if (_language == CodeGenAPI451.Enum.Language.CSharp)
            {
                GenerateCodeCS();
            }
            else
            {
                GenerateCodeVB();
            }
        }

        /// <summary>
        /// Generate WebForm.
        /// </summary>
        private void GenerateWebForm()
        {
            // StreamWriter on a path creates the file or overwrites one already there, and the
            // using block closes it after the write.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordGridAddEdit + MyConstants.WordDotAspx))
            {
                StringBuilder sb = new StringBuilder();


                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Generate CS Code.
        /// </summary>
        private void GenerateCodeCS()
        {
            // GenerateCodeCS and GenerateCodeVB write to the same path, the form name plus
            // _fileExtension, and only one of them runs per instance.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordGridAddEdit + MyConstants.WordDotAspx + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Generate VB Code.
        /// </summary>
        private void GenerateCodeVB()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordGridAddEdit + MyConstants.WordDotAspx + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sw.Write(sb.ToString());
            }
        }
    }
}
