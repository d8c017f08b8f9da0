/*
 * Runs a stock status report page. It loads the form layout, fills hidden fields and the hint
 * label from the page parameters, and sets the price and total column captions and masking by
 * price type and permission. Event handlers read the selected grid row and the pager's query
 * parameters, usually clone them, override a few keys, and then either refresh the grid or open a
 * follow-up page. The hidden fields strStockList, startdate and showzeroHd hold state that later
 * handlers read back, so Initialize must run first. Initialize, doShowNoZero and doShowZero keep
 * the two zero-stock buttons and showzeroHd in step.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaClient.Serial;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
namespace CarpaClient.Stock
{
	/// <summary>
	/// 新存货状态一览表的页面行为
	/// </summary>
	public class NewStockStatusLineAction : ReportBasePager<NewStockStatusLineForm, NewStockStatusLineServiceProxy>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			// The base setup runs before the hidden fields are filled. strStockList gets ktypeid,
			// startdate gets the query date, and serialdate gets the system start date. showzeroHd
			// is 0 when showzeroqty is "0" or missing, and 1 otherwise.
			base.Initialize();
			(FindCotrol<HiddenField>("strStockList") as EditControl).Value = PageParams.GetValue<string>("ktypeid");
			(FindCotrol<HiddenField>("startdate") as EditControl).Value = PageParams.GetValue<string>("startdate");
			(FindCotrol<HiddenField>("serialdate") as EditControl).Value = SysData.SysStartDate;//序列号启用日期
			
			(FindCotrol<HiddenField>("showzeroHd") as EditControl).Value = PageParams.GetValue<string>("showzeroqty", "0") == "0" ? 0 : 1;
			// aa is the current marker only when startdate is empty. An empty startdate gives a
			// hint ending in the current marker, and a date such as the fifth of a month gives
			// that date alone. An empty ktypeid shows the governed-stores wording, and any other
			// value shows ktypename.
			string aa = PageParams["startdate"].ToString() == "" ? "当前" : "";
			(FindCotrol<TextLabel>("strhint") as LabelBase).Text = PageParams["ktypeid"].ToString() == "" ? "（所查仓库:所辖仓库（" + PageParams["startdate"].ToString() + aa + "））" : "（所查仓库:" + PageParams["ktypename"].ToString() + "（" + PageParams["startdate"].ToString() + aa + "））";

			// The branch label is set only when SysData.IfSType is true. An empty stypeid reads as
			// all branches, and any other value shows sfullname.
			if (SysData.IfSType) (Form.selectstype as LabelBase).Text = PageParams["stypeid"].ToString() == "" ? "（所查分支机构:全部）" : "（所查分支机构:" + PageParams["sfullname"].ToString() + "（当前））";
			(FindCotrol<Button>("pcmxBtn") as Control).IsVisible = (SysData.Costing != 0);
			// Both captions depend on pricetype. ReplaceText is empty when the user holds the
			// permission for that price type, and "****" otherwise, for both the price and total
			// columns.
			GridFindCotrol("grid", "price").Caption = PriceCaption();
			GridFindCotrol("grid", "total").Caption = TotalCaption();
			GridFindCotrol("grid", "price").ReplaceText = ShowCostPrice();
			GridFindCotrol("grid", "total").ReplaceText = ShowCostPrice();

			//显示“显示净零库存”按钮 否则 显示“显示零库存”按钮
			int showzero = PageParams.GetValue<int>("DisplayZero");
			// This overrides the showzeroHd value set from showzeroqty above. DisplayZero 1 shows
			// the net-zero button and stores 0, and any other value shows the zero button and
			// stores 1.
			if (showzero == 1)
			{
				Form.shownozero.IsVisible = true;
				Form.showzero.IsVisible = false;
				(Form.showzeroHd as EditControl).Value = 0;
			}
			else
			{
				Form.shownozero.IsVisible = false;
				Form.showzero.IsVisible = true;
				(Form.showzeroHd as EditControl).Value = 1;
			}


		}

		/// <summary>
		/// Export is allowed only with the goods search export permission.
		/// </summary>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_GOODS_SEARCH_EXPORT;
		}
		
		/// <summary>
		/// The two unit-rate columns are shown only when multiple units are displayed.
		/// </summary>
		protected override void SetContrlVisbileBySystem()
		{
			SetVisible("UnitRate", isShowMulUnit);
			SetVisible("KunitRate", isShowMulUnit);
		}


		/// <summary>
		/// Printing is allowed only with the goods search print permission.
		/// </summary>
		public override bool PrintLimit()
		{
			return Limit.LIMIT_GOODS_SEARCH_PRINT;
		}
		/// <summary>
		/// pricetype "0" gives the cost average caption, and any other value uses pricename as
		/// given.
		/// </summary>
		private string PriceCaption()
		{
			if (PageParams["pricetype"].ToString() == "0")
				return "成本均价";

			return PageParams["pricename"].ToString();

		}
		/// <summary>
		/// For pricetype "0" this returns the cost amount caption. Otherwise it appends the amount
		/// suffix to pricename, so pricename "X" gives "X金额".
		/// </summary>
		private string TotalCaption()
		{
			if (PageParams["pricetype"].ToString() == "0")
				return "成本金额";

			return PageParams["pricename"].ToString() + "金额";

		}
		/// <summary>
		/// pricetype is used directly as an index into this 20-entry array. Index 0 is the cost
		/// price permission, 1 to 10 are sale prices 1 to 10, 11 to 15 are buy prices 1 to 5, 16 is
		/// retail, 17 is top sale, 18 is low sale and 19 is top buy. So pricetype 3 checks
		/// LIMIT_DEFAULT_SALEPRICE3.
		/// </summary>
		private string ShowCostPrice()
		{
			bool[] price_return = new bool[] { Limit.LIMIT_CHECKCOSTPRICE, 
				Limit.LIMIT_DEFAULT_SALEPRICE1,Limit.LIMIT_DEFAULT_SALEPRICE2,Limit.LIMIT_DEFAULT_SALEPRICE3,Limit.LIMIT_DEFAULT_SALEPRICE4,Limit.LIMIT_DEFAULT_SALEPRICE5,
				Limit.LIMIT_DEFAULT_SALEPRICE6,Limit.LIMIT_DEFAULT_SALEPRICE7,Limit.LIMIT_DEFAULT_SALEPRICE8,Limit.LIMIT_DEFAULT_SALEPRICE9,Limit.LIMIT_DEFAULT_SALEPRICE10,
				Limit.LIMIT_DEFAULT_BUYPRICE1,Limit.LIMIT_DEFAULT_BUYPRICE2,Limit.LIMIT_DEFAULT_BUYPRICE3,Limit.LIMIT_DEFAULT_BUYPRICE4,Limit.LIMIT_DEFAULT_BUYPRICE5,
				Limit.LIMIT_DEFAULT_RETAILPRICE,Limit.LIMIT_DEFAULT_TOPSALEPRICE,Limit.LIMIT_DEFAULT_LOWSALEPRICE,Limit.LIMIT_DEFAULT_TOPBUYPRICE
			};
			return
				price_return[PageParams.GetValue<int>("pricetype")]
				? ""
				: "****";

		}


		/// <summary>
		/// 查询分析列查找
		/// </summary>
		/// <param name="gridName"></param>
		/// <param name="nameOrDataField">列名或数据库字段名</param>
		/// <returns>传入的存在列则查询分析的列/否则返回零值</returns> 
		private Column GridFindCotrol(string gridName, string nameOrDataField)
		{
			// Finds the named XWGrid, treats it as a DataGrid, and looks up a column by either its
			// name or its data field.
			return ((DataGrid)FindCotrol<XWGrid>(gridName)).FindColumn(nameOrDataField);
		}

		/// <summary>
		/// 用名称查控件
		/// </summary>
		/// <param name="name">控件名</param>
		/// <returns>找到的控件</returns> 
		private T FindCotrol<T>(string name)
		{
			// Casting through object lets any T be requested. A non-null control of a different
			// type throws InvalidCastException.
			return (T)(object)Form.FindControl(name);
		}
		/// <summary>
		/// 查看明细账
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doShowDetail(object sender, EventArgs e)
		{
			// Without the detail query permission the handler does nothing.
			if (!Limit.LIMIT_GOODS_SEARCH_DETAIL_QUERY)
			{
				return;
			}
			// configid is written to the grid's own query parameters, not to a copy, so later
			// refreshes also see it. It is 1 when the selected row has sonnum above 0, and 0
			// otherwise or when no row is selected.
			IHashObject pitem = Form.grid.SelectedRowData;
			if (pitem != null)
				Form.grid.Pager.QueryParams["configid"] = pitem.GetValue<int>("sonnum", 0) > 0 ? 1 : 0;
			else
				Form.grid.Pager.QueryParams["configid"] = 0;
			if (null == Form.grid.SelectedRowData)
			{
				return;
			}
			// The detail page and the condition dialog are created up front. The Ok handler is
			// attached before the dialog opens modally.
			PageAction DetailAction = ObjectFactory.Create<PageAction>(typeof(StockStatusDetailAction));
			StockStatusDetailConditionAction conditionSelectAction = ObjectFactory.Create<StockStatusDetailConditionAction>(typeof(StockStatusDetailConditionAction));
			conditionSelectAction.Form.Ok += (isender, ie) =>
			{
				IHashObject hd = conditionSelectAction.Form.SaveData();
				// The pager parameters are cloned so the grid's own query stays unchanged. The
				// dialog supplies dates, etypeid and isetyperightenable, typeid comes from the
				// selected row, and ptypeid is cleared. The result is copied into the detail page,
				// which opens as an MDI child.
				IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
				queryParams["typeid"] = Form.grid.SelectedRowData["typeid"];
				queryParams["startdate"] = hd["startdate"];
				queryParams["enddate"] = hd["enddate"];
				queryParams["etypeid"] = hd["etypeid"];
				queryParams["isetyperightenable"] = hd["isetyperightenable"];
				queryParams["ptypeid"] = "";
				queryParams.CopyTo(DetailAction.PageParams);
				DetailAction.ExecuteMDI();
			};
			conditionSelectAction.ExecuteModal();
		}
		/// <summary>
		/// 选择库存
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doSelectStock(object sender, EventArgs e)
		{
			// Opens the single stock selector. Its Ok handler rebuilds the query for the chosen
			// stock.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
			action.ExecuteModal();
			action.Form.Ok += (sender2, e2) =>
			{
				// The chosen ktypeid is also stored in strStockList, which doPcMx and DoQuery read
				// later.
				IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
				IHashObject hd = action.Form.SaveData();
				queryParams["ktypeid"] = hd["ktypeid"].ToString();
				queryParams["ktypename"] = hd["ktypename"].ToString();
				Form.strStockList.Value = hd["ktypeid"];
				//当选择的日期为空的时候，那么就是当前时间。
				if (string.IsNullOrEmpty(Form.startdate.Value.ToString()))
				{
					// An empty start date shows the current marker. Any other value shows the date
					// formatted by DateUtils.DateToStr.
					Form.strhint.Text = "（所查仓库:" + hd["ktypename"] + "（当前））";
				}
				else
				{
					Form.strhint.Text = "（所查仓库:" + hd["ktypename"] + "（" + DateUtils.DateToStr(Form.startdate.Value) + "））";
				}
				// Refreshes with the cloned parameters. The callback then adjusts the columns that
				// depend on the stock choice.
				Form.grid.Pager.Refresh(queryParams,
					() =>
					{
						// "00000" is treated as no specific stock and cleared to empty. It is the
						// same value DoQuery sends and doPcMx rejects.
						if (queryParams.GetValue<string>("ktypeid") == "00000")
						{
							queryParams["ktypeid"] = "";
						}
						// flag_serial ends up true only when ktypeid is empty and showkcinfo is
						// "1".
						bool flag_serial = true;
						if (queryParams.GetValue<string>("ktypeid") == "" && queryParams.GetValue<string>("showkcinfo") == "1")
						{
							flag_serial = true;
						}
						else
						{
							flag_serial = false;
						}

						// Each of the three columns is visible only if its ConfigVisible is true
						// and flag_serial holds. DesignVisible follows flag_serial alone.
						Form.grid.FindColumn("sjyykc").IsVisible = Form.grid.FindColumn("sjyykc").ConfigVisible == false ? false : flag_serial;
						Form.grid.FindColumn("stwjs").IsVisible = Form.grid.FindColumn("stwjs").ConfigVisible == false ? false : flag_serial;
						Form.grid.FindColumn("wtwjs").IsVisible = Form.grid.FindColumn("wtwjs").ConfigVisible == false ? false : flag_serial;
						Form.grid.FindColumn("sjyykc").DesignVisible = flag_serial;
						Form.grid.FindColumn("stwjs").DesignVisible = flag_serial;
						Form.grid.FindColumn("wtwjs").DesignVisible = flag_serial;
						// Expression columns are recalculated after the visibility changes.
						Form.grid.RefreshExpressionColumns();
					});
			};


		}
		/// <summary>
		/// 分布查询
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doDistribute(object sender, EventArgs e)
		{
			// Needs a selected row, and does nothing without one.
			IHashObject row = Form.grid.SelectedRowData;
			if (null == row)
			{
				return;
			}
			// A row with sonnum above 0 asks for confirmation, warning of a large query, before
			// DoQuery runs. Other rows query at once.
			if (row.GetValue<int>("sonnum") > 0)
			{
				Galbenia.Windows.Controls.MessageBoxConfirm.ConfirmOk("选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！",
				() =>
				{
					DoQuery(sender, row);
				});
			}
			else
			{
				DoQuery(sender, row);
			}
		}
		/// <summary>
		/// 分布查询
		/// </summary>
		/// <param name="sender">发送者</param>
		/// <param name="row">行对象</param>
		private void DoQuery(object sender, IHashObject row)
		{
			// flag is "2" when the query has a start date. When startdate is empty, flag becomes
			// "3" and the form's startdate field supplies the date.
			IHashObject patam = Form.grid.Pager.QueryParams.Clone();
			string flag = "2";
			if (patam.GetValue<string>("startdate") == "")
			{
				flag = "3";
				patam["startdate"] = Form.startdate.Value;
			}
			PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
			// sender must be a MenuItem, or the Tag access throws. Tag "1" queries the current
			// strStockList, and any other tag sends "00000".
			action.PageParams["ktypeid"] = (sender as MenuItem).Tag.ToString() == "1" ? Form.strStockList.Value : "00000";
			action.PageParams["typeid"] = row["typeid"].ToString();
			action.PageParams["startdate"] = patam["startdate"];
			action.PageParams["flag"] = flag;
			action.PageParams["configid"] = ConfigId.StockStatusList;
			// stypeid falls back to MainAction.DefaultStypeId when the page has none.
			action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
			action.PageParams["isshowstop"] = 0;//停用商品是否加入条件参数
			action.ExecuteModal();
		}

		/// <summary>
		/// 查看批次详情
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doPcMx(object sender, EventArgs e)
		{
			// Needs a selected row.
			IHashObject row = Form.grid.SelectedRowData;
			if (row == null) return;
			object query_ktypeid = Form.strStockList.Value;
			// Exactly one stock must be chosen. A list such as "01,02", an empty value or "00000"
			// shows a message and stops.
			if (query_ktypeid.ToString().IndexOf(",") != -1 || query_ktypeid.ToString() == "" || query_ktypeid.ToString() == "00000")
			{
				Galbenia.Windows.Common.MessageBox.Show("只能选择某一个仓库查看批次详情！");
				return;
			}
			PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiStockPcAction));
			IHashObject iHPageParams = new HashObject();
			iHPageParams["ptypeid"] = row["typeid"];
			iHPageParams["ktypeid"] = Form.strStockList.Value;
            // PageParams is replaced by a new object, so the batch page receives only ptypeid,
            // ktypeid, configid and stypeid. stypeid comes from this page if present, otherwise
            // from UserInfo.StypeID.
            action.PageParams = iHPageParams;
            action.PageParams["configid"] = ConfigId.StockStatusLine;
			//默认传入的是本机构权限
			action.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID; 
			action.ExecuteModal();

		}
		/// <summary>
		/// 双击查看流水账
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doQuerySerial(object sender, EventArgs e)
		{
			// Needs a selected row.
			IHashObject row = Form.grid.SelectedRowData;
			if (row == null) return;
			// Starts from a clone of the grid query. It sets the product, a range from the system
			// start date to today, zeroed mode flags and state "1,7", then opens the serial ledger
			// as an MDI child.
			IHashObject querySerialParams = Form.grid.Pager.QueryParams.Clone();
			querySerialParams["ptypeid"] = row["typeid"];
			querySerialParams["startdate"] = SysData.SysStartDate;
			querySerialParams["enddate"] = DateUtils.DateToStr(DateTime.Now.Date);
			querySerialParams["dealbtypeid"] = "";
			querySerialParams["ktypeid"] = querySerialParams["ktypeid"];
			querySerialParams["ntype"] = 0;
			querySerialParams["qc"] = 0;
			querySerialParams["searchmode"] = 0;
			querySerialParams["ismode"] = 0;
			querySerialParams["showalluser"] = 0;
			querySerialParams["state"] = "1,7";
			querySerialParams["ptypeinfo"] = 0;
			// Keeps the query's stypeid if present, otherwise uses the user's own.
			querySerialParams["stypeid"] = querySerialParams.ContainsKey("stypeid") ? querySerialParams["stypeid"] : UserInfo.StypeID;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialDealAction));
			querySerialParams.CopyTo(action.PageParams);
			action.ExecuteMDI();

		}
		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doSort(object sender, EventArgs e)
		{
			// Option labels, sort fields and their indices line up by position. For example, index
			// 2 sorts on qty.
			SortNormalTraveler sort = new SortNormalTraveler("按商品名称,按商品编号,按商品账面库存数量,按商品成本均价", "fullname,usercode,qty,price", "0,1,2,3"
				, "选中即按升序排列（缺省按降序排列）", "0");
			// For A8 or V3 the list gains borrowed and lent quantities, which shifts price to
			// index 5.
			if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
			{
				sort = new SortNormalTraveler("按商品名称,按商品编号,按商品账面库存数量,按商品借进数量,按商品借出数量,按商品成本均价", "fullname,usercode,qty,borrowqty,lendqty,price", "0,1,2,3,4,5"
					, "选中即按升序排列（缺省按降序排列）", "0");
			}
			sort.Sort(Form.grid);
		}
		/// <summary>
		/// 方案过滤
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doFilter(object sender, EventArgs e)
		{
			// Under QP a filter dialog opens. Its saved scheme values are copied over a clone of
			// the query, so the scheme wins on shared keys, and the grid refreshes.
			if (AppUtilsClient.produceName == "QP")
			{
				PageAction action = ObjectFactory.Create<PageAction>(typeof(StockStatusPTypeFilterAction));
				action.ExecuteModal();
				action.Form.Ok += (sender1, e1) =>
				{
					IHashObject schemeParams = action.Form.SaveData();
					IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
					schemeParams.CopyTo(queryParams);
					Form.grid.Pager.Refresh(queryParams);
				};
			}
			else
			{
				//清空数据
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["entrycode"] = "";
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["standard"] = "";
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["area"] = "";
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["type"] = "";
				// Otherwise entrycode, standard, area and type are cleared on the live query
				// parameters before the product filter runs.
				FilterTraveler filter = new FilterTraveler("ptype");
				filter.PtypeNoEntryCodeFilter(Form.grid);
			}
		}
		/// <summary>
		/// 显示提示
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doShowHint(object sender, EventArgs e)
		{
			// Each entry maps a set of product names to a hint text: A8 and V3 get three points,
			// and QP gets two.
			Dictionary<string[], string> showHintList = new Dictionary<string[], string>();
			showHintList.Add(new string[] { "A8", "V3" }, "1、实际存在库存 = 账面库存 + 借进 - 借出。" +
									   "\n" +
									   "\n 2、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。" +
									   "\n" +
									   "\n 3、实际拥有库存在具体的仓库条件下无效。");
			showHintList.Add(new string[] { "QP" }, "1、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。" +
								  "\n" +
								  "\n 2、实际拥有库存在具体的仓库条件下无效。");
			foreach (KeyValuePair<string[], string> x in showHintList)
			{
				// Every entry is passed to UIUtils.CheckError together with whether the current
				// product name appears in its key array.
				UIUtils.CheckError(Array.IndexOf<string>(x.Key, AppUtilsClient.produceName) >= 0, x.Value);
			}
			   
		}
		/// <summary>
		/// 显示全部库存
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doShowNoZero(object sender, EventArgs e)
		{
			// Swaps the buttons and stores 0 in showzeroHd. The refresh receives a new object
			// holding only showzeroqty "0".
			Form.shownozero.IsVisible = false;
			Form.showzero.IsVisible = true;
			IHashObject queryParams = new HashObject();
			queryParams["showzeroqty"] = "0";
			(Form.showzeroHd as EditControl).Value = 0;
			Form.grid.Pager.Refresh(queryParams);
		}

		/// <summary>
		/// 隐藏零库存
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doShowZero(object sender, EventArgs e)
		{
			// The mirror of doShowNoZero: it swaps the buttons back, stores 1 and refreshes with
			// showzeroqty "1".
			Form.shownozero.IsVisible = true;
			Form.showzero.IsVisible = false;
			IHashObject queryParams = new HashObject();
			queryParams["showzeroqty"] = "1";
			(Form.showzeroHd as EditControl).Value = 1;
			Form.grid.Pager.Refresh(queryParams);
		}

		#region 行位置事件
		/// <summary>
		/// 行位置事件
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			// Tip line handling is delegated to SetTipLineTraveler for the row under the mouse.
			SetTipLineTraveler set_tipline = new SetTipLineTraveler();
			set_tipline.Set(sender, e);
		}

		/// <summary>
		/// 大类筛选载入的时候填充数据
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void doPtypeQuery(object sender, EventArgs e)
		{
			// After Ok, usercode, fullname and entrycode are cleared on the live query parameters.
			// The grid then refreshes with the dialog's saved data.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
			action.ExecuteModal();
			action.Form.Ok += (sender2, e2) =>
			{
				IHashObject queryParams = action.Form.SaveData();
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["usercode"] = "";
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["fullname"] = "";
				((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["entrycode"] = "";
				Form.grid.Pager.Refresh(queryParams);
			};
		}

		#endregion

		/// <summary>
		/// 供悟空程序载入时读取页面自定义变量设置
		/// </summary>
		/// <param name="sender">触发事件的控件</param>
		/// <param name="e">事件参数</param>
		public void DoFormLoading(object sender, EventArgs e)
		{
			// When AllowXiWa is false, the typeid column is told which product fields to display.
			if (!Form.grid.AllowXiWa)
				((XWBaseInfoColumn)(object)(Form.grid.Columns["typeid"])).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";

			// ConfigID is 1 only when showkcinfo is "1". A missing value reads as empty and gives
			// 0.
			Form.grid.ConfigID = PageParams.GetValue<string>("showkcinfo", string.Empty) == "1" ? 1 : 0;
		}
		/// <summary>
		/// Sets up unit conversion for the grid: the unit selector is UnitsName, the default is the
		/// sale unit rate, and typeid is the product key. price is in one column list and the
		/// quantity columns are in the other.
		/// </summary>
		public override void setUnitsProperty()
		{
			DropDownEditName = "UnitsName";
			defaultUnits = UnitsType.saleunitrate;
			xwGridName = "grid";
			StrChengColumsNames = "price";
			StrChuColumsNames = "fzsl1,fzsl2,jj,jc,sjczkc,wtwjs,stwjs,sjyykc,";
			StrTypeName = "typeid";
		}

		/// <summary>
		/// 停用的商品颜色变化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRending(object sender, DataGridRowRenderingEventArgs e)
		{
			// Rows whose deleted value is 1 are drawn in the stop color.
			if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
			{
				e.TextColor = BaseUtilsClient.stopColor();
			}
		}

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// <param name="form">窗体</param>
		/// </summary>
		public NewStockStatusLineAction(NewStockStatusLineForm form): base(form)
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public NewStockStatusLineAction()
		{
		}
		/// <summary>
		/// 创建窗体
		/// </summary>
		/// <returns>创建出来窗体</returns>
		protected override NewStockStatusLineForm CreateForm()
		{
			// The form layout is loaded from the Stock/NewStockStatusLine.gaml file.
			return GamlReader.LoadForm<NewStockStatusLineForm>("Stock/NewStockStatusLine.gaml");

		}
		#endregion

	}
}
