/*
 * Wires a query-condition form to SalePlanExecuteStatusQueryAction. InitializeAction resolves
 * fourteen named controls into internal fields, plus one button held in a local. Only three events
 * are subscribed: sbillType's button click and selection, and __button1's click to doConfirm. The
 * scheme panel, grid and buttons, the plan list, the date range and the two name selectors are
 * only exposed through their fields.
 */
namespace CarpaClient.SalePlan {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class SalePlanExecuteStatusQueryForm : Form {
        
        /// <summary>
        /// None of the controls from lbtitle through showScheme gets a handler in this method.
        /// </summary>
        internal Label lbtitle;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DropDownEdit Planlist;
        internal DateEdit tstartdate;
        internal DateEdit tenddate;
        internal HPanel HStype;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit etypeFullName;
        /// <summary>
        /// sbillType is a plain SelectorEdit, not the XWSelectorEdit used for the two selectors
        /// above. It receives both a button click and a selection.
        /// </summary>
        internal SelectorEdit sbillType;
        internal Button defaultScheme;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lbtitle = base.GetControl<Label>("lbtitle");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.Planlist = base.GetControl<DropDownEdit>("Planlist");
            this.tstartdate = base.GetControl<DateEdit>("tstartdate");
            this.tenddate = base.GetControl<DateEdit>("tenddate");
            this.HStype = base.GetControl<HPanel>("HStype");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.etypeFullName = base.GetControl<XWSelectorEdit>("etypeFullName");
            this.sbillType = base.GetControl<SelectorEdit>("sbillType");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");
            // The cast fails with InvalidCastException unless Action is a
            // SalePlanExecuteStatusQueryAction, and it happens before any subscription.
            SalePlanExecuteStatusQueryAction action = ((SalePlanExecuteStatusQueryAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonEditBase)(this.sbillType)).ButtonClick += new System.EventHandler(action.doBillSelect);
            // No cast is needed here because sbillType's declared type, SelectorEdit, already
            // exposes SelectorSelected. On the line above, ButtonClick is reached through
            // ButtonEditBase.
            this.sbillType.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doConfirm);
        }
    }
}
