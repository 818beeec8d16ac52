// Stand-in for Visual WebGUI: the combo box bound to a data source, and the list view.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    public class ComboBox : Control
    {
        public ComboBox()
        {
            SelectedIndex = -1;
        }

        private object dataSource;

        /// <summary>
        /// A new source leaves nothing selected.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; SelectedIndex = -1; }
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        /// <summary>
        /// The picked item of the data source (-1 when none).
        /// </summary>
        public int SelectedIndex { get; set; }

        public object SelectedItem
        {
            get
            {
                var items = Items();
                return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null;
            }
        }

        /// <summary>
        /// The ValueMember of the selected item (a DataRowView's column, or a property), null when
        /// nothing is selected.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                var item = SelectedItem;
                if (item == null || string.IsNullOrEmpty(ValueMember))
                    return item;
                return TypeDescriptor.GetProperties(item)[ValueMember].GetValue(item);
            }
        }

        private IList Items()
        {
            var source = DataSource is IListSource ? ((IListSource)DataSource).GetList() : DataSource;
            return source as IList ?? ((IEnumerable)source ?? new object[0]).Cast<object>().ToList();
        }
    }

    public class ListView : Control
    {
        public ListView()
        {
            Items = new List<ListViewItem>();
            Columns = new List<ColumnHeader>();
        }

        public List<ListViewItem> Items { get; private set; }
        public List<ColumnHeader> Columns { get; private set; }
    }

    public class ListViewItem
    {
        public ListViewItem(params string[] items)
        {
            SubItems = items;
        }

        public string[] SubItems { get; private set; }
    }

    public class ColumnHeader
    {
        public int Width { get; set; }
    }
}
