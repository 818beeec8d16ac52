using System;

namespace MilaLia.Core.Extensions
{
    public static class ObjectExt
    {
        /// <summary>
        /// Converts the value to T (int to decimal, decimal to int, anything to string). Null and
        /// DBNull give default(T).
        /// </summary>
        public static T As<T>(this object value)
        {
            if (value == null || value is DBNull)
                return default(T);
            if (value is T)
                return (T)value;
            if (typeof(T) == typeof(string))
                return (T)(object)value.ToString();
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
