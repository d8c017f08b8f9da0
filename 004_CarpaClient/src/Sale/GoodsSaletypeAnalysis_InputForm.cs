/*
 * Gets the saved-scheme panel, its grid and buttons, the start and end date editors and four
 * selector editors by name and stores each in a field. It hooks only one event: the unnamed
 * button's click, which goes to GoodsSaletypeAnalysis_InputAction.doConfirm. The scheme buttons
 * and selectors are only stored here, with no handlers subscribed in this method.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Sale
{
		public class GoodsSaletypeAnalysis_InputForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.VPanel schemePanel;
    internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
    internal Galbenia.Windows.Controls.Button saveAsScheme;
    internal Galbenia.Windows.Controls.Button delectScheme;
    internal Galbenia.Windows.Controls.SpeedButton showScheme;
    internal Galbenia.Windows.Controls.DateEdit startdate;
    internal Galbenia.Windows.Controls.DateEdit enddate;
    internal Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
    internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
    internal Galbenia.Windows.Controls.XWSelectorEdit stype;
    internal Galbenia.Windows.Controls.XWSelectorEdit btype;
    internal Galbenia.Windows.Controls.Button defaultScheme;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    // Fields are filled in the order they are declared, and all of them are set before the action
    // is cast and the handler attached.
    this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
    this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
    this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
    this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
    this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
    this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
    this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
    this.selectptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
    this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
    this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
    this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
    this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
    // Unlike the other controls, the confirm button is not kept as a field; only its Click
    // subscription ties it to the action.
    Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
    // The cast throws InvalidCastException if the form's action is of another type, which leaves
    // the click unwired.
    CarpaClient.Sale.GoodsSaletypeAnalysis_InputAction action = ((CarpaClient.Sale.GoodsSaletypeAnalysis_InputAction)(this.Action));
    __button1.Click += new System.EventHandler(action.doConfirm);
}

        
        
		}
}
