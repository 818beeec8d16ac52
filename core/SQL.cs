using System.Data.Common;

namespace MilaLia.Core
{
    public static class SQL
    {
        /// <summary>
        /// The database named by the connection string ("Initial Catalog" or "Database"), or ""
        /// when it names none.
        /// </summary>
        public static string GetBdName(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object name;
            if (builder.TryGetValue("Initial Catalog", out name) || builder.TryGetValue("Database", out name))
                return name.ToString();
            return "";
        }
    }
}
