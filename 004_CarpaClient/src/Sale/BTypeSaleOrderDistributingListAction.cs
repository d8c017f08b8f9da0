/*
 * Drives the customer sale-order distribution list. Its grid groups columns under parent headers
 * whose child fields carry a dealing-unit id. The page shows the query dates and can reopen the
 * condition window to re-query in place. It drills from a focused cell into sale-order detail.
 * Through MultiHeadPagerEvent it keeps a separate customer pager in step with the grid's summary.
 * It also handles export and print rights, unit changes, row tips, and a confirmation before
 * full-report printing.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Sale.Proxy;
using CarpaClient.Stock;
using CarpaClient.Plug;

namespace  CarpaClient.Sale
{
    public partial class BTypeSaleOrderDistributingListAction : ReportBasePager<BTypeSaleOrderDistributingListForm, BTypeSaleOrderDistributingListServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The labels echo the range the list was opened with; doInput updates them after a
            // re-query.
            Form.lblStartDate.Text = PageParams.GetValue<string>("startdate");
            Form.lblendDate.Text = PageParams.GetValue<string>("enddate");
        }
        #endregion
        #region 重写导出打印中权限的控制
        public override bool ExportLimit()
        {
            return Limit.BTYPE_SALE_ORDER_DISTRIBUTING_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.BTYPE_SALE_ORDER_DISTRIBUTING_PRINT;
        }
        #endregion
        #region 选择（修改查询条件）
        public void doInput(object sender, EventArgs e)
        {
            IHashObject searchdata = this.Form.PageParams;
            var actionevent = new ActionFormEvent();
            IHashObject formparams = new HashObject();
            // Copies the current conditions so the input window opens pre-filled without altering
            // this page's own parameters.
            searchdata.CopyTo(formparams);
            // "notre" makes the input window hand its conditions back here rather than open a new list.
            formparams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BTypeSaleOrderDistributingInputAction));
            actionevent.doExecuteModal(action, formparams, this.Form);
            // After the user confirms, this reads the new dates and conditions from the input
            // action's PageParams and reloads this page's URL with them.
            action.Form.Ok += (sender1, e1) =>
            {
                Form.lblStartDate.Text = action.PageParams.GetValue<string>("startdate");
                Form.lblendDate.Text = action.PageParams.GetValue<string>("enddate");
                Form.Refresh(Form.Url, action.PageParams);
            };
        }
        #endregion

        #region 查看分布数量明细
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (rowdata == null)
            {
                return;
            }
            // Works on a clone, so the drill-down parameters never leak into this list's own
            // conditions.
            var newdata = Form.PageParams.Clone();
            Column column = Form.grid.FocusedColumn;
            // A column under a group header takes the dealing-unit id from the group's second
            // child field minus its first 8 characters, so 8 prefix characters followed by "00012"
            // yield "00012". A column with no parent sends an empty id.
            newdata["dealbtypeid"] = column.Parent == null ? "" : column.Parent.Children[1].DataField.Substring(8);
            newdata["querytype"] = 2;
            // isstop mirrors the bkzzdd condition, defaulting to 0 when it is absent.
            newdata["isstop"] = newdata.GetValue<int>("bkzzdd",0);
            newdata["billtype"] = 300;
            // The detail is narrowed to the selected row through its typeid, or an empty id if the
            // row has none.
            newdata["ptypeid"] = rowdata.GetValue<string>("typeid", "");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleOrderMxQueryAction));
            newdata.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }
        #endregion

        #region 鼠标移动上去显示备注
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipFatherListTraveler().Set(sender, e);
        }
        #endregion

        #region 全部报表打印前提示
        /// <summary>
        /// 全部报表打印前提示
        /// </summary>
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // The button's own action runs only after the user confirms the 256-column warning.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的分布状况，本打印最多提供打印256列，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                delegate { (sender as Button).Action.Execute(); });
        }

        #endregion

        #region 计量单位下拉框选择完成后的改变事件
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject searchData = Form.SaveData();
            // Resubmits the current form data with the chosen unit, so the grid pager reloads
            // under that unit.
            searchData["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(searchData);
        }

        #endregion
        #region 明细的合计数计算完成时的显示
        public void doSummaryLoaded(Object sender, EventArgs e)
        {
            // Once the grid's summary has loaded, the helper brings the customer pager pgCustomer
            // in line with it.
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, Form.pgCustomer);
        }
        #endregion
        #region 分页改变时要触发的事件
        public void doCustomerPageIndexChanged(Object sender, EventArgs e)
        {
            // On a customer page change the helper reloads the grid, passing the page through the
            // bpageno parameter.
            new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "bpageno", Form.grid);
        }
        #endregion
        #region 显示图表放到分析里面
        public void doShowLine(Object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) { return; }
            // A fresh instance of this list marked line = "1" goes to the chart helper, along with
            // the current ptypeid condition, which is empty when unset.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BTypeSaleOrderDistributingListAction));
            action.PageParams["line"] = "1";
            new LineTwoTraveler("ptype", "ptypeid", "typeid", Form.PageParams.GetValue<string>("ptypeid","")).ShowLine(Form.grid, action);
        }
        #endregion

    }
}
