using System;
using System.ComponentModel;
using System.Data;

namespace MilaLia.Core.Extensions
{
    public static class Enums
    {
        /// <summary>
        /// One row per value of the enum: Key holds the value and Value its description.
        /// </summary>
        public static DataTable AsDataTable<T>()
        {
            var dt = new DataTable();
            dt.Columns.Add("Key", typeof(T));
            dt.Columns.Add("Value", typeof(string));
            foreach (Enum value in Enum.GetValues(typeof(T)))
                dt.Rows.Add(value, value.GetDescription());
            return dt;
        }

        /// <summary>
        /// The value's [Description] text, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
