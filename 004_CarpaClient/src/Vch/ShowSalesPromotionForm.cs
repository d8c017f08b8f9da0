/*
 * Fetches a report label, a grid with one text column, print controls and ten unnamed buttons, and
 * wires grid and button events to a ShowSalesPromotionAction from the base Form. The grid reports
 * row double-clicks, selection changes and double-clicks on the text column separately. Each
 * button's Click goes to one bulk handler. The column and buttons exist only as locals, so the
 * form holds no reference to them once setup ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Vch{public  class ShowSalesPromotionForm : Form{
	internal Galbenia.Windows.Controls.Label lblReport; 
	internal Galbenia.Windows.Controls.XWGrid grid; 
	internal Galbenia.Windows.Controls.XWPrintButton btnPrint; 
	internal Galbenia.Windows.Controls.ReportAction tReport; 
	internal Galbenia.Windows.Controls.HSpacer printPannel; 
	protected override void InitializeAction() 
	{
	    this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
	    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	    // The column is fetched under its composite name so that its own DoubleClick can be hooked
	    // apart from the grid's RowDoubleClick.
	    Galbenia.Windows.Controls.TextColumn _卍grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
	    Galbenia.Windows.Controls.Button _button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
	    Galbenia.Windows.Controls.Button _button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
	    this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
	    this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
	    this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
	    // Buttons three to ten are looked up after the print controls. Each local's number matches
	    // the digit in its control name, and that number is what pairs it with its handler below.
	    Galbenia.Windows.Controls.Button _button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
	    Galbenia.Windows.Controls.Button _button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
	    Galbenia.Windows.Controls.Button _button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
	    Galbenia.Windows.Controls.Button _button6 = base.GetControl<Galbenia.Windows.Controls.Button>("__button6");
	    Galbenia.Windows.Controls.Button _button7 = base.GetControl<Galbenia.Windows.Controls.Button>("__button7");
	    Galbenia.Windows.Controls.Button _button8 = base.GetControl<Galbenia.Windows.Controls.Button>("__button8");
	    Galbenia.Windows.Controls.Button _button9 = base.GetControl<Galbenia.Windows.Controls.Button>("__button9");
	    Galbenia.Windows.Controls.Button _button10 = base.GetControl<Galbenia.Windows.Controls.Button>("__button10");
	    ShowSalesPromotionAction action = (ShowSalesPromotionAction)this.Action;
	    this.grid.RowDoubleClick += new EventHandler(action.rowDoubleClick);
	    this.grid.SelectionChanged += new EventHandler(action.RowSelectChange);
	    _卍grid卍textColumn1.DoubleClick += new EventHandler(action.doStypeColumnClick);
	    // The first two buttons go to doAllSelect and doAllReturnSelect. The other eight map, in
	    // order, to search, load, copy and the bulk delete, check, return-check, invalid and
	    // delete-invalid handlers.
	    _button1.Click += new EventHandler(action.doAllSelect);
	    _button2.Click += new EventHandler(action.doAllReturnSelect);
	    _button3.Click += new EventHandler(action.doSearch);
	    _button4.Click += new EventHandler(action.doLoad);
	    _button5.Click += new EventHandler(action.doCopy);
	    _button6.Click += new EventHandler(action.doAllDelete);
	    _button7.Click += new EventHandler(action.doAllCheck);
	    _button8.Click += new EventHandler(action.doAllReturnCheck);
	    _button9.Click += new EventHandler(action.doAllInvaild);
	    _button10.Click += new EventHandler(action.doDeleteAllInvaild);
	}
}
}
