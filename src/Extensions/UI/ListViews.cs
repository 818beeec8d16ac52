using Gizmox.WebGUI.Forms;
using System.Collections.Generic;

namespace MilaLia.Core.Web.Extensions.UI
{
    public static class ListViews
    {
        /// <summary>
        /// Moves a line to another position
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="fromLine"></param>
        /// <param name="toLine"></param>
        public static void MoveItem(this ListView lv, int fromLine, int toLine)
        {
            ListViewItem item = lv.Items[fromLine];
            lv.Items.RemoveAt(fromLine);
            // toLine counts positions after the removal. Moving 0 to 2 in A,B,C,D gives B,C,A,D.
            lv.Items.Insert(toLine, item);
        }

        /// <summary>
        /// Overload for the Add method in the listview. Adds a new line and commit the change
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="values"></param>
        public static void AddItem(this ListView lv, params string[] values)
        {
            var item = new ListViewItem(values);
            lv.Items.Add(item);
            lv.Update();
        }
        
        /// <summary>
        /// Saves the current width of every column
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public static List<int> SaveColumnWidths(this ListView lv)
        {
            int count = lv.Columns.Count;
            List<int> lst = new List<int>();

            if (count == 0) return lst;

            // Widths are stored in column order, so entry i belongs to column i. An empty list
            // means there were no columns.
            for (int i = 0; i < count; i++)
                lst.Add(lv.Columns[i].Width);

            return lst;
        }
    }
}
