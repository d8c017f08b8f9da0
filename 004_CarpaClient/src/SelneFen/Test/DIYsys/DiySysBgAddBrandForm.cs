/*
 * Gathers three text editors, a memo editor and an OK button into fields, and binds btnOk's Click
 * to DiySysBgAddBrandAction.doAddBrand. The editors raise no handled events, so that click is the
 * only call into the action from this form.
 */
using CarpaClient.Test.DIYsys;
using System;
namespace SelneFen.Test.DIYsys
{
	public class DiySysBgAddBrandForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.TextEdit edUserCode;
	    internal  Galbenia.Windows.Controls.TextEdit edFullName;
	    internal  Galbenia.Windows.Controls.TextEdit edName;
	    internal  Galbenia.Windows.Controls.MemoEdit edComment;
	    internal  Galbenia.Windows.Controls.Button btnOk;
	protected override void InitializeAction()
	{
		this.edUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
		this.edFullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
		this.edName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edName");
		this.edComment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("edComment");
		this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
		
		// The cast throws InvalidCastException if Action holds another type.
		DiySysBgAddBrandAction action = (DiySysBgAddBrandAction)this.Action;
		btnOk.Click += action.doAddBrand;
	}
	}
}
