/*
 * Drives a paged stock-balance report. It fills the header hints and hidden fields from the page
 * parameters, toggles the zero-stock and stopped-product filters, and opens related pages for the
 * selected grid row. Most handlers read Form.grid.SelectedRowData and Form.grid.Pager.QueryParams,
 * usually clone the parameters, add keys taken from the row or from a dialog, and pass them to a
 * PageAction built by the object factory. That page is then shown modal or as an MDI page.
 * Form.strStockList holds the current warehouse id, which the warehouse selector writes and the
 * batch, distribution and cargo handlers read.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.CreateMenu;
using CarpaClient.Serial;
using CarpaServer.Stock.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Common;

namespace CarpaClient.Stock
{
	/// <summary>
	/// The generic arguments tie the pager base to this report's form type and to the service proxy
	/// that supplies its rows.
	/// </summary>
	public  class FactStocksListAction : ReportBasePager<FactStocksListForm, FactStocksListServiceProxy> 
	{
        /// <summary>
        /// Starts false and is written only by doshowstop, which recomputes it from the button
        /// caption on every click.
        /// </summary>
        static bool showStopped = false;

		public override void Initialize()
		{
			base.Initialize();
			// SetControlValueOrText reads Form and PageParams, so it runs only after the base
			// initialisation has finished.
			SetControlValueOrText();
		}

		/// <summary>
		/// Export is allowed or blocked by the storage-balance export permission flag; PrintLimit
		/// below does the same with the print flag.
		/// </summary>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_STORAGE_BALANCE_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_STORAGE_BALANCE_PRINT;
		}

        /// <summary>
        /// Fills the header from PageParams. Each key it reads (ktypeid, ktypename, showkcinfo,
        /// showptypeinfo, and stypeid/sfullname when branches are on) must be present, because
        /// ToString is called on the value.
        /// </summary>
        private void SetControlValueOrText()
        {
            // An empty ktypeid means no single warehouse was chosen, so the hint shows the
            // managed-warehouses wording. Otherwise it shows the warehouse name, for example
            // "（所查仓库:" + name + "（当前））".
            Form.strhint.Text = (PageParams["ktypeid"].ToString() == "") ? "（所查仓库:所辖仓库（当前））" : ("（所查仓库:" + PageParams["ktypename"].ToString() + "（当前））");
            // The branch hint and the branch select button (Selbtn, below) are used only when
            // SysData.IfSType is set.
            if (SysData.IfSType)
                Form.selectstype.Text = (PageParams["stypeid"].ToString() == "") ? "（所查分支机构:全部）" : ("（所查分支机构:" + PageParams["sfullname"].ToString() + "（当前））");
            Form.ktypename.Value = (PageParams["ktypeid"].ToString() == "") ? "所辖仓库" : PageParams["ktypename"].ToString();
            // Normalises the flag so that only "1" stays "1" and every other value, including "",
            // becomes "0".
            Form.showKcInfo.Value = (PageParams["showkcinfo"].ToString() == "1") ? "1" : "0";
            // The default date range runs from the first day of the current month to the current
            // system date.
            Form.serialdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            // strStockList starts as the page's warehouse id, which may be empty. doSelectStock
            // later overwrites it, and doPcMx, DoQuery and the cargo handlers read it.
            Form.strStockList.Value = PageParams["ktypeid"].ToString();
            Form.showPtypeInfo.Value = PageParams["showptypeinfo"].ToString();
            Form.Selbtn.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// True only when extra stock info is requested and no specific warehouse is set, i.e.
        /// showkcinfo is "1" and ktypeid is "".
        /// </summary>
        private bool ShowOther()
        {
            return PageParams["showkcinfo"].ToString() == "1" && PageParams["ktypeid"].ToString() == "";
        }

        /// <summary>
        /// Opens the branch/warehouse condition page. It is handed this Form so that it can work
        /// with this report's form.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            LIMIT_STORAGE_BALANCE obj = new LIMIT_STORAGE_BALANCE();
            obj._Form = Form;
            obj.ExecuteCreatPage();
        }


        /// <summary>
        /// Flips DisplayZero between 1 and 0 and sets the caption to the opposite action. For
        /// example, a value of 1 becomes 0 with the caption "显示库存为零". The grid is then refreshed
        /// with only the new DisplayZero value in a fresh parameter object.
        /// </summary>
        internal void btnZeroToggleClick(object sender, EventArgs e)
        {
            int DisplayZero = Convert.ToInt32(Form.DisplayZero.Value);
            if (DisplayZero == 1)
            {
                Form.DisplayZero.Value = 0;
                Form.btnZeroToggle.Text = "显示库存为零";
            }
            else
            {
                Form.DisplayZero.Value = 1;
                Form.btnZeroToggle.Text = "不显示库存为零";
            }
            IHashObject _queryparam = new HashObject();
            _queryparam["DisplayZero"] = Convert.ToInt32(Form.DisplayZero.Value);
            Form.grid.Pager.Refresh(_queryparam);
        }
		
		/// <summary>
		/// Opens a detail page for the selected row after the user picks a date range and employee
		/// in a modal condition dialog.
		/// </summary>
		internal void doShowDetail( object sender, EventArgs e )
		{
            // The whole action is gated by the storage-balance permission flag.
            if (!Limit.LIMIT_STORAGE_BALANCE) return;

            // configid is written into the pager's own QueryParams, not a copy, so it stays for
            // later queries. It becomes 1 when the row has children (sonnum > 0) and 0 when it has
            // none or no row is selected. It is set before the null check below.
            IHashObject temp = Form.grid.SelectedRowData;
            if (temp != null)
                Form.grid.Pager.QueryParams["configid"] = (temp.GetValue<int>("sonnum", 0) > 0) ? 1 : 0;
            else
                Form.grid.Pager.QueryParams["configid"] = 0;

            if (Form.grid.SelectedRowData == null) return;

            PageAction DetailAction = Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksDetailAction));
            StockStatusDetailConditionAction conditionSelectAction = Plug.ObjectFactory.Create<StockStatusDetailConditionAction>(typeof(StockStatusDetailConditionAction));

            // The Ok handler is attached before the dialog is shown. It rebuilds the parameters
            // from a clone of the grid query each time Ok fires, so the grid's own parameters are
            // not changed.
            conditionSelectAction.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
            {
                IHashObject rslt = conditionSelectAction.Form.SaveData();

                IHashObject param = Form.grid.Pager.QueryParams.Clone();
                param["typeid"] = Form.grid.SelectedRowData["typeid"];
                param["startdate"] = rslt["startdate"];
                param["enddate"] = rslt["enddate"];
                param["etypeid"] = rslt["etypeid"];
                param["isetyperightenable"] = rslt["isetyperightenable"];
                param["isshowstop"] = param["isshowstop"];
                // showstockstop defaults to 0 when the cloned query has no such key.
                param["showstockstop"] = param.GetValue<int>("showstockstop", 0);
                // ptypeid is cleared so that the detail page is keyed by typeid rather than by a
                // product id from the grid query.
                param["ptypeid"] = "";

                // Copies every key into the detail page's PageParams before ExecuteMDI, because
                // that page reads them when it opens.
                param.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();
            };

            conditionSelectAction.ExecuteModal();
		}
        //条形图
        internal void doShowLine(object sender, EventArgs e)
        {
            // The traveler is built for the "ptype" type keyed on the grid's "typeid" column and
            // draws the chart from the grid rows.
            LineTraveler lt = new LineTraveler("ptype", "typeid", "");
            lt.factStockShowLine(this.Form.grid);
        }

        /// <summary>
        /// For a row with children (sonnum &gt; 0) the user must confirm first, since a parent node
        /// may produce a large query. A leaf row goes straight to DoQuery.
        /// </summary>
        internal void doDistribute(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("sonnum") > 0)
                MessageBoxConfirm.ConfirmOk("选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！",delegate(){
                    DoQuery(sender, row);
                });
            else DoQuery(sender, row);
        }

        /// <summary>
        /// Opens the stock distribution page for a product. It works on a cloned query, so the
        /// grid's parameters are not changed.
        /// </summary>
        private void DoQuery(object sender, IHashObject row)
        {
            IHashObject queryParam = Form.grid.Pager.QueryParams.Clone();
            // The flag is "2" when the grid query already has a start date. When the start date is
            // empty the flag becomes "3" and the form's startdate is used instead. For example,
            // startdate "" with Form.startdate 2 gives flag "3" and startdate 2.
            string temp = "2";//传现存量Flag值
            if (queryParam.GetValue<string>("startdate") == "")
            {
                temp = "3";
                queryParam["startdate"] = Form.startdate.Value;
            }

            PageAction FormDistribution = Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksDistributeAction));
            // The menu item's Tag picks the warehouse. "1" passes the selected warehouse; any other
            // tag passes "00000". If the sender is not a MenuItem, the cast gives null and this
            // line throws.
            FormDistribution.PageParams["ktypeid"] = ((sender as MenuItem).Tag.ToString() == "1")?Form.strStockList.Value:"00000";
            FormDistribution.PageParams["typeid"] = ((row["typeid"]).ToString());
            FormDistribution.PageParams["startdate"] = queryParam["startdate"];
            FormDistribution.PageParams["flag"] = temp;
            FormDistribution.PageParams["configid"] = ConfigId.StockStatusList;
            FormDistribution.PageParams["isshowstop"] = Form.grid.Pager.QueryParams["isshowstop"];
            // stypeid falls back to MainAction.DefaultStypeId, and showstockstop to 0, when the
            // page was opened without them.
            FormDistribution.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
            FormDistribution.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            FormDistribution.PageParams["ptypecategoryid"] = queryParam.GetValue<string>("ptypecategoryid", "");
            FormDistribution.ExecuteModal();
        }

        //经营历程
        public void doQuery(object sender, EventArgs e)
        {
            // Hands the grid's selected product to FactStocksLineAction through the traveler, with
            // "00000" passed as the replacement code.
            FilterTravelerToAnother f = new FilterTravelerToAnother("ptype");
            f.PtypeReplaceNoEntryCodeFilter(Form.grid, "typeid", "00000", Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksLineAction)));
        }

        //进销存历史
        internal void doShowHistory(object sender, EventArgs e)
        {
            // The Ok handler is attached after ExecuteModal returns.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject data = action.Form.SaveData();

                // This clone is taken from the form's PageParams, not from the grid query. Only
                // the typeid, ktypeid, ktypename and isshowstop values are copied over from the
                // grid query.
                IHashObject param = Form.PageParams.Clone();

                Form.strhint.Text = "（所查仓库:" + Form.ktypename.Value + "（" + DateUtils.DateToStr(data["startdate"]) + "））";

                // The chosen date is written in three places: the page parameters, the form's
                // startdate field (read later by DoQuery and doSelectStock), and the refresh
                // parameters.
                PageParams["startdate"] = DateUtils.DateToStr(data["startdate"]);
                Form.startdate.Value = DateUtils.DateToStr(data["startdate"]);

                param["startdate"] = DateUtils.DateToStr(data["startdate"]);
                param["typeid"] = Form.grid.Pager.QueryParams["typeid"];
                param["ktypeid"] = Form.grid.Pager.QueryParams["ktypeid"];
                param["ktypename"] = Form.grid.Pager.QueryParams["ktypename"];
                param["isshowstop"] = Form.grid.Pager.QueryParams["isshowstop"];

                Form.grid.Pager.RefreshPage(param);
            };
        }

        //直接传序时簿
        internal void doQuerySerial(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

            IHashObject queryparam = Form.grid.Pager.QueryParams.Clone();
            queryparam["ptypeid"] = row["typeid"];
            queryparam["startdate"] = SysData.SysStartDate;
            queryparam["enddate"] = DateUtils.DateToStr(DateTime.Now.Date);
            queryparam["dealbtypeid"] = "";
            queryparam["ktypeid"] = queryparam["ktypeid"];
            queryparam["ntype"] = 0;
            queryparam["qc"] = 0;
            queryparam["searchmode"] = 0;
            queryparam["ismode"] = 0;
            queryparam["showalluser"] = 0;
            // Restricts the journal to records whose state is 1 or 7.
            queryparam["state"] = "1,7";
            queryparam["ptypeinfo"] = 0;
            // Keeps the grid's branch when the query has one, otherwise uses the user's own
            // branch.
            queryparam["stypeid"] = queryparam.ContainsKey("stypeid")?queryparam["stypeid"]:UserInfo.StypeID;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FactSerialDealAction));
            queryparam.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }


        internal void doshowstop(object sender, EventArgs e)
        {
            // The flag is read from the button caption, not from stored state. The caption
            // "不显示停用商品" turns it off, and any other caption turns it on. The caption then flips to
            // the other text, so the two captions must match exactly. The field is static, so
            // every instance of this report shares the last value.
            showStopped = ((Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("不显示停用商品")) ? 1 : 0) == 0;
            Form.GetControl<Button>("btnShowStopped").Text = (showStopped) ? "不显示停用商品" : "显示停用商品";
            IHashObject queryparams = new HashObject();
            queryparams["isshowstop"] = (showStopped) ? 1 : 0;
            Form.grid.Pager.Refresh(queryparams);
        }

        /// <summary>
        /// Each entry maps a set of product names to a formula hint. Only entries whose key array
        /// contains AppUtilsClient.produceName pass a true condition to UIUtils.CheckError, which
        /// raises the hint text in that case. The arrays are used only for iteration, never looked
        /// up as keys.
        /// </summary>
        internal void doShowHint(object sender, EventArgs e)
        {
            Dictionary<string[], string> dict = new Dictionary<string[], string>();
            dict.Add(new string[]{ "A8" , "V3" }, "1、实际存在库存 = 账面库存 + 借进 - 借出。\n\n 2、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。\n\n 3、实际拥有库存在具体的仓库条件下无效。");
            dict.Add(new string[] { "QP" }, "1、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。\n\n 2、实际拥有库存在具体的仓库条件下无效。");
            foreach (KeyValuePair<string[],string> kv in dict)
            {
                UIUtils.CheckError(Array.IndexOf(kv.Key, AppUtilsClient.produceName) >= 0, kv.Value);
            }
        }

        //批次明细
        internal void doPcMx(object sender, EventArgs e)
        {
            // Batch details need a leaf product. CheckError raises its message when sonnum is not
            // 0.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            UIUtils.CheckError(row.GetValue<int>("sonnum") != 0, "查看批次详情只能选择具体商品");
            
            object value = Form.strStockList.Value;
            // Rejects a warehouse list that holds several ids (a comma), is empty, or is "00000".
            // For example, "001,002" shows the single-warehouse message.
            if (value.ToString().IndexOf(",") != -1 || value.ToString() == "" || value.ToString() == "00000") {
                MessageBox.Show("只能选择某一个仓库查看批次详情！");
            }
            else {
                PageAction action = ObjectFactory.Create<PageAction>(typeof (MultiStockPcAction));

                IHashObject _pageparams = new HashObject();
                _pageparams["ptypeid"] = row["typeid"];
                _pageparams["ktypeid"] = Form.strStockList.Value;
                // The new object replaces the action's PageParams entirely, so configid and
                // stypeid must be added after this assignment.
                action.PageParams = _pageparams;
                action.PageParams["configid"] = ConfigId.StockStatusList;
                action.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
                action.ExecuteModal();
            }

        }
        
        /// <summary>
        /// Lets the user choose one warehouse, then updates the header, the hidden fields and the
        /// grid query to match it.
        /// </summary>
        internal void doSelectStock(object sender, EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2) {
                IHashObject data = action.Form.SaveData();
                IHashObject param = Form.grid.Pager.QueryParams.Clone();
                param["ktypeid"] = data["ktypeid"].ToString();
                param["ktypename"] = data["ktypename"].ToString();
                Form.strStockList.Value = data["ktypeid"];
                Form.ktypename.Value = data["ktypename"].ToString();
                // The hint shows "当前" when no start date was picked, otherwise the formatted start
                // date.
                if (AppUtils.ObjIsNullOrEmpty(Form.startdate.Value))
                    Form.strhint.Text = "（所查仓库:" + data["ktypename"].ToString()+ "（当前））";
                else
                    Form.strhint.Text = "（所查仓库:" + data["ktypename"].ToString()+ "（" + DateUtils.DateToStr(Form.startdate.Value) + "））";
                // The "00000" choice is sent to the query as an empty ktypeid, while strStockList
                // keeps "00000". That is why doPcMx rejects "00000".
                if (param.GetValue<string>("ktypeid") == "00000") {
                    param["ktypeid"] = "";
                }
                // Expression columns are recomputed in the refresh callback, after the new rows
                // are loaded.
                Form.grid.Pager.Refresh(param, () => { Form.grid.RefreshExpressionColumns(); });
            };
        }
        /// <summary>
        /// 存货分布
        /// </summary>
        internal void doSelectCargo(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // This is the pager's live QueryParams, not a clone. Filling an empty startdate here
            // changes the grid's own query for later refreshes.
            IHashObject queryParam = Form.grid.Pager.QueryParams;
            if (rowData == null) return;

            if (rowData.GetValue<int>("sonnum") == 0)
            {
                // Uses the same "2"/"3" rule as DoQuery and passes it as ntype. "3" means the
                // start date came from the form.
                string temp = "2";
                if (queryParam.GetValue<string>("startdate") == "")
                {
                    temp = "3";
                    queryParam["startdate"] = Form.startdate.Value;
                }
            



                PageAction cargoDistribution = Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksCargoDistributionAction));
                // Without branch mode the branch is sent as "00000". doSelectFreeItem and
                // doSelectGoodsNumber apply the same rule.
                cargoDistribution.PageParams["stypeid"] = (SysData.IfSType)?PageParams["stypeid"]:"00000";
                cargoDistribution.PageParams["ktypeid"] = Form.strStockList.Value;
                cargoDistribution.PageParams["ptypeid"] = rowData["typeid"];
                cargoDistribution.PageParams["endDataPoint"] = queryParam["startdate"];
                cargoDistribution.PageParams["ntype"] = temp;
                cargoDistribution.ExecuteModal();
            }
            else
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }

        }

        internal void doSelectFreeItem(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // Also the live query parameters. An empty startdate is filled from the form and
            // becomes the end date of the free-item page.
            IHashObject queryParam = Form.grid.Pager.QueryParams;
            if (rowData == null) return;

            if (rowData.GetValue<int>("sonnum") == 0)
            {
                PageAction cargoFreeItem = Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksListFreeItemAction));
                cargoFreeItem.PageParams["stypeid"] = (SysData.IfSType) ? PageParams["stypeid"] : "00000";
                cargoFreeItem.PageParams["ktypeid"] = Form.strStockList.Value;
                cargoFreeItem.PageParams["ptypeid"] = rowData["typeid"];
                if (queryParam.GetValue<string>("startdate") == "")
                {
                    queryParam["startdate"] = Form.startdate.Value;
                }
                cargoFreeItem.PageParams["enddate"] = queryParam["startdate"];
                cargoFreeItem.ExecuteModal();
            }
            else
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }

        }

        internal void doSelectGoodsNumber(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            if (rowData.GetValue<int>("sonnum") == 0)
            {
                PageAction GoodsNumberDistribution = Plug.ObjectFactory.Create<PageAction>(typeof(StockGoodsNumberAction));
                GoodsNumberDistribution.PageParams["stypeid"] = (SysData.IfSType) ? PageParams["stypeid"] : "00000";
                // Unlike the other cargo handlers, the warehouse comes from the page's original
                // ktypeid, not from strStockList. So a warehouse chosen later through
                // doSelectStock is not reflected here.
                GoodsNumberDistribution.PageParams["ktypeid"] = PageParams["ktypeid"];
                GoodsNumberDistribution.PageParams["ptypeid"] = rowData["typeid"];
                GoodsNumberDistribution.PageParams["cargoid"] = "";
                GoodsNumberDistribution.PageParams["goodsnumber"] = "";
                // An empty cargoid and goodsnumber with flag "GoodsNumber" open the page without a
                // preset cargo or number.
                GoodsNumberDistribution.PageParams["flag"] = "GoodsNumber";
                GoodsNumberDistribution.ExecuteModal();
            }
            else
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }
        }

        /// <summary>
        /// Collects attribute filters (entry code, standard, type, area) and opens the line page
        /// for them. typeid is cleared so that the filters are not narrowed to one product.
        /// </summary>
        internal void doPtypeQuery(object sender, EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2) {
                IHashObject data = action.Form.SaveData();
                IHashObject param = Form.grid.Pager.QueryParams.Clone();
                param["entrycode"] = data.GetValue<string>("entrycode", "");
                param["standard"] = data.GetValue<string>("standard", "");
                param["type"] = data.GetValue<string>("type", "");
                param["area"] = data.GetValue<string>("area", "");
                param["typeid"] = "";
                PageAction action1 = ObjectFactory.Create<PageAction>(typeof(FactStocksLineAction));
                param.CopyTo(action1.PageParams);
                action1.ExecuteMDI();
            };
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            new SetTipListTraveler().Set(sender, e);
        }

        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose deleted value is 1 are drawn in the shared stop colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = CarpaClient.Base.BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// Resets the price type to 0 and reloads. After the rows arrive, the expression columns
        /// are recomputed and the hidden pricetypeHd field is set back to 0 to match.
        /// </summary>
        internal void doAfterRest(object sender, EventArgs e) {
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["pricetype"] = 0;
            Form.grid.Pager.Refresh(param, delegate() {
                Form.grid.RefreshExpressionColumns();
                Form.pricetypeHd.Value = 0;
            });
        }

        public FactStocksListAction(FactStocksListForm form) : base(form) { }

        public FactStocksListAction() { }

        /// <summary>
        /// The form layout and its controls come from the Stock/FactStocksList.gaml file.
        /// </summary>
        protected override FactStocksListForm CreateForm() {
            return GamlReader.LoadForm<FactStocksListForm>("Stock/FactStocksList.gaml");
        }
	}
}
