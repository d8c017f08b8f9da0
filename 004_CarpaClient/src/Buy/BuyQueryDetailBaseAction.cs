/*
 * A detail report page for purchase queries, built on the shared paged-report base with its form
 * loaded from a GAML layout. On startup it sets display flags, then hides columns and the print
 * panel according to system settings. Export and print rights change with the "qx" page parameter.
 * Grid events hand row styling, hover tips and opening the selected bill to shared traveler
 * helpers.
 */
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaClient.Common;
using System;
using CarpaClient.Account;

namespace CarpaClient.Buy
{
    public class BuyQueryDetailBaseAction : ReportBasePager<BuyQueryDetailBaseForm, BuyQueryDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            // These flags are set before base.Initialize runs, so they are already in place during
            // the base setup.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            // The "stype" column shows only when the system setting IfSType is on.
            Form.grid.Columns["stype"].IsVisible = SysData.IfSType;
            Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        public override bool ExportLimit()
        {
            // A "qx" value of "1" selects the free-item purchase search limits. Any other value
            // falls back to the general purchase report limits. PrintLimit below uses the same
            // rule.
            if (PageParams.GetValue<string>("qx") == "1")
                return Limit.LIMIT_FREEITEM_BUY_SEARCH_EXPORT;
            return Limit.LIMIT_BUY_REPORT_EXPORT;
        }

        public override bool PrintLimit()
        {
            if (PageParams.GetValue<string>("qx") == "1")
                return Limit.LIMIT_FREEITEM_BUY_SEARCH_PRINT;
            return Limit.LIMIT_BUY_REPORT_PRINT;
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }       

        /// <summary>
        /// 鼠标进入行触发事件（显示商品详细资料）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(Object sender, EventArgs e)
        {
            // The bill is opened in AuditBill mode from the current grid.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();

            // With multi-unit display off, the three columns for the assistant unit and its
            // quantities are hidden after the base settings apply.
            if (!this.isShowMulUnit)
            {
                this.Form.grid.FindColumn("assistantfullname").IsVisible = false;
                this.Form.grid.FindColumn("outMQty").IsVisible = false;
                this.Form.grid.FindColumn("outNqty").IsVisible = false;
            }
        }

        public BuyQueryDetailBaseAction(BuyQueryDetailBaseForm form)
            : base(form)
        {
        }

        public BuyQueryDetailBaseAction()
        {
        }

        protected override BuyQueryDetailBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyQueryDetailBaseForm>("Buy/BuyQueryDetailBase.gaml");
        }
    }
}
