using System;
using System.Windows.Forms;
using Alvovio.UI.Controls.SearchableType;

namespace Alvovio.UI.Controls
{
    public class DataGridViewSearchColumn : DataGridViewColumn
    {
        public Type type;
        public ShowAttribute sa = ShowAttribute.Show;
        public FilterAttribute fa = FilterAttribute.Filter;
        public bool ShowOnColumnConfigMenu = true;
        /// <summary>
        /// Hands the base a DataGridViewSearchCell as cell template, so cells created for this
        /// column use that type; automatic sorting lets a header click sort by it.
        /// </summary>
        public DataGridViewSearchColumn()
            : base(new DataGridViewSearchCell())
        {
            SortMode = DataGridViewColumnSortMode.Automatic;
        }

        /// <summary>
        /// The getter always returns true, so the column reports itself as read-only.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }
    }
}
