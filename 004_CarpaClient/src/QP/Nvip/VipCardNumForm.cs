/*
 * Gets the date labels, grid, print button and print spacer by name and keeps them in fields for
 * the action. It then sends the one button's clicks to VipCardNumAction.doInput, and the form has
 * no logic beyond this wiring.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.QP.Nvip
{
		public class VipCardNumForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.Label startdate;
    internal Galbenia.Windows.Controls.Label enddate;
    internal Galbenia.Windows.Controls.XWGrid grid;
    internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    internal Galbenia.Windows.Controls.HSpacer printPannel;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
    this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
    this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
    this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
    // This button is held only in a local, so once the method returns its Click subscription is
    // the only link from it to the action.
    Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
    CarpaClient.QP.Nvip.VipCardNumAction action = ((CarpaClient.QP.Nvip.VipCardNumAction)(this.Action));
    __button1.Click += new System.EventHandler(action.doInput);
}

        
        
		}
}
