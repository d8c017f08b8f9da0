/*
 * Looks up three hidden fields and a single-stock dropdown into fields, and connects the one
 * unnamed button's Click to SingleStockSelectorAction.doConfirm.
 */
using CarpaClient.Stock;
using System;
namespace SelneFen.Stock
{
	public class SingleStockSelectorForm :   Galbenia.Windows.Controls.Form
	{
	    /// <summary>
	    /// The three HiddenField members receive no handlers here; this method only assigns them.
	    /// </summary>
	    internal  Galbenia.Windows.Controls.HiddenField ktypename;
	    internal  Galbenia.Windows.Controls.HiddenField ktypeid;
	    internal  Galbenia.Windows.Controls.HiddenField mutistock;
	    internal  Galbenia.Windows.Controls.DropDownEdit singleStock;
	protected override void InitializeAction()
	{
		this.ktypename = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypename");
		this.ktypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
		this.mutistock = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mutistock");
		this.singleStock = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("singleStock");
		// __button1 is kept only as a local, so no field of the form refers to it after this
		// method returns.
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		
		SingleStockSelectorAction action = (SingleStockSelectorAction)this.Action;
		__button1.Click += action.doConfirm;
	}
	}
}
