/*
 * Drives the stock-status report screen: it loads the StockStatusList.gaml form, fills its hint
 * texts and hidden fields from the page parameters, and answers the grid's menu and button events.
 * Most handlers read the selected grid row and a clone of the pager's current query parameters,
 * override a few keys, and then either open another page (modal or MDI) or refresh this grid with
 * the new parameters. Hidden form values such as strStockList, startdate and sCostPrice carry
 * state from one handler to the next, so a warehouse or date picked in one dialog shapes later
 * queries. Price and amount columns are masked with "****" according to the user's permissions and
 * the chosen price type, which ShowCostPrice reads from PageParams.
 */
using System;
using SelneFen.Stock;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Common;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaClient.CreateMenu;
using CarpaClient.Base;
using CarpaClient.Serial;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Stock
{
    public class StockStatusListAction : ReportBasePager<StockStatusListForm, StockStatusListServiceProxy>
    {
        /// <summary>
        /// Starts as false and is written only by doshowstop, which derives it from the button
        /// caption rather than from its previous value.
        /// </summary>
        private static bool showStopped = false;

        /// <summary>
        /// Runs the base setup first so the form and PageParams exist, then fills the controls from
        /// the page parameters, and finally hides the lock-quantity column for the V1 product.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            SetControlValueOrText();

            if (AppUtilsClient.produceName == "V1")
            {
                Form.grid.Columns["lockqty"].IsVisible = false;
            }
        }

        /// <summary>
        /// Reports whether the current user holds the goods-search export permission.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_EXPORT;
        }

        /// <summary>
        /// Reports whether the current user holds the goods-search print permission.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_PRINT;
        }

        #region "内部函数"

        /// <summary>
        /// 设置控件初始化值
        /// </summary>
        private void SetControlValueOrText()
        {
            // An empty ktypeid means no single warehouse was chosen, so the hint shows the
            // managed-warehouses wording; otherwise it names ktypename and marks the figures as
            // current.
            Form.strhint.Text = PageParams["ktypeid"].ToString() == "" ? "（所查仓库:所辖仓库（当前））" : "（所查仓库:" + PageParams["ktypename"].ToString() + "（当前））";
            // The branch hint is only set when branches are enabled; an empty stypeid reads as all
            // branches.
            if (SysData.IfSType) Form.selectstype.Text = PageParams["stypeid"].ToString() == "" ? "（所查分支机构:全部）" : "（所查分支机构:" + PageParams["sfullname"].ToString() + "（当前））";

            Form.ktypename.Value = PageParams["ktypeid"].ToString() == "" ? "所辖仓库" : PageParams["ktypename"].ToString();
            Form.showKcInfo.Value = (PageParams["showkcinfo"].ToString() == "1" ? "1" : "0");
            // ReplaceText masks the column: an empty string shows the real values, and "****"
            // replaces every cell when the price type is not permitted.
            Form.grid.FindColumn("price").ReplaceText = ShowCostPrice();
            Form.grid.FindColumn("total").ReplaceText = ShowCostPrice();
            // The reference-price column follows its own permission, independent of the selected
            // price type.
            Form.grid.FindColumn("recprice").ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";

            // The detail range defaults to the first day of the current month up to the current
            // system date.
            Form.serialdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;

            // Stored as "1"/"0" so that doAfterRest can mask the cost columns again without
            // rereading the permission.
            Form.sCostPrice.Value = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
            // strStockList holds the currently selected warehouse id; doPcMx, DoQuery and
            // doSelectCargo read it, and doSelectStock overwrites it.
            Form.strStockList.Value = (PageParams["ktypeid"]).ToString();
            Form.showPtypeInfo.Value = PageParams["showptypeinfo"].ToString();
        }

        /// <summary>
        /// 显示商品属性信息，期初,本期入库,本期出库
        /// </summary>
        private bool ShowOther()
        {
            // True only when stock info is requested ("1") and no single warehouse is selected
            // (empty ktypeid); a chosen warehouse always yields false.
            return (PageParams["showkcinfo"].ToString() == "1") && (PageParams["ktypeid"].ToString() == "");
        }

        /// <summary>
        /// 成本是否授权
        /// </summary>
        private string ShowCostPrice()
        {
            // The array position matches the pricetype code: 0 is cost, 1–10 are the sale prices,
            // 11–15 the buy prices, 16 retail, 17 top sale, 18 lowest sale and 19 top buy, giving
            // 20 entries in all.
            bool[] costPrice_ShowPrices = new bool[]{
                Limit.LIMIT_CHECKCOSTPRICE ,
                Limit.LIMIT_DEFAULT_SALEPRICE1,
                Limit.LIMIT_DEFAULT_SALEPRICE2,
                Limit.LIMIT_DEFAULT_SALEPRICE3,
                Limit.LIMIT_DEFAULT_SALEPRICE4,
                Limit.LIMIT_DEFAULT_SALEPRICE5,
                Limit.LIMIT_DEFAULT_SALEPRICE6,
                Limit.LIMIT_DEFAULT_SALEPRICE7,
                Limit.LIMIT_DEFAULT_SALEPRICE8,
                Limit.LIMIT_DEFAULT_SALEPRICE9,
                Limit.LIMIT_DEFAULT_SALEPRICE10,
                Limit.LIMIT_DEFAULT_BUYPRICE1,
                Limit.LIMIT_DEFAULT_BUYPRICE2,
                Limit.LIMIT_DEFAULT_BUYPRICE3,
                Limit.LIMIT_DEFAULT_BUYPRICE4,
                Limit.LIMIT_DEFAULT_BUYPRICE5,
                Limit.LIMIT_DEFAULT_RETAILPRICE,
                Limit.LIMIT_DEFAULT_TOPSALEPRICE,
                Limit.LIMIT_DEFAULT_LOWSALEPRICE,
                Limit.LIMIT_DEFAULT_TOPBUYPRICE
            };

            // Example: pricetype 3 reads LIMIT_DEFAULT_SALEPRICE3, and if that is false the column
            // shows "****". A pricetype outside 0–19 makes the array index throw.
            return costPrice_ShowPrices[PageParams.GetValue<int>("pricetype")] ? "" : "****";
        }

        /// <summary>
        /// 显示商品详情
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            // Without the detail-query permission the handler returns silently, without a message.
            if (!Limit.LIMIT_GOODS_SEARCH_DETAIL_QUERY) return;//没权限跳出
            IHashObject seletRow = Form.grid.SelectedRowData;
            // configid is written into the live pager parameters, not a clone, so it stays set for
            // later queries: 1 when the selected row is a node with child products (sonnum > 0),
            // otherwise 0.
            if (seletRow != null) Form.grid.Pager.QueryParams["configid"] = seletRow.GetValue<int>("sonnum", 0) > 0 ?
                                                                              1 : 0;
            else Form.grid.Pager.QueryParams["configid"] = 0;
            // Nothing opens without a selected row, but configid has already been reset to 0 by
            // that point.
            if (null == Form.grid.SelectedRowData) return;
            // The detail page is created up front and filled only when the condition dialog
            // confirms, so cancelling the dialog leaves it unopened.
            PageAction DetailAction = ObjectFactory.Create<PageAction>(typeof(StockStatusDetailAction));

            var conditionSelectAction = ObjectFactory.Create<StockStatusDetailConditionAction>(typeof(StockStatusDetailConditionAction));//条件选择条件选择小窗体

            // The handler is attached before ExecuteModal, so it is in place when the user
            // confirms the date and employee range.
            conditionSelectAction.Form.Ok += (isender, ie) =>
            {
                IHashObject popData = conditionSelectAction.Form.SaveData();
                // The clone keeps the report's own filters and overlays the row's product id and
                // the dialog's dates and employee filter on top.
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["typeid"] = Form.grid.SelectedRowData["typeid"];
                queryParams["startdate"] = popData["startdate"];
                queryParams["enddate"] = popData["enddate"];
                queryParams["etypeid"] = popData["etypeid"];
                queryParams["isetyperightenable"] = popData["isetyperightenable"];
                queryParams["isshowstop"] = queryParams["isshowstop"];
                queryParams["showstockstop"] = queryParams.GetValue<int>("showstockstop", 0);
                // ptypeid is cleared so the detail page filters by typeid alone.
                queryParams["ptypeid"] = "";
                queryParams.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();
            };
            conditionSelectAction.ExecuteModal();
        }

        /// <summary>
        /// 显示线路
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            // Passes the grid to the line traveler keyed on the ptype table and typeid column.
            new LineTraveler("ptype", "typeid", "00000").stockShowLine(Form.grid);
        }

        /// <summary>
        /// Selecting a node product (sonnum &gt; 0) can cover many products, so the user must
        /// confirm before the distribution query runs; a leaf product runs it straight away.
        /// </summary>
        public void doDistribute(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            if (row.GetValue<int>("sonnum") > 0)
                MessageBoxConfirm.ConfirmOk("选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！",
                                             delegate { DoQuery(sender, row); });
            else DoQuery(sender, row);
        }

        /// <summary>
        /// 分布查询
        /// </summary>
        /// <param name="sender">触发菜单</param>
        /// <param name="row">商品信息</param>
        private void DoQuery(object sender, IHashObject row)
        {
            // Works on a clone so that filling in a default start date here does not change the
            // report's own query parameters.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            // flag "2" means the user gave a start date; "3" marks that the form's startdate was
            // used instead. Example: an empty startdate with Form.startdate "2024-01-31" sends
            // startdate "2024-01-31" and flag "3".
            string ntype = "2";
            //自定义起始时间为空时，选择默认时间
            if (queryParams.GetValue<string>("startdate") == "")
            {
                ntype = "3";
                queryParams["startdate"] = Form.startdate.Value;
            }

            //创建商品分布页面
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
            // The menu item's Tag chooses the scope. "1" keeps the selected warehouse, any other
            // value sends "00000". If the sender is not a MenuItem, the cast yields null and this
            // line throws.
            action.PageParams["ktypeid"] = ((sender as MenuItem).Tag).ToString() == "1" ? Form.strStockList.Value : "00000";
            action.PageParams["typeid"] = row["typeid"].ToString();
            action.PageParams["startdate"] = queryParams["startdate"];
            action.PageParams["flag"] = ntype;
            action.PageParams["configid"] = ConfigId.StockStatusList;
            action.PageParams["isshowstop"] = Form.grid.Pager.QueryParams["isshowstop"];
            // Falls back to MainAction.DefaultStypeId when the page was opened without a branch
            // id.
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
            action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            action.PageParams["ptypecategoryid"] = queryParams["ptypecategoryid"];
            action.ExecuteModal();
        }
        /// <summary>
        /// 查看批次详情
        /// </summary>
        public void doPcMx(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            // Batch details only make sense for one concrete product, so a node row (sonnum not 0)
            // is rejected with this message.
            UIUtils.CheckError(row.GetValue<int>("sonnum") != 0, "查看批次详情只能选择具体商品");
            object Its = Form.strStockList.Value;
            // Only a single warehouse id passes: a comma-separated list, an empty value or "00000"
            // all mean more than one warehouse and are refused.
            if (Its.ToString().IndexOf(",") != -1 || Its.ToString() == "" || Its.ToString() == "00000")
            {
                MessageBox.Show("只能选择某一个仓库查看批次详情！");

            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof (MultiStockPcAction));
                // Unlike the other handlers, this one builds a fresh parameter set, so none of the
                // report's filters are passed on; only product, warehouse, config and branch are.
                IHashObject pama = new HashObject();
                pama["ptypeid"] = row["typeid"];
                pama["ktypeid"] = Form.strStockList.Value;
                action.PageParams = pama;
                action.PageParams["configid"] = ConfigId.StockStatusList;
                // Uses the page's branch id when it has one, otherwise the logged-in user's
                // branch.
                action.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 查看历史结存
        /// </summary>
        public void doShowHistory(object sender, EventArgs e)
        {
            // Asks for a single historical date and then re-queries the same grid as of that date.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject popdata = action.Form.SaveData();

                // Starts from the form's original page parameters rather than the pager's current
                // ones, then copies back the product, warehouse and stopped-product filters that
                // are active now.
                IHashObject tempparam = this.Form.PageParams.Clone();
                Form.strhint.Text =
                    "（所查仓库:" + Form.ktypename.Value + "（" + DateUtils.DateToStr(popdata["startdate"]) + "））";
                // Storing the date in Form.startdate lets DoQuery, doSelectCargo and
                // doSelectFreeItem pick it up as their default start date.
                Form.startdate.Value = DateUtils.DateToStr(popdata["startdate"]);
                tempparam["startdate"] = DateUtils.DateToStr(popdata["startdate"]);
                tempparam["typeid"] = Form.grid.Pager.QueryParams["typeid"];
                tempparam["ktypeid"] = Form.grid.Pager.QueryParams["ktypeid"];
                tempparam["ktypename"] = Form.grid.Pager.QueryParams["ktypename"];
                tempparam["isshowstop"] = Form.grid.Pager.QueryParams["isshowstop"];
                Form.grid.Pager.RefreshPage(tempparam);
            };
        }

        /// <summary>
        /// 仓库选择
        /// </summary>
        public void doSelectStock(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            // Passes the stopped-warehouse flag on, so the selector lists stopped warehouses only
            // when this page was opened with them.
            action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject popdata = action.Form.SaveData();

                //仓库过滤条件
                IHashObject temp = Form.grid.Pager.QueryParams.Clone();
                temp["ktypeid"] = (popdata["ktypeid"]).ToString();
                temp["ktypename"] = (popdata["ktypename"]).ToString();
                // Keeping the selection in strStockList and ktypename lets the later history and
                // batch handlers see the warehouse chosen here.
                Form.strStockList.Value = popdata["ktypeid"];
                Form.ktypename.Value = popdata["ktypename"].ToString();
                // With no historical date set, the hint says current; otherwise it shows the date
                // last chosen in doShowHistory.
                if (AppUtils.ObjIsNullOrEmpty(Form.startdate.Value))
                    Form.strhint.Text = "（所查仓库:" + popdata["ktypename"].ToString() + "（当前））";
                else
                    Form.strhint.Text = "（所查仓库:" + popdata["ktypename"].ToString() + "（" +
                                        DateUtils.DateToStr(Form.startdate.Value) + "））";
                // "00000" is sent to the server as an empty ktypeid, the same value the page uses
                // when no single warehouse is chosen.
                if (temp.GetValue<string>("ktypeid") == "00000") { temp["ktypeid"] = ""; }

                //收发存调城需要隐藏或显示商品库存信息(商用版的产品需要超级管理员可以查询收发存确查看不到库存情况；所以需要以下修改)
                Form.grid.Pager.Refresh(temp, delegate
                {
                    bool flag = true;

                    // The three ownership columns are shown only for the all-warehouses query
                    // (empty ktypeid) with stock info on ("1"); any specific warehouse hides them.
                    if (temp.GetValue<string>("ktypeid") == "" && temp.GetValue<string>("showkcinfo") == "1")
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                    // A column the user has hidden in the grid configuration (ConfigVisible false)
                    // stays hidden even when flag is true.
                    Form.grid.FindColumn("sjyykc").IsVisible = Form.grid.FindColumn("sjyykc").ConfigVisible == false ? false : flag;
                    Form.grid.FindColumn("stwjs").IsVisible = Form.grid.FindColumn("stwjs").ConfigVisible == false ? false : flag;
                    Form.grid.FindColumn("wtwjs").IsVisible = Form.grid.FindColumn("wtwjs").ConfigVisible == false ? false : flag;

                    // DesignVisible follows flag alone, so the designer list also drops the
                    // columns when a single warehouse is selected.
                    Form.grid.FindColumn("sjyykc").DesignVisible = flag;
                    Form.grid.FindColumn("stwjs").DesignVisible = flag;
                    Form.grid.FindColumn("wtwjs").DesignVisible = flag;

                    Form.grid.RefreshExpressionColumns();
                } );
            };
        }

        /// <summary>
        /// 自定义商品
        /// </summary>
        public void doPtypeQuery(object sender, EventArgs e)
        {
            // Collects product attribute filters and opens the results in a new MDI page; the
            // current grid is not refreshed.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject popdata = action.Form.SaveData();
                IHashObject htemp = Form.grid.Pager.QueryParams.Clone();
                htemp["usercode"] = popdata.GetValue<string>("usercode", "");
                htemp["fullname"] = popdata.GetValue<string>("fullname", "");
                htemp["entrycode"] = popdata.GetValue<string>("entrycode", "");
                htemp["standard"] = popdata.GetValue<string>("standard", "");
                htemp["type"] = popdata.GetValue<string>("type", "");
                htemp["area"] = popdata.GetValue<string>("area", "");
                // typeid is cleared so that the attribute filters, and not the previously selected
                // product, decide which rows are shown.
                htemp["typeid"] = "";
                PageAction action2 = ObjectFactory.Create<PageAction>(typeof(StockStatusLineAction));
                htemp.CopyTo(action2.PageParams);
                action2.ExecuteMDI();
            };

        }


        /// <summary>
        /// 选择价格查看方式
        /// </summary>
        public void doShowPriceType(object sender, EventArgs e)
        {
            // Lets the user pick which price the price and amount columns show, then re-queries
            // and relabels them.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceConfigAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject popdata = action.Form.SaveData();

                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["pricetype"] = (popdata["priceType"]).ToString();
                // PageParams is updated before the refresh because ShowCostPrice, called in the
                // callback, reads pricetype from PageParams, not from the query.
                PageParams["pricetype"] = (popdata["priceType"]).ToString();
                queryParams["pricename"] = (popdata["pricename"]).ToString();
                string priceCaption = "";
                string totalCaption = "";
                // Type "0" is the cost price and gets the fixed cost captions; any other type uses
                // the chosen price name, e.g. a name "Retail" gives "Retail" and "Retail金额".
                if ((popdata["priceType"]).ToString() == "0")
                {
                    priceCaption = "成本均价";
                    totalCaption = "成本金额";
                }
                else
                {
                    priceCaption = (popdata["pricename"]).ToString();
                    totalCaption = (popdata["pricename"]).ToString() + "金额";
                }
                Form.grid.Pager.Refresh(queryParams, delegate
                {
                    Column col = Form.grid.Columns["price"];
                    col.Caption = priceCaption;
                    col.DesignCaption = priceCaption;
                    col.ReplaceText = ShowCostPrice();
                    Column total = Form.grid.Columns["total"];
                    total.Caption = totalCaption;
                    total.DesignCaption = totalCaption;
                    total.ReplaceText = ShowCostPrice();

                    Form.grid.RefreshExpressionColumns();

                    // Records the active price type in the hidden field after the grid is redrawn.
                    Form.pricetypeHd.Value = (popdata["priceType"]).ToString();
                });

            };
        }

        /// <summary>
        /// 序列号档案查询
        /// </summary>
        public void doQuerySerial(object sender, EventArgs e)
        {
            // Opens the serial-number records of the selected product, searched from the system
            // start date up to today.
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            IHashObject selPopdata = Form.grid.Pager.QueryParams.Clone();
            selPopdata["ptypeid"] = row["typeid"];
            selPopdata["startdate"] = SysData.SysStartDate;
            selPopdata["enddate"] = DateUtils.DateToStr(DateTime.Now.Date);
            selPopdata["dealbtypeid"] = "";
            selPopdata["ktypeid"] = selPopdata["ktypeid"];
            selPopdata["ntype"] = 0;
            selPopdata["qc"] = 0;
            selPopdata["searchmode"] = 0;
            selPopdata["ismode"] = 0;
            selPopdata["showalluser"] = 0;
            // "1,7" is passed on as a list of serial states for the search.
            selPopdata["state"] = "1,7";
            selPopdata["ptypeinfo"] = 0;
            // Keeps the query's branch id when there is one, otherwise uses the logged-in user's
            // branch.
            selPopdata["stypeid"] = selPopdata.ContainsKey("stypeid") ? selPopdata["stypeid"] : UserInfo.StypeID;
            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(SerialDealAction));
            selPopdata.CopyTo(action2.PageParams);
            action2.ExecuteMDI();
        }

        /// <summary>
        /// 显示库存为零的商品提示
        /// </summary>
        public void doShowHint(object sender, EventArgs e)
        {
            // Each key lists the product names that share one hint text; the dictionary is rebuilt
            // on every click.
            var hintMap = new Dictionary<string[], string>();
            hintMap.Add(new[] { "A8", "V3", "V1" }, "1、实际存在库存 = 账面库存 + 借进 - 借出。\n\n 2、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。\n\n 3、实际拥有库存在具体的仓库条件下无效。");
            hintMap.Add(new[] { "QP" }, "1、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。\n\n 2、实际拥有库存在具体的仓库条件下无效。");

            foreach (var item in hintMap)
            {
                // Each entry's condition is whether the current product name appears in its key
                // array, so a name listed in neither entry matches neither hint.
                UIUtils.CheckError((Array.IndexOf(item.Key, AppUtilsClient.produceName) >= 0),
                    item.Value);
            }
        }

        /// <summary>
        /// 单据分布行进入
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Hands the hover event to the tip traveler, which sets the row's tooltip.
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 合适产品显示铺位列
        /// </summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // When AllowXiWa is off, the product column's displayed fields are limited to this
            // fixed list.
            if (!Form.grid.AllowXiWa)
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
            // Grid configuration 1 is used when the page shows stock info ("1"), otherwise 0, so
            // each mode keeps its own column layout.
            Form.grid.ConfigID = PageParams.GetValue<string>("showkcinfo", string.Empty) == "1" ? 1 : 0;
        }
        #endregion

        /// <summary>
        /// 筛选内容
        /// </summary>
        public void DoSelect(object sender, EventArgs e)
        {
            // Hands the current form to LIMIT_GOODS_SEARCH, which builds the filter page.
            new LIMIT_GOODS_SEARCH { _Form = Form }.ExecuteCreatPage();
        }

        /// <summary>
        /// 基本信息（库位）
        /// </summary>
        public void doSelectCargo(object sender, EventArgs e)
        {
            // The clone is taken before the row check; only a concrete product (sonnum 0) reaches
            // the storage-location page.
            IHashObject seletRow = Form.grid.SelectedRowData;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            if (null == seletRow) return;
            if (seletRow.GetValue<int>("sonnum") != 0)
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }
            else
            {
                string ntype = "2";
                //自定义起始时间为空时，选择默认时间
                if (queryParams.GetValue<string>("startdate") == "")
                {
                    ntype = "3";
                    queryParams["startdate"] = Form.startdate.Value;
                }
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CargoDistributionAction));
                // Sends "00000" as the branch when branches are disabled; otherwise it forwards
                // the page's branch id.
                action.PageParams["stypeid"] = SysData.IfSType ? PageParams["stypeid"] : "00000";
                // Uses the warehouse currently chosen on the form, which doSelectStock may have
                // changed since the page opened.
                action.PageParams["ktypeid"] = Form.strStockList.Value;
                action.PageParams["ptypeid"] = seletRow["typeid"];
                action.PageParams["endDataPoint"] = queryParams["startdate"];
                action.PageParams["ntype"] = ntype;
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 基本信息（自定义）
        /// </summary>
        public void doSelectFreeItem(object sender, EventArgs e)
        {
            IHashObject seletRow = Form.grid.SelectedRowData;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            if (null == seletRow) return;
            if (seletRow.GetValue<int>("sonnum") != 0)
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }
            else
            {
                // Asks the server whether this product uses free items; if not, CheckError is
                // called with a true condition and this message.
                bool bl = Service.judgePtypeIsUseCusItem(seletRow["typeid"].ToString());
                UIUtils.CheckError(!bl, "【系统提示】\n\n商品没有启用自由项！");

                string ntype = "2";
                //自定义起始时间为空时，选择默认时间
                if (queryParams.GetValue<string>("startdate") == "")
                {
                    ntype = "3";
                    queryParams["startdate"] = Form.startdate.Value;
                }
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemSearchAction));
                action.PageParams["stypeid"] = SysData.IfSType ? PageParams["stypeid"] : "00000";
                // Takes the warehouse from the page's opening parameters, not from the one picked
                // later on the form.
                action.PageParams["ktypeid"] = PageParams["ktypeid"];
                action.PageParams["ptypeid"] = seletRow["typeid"];
                action.PageParams["cargoid"] = "";
                action.PageParams["itemid"] = "";
                action.PageParams["unitType"] = 0;
                action.PageParams["flag"] = "ItemFree";
                action.PageParams["endDataPoint"] = queryParams["startdate"];
                action.PageParams["ntype"] = ntype;
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 基本信息（货号）
        /// </summary>
        public void doSelectGoodsNumber(object sender, System.EventArgs e)
        {
            // Opens the item-number page for a concrete product only; node rows get a message
            // instead.
            IHashObject seletRow = Form.grid.SelectedRowData;
            if (null == seletRow) return;
            if (seletRow.GetValue<int>("sonnum") != 0)
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(StockGoodsNumberAction));
                // Sends "00000" as the branch when branches are disabled.
                action.PageParams["stypeid"] = SysData.IfSType ? PageParams["stypeid"] : "00000";
                action.PageParams["ktypeid"] = PageParams["ktypeid"];
                action.PageParams["ptypeid"] = seletRow["typeid"];
                action.PageParams["cargoid"] = "";
                action.PageParams["goodsnumber"] = "";
                action.PageParams["flag"] = "GoodsNumber";
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 停用商品是否显示
        /// </summary>
        public void doshowstop(object sender, System.EventArgs e)
        {
            // The button caption holds the state. The caption "不显示停用商品" means stopped products are
            // currently shown, so clicking turns showStopped off for the next query and flips the
            // caption. The field is static, so its value is shared by every instance of this
            // screen.
            showStopped = !this.Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("不显示停用商品");
            this.Form.GetControl<Button>("btnShowStopped").Text = showStopped ? "不显示停用商品" : "显示停用商品";

            // The refresh is given a new parameter set that carries only the isshowstop flag.
            IHashObject hash = new HashObject();
            hash["isshowstop"] = showStopped ? 1 : 0;
            Form.grid.Pager.Refresh(hash);
        }

        /// <summary>
        /// 行渲染事件，给停用商品着色
        /// </summary>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows flagged deleted == 1 are stopped products and are drawn in the stop colour; all
            // other rows keep the default colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// 单品后刷新
        /// </summary>
        public void doAfterRest(object sender, System.EventArgs e)
        {
            // Resets the grid to the cost price (pricetype 0) and restores the cost captions after
            // a single-product view.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["pricetype"] = 0;
            Form.grid.Pager.Refresh(queryParams, delegate
            {
                //表格列修改标题
                Form.grid.RefreshExpressionColumns();
                Column col = Form.grid.Columns["price"];
                col.Caption = "成本均价";
                // Masking follows the cost permission saved in sCostPrice by
                // SetControlValueOrText, not the price-type lookup in ShowCostPrice.
                col.ReplaceText = Form.sCostPrice.Value.ToString() == "1" ? "" : "****";
                Column total = Form.grid.Columns["total"];
                total.Caption = "成本金额";
                total.ReplaceText = Form.sCostPrice.Value.ToString() == "1" ? "" : "****";

                // Marks the cost price as active again so the hidden field matches the query.
                Form.pricetypeHd.Value = 0;
            });
        }

        /// <summary>
        /// 显示库存为零的商品
        /// </summary>
        public void btnZeroToggleClick(object sender, System.EventArgs e)
        {
            // Any stored value other than 1 counts as hidden, so the first click on such a value
            // turns zero-stock rows on.
            int DisplayZero = System.Convert.ToInt32(Form.DisplayZero.Value);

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
            IHashObject hash = new HashObject();
            // The refresh is given a new parameter set that holds only the DisplayZero flag, read
            // back from the form field just set.
            hash["DisplayZero"] = System.Convert.ToInt32(Form.DisplayZero.Value);
            Form.grid.Pager.Refresh(hash);
        }

        #region 构造器
        /// <summary>
        /// Used when a form already exists; the parameterless constructor below leaves the base to
        /// supply one.
        /// </summary>
        public StockStatusListAction(StockStatusListForm form)
            : base(form)
        { }
        public StockStatusListAction() : base() { }
        #endregion

        /// <summary>
        /// 创建界面
        /// </summary>
        protected override StockStatusListForm CreateForm()
        {
            // Builds the form from its GAML layout; the control names used throughout this class
            // must exist in that layout.
            return GamlReader.LoadForm<StockStatusListForm>("Stock/StockStatusList.gaml");
        }
    }
}
