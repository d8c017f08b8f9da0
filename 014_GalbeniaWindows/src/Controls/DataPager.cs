using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Pages through rows: those of a data source that the page service keeps (its PagerId, from
    /// the server context value of the grid), or a list of rows held here (DataSource). A grid's
    /// pager puts each page into the grid; a pager of its own on a form only counts pages, and
    /// its PageIndexChanged tells the form's action to load the page.
    /// </summary>
    public class DataPager : Control
    {
        readonly DataGrid grid;
        readonly TextBlock status = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(6, 0, 6, 0) };
        IList memoryItems;
        object[] orders;
        readonly List<IHashObject> filterItems = new List<IHashObject>();
        bool filterChanged;
        int pageIndex;
        int pageSize = 20;
        int itemCount;
        int numericButtonCount;
        readonly StackPanel numericButtons = new StackPanel { Orientation = Orientation.Horizontal };

        public DataPager()
        {
            ShowItemCount = true;
            ShowPageSize = true;
            ShowRefreshButton = Galbenia.Windows.Common.ClientSettings.GridPagerDefaultShowRefreshButton;
            StackPanel bar = new StackPanel { Orientation = Orientation.Horizontal };
            bar.Children.Add(PageButton("|<", delegate { return 0; }));
            bar.Children.Add(PageButton("<", delegate { return pageIndex - 1; }));
            bar.Children.Add(numericButtons);
            bar.Children.Add(status);
            bar.Children.Add(PageButton(">", delegate { return pageIndex + 1; }));
            bar.Children.Add(PageButton(">|", delegate { return PageCount - 1; }));
            Content = bar;
            ShowStatus();
        }

        internal DataPager(DataGrid grid)
            : this()
        {
            this.grid = grid;
        }

        System.Windows.Controls.Button PageButton(string text, Func<int> target)
        {
            System.Windows.Controls.Button button = new System.Windows.Controls.Button { Content = text, MinWidth = 24 };
            button.Click += delegate { PageIndex = Math.Max(0, Math.Min(target(), PageCount - 1)); };
            return button;
        }

        /// <summary>
        /// The id of the page service's data source the pager pages through; null for none.
        /// </summary>
        public string PagerId { get; private set; }

        /// <summary>
        /// The rows a page holds.
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = Math.Max(1, value);
                ShowStatus();
            }
        }

        /// <summary>
        /// How many buttons with page numbers the pager shows, around the page shown; 0 for none.
        /// </summary>
        public int NumericButtonCount
        {
            get { return numericButtonCount; }
            set
            {
                numericButtonCount = Math.Max(0, value);
                ShowStatus();
            }
        }

        /// <summary>
        /// The page shown, from 0; setting it moves to that page (after the grid's
        /// PagerPageIndexChanging agrees) and raises PageIndexChanged.
        /// </summary>
        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                if (value == pageIndex) return;
                if (grid != null && !grid.OnPagerPageIndexChanging()) return;
                pageIndex = Math.Max(0, value);
                if (PagerId != null) Load(null, pageIndex, null);
                else if (memoryItems != null) ShowMemoryPage();
                else RaisePageIndexChanged();
                ShowStatus();
            }
        }

        /// <summary>
        /// The items in all pages.
        /// </summary>
        public int ItemCount
        {
            get { return itemCount; }
        }

        public int PageCount
        {
            get { return ShowAll || itemCount == 0 ? 1 : (itemCount + pageSize - 1) / pageSize; }
        }

        /// <summary>
        /// The index of the page's first item among all items.
        /// </summary>
        public int PageItemIndex
        {
            get { return ShowAll ? 0 : pageIndex * pageSize; }
        }

        /// <summary>
        /// The parameters of the data source's query, as the page service gave them and as
        /// Refresh last set them.
        /// </summary>
        public IHashObject QueryParams { get; private set; }

        /// <summary>
        /// The state the data source reports with its query (tree expansion, ...).
        /// </summary>
        public object QueryState { get; private set; }

        /// <summary>
        /// The settings the data source gave with its information (its field names, ...).
        /// </summary>
        public IHashObject DataSourceSettings { get; private set; }

        /// <summary>
        /// A page is being fetched.
        /// </summary>
        public bool IsLoading { get; private set; }

        /// <summary>
        /// The form is disabled while a page is being fetched.
        /// </summary>
        public bool AutoDisableFormWhenLoading { get; set; }

        /// <summary>
        /// All items come as one page.
        /// </summary>
        public bool ShowAll { get; set; }

        public bool ShowRefreshButton { get; set; }

        public bool ShowItemCount { get; set; }

        public bool ShowPageSize { get; set; }

        public bool ShowSummaryButton { get; set; }

        /// <summary>
        /// What the pager's count says it counts.
        /// </summary>
        public string SummaryLabel
        {
            get { return summaryLabel; }
            set
            {
                summaryLabel = value;
                ShowStatus();
            }
        }

        string summaryLabel;

        /// <summary>
        /// The action of the pager's form.
        /// </summary>
        public PageAction Action
        {
            get
            {
                Form owner = grid != null ? grid.Form : Form;
                return owner == null ? null : owner.Action;
            }
        }

        public event EventHandler PageIndexChanged;

        void RaisePageIndexChanged()
        {
            EventHandler handler = PageIndexChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void ShowStatus()
        {
            string count = ShowItemCount ? string.Format(" 共{0}{1}", itemCount, string.IsNullOrEmpty(summaryLabel) ? "条" : "条" + summaryLabel) : "";
            status.Text = string.Format("{0}/{1}{2}", PageCount == 0 ? 0 : pageIndex + 1, PageCount, count);
            numericButtons.Children.Clear();
            int shown = Math.Min(numericButtonCount, PageCount);
            int first = Math.Max(0, Math.Min(pageIndex - shown / 2, PageCount - shown));
            for (int i = first; i < first + shown; i++)
            {
                int page = i;
                System.Windows.Controls.Button button = PageButton((page + 1).ToString(), delegate { return page; });
                button.IsEnabled = page != pageIndex;
                numericButtons.Children.Add(button);
            }
        }

        /// <summary>
        /// Counts count items for a pager of the form's own and shows its first page.
        /// </summary>
        public void Init(int count)
        {
            itemCount = Math.Max(0, count);
            pageIndex = 0;
            ShowStatus();
        }

        /// <summary>
        /// Takes a data source's information from the page service: its id, query, item count
        /// and the first page (which the grid shows).
        /// </summary>
        internal void Init(IHashObject info)
        {
            PagerId = info.GetValue<string>("PagerId");
            memoryItems = null;
            orders = null;
            filterItems.Clear();
            filterChanged = false;
            QueryParams = info.GetValue<IHashObject>("QueryParams") ?? new HashObject();
            QueryState = info.GetValue("QueryState");
            DataSourceSettings = info.GetValue<IHashObject>("Settings");
            itemCount = info.GetValue<int>("ItemCount", 0);
            pageIndex = info.GetValue<int>("PageIndex", 0);
            Visibility = Visibility.Visible;
            ShowStatus();
            if (grid == null) return;
            grid.ApplyColumnExpands(info.GetValue<IList>("ColumnExpands"));
            if (info.GetValue<bool>("DelayQuery", false)) grid.Bind(null);
            else grid.Bind(info.GetValue<IList>("FirstPageData"));
            int selectIndex = info.GetValue<int>("SelectIndex", -1);
            if (selectIndex >= 0) grid.SetSelectedRowIndex(selectIndex, false);
        }

        /// <summary>
        /// Rows held by the pager itself (no data source on the server): the grid shows them a
        /// page at a time.
        /// </summary>
        public IList DataSource
        {
            get { return memoryItems; }
            set
            {
                PagerId = null;
                memoryItems = value;
                itemCount = value == null ? 0 : value.Count;
                pageIndex = 0;
                ShowMemoryPage();
            }
        }

        void ShowMemoryPage()
        {
            ShowStatus();
            if (grid == null || memoryItems == null) return;
            List<object> page = new List<object>();
            int first = PageItemIndex, last = ShowAll ? memoryItems.Count : Math.Min(memoryItems.Count, first + pageSize);
            for (int i = first; i < last; i++) page.Add(memoryItems[i]);
            grid.Bind(page);
            RaisePageIndexChanged();
        }

        /// <summary>
        /// Runs the query again with its parameters, from the first page.
        /// </summary>
        public void Refresh()
        {
            Refresh(QueryParams, null);
        }

        public void Refresh(IHashObject queryParams)
        {
            Refresh(queryParams, null);
        }

        /// <summary>
        /// Runs the query again with its parameters, from the first page; loaded runs once the
        /// page is shown.
        /// </summary>
        public void Refresh(Action loaded)
        {
            Refresh(QueryParams, loaded);
        }

        /// <summary>
        /// Runs the query with these parameters from the first page; loaded runs once the page is
        /// shown.
        /// </summary>
        public void Refresh(IHashObject queryParams, Action loaded)
        {
            if (PagerId == null)
            {
                if (memoryItems != null) DataSource = memoryItems;
                if (loaded != null) loaded();
                return;
            }
            Load(queryParams ?? QueryParams ?? new HashObject(), 0, loaded);
        }

        /// <summary>
        /// Fetches the page shown again, with the same query.
        /// </summary>
        public void RefreshPage()
        {
            RefreshPage((Action)null);
        }

        /// <summary>
        /// Runs the query with these parameters and shows the page shown again.
        /// </summary>
        public void RefreshPage(IHashObject queryParams)
        {
            RefreshPage(queryParams, pageIndex, null);
        }

        /// <summary>
        /// Runs the query with these parameters and shows the page shown again; loaded runs once it is in.
        /// </summary>
        public void RefreshPage(IHashObject queryParams, Action loaded)
        {
            RefreshPage(queryParams, pageIndex, loaded);
        }

        public void RefreshPage(Action loaded)
        {
            if (PagerId == null)
            {
                ShowMemoryPage();
                if (loaded != null) loaded();
                return;
            }
            Load(null, pageIndex, loaded);
        }

        /// <summary>
        /// Fetches the page at pageIndex with the same query.
        /// </summary>
        public void RefreshPage(int pageIndex, Action loaded = null)
        {
            RefreshPage(null, pageIndex, loaded);
        }

        /// <summary>
        /// Runs the query with these parameters and shows the page at pageIndex.
        /// </summary>
        public void RefreshPage(IHashObject queryParams, int pageIndex, Action loaded = null)
        {
            if (PagerId == null)
            {
                this.pageIndex = Math.Max(0, pageIndex);
                RefreshPage(loaded);
                return;
            }
            Load(queryParams, pageIndex, loaded);
        }

        /// <summary>
        /// Gives the data source a new state (a tree row expanded, ...) and shows the page again.
        /// </summary>
        public void RefreshState(object state)
        {
            RefreshState(state, null);
        }

        public void RefreshState(object state, Action loaded)
        {
            if (PagerId == null) return;
            BeginLoading();
            DataServiceProxy.Instance.SetQueryState(PagerId, state, null, true, PageItemIndex, ShowAll ? -1 : pageSize, delegate(IHashObject result)
            {
                Loaded(result, pageIndex);
                if (grid != null && grid.NeedSummaryAfterRefreshState) LoadSummary();
                if (loaded != null) loaded();
            }, Failed);
        }

        /// <summary>
        /// Back to the first page, without fetching it.
        /// </summary>
        public void ResetPageIndex()
        {
            pageIndex = 0;
            ShowStatus();
        }

        /// <summary>
        /// Forgets the data source and empties the grid.
        /// </summary>
        public void Clear()
        {
            PagerId = null;
            memoryItems = null;
            itemCount = 0;
            pageIndex = 0;
            ShowStatus();
            if (grid != null) grid.Bind(null);
        }

        /// <summary>
        /// Orders all items by a field on the server and shows the first page.
        /// </summary>
        internal void Sort(string dataField, bool ascending)
        {
            IHashObject order = new HashObject();
            order["dataField"] = dataField;
            order["ascending"] = ascending;
            orders = new object[] { order };
            Load(null, 0, null);
        }

        /// <summary>
        /// The conditions the server filters all items by ({dataField, type, value}, the server's
        /// DataFilterItem); Filter sends them.
        /// </summary>
        internal IList<IHashObject> FilterItems
        {
            get { return filterItems; }
        }

        /// <summary>
        /// Filters all items on the server by FilterItems (none: all items again) and shows the
        /// first page.
        /// </summary>
        internal void Filter()
        {
            filterChanged = true;
            Load(null, 0, null);
        }

        /// <summary>
        /// The filter to send: FilterItems once they changed, else null (the server keeps its own).
        /// </summary>
        IHashObject TakeFilter()
        {
            if (!filterChanged) return null;
            filterChanged = false;
            IHashObject filter = new HashObject();
            filter["items"] = filterItems.ToArray();
            filter["append"] = false;
            return filter;
        }

        /// <summary>
        /// Fetches the summaries of all items for the grid's footer.
        /// </summary>
        internal void LoadSummary()
        {
            if (PagerId == null || grid == null) return;
            DataServiceProxy.Instance.GetPagerSummary(PagerId, delegate(IList items)
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                if (items != null)
                {
                    foreach (object item in items)
                    {
                        IHashObject summary = item as IHashObject;
                        if (summary != null && summary.GetValue<string>("dataField") != null) values[summary.GetValue<string>("dataField")] = summary.GetValue("value");
                    }
                }
                grid.ApplySummary(values, false);
            });
        }

        /// <summary>
        /// Fetches the page shown, with the same query, without showing it.
        /// </summary>
        internal void FetchPage(Action<IList> fetched)
        {
            if (PagerId == null) return;
            DataServiceProxy.Instance.GetPagerData(PagerId, null, orders, TakeFilter(), PageItemIndex, ShowAll ? -1 : pageSize, delegate(IHashObject result)
            {
                fetched(result == null ? new List<object>() : (result.GetValue<IList>("itemList") ?? new List<object>()));
            }, Failed);
        }

        void Load(IHashObject queryParams, int index, Action loaded)
        {
            if (queryParams != null) QueryParams = queryParams;
            BeginLoading();
            int first = ShowAll ? 0 : index * pageSize;
            DataServiceProxy.Instance.GetPagerData(PagerId, queryParams, orders, TakeFilter(), first, ShowAll ? -1 : pageSize, delegate(IHashObject result)
            {
                if (queryParams != null && result.ContainsKey("queryState")) QueryState = result.GetValue("queryState");
                Loaded(result, index);
                if (loaded != null) loaded();
            }, Failed);
        }

        void BeginLoading()
        {
            IsLoading = true;
            Form owner = grid != null ? grid.Form : Form;
            if (AutoDisableFormWhenLoading && owner != null) owner.IsEnabled = false;
        }

        void EndLoading()
        {
            IsLoading = false;
            Form owner = grid != null ? grid.Form : Form;
            if (AutoDisableFormWhenLoading && owner != null) owner.IsEnabled = true;
        }

        void Loaded(IHashObject result, int index)
        {
            EndLoading();
            if (result == null) return;
            itemCount = result.GetValue<int>("itemCount", itemCount);
            pageIndex = result.ContainsKey("pageIndex") ? result.GetValue<int>("pageIndex") : index;
            ShowStatus();
            if (grid != null)
            {
                grid.ApplyColumnExpands(result.GetValue<IList>("columnExpands"));
                grid.Bind(result.GetValue<IList>("itemList"));
            }
            RaisePageIndexChanged();
        }

        void Failed(Exception ex)
        {
            EndLoading();
            WebServiceProxy.HandleError(ex);
        }
    }
}
