using System;
using System.Collections;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// The base of content views (lists, grids) that write their rows on the server.
    /// </summary>
    public abstract class ContentControl : WebControlEx
    {
    }

    /// <summary>
    /// A control whose content the client can ask for again without the whole page.
    /// </summary>
    public interface IUpdatePanel
    {
    }

    public class RowRenderingEventArgs : EventArgs
    {
        private readonly object rowData;
        private readonly int rowIndex;

        public RowRenderingEventArgs(object rowData, int rowIndex)
        {
            this.rowData = rowData;
            this.rowIndex = rowIndex;
        }

        /// <summary>
        /// The row: a hash object, a data row or an object.
        /// </summary>
        public object RowData { get { return rowData; } }

        public int RowIndex { get { return rowIndex; } }

        /// <summary>
        /// The class of the row's text; left empty, the row takes the odd/even class.
        /// </summary>
        public string RowTextCssClass { get; set; }
    }

    /// <summary>
    /// Saves the rows that a list view's client adds, changes, deletes or acts on. A fresh
    /// adapter gets each row (Data, converted on request with ConvertToType).
    /// </summary>
    public abstract class DataAdapter
    {
        private IObjectConverter converter;
        private ScriptContext context;
        private IHashObject data;

        internal void Init(IObjectConverter converter, ScriptContext context)
        {
            this.converter = converter;
            this.context = context;
        }

        internal void SetData(IHashObject data)
        {
            this.data = data;
        }

        protected ScriptContext Context { get { return context; } }

        protected IHashObject Data { get { return data; } }

        protected T ConvertToType<T>()
        {
            return (T)converter.ConvertObjectToType(data, typeof(T));
        }

        public abstract void Insert();

        public abstract void Update();

        public abstract void Delete();

        /// <summary>
        /// A row command of the client; an adapter that takes none refuses it.
        /// </summary>
        public virtual void ExecuteCommand(string command)
        {
            throw new InvalidOperationException(GetType().Name + " 不支持行命令“" + command + "”");
        }
    }

    /// <summary>
    /// The pager of a list view: pages through the list's data source and writes page links.
    /// </summary>
    public class ContentPager : Pager
    {
        private readonly CustomListView listView;

        internal ContentPager(CustomListView listView)
            : base(listView)
        {
            this.listView = listView;
        }

        public bool ShowLink { get; set; }

        public HAlign Align { get; set; }

        /// <summary>
        /// Pages outside the data clamp to the last page; a negative index is the first page.
        /// </summary>
        internal int GetPageIndex(int pageIndex)
        {
            if (pageIndex < 0 || PageSize <= 0 || ShowAll) return 0;
            return pageIndex;
        }

        /// <summary>
        /// The rows of the page (all rows when ShowAll), the query applied first when given;
        /// summary gets the source's summary items when it has any.
        /// </summary>
        internal object GetDataSourcePageItemList(IHashObject queryParams, int pageIndex, out object summary)
        {
            summary = null;
            IPagerDataSource source = DataSource as IPagerDataSource;
            if (source == null) return DataSource;
            if (queryParams != null)
            {
                PagerDataSource pagerSource = source as PagerDataSource;
                if (pagerSource != null) pagerSource.SetQueryParams(queryParams);
            }
            IPagerDataSourceServerBinding binding = source as IPagerDataSourceServerBinding;
            if (binding != null)
            {
                binding.SetServerBinding(true);
                binding.SetShowAll(ShowAll);
            }
            if (source is IPagerDataSummary)
            {
                SummaryItemCollection items = new SummaryItemCollection();
                ((IPagerDataSummary)source).AddSummaryItems(items);
                IPagerDataCalcSummary calc = source as IPagerDataCalcSummary;
                if (calc != null) calc.CalcSummaryItems(items);
                summary = items.Data;
            }
            int count = ShowAll || PageSize <= 0 ? -1 : PageSize;
            return source.GetItemList(count < 0 ? 0 : pageIndex * PageSize, count);
        }

        /// <summary>
        /// The page links: one per page around the current one (NumericButtonCount of them).
        /// </summary>
        internal void RenderBody(HtmlTextWriter writer, int pageIndex)
        {
            if (writer == null || PageSize <= 0 || ShowAll) return;
            IPagerDataSource source = DataSource as IPagerDataSource;
            int itemCount = source != null ? source.GetItemCount() : 0;
            int pageCount = (itemCount + PageSize - 1) / PageSize;
            int first = Math.Max(0, pageIndex - NumericButtonCount / 2);
            int last = Math.Min(pageCount, first + Math.Max(1, NumericButtonCount));
            for (int i = first; i < last; i++)
            {
                writer.WriteBeginInlineTag(i == pageIndex || !ShowLink ? "span" : "a");
                writer.WriteClassAttribute(i == pageIndex ? "ContentPagerCurrent" : "ContentPagerItem");
                if (ShowLink && i != pageIndex) writer.WriteAttribute("href", "javascript:void(0)");
                writer.WriteText((i + 1).ToString());
                writer.WriteEndInlineTag(false);
            }
        }
    }
}
