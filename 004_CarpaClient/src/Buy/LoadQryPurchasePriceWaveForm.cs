/*
 * Collects the filter controls of a purchase-price query and its result grid: a start and end
 * date, the sBtype and sPtype selectors, and the DisplayStoped check box. It then attaches
 * ShowData on LoadQryPurchasePriceWaveAction to the first unnamed button's Click. No other event
 * is wired here, so that click is the only trigger.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy {
    public class LoadQryPurchasePriceWaveForm : Form {
        internal DateEdit startdate;

        internal DateEdit enddate;

        internal XWSelectorEdit sBtype;

        internal XWSelectorEdit sPtype;

        internal CheckBox DisplayStoped;

        internal XWGrid QryPurchasePriceWaveGrid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.DisplayStoped = this.GetControl<CheckBox>("DisplayStoped");
            // Kept in a local, since only its Click handler is needed.
            Button b = this.GetControl<Button>("__button1");
            this.QryPurchasePriceWaveGrid = this.GetControl<XWGrid>("QryPurchasePriceWaveGrid");
            LoadQryPurchasePriceWaveAction Action = (LoadQryPurchasePriceWaveAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(b)).Click += new System.EventHandler(Action.ShowData);
        }
    }
}
