/*
 * Drives a paged report of how stock is distributed, wiring grid events to shared helpers: a ptype
 * filter, multi-header paging and summary handling, and a zero-quantity toggle. The toggle keeps
 * one of two buttons visible: Initialize hides btnShowZero, and each refresh callback swaps the
 * pair. Print-all requests go through a confirmation before the button's own action runs.
 */
using System;
using System.Text;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Repair
{
    public partial class WxStockDistributingLineAction : ReportBasePager<WxStockDistributingLineForm, WxStockDistributingLineServiceProxy>
    {
        public WxStockDistributingLineAction(WxStockDistributingLineForm form)
            : base(form)
        {
        }

        public WxStockDistributingLineAction()
        {
        }

        protected override WxStockDistributingLineForm CreateForm()
        {
            return GamlReader.LoadForm<WxStockDistributingLineForm>("Repair/WxStockDistributingLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Starts with btnHiddenZero as the visible toggle; the two zero-quantity handlers flip
            // visibility only after their refresh completes.
            this.Form.btnShowZero.IsVisible = false;
        }
        
        //导出权限控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_DISTRIBUTING_QUERY_EXPORT;
        }

        //打印权限控制
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_DISTRIBUTING_QUERY_PRINT;
        }

        #region 查询
        public void doQuery(object sender, EventArgs e)
        {
            FilterTraveler filter = new FilterTraveler("ptype");
            filter.Filter(this.Form.grid);
        }
        #endregion

        /// <summary>
        /// Shared between calls: doSelectData clears and refills it each time, so it holds only the
        /// stock-quantity field names found in the latest pass when setUnitsProperty runs.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        public void doSelectData(object sender, EventArgs e)
        {
            sb.Clear();
            Galbenia.Windows.Controls.DataGridColumnCollection c = this.Form.grid.Columns;
            foreach (Column i in c)
            {
                // The null check skips columns without a data field; each match appends the field
                // name with no separator, so two matching columns would give the name twice in a
                // row.
                if (i.DataField != null && i.DataField.Equals("ckl001库存数量"))
                    sb.Append(i.DataField);
            }
            setUnitsProperty();
        }

        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiHeadPagerEvent = new MultiHeadPagerEvent();
            multiHeadPagerEvent.doPagerIndexChanged(sender as DataPager, "intBpageNo", this.Form.grid);
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiHeadPagerEvent = new MultiHeadPagerEvent();
            multiHeadPagerEvent.doSummaryLoaded(sender as XWGrid, this.Form.pgCustomer);
        }
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject params1 = new HashObject();
            // Refreshes with showzeroqty "1", while doShowZeroQty sends "0"; both swap the two
            // buttons inside the refresh callback, so the toolbar changes only once the data has
            // reloaded.
            params1["showzeroqty"] = "1";
            this.Form.grid.Pager.Refresh(params1, () =>
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject params1 = new HashObject();
            params1["showzeroqty"] = "0";
            this.Form.grid.Pager.Refresh(params1, () =>
            {
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            }
            );
        }
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden print-all button does nothing; otherwise the user must confirm the warning
            // that a large dataset may stall the print manager, and only then is the button's
            // bound action executed.
            if (!(sender as Button).IsVisible) return;

            Button preMenuBt = sender as Button;

            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                (preMenuBt.Action as IAction).Execute();
            });
        }
    }
}
