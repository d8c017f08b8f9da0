/*
 * Binds the single grid into a field and casts base.Action to QuantityDetailAction, and attaches
 * no event handlers.
 */
#pragma warning disable 1591

namespace CarpaClient.Stock
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class QuantityDetailForm : Form
	{
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
		    // The cast still throws InvalidCastException if base.Action is a different type.
		    QuantityDetailAction formAction = (QuantityDetailAction)base.Action;
        }
	}
}
#pragma warning restore 1591
