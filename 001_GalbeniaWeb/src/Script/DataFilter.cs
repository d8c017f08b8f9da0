using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// The filter a pager's client sets: its items, and whether they add to the filter already
    /// in force (Append) or replace it.
    /// </summary>
    [Serializable]
    public sealed class DataFilter
    {
        private readonly DataFilterItem[] items;
        private readonly bool append;

        public DataFilter(DataFilterItem[] items, bool append)
        {
            this.items = items ?? new DataFilterItem[0];
            this.append = append;
        }

        public DataFilterItem[] Items { get { return items; } }

        public bool Append { get { return append; } }
    }

    /// <summary>
    /// How a filter item matches: Like (contains), Range (Value1..Value2), Equals, or an
    /// Expression given as is.
    /// </summary>
    [Serializable]
    public enum DataFilterType
    {
        Like,
        Range,
        Equals,
        Expression
    }

    /// <summary>
    /// The SQL of one page of a SQL pager: DoPrepare fills SelectClause and OrderClause (and
    /// PrimaryField, which SQL Server paging needs), or gives the whole paged statement as
    /// LimitSelectClause.
    /// </summary>
    public class SqlPagerParams
    {
        private readonly int first;
        private readonly int count;

        public SqlPagerParams(int first, int count)
        {
            this.first = first;
            this.count = count;
        }

        public int First { get { return first; } }

        public int Count { get { return count; } }

        public string SelectClause { get; set; }

        public string OrderClause { get; set; }

        public string PrimaryField { get; set; }

        public string LimitSelectClause { get; set; }
    }
}
