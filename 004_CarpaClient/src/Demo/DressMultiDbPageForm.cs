/*
 * Binds a display-mode radio list, a show-total check box and a DressGrid, then sends changes of
 * the list and of the check box to DressMultiDbPageAction. All three are kept in fields, and the
 * grid has no handler attached here.
 */
#pragma warning disable 1591

namespace CarpaClient.Demo
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class DressMultiDbPageForm : Form
	{
		internal global::Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
		internal global::Galbenia.Windows.Controls.CheckBox cbShowTotal;
		/// <summary>
		/// The fully qualified type names avoid any ambiguity between CarpaClient.Controls and the
		/// imported Galbenia namespaces.
		/// </summary>
		internal global::CarpaClient.Controls.DressGrid Grid;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.rblDisplayMode = base.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
			this.cbShowTotal = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("cbShowTotal");
			this.Grid = base.GetControl<global::CarpaClient.Controls.DressGrid>("Grid");
		    DressMultiDbPageAction formAction = (DressMultiDbPageAction)base.Action;
			// Each Change goes to a separate handler: DoChangeDisplayMode for the list and
			// DoChangeShowTotal for the check box.
			this.rblDisplayMode.Change += new System.EventHandler(formAction.DoChangeDisplayMode);
			this.cbShowTotal.Change += new System.EventHandler(formAction.DoChangeShowTotal);
        }
	}
}
#pragma warning restore 1591
