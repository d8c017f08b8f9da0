/*
 * Builds a filterable grid form with previous and next layer buttons. Hidden fields, two radio
 * buttons, a filter box, the grid, the layer buttons and a select-all button are looked up, then
 * user input is routed to StockTreeSingleAllAction. Filtering and row choosing each have two
 * triggers that share one handler, so the keyboard and button paths run the same code.
 */
using CarpaClient.Stock;
using System;
namespace SelneFen.Stock
{
	public class StockTreeSingleAllForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.HiddenField durl;
	    internal  Galbenia.Windows.Controls.HiddenField popupflag;
	    internal  Galbenia.Windows.Controls.RadioButton rad0;
	    internal  Galbenia.Windows.Controls.RadioButton rad1;
	    internal  Galbenia.Windows.Controls.TextEdit filter;
	    internal  Galbenia.Windows.Controls.XWGrid grid;
	    internal  Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
	    internal  Galbenia.Windows.Controls.XWNextLayerButton btnNext;
	    internal  Galbenia.Windows.Controls.Button btnSelAll;
	protected override void InitializeAction()
	{
		this.durl = base.GetControl<Galbenia.Windows.Controls.HiddenField>("durl");
		this.popupflag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("popupflag");
		this.rad0 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad0");
		this.rad1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
		this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
		this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
		var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
		this.btnSelAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnSelAll");
		
		StockTreeSingleAllAction action = (StockTreeSingleAllAction)this.Action;
		// Pressing Enter in the filter box and clicking __button1 both call doFilter.
		filter.EnterPress += action.doFilter;
		__button1.Click += action.doFilter;
		// NonNextLayerDoubleClick, not RowDoubleClick, is what goes to doRowDbClick, and __button2
		// calls the same handler. Enter on a row goes separately to doEnterPress.
		grid.NonNextLayerDoubleClick += action.doRowDbClick;
		grid.RowEnterPress += action.doEnterPress;
		__button2.Click += action.doRowDbClick;
		btnSelAll.Click += action.doSelAll;
	}
	}
}
