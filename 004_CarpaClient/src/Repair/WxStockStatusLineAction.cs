/*
 * Drives a paged stock-status report for repair stock. On initialization it fills the warehouse
 * hint and the date fields from PageParams. The grid pager's QueryParams is the state the handlers
 * share: they either refresh the grid with new values or pass those parameters to detail,
 * distribution and serial pages. Selector dialogs are opened modally, and their Ok handlers act on
 * the values the selector saved.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaClient.Serial;
using CarpaClient.Stock;
using CarpaServer.Repair.Proxy;
using CarpaServer.Sale;
using CarpaServer.Sale.Proxy;
using CarpaServer.Stock;
using CarpaServer.Stock.Proxy;
using System.IO;
using SelneFen.Stock;

namespace CarpaClient.Repair
{
    public class WxStockStatusLineAction : ReportBasePager<WxStockStatusLineForm, WxStockStatusLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Runs after the base initialization and sets the hint text and the three date fields.
            SetColumnTextOrValue();
        }

        /// <summary>
        /// 经营范围 导出 打印 权限控制
        /// </summary>
        public override bool ExportLimit()
        {
            // Export is allowed only when this limit flag is set; printing uses its own flag
            // below.
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_PRINT;
        }

        #region 方法

        /// <summary>
        ///  设置所查仓库提示及日期默认值
        /// </summary>
        private void SetColumnTextOrValue()
        {
            string date;
            // A missing or empty startdate means a current-stock view, so the hint gets the "当前"
            // suffix; any given date is shown as it is, with no suffix.
            if (Convert.ToString(PageParams["startdate"]) == null || Convert.ToString(PageParams["startdate"]) == "")
                date = "当前";
            else
                date = "";
            // An empty ktypeid means every managed warehouse; for example, with ktypeid "" and no
            // startdate the hint reads "（所查仓库:所辖仓库（当前））", and with ktypename K and startdate S it
            // reads "（所查仓库:K（S））".
            Form.strhint.Text = Convert.ToString(PageParams["ktypeid"]) == "" ? "（所查仓库:所辖仓库（" + Convert.ToString(PageParams["startdate"]) + date + "））" : "（所查仓库:" + Convert.ToString(PageParams["ktypename"]) + "（" + Convert.ToString(PageParams["startdate"]) + date + "））";
            Form.startdate.Value = Convert.ToString(PageParams["startdate"]);
            // The end date defaults to the current system date; serialdate starts at the system
            // start date and later becomes the start of the serial query.
            Form.enddate.Value = SysData.CruDate;
            Form.serialdate.Value = SysData.SysStartDate;
        }
        #endregion 方法
        /// <summary>
        /// 从明细清单上进入详细进出明细
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            DetailTraveler traveler = new DetailTraveler("typeid");
            // The detail page is opened for the selected grid row and keyed by its "typeid"
            // column.
            traveler.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(WxStockStatusDetailAction)));
        }
        /// <summary>
        /// 单仓库查询
        /// </summary>
        public void doSelectStock(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            action.ExecuteModal();
            // The Ok handler works on a clone of the pager's params, so the grid's params are
            // replaced only when Refresh receives the clone carrying the chosen warehouse.
            action.Form.Ok += delegate
            {
                IHashObject hash = action.Form.SaveData();   
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["ktypeid"] = hash["ktypeid"].ToString();
                queryParams["ktypename"] = hash["ktypename"].ToString();

                // The hint shows "当前" when no start date is set; otherwise it shows the formatted
                // start date.
                if (string.IsNullOrEmpty(Form.startdate.Value.ToString()))
                    Form.strhint.Text = "（所查仓库:" + hash["ktypename"].ToString() + "（当前））";
                else 
                    Form.strhint.Text = "（所查仓库:" + hash["ktypename"].ToString() + "（" + DateUtils.DateToStr(Form.startdate.Value) + "））";
                Form.grid.Pager.Refresh(queryParams);
            };
        }
        /// <summary>
        /// 库存分布
        /// </summary>
        public void doDistribute(object sender, EventArgs e)
        {
            //获取选择数据行
            IHashObject hash = Form.grid.SelectedRowData;
            if (null == hash) return;
            // Rows with child items (sonnum > 0) are rejected with an error, so the distribution
            // page only ever gets a leaf item.
            if (hash.GetValue<int>("sonnum") > 0)
            {
                UIUtils.CheckError(true, "节点商品不允许查看库存分布！");
                return;
            }
            PageAction form = ObjectFactory.Create<PageAction>(typeof(Wx_StockDistributeAction));
            form.PageParams["typeid"] = hash["typeid"].ToString();
            form.PageParams["startdate"] = Form.grid.Pager.QueryParams["startdate"].ToString();
            // Without an stypeid in PageParams the branch falls back to "00001" and "默认分支机构";
            // sfullname is read only when stypeid is present.
            form.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : "00001";
            form.PageParams["sfullname"] = PageParams.ContainsKey("stypeid") ? PageParams["sfullname"] : "默认分支机构";
            // The flag tells the distribution page which mode to use: "3" when there is no start
            // date and "2" when there is one.
            if (form.PageParams["startdate"].ToString() == "")
                form.PageParams["flag"] = "3";
            else
                form.PageParams["flag"] = "2";
            form.ExecuteModal();
        }
        public void doPcMx(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 从明细清单上进入序列商品进出明细
        /// </summary>
        public void doQuerySerial(object sender, EventArgs e)
        {
            //获取选择数据行
            IHashObject report = Form.grid.SelectedRowData;
            if (report == null) return;

            // The serial query starts from the grid's current params, then fixes the date range,
            // direction (ntype 0), state 25 and the other switches below.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["ptypeid"] = report["typeid"];
            queryParams["startdate"] = Form.serialdate.Value.ToString();        //起始时间从井号窗体内获取
            queryParams["enddate"] = Form.enddate.Value.ToString();     //结束时间取当前日期
            queryParams["dealbtypeid"] = "";                           //对方客户赋“”
            queryParams["ktypeid"] = queryParams["ktypeid"];        //仓库赋从本窗体传递的值
            queryParams["ntype"] = 0;                                  //从入0出1标志 0查入库
            queryParams["qc"] = 0;
            queryParams["searchmode"] = 0;                           //不含分支机构内部往来数据
            queryParams["ismode"] = 0;                            // 1接收调拨入的单据（需要同时接收）0或null 不接受
            queryParams["showalluser"] = 0;                 // 1，可以看其他人生成的单,0或null 不可以
            queryParams["state"] = 25;                               //已审核赋值
            queryParams["ptypeinfo"] = 0;                   //参数0，表示不包含fullname

            // When SysData.IfSType is false, the branch is forced to "00001" and replaces any
            // stypeid in the grid params.
            if (!SysData.IfSType)
            {
                queryParams["stypeid"] = "00001";
            }

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialDealAction));
            // The assembled params become the serial page's PageParams, and that page opens as an
            // MDI window.
            queryParams.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }
        /// <summary>
        /// 排序
        /// </summary>
        public void doSort(object sender, EventArgs e)
        {
            //对库存状况表进行排序
            SortNormalTraveler traveler = new SortNormalTraveler("按商品名称,按商品编号,按商品数量", "fullname,usercode,qty", "0,1,2", "选中即按升序排列（缺省按降序排列）", "0");
            // The three sort options map in order to fullname, usercode and qty.
            traveler.Sort(Form.grid);
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            ((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["entrycode"] = "";
            ((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["standard"] = "";
            ((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["area"] = "";
            ((IDictionary<string, object>)(Form.grid.Pager.QueryParams))["type"] = "";
            // The entrycode, standard, area and type keys are blanked first, so the item filter is
            // not combined with these older text conditions.
            FilterTraveler traveler = new FilterTraveler("ptype");
            traveler.Filter(Form.grid);
        }
        //显示零和负库存
        public void doShowNoZero(object sender, EventArgs e)
        {
            // The two buttons swap visibility, so only the opposite toggle is offered next.
            Form.shownozero.IsVisible = false;
            Form.showzero.IsVisible = true;
            IHashObject data = new HashObject();
            data["showzeroqty"] = "0";
            // Refresh is given only showzeroqty "0"; doShowZero sends "1" in the same way.
            Form.grid.Pager.Refresh(data);
        }
        //不显示零和负库存
        public void doShowZero(object sender, EventArgs e)
        {
            Form.shownozero.IsVisible = true;
            Form.showzero.IsVisible = false;
            IHashObject data = new HashObject();
            data["showzeroqty"] = "1";
            Form.grid.Pager.Refresh(data);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Builds the row tooltip for the row the mouse has entered.
            SetTipLineTraveler traveler = new SetTipLineTraveler();
            traveler.Set(sender, e);
        }
        public void doPtypeQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            // Before refreshing with the item selector's saved values, the usercode, fullname and
            // entrycode filters are cleared directly on the grid's params.
            action.Form.Ok += (sender2, e2) =>
            {
                Form.grid.Pager.QueryParams["usercode"] = "";
                Form.grid.Pager.QueryParams["fullname"] = "";
                Form.grid.Pager.QueryParams["entrycode"] = "";
                IHashObject order = action.Form.SaveData();
                Form.grid.Pager.Refresh(order);
            };
        }

        #region 构造重载
        public WxStockStatusLineAction(WxStockStatusLineForm form)
            : base(form)
        {
        }

        public WxStockStatusLineAction()
        {
        }
        protected override WxStockStatusLineForm CreateForm()
        {
            // Loaded from this relative gaml path whenever the action has to create its own form.
            return GamlReader.LoadForm<WxStockStatusLineForm>("Repair/WxStockStatusLine.gaml");
        }
        #endregion 构造重载
    }
}
