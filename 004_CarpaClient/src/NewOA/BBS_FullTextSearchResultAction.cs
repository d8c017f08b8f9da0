/*
 * Shows the board's full-text search results. The grid's page size comes from the pagesize
 * parameter, and rows whose emulate value is 1 are drawn in blue. DoShow opens the selected
 * article in a modal detail page and refreshes the results when it closes; doRestore opens the
 * search page again.
 */
using Galbenia.Windows.Common;
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Utils;

using CarpaClient.Plug;
using CarpaClient.Utils;



namespace CarpaClient.NewOA
{
	// 页面行为类
	[Serializable]
	public class BBS_FullTextSearchResultAction : PageAction<BBS_FullTextSearchResultForm, BBS_FullTextSearchResultServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();			
		}
		
		/// <summary>
		/// 查看数据内容
		/// </summary>
		public void DoShow(object sender, EventArgs e)
		{
			IHashObject m = (IHashObject)this.Form.grid.SelectedRowData;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ArticleDetailAction));
			// The detail page receives the selected row's id and is sized to the full host height.
			action.PageParams["id"] = m["id"];
			action.Form.Height = UIUtils.ApplicationHostSize.Height;
			// The Closed handler is attached after ExecuteModal is called, and it refreshes this
			// result list.
			action.ExecuteModal(); action.Form.Closed += delegate(object sender1, EventArgs e1) { this.Form.Refresh(); };
		}

		/// <summary>
		/// 查全文检索
		/// </summary>
		public void doRestore(object sender, EventArgs e)
		{
			PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_FullTextSearchAction));
			action.ExecuteModal();
		}

		#region UIEvent
		public void FormLoading(object sender, EventArgs e)
		{
			int pageSize;
			// Convert.ToString turns a missing value into an empty string, so a missing or
			// non-numeric pagesize fails the parse and the grid keeps its own page size.
			if (int.TryParse(Convert.ToString(this.PageParams["pagesize"]), out pageSize))
			{
				this.Form.grid.PagerPageSize = pageSize;
			}
		}
		public void DoOnCellRendering(object sender, DataGridCellRenderingEventArgs e)
		{
			IHashObject m = (IHashObject)e.RowData;
			int i = Convert.ToInt32(m["emulate"]);
			// Only the value 1 changes the text color; every other value keeps the default.
			if (i == 1)
			{
				e.TextColor = "Blue";
			}
		}

		#endregion UIEvent

		#region 构造函数
		public BBS_FullTextSearchResultAction(BBS_FullTextSearchResultForm form)
			: base(form)
		{
		}

		public BBS_FullTextSearchResultAction()
		{
		}
		#endregion

		protected override BBS_FullTextSearchResultForm CreateForm()
		{
			return GamlReader.LoadForm<BBS_FullTextSearchResultForm>("NewOA/BBS_FullTextSearchResult.gaml");
		}
	}
}
