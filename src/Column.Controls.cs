using System;
using CodeGenAPI451.Enum;

namespace CodeGenAPI451
{
    public partial class Column
    {
        public string GridViewColumnField { get { throw new NotImplementedException(); } }
        public string GridViewColumnFieldNoSortNoHyperLink { get { throw new NotImplementedException(); } }
        public string GridViewItemStyleHorizontalAlign { get { throw new NotImplementedException(); } }
        public string SearchControlID { get { throw new NotImplementedException(); } }
        public string VariableFieldAssignment { get { throw new NotImplementedException(); } }
        public string VariableFieldAssignmentClearValues { get { throw new NotImplementedException(); } }
        public string WebControl { get { throw new NotImplementedException(); } }
        public string WebControlFieldAssignment { get { throw new NotImplementedException(); } }
        public string WebControlFieldAssignmentLabelReverse { get { throw new NotImplementedException(); } }
        public string WebControlFieldAssignmentReverse { get { throw new NotImplementedException(); } }
        public string WebControlFieldAssignmentReverseClearValues { get { throw new NotImplementedException(); } }
        public string WebControlID { get { throw new NotImplementedException(); } }
        public string WebControlReadOnly { get { throw new NotImplementedException(); } }
        public string WebControllValue { get { throw new NotImplementedException(); } }
        public WinControlType WinControlType { get { throw new NotImplementedException(); } }
        public string WinMaskedTextBoxControlFieldAssignment { get { throw new NotImplementedException(); } }
        public string WinMaskedTextBoxControlMask { get { throw new NotImplementedException(); } }
        public string WinMaskedTextBoxControlValidatingType { get { throw new NotImplementedException(); } }
    }
}
