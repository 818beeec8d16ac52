using System;
using System.Collections.Generic;
using System.Linq;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Extensions;

namespace MilaLia.Core.Web.Extensions.UI
{
    #region DataGridViewExtentions
    public static class DataGrids
    {
        public static void Clear(this DataGridView grid)
        {
            // Ensure that a cell being edited won't flow out of the grid and then get deleted
            grid.EndEdit();

            // Deselect everything: neccessary to see whether the CurrentCell is deleted later
            grid.ClearSelection();

            // Clear the grid
            grid.Rows.Clear();

            // Refresh the grid
            grid.Update();
        }

        /// <summary>
        /// Checks if a dgv has any rows
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static bool HasRows(this DataGridView dgv)
        {
            return dgv.Rows.Count > 0;
        }

        /// <summary>
        /// Gets the last row in the grid
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static DataGridViewRow LastRow(this DataGridView grid)
        {
            // The grid must have at least one row. On an empty grid the index is -1 and the
            // indexer throws.
            return grid.Rows[grid.Rows.Count - 1];
        }

        /// <summary>
        /// Move a row
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public static void MoveRow(this DataGridView grid, int fromIndex, int toIndex)
        {
            DataGridViewRow rowItem = grid.Rows[fromIndex];

            grid.CurrentCell = null;
            grid.Rows.RemoveAt(fromIndex);
            // toIndex is a position in the list after the removal. Moving index 1 to 3 in
            // A,B,C,D,E gives A,C,D,B,E.
            grid.Rows.Insert(toIndex, rowItem);
        }


        /// <summary>
        /// Move a grid row and defines it as selected and focused
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public static void MoveRowAndSelect(this DataGridView grid, int fromIndex, int toIndex)
        {
            grid.MoveRow(fromIndex, toIndex);

            grid.CurrentCell = grid.Rows[toIndex].Cells[0];
            grid.CurrentRow.Selected = true;
        }

        /// <summary>
        /// Move a grid row and defines it as selected and focused and moves to the first pagination page of the grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public static void MoveRowAndSelectWithPagging(this DataGridView grid, int fromIndex, int toIndex)
        {
            grid.MoveRowAndSelect(fromIndex, toIndex);

            // Page 1 is the first page, matching the 1-based numbering of SetPageToLine.
            grid.CurrentPage = 1;
        }

        /// <summary>
        /// Selects the specified row and focus it
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="rowToSelectIndex"></param>
        public static void SelectAndSetCurrentRow(this DataGridView dgv, int rowToSelectIndex)
        {
            // Only an empty grid is guarded. rowToSelectIndex must still be a valid row index, and
            // the row needs at least one cell.
            if (dgv.Rows.Count == 0) return;

            dgv.Rows[rowToSelectIndex].Selected = true;
            dgv.CurrentCell = dgv.Rows[rowToSelectIndex].Cells[0];
        }

        /// <summary>
        /// if pagination, calculates the page where you are in a grid giving a line - by floor
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="lineIndex"></param>
        public static void SetPageToLine(this DataGridView dgv, int lineIndex)
        {
            if (!dgv.UseInternalPaging) return;

            // Pages count from 1. lineIndex 25 with ItemsPerPage 10 gives floor(2.5) + 1 = 3, and
            // lineIndex 0 gives page 1. ItemsPerPage must be non-zero, since decimal division by
            // zero throws.
            dgv.CurrentPage = Math.Floor(lineIndex.As<decimal>() / dgv.ItemsPerPage).As<int>() + 1;
            dgv.Update();
        }

        /// <summary>
        /// Calculates the page size for paginated gridview
        /// </summary>
        /// <param name="dgv"></param>
        public static void CalculatePageSize(this DataGridView dgv)
        {
            int totalRowsHeight = 0;
            int count = 0;
            int max = dgv.Height - dgv.ColumnHeadersHeight - 25;

            foreach (DataGridViewRow r in dgv.Rows)
            {
                totalRowsHeight += r.Height;
                // A row that reaches max is not counted. With Height 300 and ColumnHeadersHeight
                // 25, max is 250. Rows of 22 sum to 242 after eleven rows, and the twelfth makes
                // 264, so ItemsPerPage is 11. If the first row alone reaches max, ItemsPerPage
                // becomes 0.
                if (totalRowsHeight >= max)
                    break;
                count++;
            }
            dgv.ItemsPerPage = count;
        }

        #region Int sort

        /// <summary>
        /// Allows sorting a gridview by integers
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="by"></param>
        /// <param name="column"></param>
        public static void SortIntegerColumn(this DataGridView dgv, DataGridViewColumn column, System.ComponentModel.ListSortDirection by)
        {
            // The comparer is attached only for this one Sort call and detached afterwards, so
            // other sorts on the grid keep the default comparison.
            dgv.SortCompare += SortCompareInt;
            dgv.CurrentCell = null;

            dgv.Sort(column, by);
            dgv.Update();

            dgv.SortCompare -= SortCompareInt;
        }

        /// <summary>
        /// If either value is not an integer, the handler returns with Handled unset, so the grid's
        /// own comparison decides that pair.
        /// </summary>
        private static void SortCompareInt(object sender, DataGridViewSortCompareEventArgs e)
        {
            int valA = 0, valB = 0;

            // try to parse the values
            if (!int.TryParse(e.CellValue1.As<string>(), out valA)) return;
            if (!int.TryParse(e.CellValue2.As<string>(), out valB)) return;

            // if this is reached, both parsed well
            // lets compare them
            if (valA == valB) e.SortResult = 0;
            // Numeric order puts "9" before "10", which text comparison would not.
            if (valA > valB) e.SortResult = 1;
            if (valA < valB) e.SortResult = -1;

            e.Handled = true;
        }
        #endregion

        public static bool SkipCellClick(this DataGridView dg, DataGridViewCellEventArgs e)
        {
            // checks if parameters are OK
            var checks = new List<bool>();

            // A header click arrives with RowIndex -1, which lies outside the row range. Any true
            // check means the click should be skipped.
            checks.Add(!e.RowIndex.Between(0, dg.Rows.Count - 1));
            checks.Add(dg.CurrentRow == null);
            checks.Add(dg.Rows.Count == 0);

            return checks.Contains(true);
        }

        public static List<T> GetTags<T>(this DataGridViewRowCollection rows)
        {
            var lst = new List<T>();

            foreach (DataGridViewRow item in rows)
                lst.Add(item.Tag.As<T>());

            return lst;
        }
    }
    #endregion
}
