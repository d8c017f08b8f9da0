/*
 * Drives a paged goods stock-status report whose grid shows stock per goods tree node for one
 * warehouse or for all warehouses the user manages. Initialize fills the hint and filter fields
 * from PageParams. The handlers then either reload this grid, after a modal dialog picks another
 * warehouse or a historical date, or open a detail, drill-down, distribution, serial-number or
 * filtered line page for the selected row. The form fields startdate, ktypename and strhint are
 * shared by these handlers. An empty startdate stands for current stock, and each handler that
 * rebuilds the hint or passes a date reads it.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Repair.Proxy;
using Galbenia.Common;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Net;
using SelneFen.Stock;

namespace CarpaClient.Repair
{
    /// <summary>
    /// Form, Service and PageParams used below are inherited from ReportBasePager, typed by the
    /// form and service proxy given here.
    /// </summary>
    public class WxStockStatusListAction : ReportBasePager<WxStockStatusListForm, WxStockStatusListServiceProxy>
    {

        /// <summary>
        /// Calls the base initialization first, so that Form and PageParams are ready before
        /// SetControlValueOrText reads and writes them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.pcBtn.IsVisible = (SysData.Costing == 0 ? false : false);
            SetControlValueOrText();
        }

        /// <summary>
        /// Export and print are each gated by their own permission flag from Limit.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_PRINT;
        }

        /// <summary>
        /// 初始化控件值或者说明文本
        /// </summary>
        private void SetControlValueOrText()
        {
            // An empty ktypeid means no single warehouse was passed in, so the hint names all
            // managed warehouses; otherwise it shows ktypename marked as current.
            Form.strhint.Text = (PageParams["ktypeid"].ToString() == "" ? "（所查仓库:所辖仓库（当前））" : "（所查仓库:" + PageParams["ktypename"].ToString() + "（当前））");
            Form.ktypename.Value = (PageParams["ktypeid"].ToString() == "" ? "所辖仓库" : PageParams["ktypename"].ToString());
            // Clearing startdate puts the page in current-stock mode, which doDistribute (flag
            // "3") and doSelectStock (current hint) test for.
            Form.startdate.Value = "";
            // enddate and serialdate are not used to query this grid; doQuerySerial reads them as
            // the serial-number date range.
            Form.enddate.Value = SysData.CruDate;
            // Stored as the string "1" or "0" according to whether the user may see cost prices.
            Form.sCostPrice.Value = (Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0");
            Form.serialdate.Value = SysData.SysStartDate;
        }

        /// <summary>
        /// Opens the detail page for the selected row; isparent is true unless sonnum is "0", e.g.
        /// sonnum "3" gives true. With no selected row it returns before anything is shown.
        /// </summary>
        public void doShowDetail(object sender,EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WxStockStatusDetailAction));
            IHashObject nowData = Form.grid.SelectedRowData ;
            if (null == nowData) return;
            action.PageParams["isparent"] = (nowData["sonnum"].ToString()=="0"?false:true);

            // The traveler is keyed on the typeid column, the same key that doShowLine and doQuery
            // pass.
            DetailTraveler dt = new DetailTraveler("typeid");
            dt.ShowDetail(Form.grid, action);
        }

        public void doShowLine(object sender,EventArgs e)
        {
           // Opens the line page for the selected row through a LineTraveler, using the same
           // ptype, typeid and root arguments that doQuery passes to its filter traveler.
           new LineTraveler("ptype", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(WxStockStatusLineAction)));
        }

        /// <summary>
        /// Shows how the selected goods item's stock is spread over warehouses, carrying the start
        /// date and branch settings into a modal page.
        /// </summary>
        public void doDistribute(object sender, EventArgs e)
        {
            IHashObject nowData = Form.grid.SelectedRowData;
            if (null == nowData) return;
            // Rows with children (sonnum above 0) are tree nodes, not single goods, so they get
            // the error message instead of a distribution.
            if (nowData.GetValue<int>("sonnum") > 0)
            {
                UIUtils.CheckError(true, "节点商品不允许查看库存分布！");
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Wx_StockDistributeAction));
            action.PageParams["typeid"] = nowData["typeid"].ToString();
            action.PageParams["startdate"] = Form.startdate.Value;
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            action.PageParams["sfullname"]  = PageParams.GetValue<string>("sfullname");
            // flag "3" is sent when no start date is set (current stock) and "2" once
            // doShowHistory has set a date, e.g. after choosing a past date the distribution page
            // gets flag "2".
            if (action.PageParams.GetValue<string>("startdate","") == "")
            {
                action.PageParams["flag"] = "3";
            }
            else
            {
                action.PageParams["flag"] = "2";
            }
            action.ExecuteModal();
        }

        public void doPcMx(object sender, EventArgs e)
        { }

        /// <summary>
        /// 查看历史实时库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowHistory(object sender, EventArgs e)
        {
            // Asks for a single date in a modal dialog and, once it is confirmed, switches the
            // report to stock as of that date.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject newParams = action.Form.SaveData();
                IHashObject temp = new HashObject();

                // The warehouse part of the hint is kept from ktypename and only the date part
                // changes, so the hint matches what doSelectStock builds.
                Form.strhint.Text = "（所查仓库:" + Form.ktypename.Value + "（" + DateUtils.DateToStr(newParams["startdate"]) + "））";
                Form.startdate.Value = DateUtils.DateToStr(newParams["startdate"]);
                temp["startdate"] = DateUtils.DateToStr(newParams["startdate"]);
                // Only startdate is passed to the refresh; the warehouse shown is left as it was.
                Form.grid.Pager.Refresh(temp);
            }
            ;
        }

        
        /// <summary>
        /// 切仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectStock(object sender, EventArgs e)
        {
            // Lets the user pick another warehouse and reloads the grid for it, keeping the date
            // mode that is in effect.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.SingleStockSelectorAction));

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject newParams = action.Form.SaveData();
                // The current query parameters are cloned so other filters survive and the pager's
                // own copy is not changed before Refresh.
                IHashObject hashParams = Form.grid.Pager.QueryParams.Clone();
                hashParams["ktypeid"] = newParams["ktypeid"].ToString();
                hashParams["ktypename"] = newParams["ktypename"].ToString();
                Form.ktypename.Value = newParams["ktypename"];
                // A null or empty startdate keeps the "current" marker; otherwise the hint shows
                // the formatted historical date.
                if (Form.startdate.Value == null || Form.startdate.Value.ToString() == "")
                    Form.strhint.Text = "（所查仓库:" + newParams["ktypename"].ToString() + "（当前））";
                else
                    Form.strhint.Text = "（所查仓库:" + newParams["ktypename"].ToString() + "（" + DateUtils.DateToStr(Form.startdate.Value) + "））";
                Form.grid.Pager.Refresh(hashParams);
            }
            ;

        }

        public void doQuery(object sender, EventArgs e)
        {
            // Filters the grid through a traveler and opens the result in a line page, using the
            // same root arguments as doShowLine.
            new FilterTravelerToAnother("ptype").FilterReplace(Form.grid, "typeid", "00000", ObjectFactory.Create<PageAction>(typeof(WxStockStatusLineAction)));
        }

        public void doPtypeQuery(object sender, EventArgs e)
        {
            // Collects goods filters from a dialog and opens them in a new line page rather than
            // refreshing this grid.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelneFen.Stock.PtypeSxFilterAction));

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject newParams = action.Form.SaveData();
                IHashObject hashParams = Form.grid.Pager.QueryParams.Clone();
                // Each filter falls back to an empty string when the dialog leaves it unset.
                hashParams["entrycode"] = newParams.GetValue<string>("entrycode", "");
                hashParams["standard"] = newParams.GetValue<string>("standard", "");
                hashParams["type"] = newParams.GetValue<string>("type", "");
                hashParams["area"] = newParams.GetValue<string>("area", "");
                // typeid is blanked so the new page does not inherit the tree position of the
                // current query.
                hashParams["typeid"] = "";

                PageAction action2 = ObjectFactory.Create<PageAction>(typeof(WxStockStatusLineAction));
                hashParams.CopyTo(action2.PageParams);
                action2.ExecuteMDI();
            };


        }

        /// <summary>
        /// 查看商品的序列号库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuerySerial(object sender, EventArgs e)
        {
            // Opens the serial-number page for the selected goods item, built on a clone of the
            // current query parameters; it does nothing when no row is selected.
            IHashObject dataGoods = Form.grid.SelectedRowData;
            if (null == dataGoods) return;

            IHashObject hashParams = Form.grid.Pager.QueryParams.Clone();
            hashParams["ptypeid"] = dataGoods["typeid"];
            // The range runs from serialdate (set to the system start date in
            // SetControlValueOrText) to enddate (the current date).
            hashParams["startdate"] = Form.serialdate.Value.ToString();
            hashParams["enddate"] = Form.enddate.Value.ToString();
            hashParams["dealbtypeid"] = "";
            hashParams["ktypeid"] = hashParams["ktypeid"];
            hashParams["ntype"] = 0;
            hashParams["qc"] = 0;
            hashParams["searchmode"] = 0;
            hashParams["ismode"] = 0;
            hashParams["showalluser"] = 0;
            hashParams["state"] = 25;
            hashParams["ptypeinfo"] = 0;
            hashParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            hashParams["sfullname"] = PageParams.GetValue<string>("sfullname");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.SerialDealAction));
            hashParams.CopyTo(action.PageParams);
            action.ExecuteMDI();    
        }

        /// <summary>
        /// 显示信息气泡
        /// </summary>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltip content for the hovered row is left to SetTipListTraveler.
            new SetTipListTraveler().Set(sender, e);
        }


        public void doFormLoaded(object sender, EventArgs e)
        {

            // Asks the service for its loaded data with a callback that does nothing.
            this.Service.getLoadedData(delegate
            {
            });
        }


        public WxStockStatusListAction(WxStockStatusListForm form) : base(form) { }

        public WxStockStatusListAction() { }


        /// <summary>
        /// The form layout is read from the Repair/WxStockStatusList.gaml file.
        /// </summary>
        protected override WxStockStatusListForm CreateForm()
        {
            return GamlReader.LoadForm<WxStockStatusListForm>("Repair/WxStockStatusList.gaml");
        }

    }
}
