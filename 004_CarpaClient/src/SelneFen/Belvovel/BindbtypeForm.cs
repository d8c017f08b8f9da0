/*
 * Looks up a grid and five unnamed buttons from the form's control set. Each button's Click is
 * routed to its own handler on BindbtypeAction, so every button press becomes one separate action
 * call.
 */
using CarpaClient.Belvovel;
using System;
namespace SelneFen.Belvovel
{
	public class BindbtypeForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.XWGrid grid;
	protected override void InitializeAction()
	{
		this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
		var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
		var __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
		var __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
		var __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
		
		// The explicit cast throws InvalidCastException if Action holds some other type, and that
		// happens before any handler is attached.
		BindbtypeAction action = (BindbtypeAction)this.Action;
		__button1.Click += action.DoSelecter;
		__button2.Click += action.DoAllBind;
		__button3.Click += action.DoBind;
		__button4.Click += action.DoCancelBind;
		__button5.Click += action.DoUpdatePriceLevel;
	}
	}
}
