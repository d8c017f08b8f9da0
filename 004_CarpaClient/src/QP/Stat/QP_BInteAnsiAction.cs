/*
 * Drives a receivables and payables balance report per trading unit, reading the date range,
 * branch and filter values from PageParams and passing them on to drill-down pages. Grid events
 * control the credit button and column visibility, and the two zero/non-zero buttons refresh the
 * pager with a flag. The drill-down handlers each copy the current query values plus the selected
 * row's btypeid into a new HashObject before opening the next page. Initialize must run before any
 * handler, because the handlers read the same PageParams keys it does.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;
using Carpa.Silverlight;
using System.Windows;
using System.Collections.Generic;
using CarpaClient.Account;
using CarpaClient.Utils;

namespace CarpaClient.QP.Stat
{
	using CarpaClient.Base;
	using System.IO;

	public class QP_BInteAnsiAction : ReportBasePager<QP_BInteAnsiForm, QP_BInteAnsiServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// The PageParams values for startdate, enddate and sfullname are read with ToString,
			// so each of these keys must be present and non-null when the page opens.
			Form.startdate.Text = PageParams["startdate"].ToString();
			Form.enddate.Text = PageParams["enddate"].ToString();
			// An empty branch name shows the fixed default branch label instead of a blank box,
			// while the real empty value stays in PageParams.
			Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
			// The branch box shows only when the system uses branches, and the credit button only
			// for users with the credit-setting right.
			Form.stype.IsVisible = SysData.IfSType;
			Form.setCredit.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
		}
		#region 报表权限

		public override bool ExportLimit()
		{
			return Limit.LIMIT_QPBINTEANSI_QUERY_EXPORT;
		}
		public override bool PrintLimit()
		{
			return Limit.LIMIT_QPBINTEANSI_QUERY_PRINT;
		}
		#endregion

		/// <summary>
		/// 信用额度设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doCreditSet(object sender, EventArgs e)
		{
			IHashObject data = new HashObject();
			if (Form.grid.SelectedRowData == null) return;
			// The deleted value is compared with the exact string "True", so only that spelling
			// stops the credit setting.
			UIUtils.CheckError(Form.grid.SelectedRowData.GetValue("deleted") == "True", "该基本信息已经被停用，无法设置信用额度");
			data["stypeid"] = PageParams["stypeid"];
			data["btypeid"] = Form.grid.SelectedRowData.GetValue("btypeid");
			data["bfullname"] = Form.grid.SelectedRowData.GetValue("btypeid_fullname");
			// Sets the fromBInteAnsi marker, which tells the credit page where it was opened from.
			data["fromBInteAnsi"] = "BInteAnsi";
			data["stypename"] = PageParams["sfullname"];
			data["btypename"] = data["bfullname"];
			var action = ObjectFactory.Create<PageAction>(typeof(BtypeCreditSetAction));
			// Opens the credit dialog as a modal page, then registers a grid refresh for when that
			// dialog closes, so the report picks up the changed limit.
			new ActionFormEvent().doExecuteModal(action, data, Form);
			new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
		}

		/// <summary>
		/// 显示应收已收情况情况
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowARDetail(object sender, EventArgs e)
		{
			IHashObject data = new HashObject();
			if (Form.grid.SelectedRowData == null) return;
			// This handler and doShowAPDetail send the same keys to ArApCx_DetailAction. Only flag
			// and ntype differ: "a" and 1 here, "b" and 2 for payables.
			data["flag"] = "a";
			data["startdate"] = PageParams["startdate"];
			data["enddate"] = PageParams["enddate"];
			data["stypeid"] = PageParams["stypeid"];
			data["sfullname"] = PageParams["sfullname"];
			data["btypeid"] = Form.grid.SelectedRowData["btypeid"];
			data["typeid"] = Form.grid.SelectedRowData.GetValue("btypeid");
			data["ntype"] = 1;
			// If the page has no cid, 0 is sent, and cfullname falls back to an empty string, so
			// the detail page always gets both keys.
			data["cid"] = PageParams.GetValue<int>("cid", 0);
			data["cfullname"] = PageParams.GetValue<string>("cfullname", String.Empty);
			// The detail page's includepre key is filled from this page's containysyf parameter.
			data["includepre"] = PageParams["containysyf"];
			var action = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction));
			data.CopyTo(action.PageParams);
			action.ExecuteMDI();
		}

		/// <summary>
		/// 显示应付已付情况
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowAPDetail(object sender, EventArgs e)
		{
			IHashObject data = new HashObject();
			if (Form.grid.SelectedRowData == null) return;
			data["flag"] = "b";
			data["startdate"] = PageParams["startdate"];
			data["enddate"] = PageParams["enddate"];
			data["stypeid"] = PageParams["stypeid"];
			data["sfullname"] = PageParams["sfullname"];
			data["btypeid"] = Form.grid.SelectedRowData["btypeid"];
			data["typeid"] = Form.grid.SelectedRowData.GetValue("btypeid");
			data["ntype"] = 2;
			data["cid"] = PageParams.GetValue<int>("cid", 0);
			data["cfullname"] = PageParams.GetValue<string>("cfullname", String.Empty);
			data["includepre"] = PageParams["containysyf"];
			var action = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction));
			data.CopyTo(action.PageParams);
			action.ExecuteMDI();
		}

		/// <summary>
		/// 往来单位已收已付明细表
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowDetail(object sender, EventArgs e)
		{
			IHashObject data = new HashObject();
			if (Form.grid.SelectedRowData == null) return;
			data["startdate"] = PageParams["startdate"];
			data["enddate"] = PageParams["enddate"];
			data["stypeid"] = PageParams["stypeid"];
			data["sfullname"] = PageParams["sfullname"];
			data["btypeid"] = Form.grid.SelectedRowData["btypeid"];
			data["includepre"] = PageParams["containysyf"];
			data["cid"] = PageParams.GetValue<int>("cid", 0);
			data["cfullname"] = PageParams.GetValue<string>("cfullname", String.Empty);
			var action = ObjectFactory.Create<PageAction>(typeof(ArApAnsiDetailAction));
			data.CopyTo(action.PageParams);
			action.ExecuteMDI();
		}

		public void doShowTips(object sender, EventArgs e)
		{
			// Explains the balance formulas. For example, opening receivable 100 plus current
			// receivable 50 gives 150, and opening payable 30 plus current payable 20 gives 50, so
			// the closing balance is 150 - 50 = 100.
			Galbenia.Windows.Common.MessageBox.Show("往来期初余额：报表查询的开始时间之前往来单位余额情况" + "\n" +
							"往来期末结余：报表查询的截止日期往来单位余额情况" + "\n" +
							"往来期初余额=期初余额(应收)-期初余额(应付)" + "\n" +
							"应收余额=期初余额(应收)+本期发生(应收)" + "\n" +
							"应付余额=期初余额(应付)+本期发生(应付)" + "\n" +
							"往来期末结余=应收余额—应付余额" + "\n" +
							"其他字段为报表取数日期范围内业务数据汇总说明，不参与本报表数据关联逻辑计算");
		}

		#region event
		/// <summary>
		/// 处理方法选择变化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doSelectionChanged(object sender, EventArgs e)
		{
			// Outside the SHOW grid state the credit button is always disabled. In SHOW state with
			// no selected row, the button keeps its previous state.
			if (Form.grid.XWGridState != XWGridState.SHOW)
			{
				Form.setCredit.IsEnabled = false;
				return;
			}
			if (Form.grid.SelectedRowData == null)
			{
				return;
			}
			IHashObject row = Form.grid.SelectedRowData;
			// The first five characters of btypeid decide which edit right enables the credit
			// button. A prefix that matches neither value leaves the button as it was.
			if (row.GetValue<string>("btypeid").Substring(0, 5) == "00001")
			{
				Form.setCredit.IsEnabled = Limit.LIMIT_CLIENT_BASE_EDIT;
			}
			if (row.GetValue<string>("btypeid").Substring(0, 5) == "00002")
			{
				Form.setCredit.IsEnabled = Limit.LIMIT_SUPPLY_BASE_EDIT;
			}
		}

		/// <summary>
		/// 过滤操作表格明细
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doFilter(object sender, EventArgs e)
		{
			((IHashObject)Form.grid.Pager.QueryParams)["entrycode"] = "";
			((IHashObject)Form.grid.Pager.QueryParams)["standard"] = "";
			((IHashObject)Form.grid.Pager.QueryParams)["area"] = "";
			((IHashObject)Form.grid.Pager.QueryParams)["type"] = "";
			// Before filtering, the four query keys entrycode, standard, area and type are
			// blanked, so the Btype filter starts without values left over from an earlier query.
			FilterTraveler filter = new FilterTraveler("Btype");
			filter.Filter(Form.grid);
		}
		/// <summary>
		/// 表格的过滤非零操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowNoZero(object sender, EventArgs e)
		{
			// Swaps which of the two buttons is visible and refreshes the pager with ifshowzeroqty
			// "0". doShowZero does the reverse with "1".
			Form.shownozero.IsVisible = false;
			Form.showzero.IsVisible = true;
			IHashObject data = new HashObject();
			data["ifshowzeroqty"] = "0";
			Form.grid.Pager.Refresh(data);
		}
		/// <summary>
		/// 表格的过滤全部操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowZero(object sender, EventArgs e)
		{
			Form.shownozero.IsVisible = true;
			Form.showzero.IsVisible = false;
			IHashObject data = new HashObject();
			data["ifshowzeroqty"] = "1";
			Form.grid.Pager.Refresh(data);
		}
		private void DefaultHideColumns()
		{
			this.Form.grid.FindColumn("saletotal").IsVisible = false;
			this.Form.grid.FindColumn("nsaletotal").IsVisible = false;
			this.Form.grid.FindColumn("wxtotal").IsVisible = false;
			this.Form.grid.FindColumn("nwxtotal").IsVisible = false;
			this.Form.grid.FindColumn("rectotalinmoney").IsVisible = false;
			this.Form.grid.FindColumn("nrectotalinmoney").IsVisible = false;
			this.Form.grid.FindColumn("buytotal").IsVisible = false;
			this.Form.grid.FindColumn("nbuytotal").IsVisible = false;
			this.Form.grid.FindColumn("paytotalinmoney").IsVisible = false;
			this.Form.grid.FindColumn("npaytotalinmoney").IsVisible = false;
		}
		/// <summary>
		/// 报表加载事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnLoaded(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// 在窗体加载之前
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnLoading(object sender, EventArgs e)
		{
			#region 查询条件为零是可以选择显示
			// iszero is true when cid is missing or 0. In that case the n-prefixed columns show
			// and their plain partners are hidden. Any other cid, for example 5, flips every pair.
			var iszero = base.PageParams.GetValue<int>("cid", 0) == 0;
			this.Form.grid.FindColumn("qctotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("nqctotal").IsVisible = iszero;
			this.Form.grid.FindColumn("qcartotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("nqcartotal").IsVisible = iszero;

			this.Form.grid.FindColumn("arretotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("narretotal").IsVisible = iszero;
			this.Form.grid.FindColumn("artotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("nartotal").IsVisible = iszero;
			this.Form.grid.FindColumn("qcaptotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("nqcaptotal").IsVisible = iszero;
			this.Form.grid.FindColumn("apretotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("napretotal").IsVisible = iszero;
			this.Form.grid.FindColumn("aptotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("naptotal").IsVisible = iszero;
			this.Form.grid.FindColumn("qmtotal").IsVisible = !iszero;
			this.Form.grid.FindColumn("nqmtotal").IsVisible = iszero;
			#endregion
		}
		/// <summary>
		/// 当数据加载后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doAfterDataBind(object sender, EventArgs e)
		{
			// Runs after each data bind and sets DesignVisible on these amount and invoice
			// columns, both plain and n-prefixed.
			this.Form.grid.FindColumn("saletotal").DesignVisible = true;
			this.Form.grid.FindColumn("nsaletotal").DesignVisible = true;
			this.Form.grid.FindColumn("wxtotal").DesignVisible = true;
			this.Form.grid.FindColumn("nwxtotal").DesignVisible = true;
			this.Form.grid.FindColumn("rectotalinmoney").DesignVisible = true;
			this.Form.grid.FindColumn("nrectotalinmoney").DesignVisible = true;
			this.Form.grid.FindColumn("buytotalmoney").DesignVisible = true;
			this.Form.grid.FindColumn("nbuytotalmoney").DesignVisible = true;
			this.Form.grid.FindColumn("paytotalinmoney").DesignVisible = true;
			this.Form.grid.FindColumn("npaytotalinmoney").DesignVisible = true;
			//发票
			this.Form.grid.FindColumn("saleinvoicetotal").DesignVisible = true;
			this.Form.grid.FindColumn("nsaleinvoicetotal").DesignVisible = true;
			this.Form.grid.FindColumn("buyinvoicetotal").DesignVisible = true;
			this.Form.grid.FindColumn("nbuyinvoicetotal").DesignVisible = true;
		}
		#endregion
		#region 构造
		public QP_BInteAnsiAction(QP_BInteAnsiForm form)
			: base(form)
		{ }

		public QP_BInteAnsiAction()
		{ }
		#endregion

		protected override QP_BInteAnsiForm CreateForm()
		{
			// Builds the form from its gaml layout file.
			return GamlReader.LoadForm<QP_BInteAnsiForm>("QP/Stat/QP_BInteAnsi.gaml");
		}
	}
}
