// Stand-in for SubSonic 2 (the data-access library): the schema, aggregate and provider members
// that MilaLia.Core.Web calls.
namespace SubSonic
{
    public class TableSchema
    {
        public class Table
        {
            public DataProvider Provider { get; set; }
            public string QualifiedName { get; set; }
        }

        public class TableColumn { }
    }

    public enum AggregateFunction { Count, Sum, Avg, Min, Max, StDev, Var, GroupBy }

    /// <summary>
    /// An aggregate of a column in a query, with an optional alias.
    /// </summary>
    public class Aggregate
    {
        public Aggregate(TableSchema.TableColumn column, AggregateFunction aggregateType)
            : this(column, null, aggregateType)
        {
        }

        public Aggregate(TableSchema.TableColumn column, string alias, AggregateFunction aggregateType)
        {
            Column = column;
            Alias = alias;
            AggregateType = aggregateType;
        }

        public TableSchema.TableColumn Column { get; private set; }
        public string Alias { get; private set; }
        public AggregateFunction AggregateType { get; private set; }
    }

    public class DataProvider
    {
        public string DefaultConnectionString { get; set; }
    }
}
