using System;

namespace CodeGenAPI451
{
    /// <summary>
    /// The file name prefixes and folders of the web forms when the caller organizes the generated web forms.
    /// </summary>
    public class OrganizeWebForm
    {
        public string FolderForCheckedWebFormAddEdit { get; set; }
        public string FolderForCheckedWebFormGridView { get; set; }
        public string FolderForCheckedWebFormRecordDetails { get; set; }
        public string PrefixForCheckedWebFormAddEdit { get; set; }
        public string PrefixForCheckedWebFormGridView { get; set; }
        public string PrefixForCheckedWebFormGridViewAddEdit { get; set; }
        public string PrefixForCheckedWebFormGridViewGrouping { get; set; }
        public string PrefixForCheckedWebFormGridViewMoreInfo { get; set; }
        public string PrefixForCheckedWebFormRecordDetails { get; set; }
        public string PrefixForCheckedWebFormUnbound { get; set; }
    }
}
