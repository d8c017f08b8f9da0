/*
 * Gets the two date labels and the grid by name and stores them in fields, then sends the one
 * button's clicks to the action's doGridPagerRefresh handler. The form holds no query logic
 * itself.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.QP.Nvip
{
		public class QpVipCardTypeChangeQueryForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.Label startdate;
    internal Galbenia.Windows.Controls.Label enddate;
    internal Galbenia.Windows.Controls.XWGrid grid;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
    this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
    Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
    // The cast throws InvalidCastException if the form's action is of any other type, and the
    // button is then left without a handler.
    CarpaClient.QP.Nvip.QpVipCardTypeChangeQueryAction action = ((CarpaClient.QP.Nvip.QpVipCardTypeChangeQueryAction)(this.Action));
    __button1.Click += new System.EventHandler(action.doGridPagerRefresh);
}

        
        
		}
}
