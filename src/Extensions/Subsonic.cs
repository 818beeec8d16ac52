/*
 * Extension helpers that build SubSonic query parts. Five column methods wrap a TableColumn in an
 * Aggregate for group-by, count, max, min or sum, each routed through Agg. Two further helpers
 * prefix a table's qualified name with the database name taken from its provider's default
 * connection string.
 */
using System;
using System.Linq;
using SubSonic;
using static SubSonic.TableSchema;

namespace MilaLia.Core.Web.Extensions
{
    public static class Subsonic
    {
        public static Aggregate Group(this TableColumn column, string alias = "")
        {
            return column.Agg(AggregateFunction.GroupBy, alias);
        }

        public static Aggregate Count(this TableColumn column, string alias = "")
        {
            return column.Agg(AggregateFunction.Count, alias);
        }

        public static Aggregate Max(this TableColumn column, string alias = "")
        {
            return column.Agg(AggregateFunction.Max, alias);
        }

        public static Aggregate Min(this TableColumn column, string alias = "")
        {
            return column.Agg(AggregateFunction.Min, alias);
        }

        public static Aggregate Sum(this TableColumn column, string alias = "")
        {
            return column.Agg(AggregateFunction.Sum, alias);
        }

        private static Aggregate Agg(this TableColumn column, AggregateFunction function, string alias)
        {
            // Only an alias exactly equal to "" selects the constructor without an alias; a null
            // alias differs from "" and so goes to the alias constructor.
            return alias != "" ? new Aggregate(column, alias, function) : new Aggregate(column, function);
        }

        public static string QualifiedNameDb(this Table table)
        {
            // The result is the database name, a dot, then the table's QualifiedName.
            return String.Join(".", table.Provider.DbName(), table.QualifiedName);
        }

        public static string DbName(this DataProvider provider)
        {
            return SQL.GetBdName(provider.DefaultConnectionString);
        }

    }
}
