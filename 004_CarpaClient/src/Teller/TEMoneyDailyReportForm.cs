/*
 * Fetches a grid, a print button and a report action into fields, and wires one unnamed button's
 * Click to doFilter on the form's TEMoneyDailyReportAction. Nothing here subscribes to the grid or
 * the print controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Teller{public  class TEMoneyDailyReportForm : Form{
	internal Galbenia.Windows.Controls.XWGrid grid; 
	internal Galbenia.Windows.Controls.XWPrintButton btnPrint; 
	internal Galbenia.Windows.Controls.ReportAction acReport; 
	protected override void InitializeAction() 
	{
	    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	    this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
	    this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
	    // This button is held only in a local, so the form keeps no reference to it; its Click
	    // wiring is the only link that outlives the method.
	    Galbenia.Windows.Controls.Button _button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
	    TEMoneyDailyReportAction action = (TEMoneyDailyReportAction)this.Action;
	    _button1.Click += new EventHandler(action.doFilter);
	}
}
}
