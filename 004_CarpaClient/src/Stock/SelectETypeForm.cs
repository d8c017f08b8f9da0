/*
 * Binds an employee selector and an OK button, and sends the button's clicks to the action's
 * doVaildata handler.
 */
namespace CarpaClient.Stock
{
	public class SelectETypeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.Button doOk;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			// doOk is a Button field, not a handler; the handler its click triggers is doVaildata.
			this.doOk = this.GetControl<Galbenia.Windows.Controls.Button>("doOk");
			
			SelectETypeAction __action__ = (SelectETypeAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.doOk).Click += new System.EventHandler(__action__.doVaildata);
		}
	}
}
