/*
 * Binds the InputValue text box and sends the single button's click to InputTextAction.doOk.
 */
#pragma warning disable 1591

namespace CarpaClient.BillCenter
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class InputTextForm : Form
	{
		/// <summary>
		/// Kept in a field so that code in the same assembly can read the typed text.
		/// </summary>
		internal TextEdit InputValue;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.InputValue = base.GetControl<TextEdit>("InputValue");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
		    // The cast throws if base.Action is not an InputTextAction.
		    InputTextAction formAction = (InputTextAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.doOk);
        }
	}
}
#pragma warning restore 1591
