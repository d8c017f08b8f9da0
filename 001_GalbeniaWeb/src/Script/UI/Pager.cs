/*
 * A server-side web control that writes a pager div and passes its settings as script properties
 * to a client-side "Pager" type. The data source arrives as a plain object. On first use it is
 * cast to IPagerDataSource, given the request path as its page URL, and wrapped in a PagerInfo
 * stored in session. While the script is set up, the control asks the source for its item count
 * and, unless an owning tag created the pager, for the first page of items. The count is fetched
 * once and then reused for as long as the control lives.
 */
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Galbenia;

namespace Galbenia.Web.Script.UI
{
	public class Pager: WebControl
	{
		private const string cPager = "Pager";

		private bool createdByOwner;
		private int pageSize = 10;
		private object dataSourceObj;
		private IPagerDataSource dataSource;
		private string target;
		private bool showItemCount = true;
		private int numericButtonCount = 10;
		/// <summary>
		/// A value of -1 means the count has not been fetched yet. Any value of 0 or more,
		/// including 0, is returned without asking the source again.
		/// </summary>
		private int itemCountCache = -1;
		private bool hasSummary;
		private bool showRefreshButton = Settings.GridPagerDefaultShowRefreshButton;
		private bool showAll;
		private bool saveQueryParams;
		private bool autoFocus = true;
		private string summaryLabel;
		private string follow;
		private string onPageIndexChanged;

		public Pager()
		{
			Width = 800;
		}

		/// <summary>
		/// Takes its context and root from the owning tag. It marks the pager as owner-created, so
		/// InitScript leaves out the itemList property.
		/// </summary>
		internal Pager(ITag owner) : this()
		{
			this.Context = owner.Context;
			this.Root = owner.Root;
			this.createdByOwner = true;
		}

		protected override string GetCssClass()
		{
			return cPager;
		}

		protected override string GetScriptTypeName()
		{
			return cPager;
		}

		private void InitDataSource()
		{
			// The cast and the session registration run only once, because dataSource stays set
			// after the first success.
			if(dataSource == null)
			{
				if(dataSourceObj != null)
				{
					if(!typeof(IPagerDataSource).IsInstanceOfType(dataSourceObj))
						throw new ScriptTagException(string.Format("<Pager> 的 DataSource ({0}) 没有实现 IPagerDataSource 接口", dataSourceObj.GetType().Name));
					dataSource = (IPagerDataSource)dataSourceObj;
					dataSource.PageUrl = this.Context.HttpContext.Request.Path;

					// The session entry is keyed by ClientID. A later pager with the same client
					// ID in the same session replaces the entry.
					string sessionName = this.ClientID;
					this.context.Session["pi_" + sessionName] = new PagerInfo(this.context.Session, sessionName, dataSource);
				}
			}
		}

		private int GetDataSourceItemCount()
		{
			this.InitDataSource();

			if(dataSource != null)
			{
				if(itemCountCache < 0)
					itemCountCache = dataSource.GetItemCount();
				return itemCountCache;
			}
			else
			{
				return 0;
			}
		}

		internal object GetDataSourceFirstPageItemList()
		{
			return GetDataSourceFirstPageItemList(null);
		}

		internal object GetDataSourceFirstPageItemList(DataOrder defaultDataOrder)
		{
			this.InitDataSource();
			if(dataSource != null)
			{
				// The cache is cleared on every call, before any default order is applied and
				// before the first page is loaded.
				dataSource.InvalidateCache();
				if(defaultDataOrder != null && dataSource is IPagerDataSort)
					((IPagerDataSort)dataSource).SetOrders(new DataOrder[] {defaultDataOrder});

				// For example, with showAll set and a source of 57 items that lacks show-all
				// support, this becomes GetItemList(0, 57). A source with that support gets -1
				// instead.
				int toLoadItemCount = this.pageSize;
				if(this.showAll)
				{
					if(dataSource is IPagerDataSourceSupportsShowAll)
						toLoadItemCount = -1;
					else
						toLoadItemCount = GetDataSourceItemCount();   // 相当于载入全部
				}
				return dataSource.GetItemList(0, toLoadItemCount);
			}
			else
			{
				return null;
			}
		}

		protected override void InitScript()
		{
			base.InitScript();

			AddScriptProperty("target", target);
			AddScriptProperty("pageSize", this.pageSize, 10);
			AddScriptProperty("showItemCount", showItemCount, true);
			AddScriptProperty("numericButtonCount", numericButtonCount, 10);
			AddScriptProperty("showRefreshButton", showRefreshButton, Settings.GridPagerDefaultShowRefreshButton);
			AddScriptProperty("showAll", showAll, false);

			// Item count, item list and hasSummary are sent only when a DataSource is assigned.
			if(this.dataSourceObj != null)
			{
				AddScriptProperty("itemCount", GetDataSourceItemCount(), 0);
				if(!createdByOwner)
					AddScriptProperty("itemList", GetDataSourceFirstPageItemList());
				AddScriptProperty("hasSummary", hasSummary, false);
			}

			// Saving query parameters requires a source that can supply them. A null result is
			// sent as an empty HashObject.
			if(saveQueryParams)
			{
				if(!(dataSourceObj is IPagerDataSourceGetQueryParams))
				{
					throw new ScriptException(dataSourceObj.GetType().Name + " 不支持 PagerSaveQueryParams=true");
				}
				object queryParams = ((IPagerDataSourceGetQueryParams)dataSourceObj).GetQueryParams();
				AddScriptProperty("queryParams", queryParams == null? new HashObject(): queryParams);
			}

			AddScriptProperty("summaryLabel", summaryLabel);
			AddScriptProperty("follow", follow);
			AddScriptProperty("autoFocus", autoFocus, true);
			AddScriptEvent("pageIndexChanged", onPageIndexChanged);
		}

		/// <summary>
		/// Write-only, and it reaches the script only when a DataSource is set.
		/// </summary>
		internal bool HasSummary
		{
			set
			{
				this.hasSummary = value;
			}
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);

			// The div is opened after the base begin, and EndRender closes it after the base end,
			// so the base output wraps it.
			writer.WriteBeginDiv();
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);

			writer.WriteEndTag();
		}

		/// <summary>
		/// The width lives in Style rather than in a field, and the public constructor sets it to
		/// 800.
		/// </summary>
		public int Width
		{
			get
			{
				return this.Style.Width;
			}
			set
			{
				this.Style.Width = value;
			}
		}

		public int PageSize
		{
			get
			{
				return this.pageSize;
			}
			set
			{
				this.pageSize = value;
			}
		}

		public object DataSource
		{
			get
			{
				return this.dataSourceObj;
			}
			set
			{
				this.dataSourceObj = value;
			}
		}

		public string Target
		{
			get
			{
				return this.target;
			}

			set
			{
				this.target = value;
			}
		}

		public bool ShowItemCount
		{
			get
			{
				return showItemCount;
			}
			set
			{
				this.showItemCount = value;
			}
		}

		public int NumericButtonCount
		{
			get
			{
				return numericButtonCount;
			}
			set
			{
				this.numericButtonCount = value;
			}
		}

		public bool ShowRefreshButton
		{
			get
			{
				return showRefreshButton;
			}
			set
			{
				this.showRefreshButton = value;
			}
		}

		public bool ShowAll
		{
			get
			{
				return this.showAll;
			}
			set
			{
				this.showAll = value;
			}
		}

		public bool SaveQueryParams
		{
			get
			{
				return this.saveQueryParams;
			}
			set
			{
				this.saveQueryParams = value;
			}
		}

		public bool AutoFocus
		{
			get
			{
				return this.autoFocus;
			}
			set
			{
				this.autoFocus = value;
			}
		}

		public string SummaryLabel
		{
			get
			{
				return this.summaryLabel;
			}
			set
			{
				this.summaryLabel = value;
			}
		}

		public string Follow
		{
			get
			{
				return this.follow;
			}
			set
			{
				this.follow = value;
			}
		}

		public string OnPageIndexChanged
		{
			get
			{
				return onPageIndexChanged;
			}
			set
			{
				onPageIndexChanged = value;
			}
		}

	}
}
