/*
 * Sets up a filter form with saved-scheme controls, a date range, a panel, two selector editors, a
 * bill-type selector and a radio list, and stores each one in a field looked up by name. Besides
 * the confirm button it wires three more events: the bill-type selector's button click and its
 * selection, and the radio list's change. All of these go to SalePreferStatInputAction, and the
 * unnamed button is tied to doConfirm last.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Sale
{
		public class SalePreferStatInputForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.VPanel schemePanel;
    internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
    internal Galbenia.Windows.Controls.Button saveAsScheme;
    internal Galbenia.Windows.Controls.Button delectScheme;
    internal Galbenia.Windows.Controls.SpeedButton showScheme;
    internal Galbenia.Windows.Controls.DateEdit startdate;
    internal Galbenia.Windows.Controls.DateEdit enddate;
    internal Galbenia.Windows.Controls.HPanel stypePanel;
    internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
    internal Galbenia.Windows.Controls.XWSelectorEdit btype;
    internal Galbenia.Windows.Controls.SelectorEdit billType;
    internal Galbenia.Windows.Controls.RadioButtonList statType;
    internal Galbenia.Windows.Controls.Button defaultScheme;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
    this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
    this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
    this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
    this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
    this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
    this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
    this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
    this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
    this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
    this.billType = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("billType");
    this.statType = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("statType");
    this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
    Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
    CarpaClient.Sale.SalePreferStatInputAction action = ((CarpaClient.Sale.SalePreferStatInputAction)(this.Action));
    // billType gets two handlers: doBillSelect for its button click, and doBillSelectSelected,
    // which receives SelectorSelectedEventArgs, when a choice is made. Both subscriptions need
    // billType to be assigned above.
    this.billType.ButtonClick += new System.EventHandler(action.doBillSelect);
    this.billType.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
    // Each change in statType calls doStatTypeChange with plain EventArgs, so the handler has to
    // read the new choice from the control itself.
    this.statType.Change += new System.EventHandler(action.doStatTypeChange);
    // doConfirm is attached after every field has been set and every other handler subscribed.
    __button1.Click += new System.EventHandler(action.doConfirm);
}

        
        
		}
}
