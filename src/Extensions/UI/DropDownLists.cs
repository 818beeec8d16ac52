/*
 * Extension methods that fill a ComboBox from a key/value DataTable, an enum, a fixed yes/no table
 * or any typed list, and filter repeated selection-change events. Each binding sets ValueMember
 * and DisplayMember to column or property names and then assigns DataSource; BindToEnum funnels
 * through BindToKeyValueDt. SkipSelectedValueChanged keeps the last accepted value in the combo's
 * Tag between calls.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.Data;
using MilaLia.Core.Extensions;
using System.Linq.Expressions;

namespace MilaLia.Core.Web.Extensions.UI
{
    public static class DropDownLists
    {
        /// <summary>
        /// Binds a datatable with columns Key and Value to a combobox
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="dt"></param>
        public static void BindToKeyValueDt(this ComboBox combo, DataTable dt)
        {
            combo.ValueMember = "Key";
            combo.DisplayMember = "Value";
            // DataSource is assigned after the member names, so binding resolves the "Key" and
            // "Value" columns of dt.
            combo.DataSource = dt;
        }

        /// <summary>
        /// Binds a enum to a combobox
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="combo"></param>
        public static void BindToEnum<T>(this ComboBox combo)
        {
            // The table from Enums.AsDataTable must expose columns named Key and Value, because
            // BindToKeyValueDt binds to exactly those names.
            combo.BindToKeyValueDt(Enums.AsDataTable<T>());
        }

        /// <summary>
        /// Binds a yes/no value to a combobox
        /// </summary>
        /// <param name="combo"></param>
        public static void BindToSimNao(this ComboBox combo)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("Value", typeof(string));
            dt.Columns.Add("Key", typeof(bool));
            // Row values follow column order (Value, Key), so "Sim" is displayed and true is the
            // selected value.
            dt.Rows.Add("Sim", true);
            dt.Rows.Add("Não", false);

            combo.ValueMember = "Key";
            combo.DisplayMember = "Value";
            combo.DataSource = dt;
        }

        public static void BindTo<Titems, Tdisplay, Tvalue>(this ComboBox combo, IEnumerable<Titems> items, Expression<Func<Titems, Tdisplay>> displayProperty, Expression<Func<Titems, Tvalue>> valueProperty)
        {
            // Member names come from the lambdas, so x => x.Name binds to the property name
            // "Name".
            combo.DisplayMember = Types.GetExpressionName<Titems, Tdisplay>(displayProperty);
            combo.ValueMember = Types.GetExpressionName<Titems, Tvalue>(valueProperty);
            combo.DataSource = items;
        }

        /// <summary>
        /// Returns true when there is no selection or SelectedValue is already a T; otherwise
        /// compares with the value stored in Tag and records the new one. Example: Tag null, value
        /// 5 gives false and Tag = 5; another call with 5 gives true.
        /// </summary>
        public static bool SkipSelectedValueChanged<T>(this ComboBox combo)
        {
            if (combo.SelectedItem == null) return true;
            if (combo.SelectedValue is T) return true;

            bool skip = Equals(combo.SelectedValue, combo.Tag);
            combo.Tag = combo.SelectedValue;

            return skip;
        }
    }
}
