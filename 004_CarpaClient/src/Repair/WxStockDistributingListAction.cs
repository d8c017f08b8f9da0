/*
 * Drives a paged stock distribution report that has a customer pager in its header.
 * Double-clicking and the query button both open WxStockDistributingLineAction for the selected
 * product through traveler helpers, each passing "00000" as a fixed argument. Page changes and
 * summary loads are relayed to MultiHeadPagerEvent so the extra pager stays in step with the grid.
 * The full report button asks for confirmation before running its own action.
 */
using System;
using System.Windows;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Invoice.Proxy;

namespace CarpaClient.Repair
{
    public class WxStockDistributingListAction : ReportBasePager<WxStockDistributingListForm, WxStockDistributingListServiceProxy>
    {

        public override void Initialize()
    {
        base.Initialize();
    }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns>是否选择</returns>
    public override bool ExportLimit()
    {
        // Export and print rights are fixed here and do not depend on page parameters.
        return Limit.LIMIT_WX_DISTRIBUTING_QUERY_EXPORT;
    }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns>是否选择</returns>
    public override bool PrintLimit()
    {
        return Limit.LIMIT_WX_DISTRIBUTING_QUERY_PRINT;
    }

        /// <summary>
        /// 双击打开设备信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public void doShowLine(object sender, EventArgs e)
    {
        // A new line action is created on each double-click, so no page state carries over between
        // openings.
        new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(WxStockDistributingLineAction)));
    }


        public void doQuery(object sender, EventArgs e)
        {
          new FilterTravelerToAnother("ptype").FilterReplace(Form.grid, "ptypeid", "00000", ObjectFactory.Create<PageAction>(typeof(WxStockDistributingLineAction)));
        }


        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // The sender must be a DataPager; its change is forwarded with the parameter name
            // intBpageNo and the grid.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", Form.grid);
        }

        /// <summary>
        /// 合计获取后打印数据
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // The sender is cast to XWGrid, so this handler must be wired only to a grid's summary
            // event.
            new MultiHeadPagerEvent().doSummaryLoaded((Galbenia.Windows.Controls.XWGrid)sender, Form.pgCustomer);
        }

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden button does nothing, so the full print cannot start while the button is not
            // shown.
            if (!((Button)sender).IsVisible) return;
            // The button's own action runs only after the user confirms; cancelling executes
            // nothing, and the cast expects the action to implement IAction.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate ()
            {
                
            (((Button)sender).Action as IAction).Execute();
               
            });
        }



    public WxStockDistributingListAction(WxStockDistributingListForm form) : base(form) { }
        public WxStockDistributingListAction() { }

        protected override WxStockDistributingListForm CreateForm()
        {
            return (WxStockDistributingListForm)GamlReader.LoadForm<WxStockDistributingListForm>("Repair/WxStockDistributingList.gaml");
        }

    }
}
