/*
 * Drives the virtual stock status list report. Initialize fills the warehouse, stype and title
 * fields from PageParams and sets how the cost and purchase price columns display based on the
 * user's limits. Most handlers clone the grid pager's QueryParams, change a few keys and call
 * Pager.Refresh, so filters chosen earlier carry over to the next query. Other handlers open child
 * pages (distribution, detail account, sellable details, warehouse and product filters) and pass
 * them the selected row's typeid plus settings from PageParams or the current query. The unit
 * selector and the double-unit button disable each other through the ifdisplayunit key and unit
 * index 3.
 */
using System.Windows;
using SelneFen.Stock;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using System;
using Carpa;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
	/// <summary>
	/// Report page over VirtualStockStausLineServiceProxy with paging, export and print from
	/// ReportBasePager.
	/// </summary>
	public class VirtualStockStausLineAction : ReportBasePager<VirtualStockStausLineForm, CarpaServer.Stock.Proxy.VirtualStockStausLineServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();

			Form.ktypeid.Value = PageParams["ktypeid"];
            Form.showptypeinfo.Value = PageParams["showptypeinfo"].ToString();
			
			// An empty ktypeid means no single warehouse was chosen, so the hint and both name
			// fields show the managed-warehouses text instead of ktypename.
			Form.strhint.Text = PageParams["ktypeid"].ToString() == "" ? "（查询仓库:所辖仓库）" : "（查询仓库:" + PageParams["ktypename"].ToString() + "）";
			
			Form.ktypename.Value = Form.ktypename1.Value = PageParams["ktypeid"].ToString() == "" ? "所辖仓库" : PageParams["ktypename"].ToString();
            Form.stypeid.Value = PageParams.GetValue<string>("stypeid");
			PageParams["ifdisplayunit"] = false;
			var title = "虚拟库存状况线性表";
            if (PageParams.GetValue<bool>("ifdisplayunit"))
            {
                title = "虚拟库存状况线性表-双单位格式";
            }
            Form.Title = title;
			Form.TitleLabel.Text = title;
			Form.ReportAction.ReportName = title;
			Form.BtnShowUnit.IsVisible = UserConfig.DoubleUnit;
			// Unit index 3 is the choice under which the double-unit toggle is unavailable;
			// doonchange applies the same rule when the selection changes.
			Form.BtnShowUnit.IsEnabled = Form.unit.SelectedIndex == 3?false:true;

			// ReplaceText is "" when the user holds the limit and "****" when not, so these
			// columns display masked text without the right.
			Form.grid.FindColumn("price").ReplaceText = ShowCostPrice();
			Form.grid.FindColumn("costtotal").ReplaceText = ShowCostPrice();
			Form.grid.FindColumn("recprice").ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";	//去掉进价
		}

        private string ShowCostPrice()
        {
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";	//去掉成本价		成本总金额
        }

		/// <summary>
		/// Export and print are allowed only by the virtual stock status limits.
		/// </summary>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_VIRTUALSTOCKSTATUS_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_VIRTUALSTOCKSTATUS_PRINT;
		}

		public void doSort(object sender, EventArgs e)
		{
			SortNormalTraveler sortTraveler = null;
			// The three SortNormalTraveler lists are paired by position (caption, field, index).
			// Products matching "V3,A8" get seven sort fields, the others get four.
			if (AppUtilsClient.ListContains("V3,A8", AppUtilsClient.produceName)) sortTraveler = new SortNormalTraveler("按商品账面库存数量,按商品实际库存数量,按商品借进数量,按商品借出数量,按商品已采购订货数量,按商品已销售订货数量,按商品可销售订货数量", "qty,factqty,borrowqty,lendqty,buyorderqty,saleorderqty,salecanqty", "0,1,2,3,4,5,6", "选中即按升序排列（缺省按降序排列）", "0");
			else sortTraveler = new SortNormalTraveler("按商品账面库存数量,按商品已采购订货数量,按商品已销售订货数量,按商品可销售订货数量", "qty,buyorderqty,saleorderqty,salecanqty", "0,1,2,3", "选中即按升序排列（缺省按降序排列）", "0");
			sortTraveler.Sort(Form.grid);
		}

		// 隐藏零库存
		public void doHiddenZeroQty(object sender, EventArgs e)
		{
			// Nothing happens while a page is still loading.
			if (Form.grid.Pager.IsLoading)
				return;
			// The clone keeps every current filter, and only showzeroqty changes.
			IHashObject obj = Form.grid.Pager.QueryParams.Clone();
			obj["showzeroqty"] = "0";
			// The buttons are swapped in the refresh callback, after the new data has arrived.
			Form.grid.Pager.Refresh(obj, new Action(() =>
			{
				Form.btnHiddenZero.IsVisible = false;
				Form.btnShowZero.IsVisible = true;
			}));
		}

		// 显示零库存
		public void doShowZeroQty(object sender, EventArgs e)
		{
			if (Form.grid.Pager.IsLoading)
				return;
			IHashObject obj = Form.grid.Pager.QueryParams.Clone();
			obj["showzeroqty"] = "1";
			Form.grid.Pager.Refresh(obj, new Action(() =>
			{
				Form.btnHiddenZero.IsVisible = true;
				Form.btnShowZero.IsVisible = false;
			}));
		}

		// 可销售库存分布
		public void doDistribute(object sender, EventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;
			if (null == row)
				return;

			// sonnum above zero marks a node product with child items.
			if (row.GetValue<int>("sonnum") > 0)
			{
				UIUtils.CheckError(true, "节点商品不允许查看库存分布！");
			}

			var action = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
			action.PageParams["typeid"] = row["typeid"].ToString();				//该商品
			action.PageParams["startdate"] = "";
			action.PageParams["flag"] = "3";
			action.PageParams["configid"] = ConfigId.VirtualStockStausLine;
			// If PageParams has no stypeid, MainAction.DefaultStypeId is used.
			action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
			action.PageParams["isshowstop"] = 0;
			action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
			action.PageParams["ptypecategoryid"] = PageParams.GetValue<string>("ptypecategoryid");
			action.ExecuteModal();
		}

		// 选择界面的仓库
		public void doSelectStock(object sender, EventArgs e)
		{
			var action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
			action.ExecuteModal();
			// Selecting a warehouse replaces ktypeid and ktypename in the current query. doDetail
			// and doonchange later read these back from QueryParams, so they follow this choice.
			action.Form.Ok += (sender2, e2) => {				//OK事件
			IHashObject result = action.Form.SaveData();
				IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
				queryParams["ktypeid"] = result["ktypeid"].ToString();
				queryParams["ktypename"] = result["ktypename"].ToString();
				Form.strhint.Text = "（查询仓库:" + result["ktypename"].ToString() + "）";
				Form.grid.Pager.Refresh(queryParams);
			};
		}

		public void doPtypeQuery(object sender, EventArgs e)
		{
			var action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
			action.ExecuteModal();
			action.Form.Ok += (sender2, e2) => {				//OK事件
			IHashObject result = action.Form.SaveData();

				// The filter fields are written into a clone of QueryParams, so the other current
				// query settings are kept and the whole clone is sent on refresh.
				IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
				queryParams["usercode"] = result.GetValue<string>("usercode", "");
				queryParams["fullname"] = result.GetValue<string>("fullname", "");
				queryParams["entrycode"] = result.GetValue<string>("entrycode", "");
				queryParams["standard"] = result.GetValue<string>("standard", "");
				queryParams["type"] = result.GetValue<string>("type", "");
				queryParams["area"] = result.GetValue<string>("area", "");
				Form.grid.Pager.Refresh(queryParams);
				};
		}
        /// <summary>
        /// When AllowXiWa is off, the typeid column lists the product fields explicitly, including
        /// unit1.
        /// </summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            if (!Form.grid.AllowXiWa)
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }
        public void DoSelect(object sender, EventArgs e)
        { 
            new LIMIT_VIRTUALSTOCKSTATUS() {_Form=Form }.ExecuteCreatPage();
        }

		public void doShowUnit(object sender, EventArgs e)
		{
			Form.unit.IsEnabled = true;
			Form.BtnShowUnit.IsEnabled = false;
			IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
			// The flag flips: a missing key reads as false, so the first click turns the
			// double-unit format on.
			queryParams["ifdisplayunit"] = !queryParams.GetValue<bool>("ifdisplayunit",false);
			// The button is re-enabled only when the refresh finishes, which blocks a second
			// toggle meanwhile. The title below is set at once, without waiting.
			Form.grid.Pager.Refresh(queryParams, new Action(() =>
			{
				Form.BtnShowUnit.IsEnabled = true;
			}));
			var title = "虚拟库存状况线性表";
			if (queryParams.GetValue<bool>("ifdisplayunit", false))
			{
				title = "虚拟库存状况线性表-双单位格式";
				// The unit selector stays disabled while the double-unit format is shown, and is
				// enabled again when the format is turned off.
				Form.unit.IsEnabled = false;
			}
			Form.Title = title;
			Form.TitleLabel.Text = title;
			Form.ReportAction.ReportName = title;
		}
		public void doShowDetail(object sender, EventArgs e)	// 显示明细账
		{
			doDetail(sender, e);
		}

		/// <summary>
		/// Without LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY the handler silently returns.
		/// </summary>
		public void doDetail(object sender, EventArgs e)
		{
			if (!Limit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY)
				return;
            IHashObject formData = Form.SaveData(false, true).Clone();		// 把表单里的所有数据取出来
            IHashObject qp = Form.grid.Pager.QueryParams.Clone();
            IHashObject selectRow = Form.grid.SelectedRowData;
            //点击“下一条”时,如果grid没有记录就不处理
            if (selectRow == null)
                return;
			// The detail page starts from all form data. The row's typeid fills both typeid and
			// ptypeid, and the warehouse comes from the live query rather than the form.
			PageAction detailAction = ObjectFactory.Create<PageAction>(typeof(StockDetailInputAction));
			detailAction.PageParams = formData;
            detailAction.PageParams["typeid"] = selectRow["typeid"];	//VirtualStockStausLine里的typeid
            detailAction.PageParams["ptypeid"] = selectRow["typeid"];	//VirtualStockStausLine里的typeid
            detailAction.PageParams["parid"] = selectRow["parid"];
            detailAction.PageParams["ktypeid"] = qp["ktypeid"];
			detailAction.PageParams["ktypename"] = qp["ktypename"];
            detailAction.PageParams["isshowstop"] = 0;
            detailAction.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            detailAction.PageParams["ptypecategoryid"] = PageParams.GetValue<string>("ptypecategoryid");
			detailAction.ExecuteModal();
		}

		public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipListTraveler().Set(sender, e);
		}

		// 刷新库存状况列表
		public void doonchange(object sender, EventArgs e)		//选择单位变化【Form.unit】
		{
			// This starts from the form data, not the query clone, so only ktypeid and ktypename
			// are taken from the current query. Filters set through doPtypeQuery or the zero-stock
			// buttons are not carried into this refresh.
			IHashObject obj = Form.SaveData();
			IHashObject qp = Form.grid.Pager.QueryParams.Clone();
			obj["ktypeid"] = qp["ktypeid"];
			obj["ktypename"] = qp["ktypename"];
			obj["unitconvert"] = Form.unit.Value.ToString();
			// Index 3 disables the double-unit toggle and resets ifdisplayunit and the title
			// through updateBaseInfo before the refresh.
			if (Form.unit.SelectedIndex == 3)
			{
				Form.BtnShowUnit.IsEnabled = false;
				updateBaseInfo(obj);
			}
			else
				Form.BtnShowUnit.IsEnabled = true;
			Form.grid.Pager.Refresh(obj);
		}
		/// <summary>
		/// Changes the passed object in place: it sets ifdisplayunit to false and restores the
		/// single-unit title on the form.
		/// </summary>
		public void updateBaseInfo(IHashObject obj)
		{
			obj["ifdisplayunit"] = false;
			var title = "虚拟库存状况线性表";
			Form.Title = title;
			Form.TitleLabel.Text = title;
			Form.ReportAction.ReportName = title;
		}
		// 可供销售详细
		internal void doDetailVirtualStock(object sender, EventArgs e)
		{
			IHashObject obj = Form.grid.SelectedRowData;
			// Returns when no row is selected or the row is empty.
			if (null == obj || obj.Count <= 0)
				return;
			var detailAction = ObjFty.New<DetailsVirtualStockLineAction>();
			// The details page gets a clone of the whole current query, with ptypeid set from the
			// row's typeid.
			detailAction.PageParams = Form.grid.Pager.QueryParams.Clone();
			detailAction.PageParams["ptypeid"] = obj["typeid"];
			detailAction.ExecuteMDI();
		}

		public VirtualStockStausLineAction(VirtualStockStausLineForm form)
			: base(form)
		{
		}
		public VirtualStockStausLineAction()
		{

		}
		/// <summary>
		/// The layout comes from the Stock/VirtualStockStausLine.gaml resource.
		/// </summary>
		protected override VirtualStockStausLineForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<VirtualStockStausLineForm>("Stock/VirtualStockStausLine.gaml");
		}

	}

}
