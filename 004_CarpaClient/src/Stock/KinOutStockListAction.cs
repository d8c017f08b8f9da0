/*
 * Drives a paged report that sums product stock in and out over a date range. Initialize reads
 * startdate and enddate from the page parameters into the filter and the range labels. Rights for
 * export and print come from Limit flags. A click or double-click on a grid row opens
 * KinOutStockLineAction as a per-product detail keyed by ptypeid. Summary paging, unit changes,
 * table configuration and full-report printing each reload or refresh the grid, or ask for
 * confirmation first.
 */
#region AssemblyInfo
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;

#endregion
namespace CarpaClient.Stock
{
    /// <summary>
    /// 商品出入库汇总报表
    /// </summary>
    public class KinOutStockListAction : ReportBasePager<KinOutStockListForm, KinOutStockListServiceProxy>
    {
        #region Construtor
        /// <summary>
        /// 传入要执行的表单
        /// </summary>
        /// <param name="form"></param>
        public KinOutStockListAction(KinOutStockListForm form) : base(form) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public KinOutStockListAction() : base() { }
        #endregion
        public override void Initialize()
        {
            base.Initialize();
            // PageParams must hold startdate and enddate, because both are read with ToString.
            this.Form.startdate.Value = this.PageParams["startdate"].ToString();
            this.Form.startLb.Text = this.PageParams["startdate"].ToString();
            this.Form.endLb.Text = this.PageParams["enddate"].ToString();
        }
        /// <summary>
        /// 加载页面显示
        /// </summary>
        /// <returns></returns>
        protected override KinOutStockListForm CreateForm()
        {
            return GamlReader.LoadForm<KinOutStockListForm>("Stock/KinOutStockList.gaml");
        }

        /// <summary>
        /// Export rights come from Limit.LIMIT_GOODS_InOutStock_SEARCH_EXPORT. Print rights below
        /// come from the matching print flag.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_InOutStock_SEARCH_EXPORT;
        }

        public override bool  PrintLimit()
        {
            return Limit.LIMIT_GOODS_InOutStock_SEARCH_PRINT;
        }
        /// <summary>
        /// 单击商品单据量账
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            // A single click passes the row's ptype value as "ptypeid" to the detail action
            // through LineTraveler.
            new LineTraveler("ptype", "ptypeid", "00000").ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(KinOutStockLineAction)));
        }
        /// <summary>
        /// 双击串查商品单据量账
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            // A double-click replaces the filter with the row's ptypeid and opens the same detail
            // action through FilterTravelerToAnother.
            new FilterTravelerToAnother("ptype").FilterReplace(this.Form.grid, "ptypeid", "00000", ObjectFactory.Create<PageAction>(typeof(KinOutStockLineAction)));
        }

        /// <summary>
        /// 合计中 分页控制
        /// </summary>
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // A page change in the summary pager goes to MultiHeadPagerEvent under the
            // "intBpageNo" key for the main grid.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", this.Form.grid);
        }
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // When the summary grid loads, it is linked with the pgCustomer pager.
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, this.Form.pgCustomer);
        }

        /// <summary>
        /// 查看
        /// </summary>
        public void DoSelect(object sender, EventArgs e)
        {
            new LIMIT_GOODS_InOutStock_SEARCH() { _Form = this.Form }.ExecuteCreatPage();
        }

        /// <summary>
        /// 监听单位下拉变化
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            var postedData = this.Form.SaveData();
            // The chosen unit is added to the form data as "unitconvert", and the grid pager
            // reloads with that data.
            postedData["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(postedData);
        }

        /// <summary>
        /// 配置按钮
        /// </summary>
        internal void doconfig(object sender, EventArgs e)
        {
            // Configuration is refused with a message unless the grid is in Normal state. The
            // message names grouped and merged states.
            if (this.Form.grid.XWGridState!= XWGridState.Normal)
            {
                MessageBox.Show("分组与合并状态下，不能进行表格配置！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(KinOutStockConfigAction));
            action.ExecuteModal();
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                // After the config dialog's Ok, the whole form reloads with its own URL and
                // parameters.
                this.Form.Refresh(this.Form.Url, this.Form.PageParams);
            };
        }

        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
          // The sender is expected to be a Button. If it is visible, the user must confirm a
          // warning about large data stalling the print manager. The button's Action runs only on
          // confirm.
          Button btn = sender as Button;

            if (!btn.IsVisible)
                return;
          MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的出入库汇总，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () => { btn.Action.Execute(); });
        }
    }
}
