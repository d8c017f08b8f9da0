/*
 * Stores an ExpressModel dropdown and an OK button, binding only the button's Click to
 * ExpressModelSelectAction.doOk; changing the dropdown triggers nothing wired here.
 */
using CarpaClient.Vch;
using System;
namespace SelneFen.Vch
{
	public class ExpressModelSelectForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.DropDownEdit ExpressModel;
	    internal  Galbenia.Windows.Controls.Button btnOk;
	protected override void InitializeAction()
	{
		this.ExpressModel = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ExpressModel");
		this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
		
		ExpressModelSelectAction action = (ExpressModelSelectAction)this.Action;
		btnOk.Click += action.doOk;
	}
	}
}
