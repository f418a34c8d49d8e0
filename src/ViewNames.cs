/*
 * Holds the caller's name for each kind of MVC view as one string property per kind, matching the
 * flags of IsCheckedView name for name.
 */
using System;

namespace CodeGenAPI451
{
    /// <summary>
    /// The names of the MVC views the caller chose, one per kind of view.
    /// </summary>
    public class ViewNames
    {
        /// <summary>
        /// Each name is a string auto-property and stays null until the caller sets it.
        /// </summary>
        public string AddRecord { get; set; }
        public string ListCrud { get; set; }
        public string ListCrudRedirect { get; set; }
        public string ListForeach { get; set; }
        public string ListGroupedBy { get; set; }
        public string ListInline { get; set; }
        public string ListMasterDetailGrid { get; set; }
        public string ListMasterDetailSubGrid { get; set; }
        public string ListReadOnly { get; set; }
        public string ListScrollLoad { get; set; }
        public string ListSearch { get; set; }
        public string ListTotals { get; set; }
        public string ListTotalsGroupedBy { get; set; }
        public string RecordDetails { get; set; }
        public string Unbound { get; set; }
        public string UpdateRecord { get; set; }
    }
}
