/*
 * Wires a condition form. Two date editors, a panel and the confirm button are stored in internal
 * fields. The only subscription is confirm's Click, which goes to
 * MultStockDetailConditionAction.doConfirm.
 */
namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class MultStockDetailConditionForm : Form {
        
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel eTypeHPanel;
        /// <summary>
        /// confirm is kept in a field as well as subscribed, so it stays reachable after
        /// InitializeAction.
        /// </summary>
        internal Button confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.eTypeHPanel = base.GetControl<HPanel>("eTypeHPanel");
            this.confirm = base.GetControl<Button>("confirm");
            MultStockDetailConditionAction action = ((MultStockDetailConditionAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.confirm)).Click += new System.EventHandler(action.doConfirm);
        }
    }
}
