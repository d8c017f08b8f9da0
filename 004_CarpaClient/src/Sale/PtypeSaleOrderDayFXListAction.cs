/*
 * Drives the PtypeSaleOrderDayFXList report, paged through its service proxy. It shows the query's
 * date range and trading unit, gates export and print on permission flags, and handles
 * re-filtering, drill-down, unit switching and hiding or showing unsold rows. The drill-down
 * builds new query parameters from the current page parameters, the focused column's parent header
 * date and the selected row's typeid. It then opens SaleOrderMxQueryAction in a new MDI window.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Sale
{
    /// <summary>
    /// Action
    /// </summary>
    public class PtypeSaleOrderDayFXListAction : ReportBasePager<PtypeSaleOrderDayFXListForm, PtypeSaleOrderDayFXListServiceProxy>
    {
        #region Action 重载
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // startdate and enddate are read through the indexer with no default, unlike
            // dealbfullname, so callers must supply both before Initialize runs.
            this.Form.lblStartDate.Text = this.PageParams["startdate"].ToString();
            this.Form.lblendDate.Text = this.PageParams["enddate"].ToString();
            // An empty or missing dealbfullname shows the all-trading-units caption instead.
            this.Form.lblbtype.Text = this.PageParams.GetValue<string>("dealbfullname", "") == "" ? "所有往来单位" : this.PageParams.GetValue<string>("dealbfullname");
            base.Initialize();
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.PTYPE_SALE_ORDER_DAY_FX_QUERY_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.PTYPE_SALE_ORDER_DAY_FX_QUERY_PRINT;
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 筛选
        /// </summary>
        internal void doInput(object sender, EventArgs e)
        {
            IHashObject pamas = this.Form.PageParams;
            ActionFormEvent handler = new ActionFormEvent();//打开窗口事件
            IHashObject results = new HashObject();//弹出窗口结果集
            // Opens PtypeSaleOrderDayFXInputAction modally with this form as owner and an empty
            // results object.
            handler.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PtypeSaleOrderDayFXInputAction)), results, this.Form);//创建表单类
        }

        /// <summary>
        /// 查看明细业务查询
        /// </summary>
        internal void doShowDetail(object sender, EventArgs e)
        {
            IHashObject selectRow = this.Form.grid.SelectedRowData;
            if (selectRow == null)//没取到选中行的数据
                return;

            IHashObject results = this.Form.PageParams.Clone();//从现有查询条件中克隆出一个 传到下个界面的查询条件

            Column column = this.Form.grid.FocusedColumn;//获取当前焦点所在的列名
            // A column under a parent header takes its day from the parent caption.
            // Convert.ToDateTime parses the caption, the result is formatted as yyyy-MM-dd, and
            // that value is used as both start and end, so the detail covers that single day. A
            // top-level column keeps the cloned date range. A caption that is not a date makes
            // Convert throw FormatException.
            if (column.Parent != null)
            {
                results["startdate"] = Convert.ToDateTime(column.Parent.Caption).ToString("yyyy-MM-dd");
                results["enddate"] = results["startdate"];
            }
            results["querytype"] = 1;//按天查询
            // isstop takes the showstop value, or 0 when showstop is absent.
            results["isstop"] = results.GetValue<int>("showstop", 0);
            results["billtype"] = 300;
            results["ptypeid"] = selectRow.GetValue<string>("typeid", "");//当前货品编号
            PageAction orderMxQueryAction = ObjectFactory.Create<PageAction>(typeof(SaleOrderMxQueryAction));//生成新窗口
            // The parameters are copied into the new action's own PageParams instead of replacing
            // that object.
            results.CopyTo(orderMxQueryAction.PageParams);//新窗口参数设置
            orderMxQueryAction.ExecuteMDI();//打开明细业务查询界面
        }

        /// <summary>
        /// 点击或排序时汇总重置事件
        /// </summary>
        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiHead = new MultiHeadPagerEvent();
            // The page change is handed to shared multi-header paging logic, keyed by the mPageNo
            // parameter.
            multiHead.doPagerIndexChanged((DataPager)sender, "mPageNo", this.Form.grid);
        }
        /// <summary>
        /// 设置鼠标获得行明细时所要用的父 ID
        /// </summary>
        internal void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipFatherListTraveler tip = new SetTipFatherListTraveler();
            // Row tooltips get their parent id through SetTipFatherListTraveler on each mouse
            // enter.
            tip.Set(sender, e);
        }
        /// <summary>
        /// 切换进销和辅数量
        /// </summary>
        internal void doonchange(object sender, EventArgs e)
        {
            // Reloads the grid with the form's saved values plus the selected unit as unitconvert.
            IHashObject pamas = this.Form.SaveData();
            pamas["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(pamas);
        }
        /// <summary>
        /// summary列表数据加载完成事件方法
        /// </summary>
        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiHead = new MultiHeadPagerEvent();
            // When the summary finishes loading, the grid and pgCustomer are passed to the shared
            // multi-header logic.
            multiHead.doSummaryLoaded((XWGrid)sender, this.Form.pgCustomer);
        }
        /// <summary>
        /// 隐藏未销售
        /// </summary>
        internal void doHiddenSaleZero(object sender, EventArgs e)
        {
            // Cloning leaves the pager's current query untouched. showZero 0 asks for rows without
            // sales to be left out, and the button pair swaps only after the refresh completes.
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["showZero"] = "0";
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                this.Form.HiddenSaleZero.IsVisible = false;
                this.Form.ShowSaleZero.IsVisible = true;
            });
        }
        /// <summary>
        /// 显示未销售
        /// </summary>
        internal void doShowSaleZero(object sender, EventArgs e)
        {
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            // The mirror of doHiddenSaleZero, with showZero set to 1 and the button visibility
            // reversed.
            queryParams["showZero"] = "1";
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                this.Form.HiddenSaleZero.IsVisible = true;
                this.Form.ShowSaleZero.IsVisible = false;
            });
        }
        #endregion

        public PtypeSaleOrderDayFXListAction(PtypeSaleOrderDayFXListForm form) : base(form)
        {
        }

        public PtypeSaleOrderDayFXListAction()
        {
        }

        protected override PtypeSaleOrderDayFXListForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeSaleOrderDayFXListForm>("Sale/PtypeSaleOrderDayFXList.gaml");
        }
    }
}
