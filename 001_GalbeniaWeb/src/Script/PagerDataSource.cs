using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// The data behind a pager: the client asks for a page of items and the item count, after
    /// query parameters, orders and filters are set.
    /// </summary>
    public interface IPagerDataSource
    {
        string SessionID { get; set; }
        string PagerId { get; set; }
        bool IsReporting { get; set; }
        string PageUrl { get; set; }
        void InvalidateCache();
        int GetItemCount();
        object GetItemList(int first, int count);
    }

    public interface IPagerDataSort
    {
        void SetOrders(DataOrder[] orders);
    }

    public interface IPagerDataFilter
    {
        void SetFilter(DataFilter filter);
    }

    public interface IPagerDataSummary
    {
        void AddSummaryItems(SummaryItemCollection items);
    }

    /// <summary>
    /// Summary items that the framework's own sources add after the page's.
    /// </summary>
    public interface IPagerDataInternalSummary
    {
        void AddSummaryItems(SummaryItemCollection items);
    }

    public interface IPagerDataCalcSummary
    {
        void CalcSummaryItems(SummaryItemCollection items);
    }

    /// <summary>
    /// Rows for which FilterRow is false are left out of computed summaries.
    /// </summary>
    public interface IPagerDataCalcSummaryRowFilter
    {
        bool FilterRow(DataRow row);
    }

    public interface IPagerDataColumnExpand
    {
        void ExpandColumn(ColumnExpandInfo info);
    }

    public interface IPagerDataColumnExpands
    {
        void ExpandColumns(ColumnExpandInfoList list);
    }

    /// <summary>
    /// Column expansions go with every page, not only after a new query.
    /// </summary>
    public interface IPagerDataColumnExpandOnEveryPage
    {
    }

    public interface IPagerDataCellMerge
    {
        void AddCellMergeItems(CellMergeItemCollection items);
    }

    public interface IPagerDataState
    {
        void SetState(object state);
    }

    public interface IPagerDataSourceGridConfig
    {
        void DoGridConfig(IHashObject gridInfo, GridConfigData gridConfig);
    }

    public interface IPagerDataSourceGetQueryParams
    {
        object GetQueryParams();
    }

    public interface IPagerDataSourceGetSettings
    {
        object GetSettings();
    }

    /// <summary>
    /// A page index of 0 or more moves the client to that page.
    /// </summary>
    public interface IPagerDataSourceGetPageIndex
    {
        int GetPageIndex();
    }

    public interface IPagerDataSourceGetQueryState
    {
        object GetQueryState();
    }

    public interface IMemoryPagerDataSource
    {
        bool GetIsMemoryPager();
    }

    /// <summary>
    /// The source takes -1 as the count for "every item".
    /// </summary>
    public interface IPagerDataSourceSupportsShowAll
    {
    }

    /// <summary>
    /// Server binding (reports, exports) takes rows as tables or objects instead of client items.
    /// </summary>
    public interface IPagerDataSourceServerBinding
    {
        void SetServerBinding(bool value);
        void SetShowAll(bool value);
        object GetQueryParams();
    }

    public interface IPagerDataAfterLoad
    {
        DataTable AfterLoad(DbHelper dbHelper, DataTable table);
    }

    public interface ISqlPagerDataAfterLoad
    {
        void AfterLoad(DbHelper dbHelper, SqlPagerParams pagerParams, DataTable table);
    }

    public interface ISqlPagerDataAfterSelect
    {
        void AfterSelect(DbHelper dbHelper, SqlPagerParams pagerParams, IHashObjectList itemList);
    }

    /// <summary>
    /// Converts a raw parameter object (a dictionary from JSON) to the type a page or source asks
    /// for.
    /// </summary>
    public interface IObjectConverter
    {
        object ConvertObjectToType(object o, Type type);
    }

    /// <summary>
    /// The base of pager data sources: keeps the session and pager ids, the orders and filter
    /// last set, and converts query parameters to the type a derived source works with.
    /// </summary>
    [Serializable]
    public abstract class PagerDataSource : IPagerDataSource, IPagerDataSort, IPagerDataFilter, IPagerDataSummary
    {
        private string sessionID;
        private string pagerId;
        private bool isReporting;
        private string pageUrl;
        private DataOrder[] orders;
        private DataFilter filter;

        [NonSerialized]
        private IObjectConverter objectConverter;

        public string SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }

        public string PagerId
        {
            get { return pagerId; }
            set { pagerId = value; }
        }

        public bool IsReporting
        {
            get { return isReporting; }
            set { isReporting = value; }
        }

        public string PageUrl
        {
            get { return pageUrl; }
            set { pageUrl = value; }
        }

        public DataOrder[] Orders
        {
            get { return orders; }
            set { orders = value; }
        }

        public DataFilter Filter
        {
            get { return filter; }
        }

        internal void SetObjectConverter(IObjectConverter objectConverter)
        {
            this.objectConverter = objectConverter;
        }

        /// <summary>
        /// Converts the query parameters with the converter the pager set, or else with the
        /// framework's JSON conversion.
        /// </summary>
        protected T ConvertToType<T>(IDictionary<string, object> queryParams)
        {
            if (objectConverter != null)
            {
                return (T)objectConverter.ConvertObjectToType(queryParams, typeof(T));
            }
            return (T)Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(queryParams, typeof(T), null);
        }

        public virtual void SetQueryParams(IHashObject queryParams)
        {
        }

        public virtual void SetOrders(DataOrder[] orders)
        {
            this.orders = orders;
        }

        public virtual void SetFilter(DataFilter filter)
        {
            this.filter = filter;
        }

        public virtual void AddSummaryItems(SummaryItemCollection items)
        {
        }

        public virtual void InvalidateCache()
        {
        }

        public abstract int GetItemCount();

        public abstract object GetItemList(int first, int count);
    }
}
