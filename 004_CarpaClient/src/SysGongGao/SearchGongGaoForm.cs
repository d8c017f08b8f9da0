/*
 * Sets up a search form with saved-scheme controls, a date range, a panel, two selector editors
 * and title and content text boxes, each stored in a field under its control name. Only the
 * unnamed button is wired, and its clicks go to SearchGongGaoAction.doConfirm. The text boxes and
 * selectors are only stored for the action.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.SysGongGao
{
		public class SearchGongGaoForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.VPanel schemePanel;
    internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
    internal Galbenia.Windows.Controls.Button saveAsScheme;
    internal Galbenia.Windows.Controls.Button delectScheme;
    internal Galbenia.Windows.Controls.SpeedButton showScheme;
    internal Galbenia.Windows.Controls.DateEdit startdate;
    internal Galbenia.Windows.Controls.DateEdit enddate;
    internal Galbenia.Windows.Controls.HPanel stypePanel;
    internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
    internal Galbenia.Windows.Controls.XWSelectorEdit names;
    internal Galbenia.Windows.Controls.TextEdit Title;
    internal Galbenia.Windows.Controls.TextEdit Content;
    internal Galbenia.Windows.Controls.Button defaultScheme;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    // The scheme panel, its grid and its three buttons use the same names as in the other
    // scheme-based input forms, but none of them gets a handler here.
    this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
    this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
    this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
    this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
    this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
    this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
    this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
    this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
    this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
    this.names = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("names");
    this.Title = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Title");
    this.Content = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Content");
    this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
    // The confirm button is held only in a local, and its Click is wired once, to doConfirm, after
    // the cast below.
    Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
    // If the form's action is not a SearchGongGaoAction, the cast throws InvalidCastException and
    // the button stays unwired.
    CarpaClient.SysGongGao.SearchGongGaoAction action = ((CarpaClient.SysGongGao.SearchGongGaoAction)(this.Action));
    __button1.Click += new System.EventHandler(action.doConfirm);
}

        
        
		}
}
