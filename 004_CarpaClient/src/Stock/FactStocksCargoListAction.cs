/*
 * Drives a paged report of stock per cargo location, plus a separate query page action that only
 * loads its form. Export and print are gated by two storage-space permission flags. Event handlers
 * refresh the grid when the unit changes and keep a second customer pager in step with the main
 * grid through MultiHeadPagerEvent. Other handlers confirm before a full print, open an input page
 * modally, and drill from the selected row into FactStocksCargoLineAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.QP;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 实物库存货位分布表
    /// </summary>
    public class FactStocksCargoListAction : ReportBasePager<FactStocksCargoListForm, CarpaServer.Stock.Proxy.FactStocksCargoListServiceProxy>
    {
        public FactStocksCargoListAction(FactStocksCargoListForm form) : base(form)
        {
        }
        public FactStocksCargoListAction()
        {
        }
        protected override FactStocksCargoListForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksCargoListForm>("Stock/FactStocksCargoList.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_STORAGE_SPACEDISTRIBUTION_EXPORT;
        }
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_STORAGE_SPACEDISTRIBUTION_PRINT;
        }
        /// <summary>
        /// Refreshes the pager with the current form values plus unitconvert taken from the unit
        /// control, so the rows are queried again in the chosen unit.
        /// </summary>
        internal void doonchange(object sender, EventArgs e)
        {
            var q = Form.SaveData();
            q["unitconvert"] = Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(q);

        }
        /// <summary>
        /// Hands the grid and the customer pager to MultiHeadPagerEvent after the summary loads.
        /// </summary>
        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            new CarpaClient.MultiHeadPagerEvent().doSummaryLoaded((sender as XWGrid), Form.pgCustomer);
        }

        /// <summary>
        /// Passes the customer pager, the key intBpageNo and the main grid, so a page change on the
        /// customer pager is applied to the main grid.
        /// </summary>
        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new CarpaClient.MultiHeadPagerEvent().doPagerIndexChanged(sender as Galbenia.Windows.Controls.DataPager, "intBpageNo", Form.grid);
        }

        /// <summary>
        /// A hidden button does nothing. Otherwise the button's own action runs only after the user
        /// confirms a warning that printing every product's distribution may leave the print
        /// manager unresponsive.
        /// </summary>
        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            var bt = (sender as Galbenia.Windows.Controls.Button);

            if (!bt.IsVisible) return;

            Galbenia.Windows.Controls.MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的实物库存货位分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                (sender as Galbenia.Windows.Controls.Button).Action.Execute();
            });
        }

        /// <summary>
        /// Sets notre to 1 in the page params before opening the input action modally.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            param["notre"] = 1;
            PageAction action = ObjFty.NewT<FactStocksCargoInputAction>();
            action.PageParams = param;
            action.ExecuteModal();
        }
        /// <summary>
        /// Both drill-downs pass the ptype key, the ptypeid field and the 00000 value to open a
        /// FactStocksCargoLineAction page from the grid. This one also passes typeId.
        /// </summary>
        internal void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("ptype", "ptypeid", "typeId", "00000").ShowLine(this.Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksCargoLineAction)));
        }

        internal void doQuery(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("ptype").FilterReplace(this.Form.grid, "ptypeid", "00000", CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(FactStocksCargoLineAction)));
        }
        /// <summary>
        /// Runs the base visibility rules first. Then, when multi-unit display is off, it hides the
        /// totalnqty and ufullname columns.
        /// </summary>
        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();
            if (!isShowMulUnit)
            {
                Form.grid.FindColumn("totalnqty").IsVisible = false;
                Form.grid.FindColumn("ufullname").IsVisible = false;
            }
        }
    }

    /// <summary>
    /// 实物库存货位分布查询
    /// </summary>
    public class FactStocksCargoDistributionAction : Galbenia.Windows.Controls.PageAction<FactStocksCargoDistributionForm, CarpaServer.Stock.Proxy.FactStocksCargoDistributionServiceProxy>
    {
        public FactStocksCargoDistributionAction(FactStocksCargoDistributionForm form) : base(form)
        {
        }
        public FactStocksCargoDistributionAction()
        {
        }
        /// <summary>
        /// Loads the query form from its gaml file; Initialize adds nothing to the base behaviour.
        /// </summary>
        protected override FactStocksCargoDistributionForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksCargoDistributionForm>("Stock/FactStocksCargoDistribution.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
