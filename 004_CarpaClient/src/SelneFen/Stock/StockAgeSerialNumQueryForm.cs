/*
 * Prepares a query grid form: two hidden fields, a panel, the grid, a print button and a spacer
 * are stored in fields. One unnamed button is bound to StockAgeSerialNumQueryAction.doInput. No
 * grid or print events are wired in this method, so doInput is the only handler attached here.
 */
using CarpaClient.Stock;
using System;
namespace SelneFen.Stock
{
	public class StockAgeSerialNumQueryForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.HiddenField Stype;
	    internal  Galbenia.Windows.Controls.HiddenField enddate;
	    internal  Galbenia.Windows.Controls.HPanel HPanel;
	    internal  Galbenia.Windows.Controls.XWGrid grid;
	    internal  Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    internal  Galbenia.Windows.Controls.HSpacer printPannel;
	protected override void InitializeAction()
	{
		this.Stype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Stype");
		this.enddate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enddate");
		this.HPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
		this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
		this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
		// The button is fetched last and kept in a local, and the cast below must succeed before
		// its Click can be bound.
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		
		StockAgeSerialNumQueryAction action = (StockAgeSerialNumQueryAction)this.Action;
		__button1.Click += action.doInput;
	}
	}
}
