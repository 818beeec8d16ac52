// Stand-in for Visual WebGUI: a grid of rows and cells, with sorting and paging state.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    public class DataGridView : Control
    {
        public DataGridView()
        {
            Rows = new DataGridViewRowCollection();
            Columns = new DataGridViewColumnCollection();
            CurrentPage = 1;
        }

        public DataGridViewRowCollection Rows { get; private set; }
        public DataGridViewColumnCollection Columns { get; private set; }
        public DataGridViewCell CurrentCell { get; set; }
        public int CurrentPage { get; set; }
        public bool UseInternalPaging { get; set; }
        public int ItemsPerPage { get; set; }
        public int ColumnHeadersHeight { get; set; }

        public DataGridViewRow CurrentRow
        {
            get { return CurrentCell == null ? null : CurrentCell.OwningRow; }
        }

        public event EventHandler<DataGridViewSortCompareEventArgs> SortCompare;

        public bool EndEdit()
        {
            // This stub always returns true and commits nothing, unlike the library, whose EndEdit
            // commits the cell being edited and returns whether that succeeded.
            return true;
        }

        public void ClearSelection()
        {
            foreach (var row in Rows)
                row.Selected = false;
        }

        /// <summary>
        /// Orders the rows by the column's cells: a SortCompare handler that sets Handled gives the
        /// result, else the cells' text is compared.
        /// </summary>
        public void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            int sign = direction == ListSortDirection.Descending ? -1 : 1;
            var sorted = Rows.OrderBy(r => r, Comparer<DataGridViewRow>.Create((a, b) => sign * Compare(a, b, column.Index))).ToList();
            Rows.Clear();
            foreach (var row in sorted)
                Rows.Add(row);
        }

        private int Compare(DataGridViewRow a, DataGridViewRow b, int index)
        {
            var e = new DataGridViewSortCompareEventArgs(a.Cells[index].Value, b.Cells[index].Value);
            if (SortCompare != null)
                SortCompare(this, e);
            if (e.Handled)
                return e.SortResult;
            return string.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2), StringComparison.CurrentCulture);
        }
    }

    public class DataGridViewRowCollection : Collection<DataGridViewRow>
    {
        /// <summary>
        /// Adds a row with one cell per value.
        /// </summary>
        public int Add(params object[] values)
        {
            var row = new DataGridViewRow();
            foreach (var value in values)
                row.Cells.Add(new DataGridViewCell(row, value));
            return Add(row);
        }

        public new int Add(DataGridViewRow row)
        {
            base.Add(row);
            return Count - 1;
        }
    }

    public class DataGridViewRow
    {
        public DataGridViewRow()
        {
            Cells = new List<DataGridViewCell>();
            Height = 22;
        }

        public List<DataGridViewCell> Cells { get; private set; }
        public bool Selected { get; set; }
        public int Height { get; set; }
        public object Tag { get; set; }
    }

    public class DataGridViewCell
    {
        public DataGridViewCell(DataGridViewRow owningRow, object value)
        {
            OwningRow = owningRow;
            Value = value;
        }

        public DataGridViewRow OwningRow { get; private set; }
        public object Value { get; set; }
    }

    public class DataGridViewColumnCollection : Collection<DataGridViewColumn>
    {
        protected override void InsertItem(int index, DataGridViewColumn item)
        {
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++)
                this[i].Index = i;
        }
    }

    public class DataGridViewColumn
    {
        public int Index { get; internal set; }
    }

    public class DataGridViewSortCompareEventArgs : EventArgs
    {
        public DataGridViewSortCompareEventArgs(object cellValue1, object cellValue2)
        {
            CellValue1 = cellValue1;
            CellValue2 = cellValue2;
        }

        public object CellValue1 { get; private set; }
        public object CellValue2 { get; private set; }
        public int SortResult { get; set; }
        public bool Handled { get; set; }
    }

    public class DataGridViewCellEventArgs : EventArgs
    {
        /// <summary>
        /// The column index is ignored in this stub, unlike the library's arguments, which keep it
        /// as ColumnIndex.
        /// </summary>
        public DataGridViewCellEventArgs(int columnIndex, int rowIndex)
        {
            RowIndex = rowIndex;
        }

        public int RowIndex { get; private set; }
    }
}
