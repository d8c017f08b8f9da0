/*
 * Backs a paged report of advance receipts and payments per trading unit. Initialize copies the
 * date range and branch name from PageParams onto the form, and paging and summary loading go
 * through MultiHeadPagerEvent with the "intBpageNo" page field. doShowDetail writes the report's
 * filters into the selected row and opens the detail input action modally with it. The remaining
 * handlers confirm full-report printing, set row tooltips and filter by trading unit.
 */
namespace CarpaClient.Account
{
	using System;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using CarpaClient.Plug;
	using CarpaServer.Account.Proxy;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;

	/// <summary>
	/// YsYfCxLineAction
	/// </summary>
	public class YsYfCxLineAction : ReportBasePager<YsYfCxLineForm, YsYfCxLineServiceProxy>
	{
		//FillInConstructor
		public YsYfCxLineAction(YsYfCxLineForm form) : base(form) { }
		public YsYfCxLineAction() { }
		protected override YsYfCxLineForm CreateForm(){ return GamlReader.LoadForm<YsYfCxLineForm>("Account/YsYfCxLine.gaml");}
		
		#region generated code
		public override void Initialize()
		{
			base.Initialize();
			Form.startdate.Text = PageParams["startdate"].ToString();
			Form.enddate.Text = PageParams["enddate"].ToString();

			// An empty "sfullname" shows the label "所辖分支机构" in place of a branch name. The label
			// is visible only when SysData.IfSType is set.
			Form.repLabel.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
			Form.repLabel.IsVisible = SysData.IfSType;

			AppUtils.PrintButtonVisible(Form.btnPrint);
		}

		/// <summary>
		/// ExportLimit
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_YSYF_TOTAL_QUERY_EXPORT;
		}

		/// <summary>
		/// PrintLimit
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
			return Limit.LIMIT_YSYF_TOTAL_QUERY_PRINT;
		}

		/// <summary>
		/// 翻页事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doCustomerPageIndexChanged(object sender, EventArgs e)
		{
			new MultiHeadPagerEvent().doPagerIndexChanged(sender as Galbenia.Windows.Controls.DataPager, "intBpageNo", Form.grid);
		}

		/// <summary>
		/// 全表数据加载完成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doSummaryLoaded(object sender, EventArgs e)
		{
			new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, Form.pgCustomer);
		}
		/// <summary>
		/// 查看明细
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowDetail(object sender, EventArgs e)
		{
			IHashObject so = Form.grid.SelectedRowData;
			if (so == null)
				return;

			// These values are written into the selected row's own hash object, which then serves
			// as the detail action's parameters. The branch and department come from the action's
			// PageParams and the dates from the form's.
			so["stypeid"] = PageParams["stypeid"];
			so["sfullname"] = PageParams["sfullname"];
			so["dtypeid"] = PageParams["dtypeid"];
			so["startdate"] = Form.PageParams["startdate"];
			so["enddate"] = Form.PageParams["enddate"];

			new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(YsYfCxDetailInputAction), new object[0]), so, Form);
		}

		/// <summary>
		/// 打印所有往来单位的预收预付分布前检查
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doFullReportBeforeExecute(object sender, EventArgs e)
		{
			Galbenia.Windows.Controls.Button btn = sender as Galbenia.Windows.Controls.Button;
			// A hidden button does nothing. Otherwise the button's own action runs only after the
			// user confirms the warning about large print jobs.
			if (!btn.IsVisible)
				return;
			MessageBoxConfirm.ConfirmOk("您选择了打印所有往来单位的预收预付分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate
			{
				(sender as Galbenia.Windows.Controls.Button).Action.Execute();
				return;
			});
		}

		/// <summary>
		/// 鼠标移到数据表格行上
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipLineTraveler().Set(sender, e);
		}

		/// <summary>
		/// 过滤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doFilter(object sender, EventArgs e)
		{
			// Filters the grid on the "btype" field.
			new FilterTraveler("btype").Filter(Form.grid);
		}


		#endregion
	}
}
