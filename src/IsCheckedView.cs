/*
 * Holds one yes-or-no flag for each kind of MVC view, using the same sixteen property names as
 * ViewNames, so a view's flag and its name are read through the same property name.
 */
using System;

namespace CodeGenAPI451
{
    /// <summary>
    /// Which MVC views the caller ticked; only ticked views are generated and linked.
    /// </summary>
    public class IsCheckedView
    {
        /// <summary>
        /// Each flag is a bool auto-property that starts false, so a new object selects no view
        /// until the caller sets flags.
        /// </summary>
        public bool AddRecord { get; set; }
        public bool ListCrud { get; set; }
        public bool ListCrudRedirect { get; set; }
        public bool ListForeach { get; set; }
        public bool ListGroupedBy { get; set; }
        public bool ListInline { get; set; }
        public bool ListMasterDetailGrid { get; set; }
        public bool ListMasterDetailSubGrid { get; set; }
        public bool ListReadOnly { get; set; }
        public bool ListScrollLoad { get; set; }
        public bool ListSearch { get; set; }
        public bool ListTotals { get; set; }
        public bool ListTotalsGroupedBy { get; set; }
        public bool RecordDetails { get; set; }
        public bool Unbound { get; set; }
        public bool UpdateRecord { get; set; }
    }
}
