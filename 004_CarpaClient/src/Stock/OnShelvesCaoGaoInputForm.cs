/*
 * Resolves a scheme-based condition form. A scheme panel with its grid, the save, delete, show and
 * default buttons, a date range, a selector panel, a selector and a status drop-down are stored in
 * internal fields. The one button held in a local is routed to
 * OnShelvesCaoGaoInputAction.doConfirm, which is the form's only subscription.
 */
namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class OnShelvesCaoGaoInputForm : Form {
        
        /// <summary>
        /// None of the scheme controls gets a handler in InitializeAction. They are stored only so
        /// that code in the same assembly can reach them.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal DropDownEdit billstatus;
        internal Button defaultScheme;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.billstatus = base.GetControl<DropDownEdit>("billstatus");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // __button1 is looked up last and kept in a local, because its only use is the Click
            // subscription below.
            Button __button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException unless Action is an OnShelvesCaoGaoInputAction.
            OnShelvesCaoGaoInputAction action = ((OnShelvesCaoGaoInputAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doConfirm);
        }
    }
}
