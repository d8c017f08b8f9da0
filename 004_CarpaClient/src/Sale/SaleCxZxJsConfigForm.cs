/*
 * Looks up four radio buttons and one unnamed button, then sends that button's click to
 * SaleCxZxJsConfigAction.doConfirm. No radio button has a handler here; other code in the assembly
 * reaches them through their internal fields.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
	public class SaleCxZxJsConfigForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.RadioButton r1;
		internal Galbenia.Windows.Controls.RadioButton r2;
		internal Galbenia.Windows.Controls.RadioButton r3;
		internal Galbenia.Windows.Controls.RadioButton r4;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.r1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("r1");
			this.r2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("r2");
			this.r3 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("r3");
			this.r4 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("r4");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			SaleCxZxJsConfigAction action = ((SaleCxZxJsConfigAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
