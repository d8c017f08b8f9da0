/*
 * Provides a filter box, a grid and two unnamed buttons for a PriceRuleBtypeSelectColumnAction.
 * Enter in the filter and the first button both run doFilter, while a row double-click and the
 * second button go to the selection handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Vch{public  class PriceRuleBtypeSelectColumnForm : Form{
	internal Galbenia.Windows.Controls.TextEdit filter; 
	internal Galbenia.Windows.Controls.XWGrid grid; 
	protected override void InitializeAction() 
	{
	    this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
	    Galbenia.Windows.Controls.Button _button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
	    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	    Galbenia.Windows.Controls.Button _button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
	    PriceRuleBtypeSelectColumnAction action = (PriceRuleBtypeSelectColumnAction)this.Action;
	    // Because doFilter is bound to both an EnterPress event and a Click event, its argument
	    // parameter must accept EnterPressEventArgs as well as plain EventArgs.
	    this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
	    _button1.Click += new EventHandler(action.doFilter);
	    this.grid.RowDoubleClick += new EventHandler(action.doRowDblClick);
	    _button2.Click += new EventHandler(action.doBtnSelectClick);
	}
}
}
