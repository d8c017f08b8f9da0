/*
 * Wires a product-total chart list to QueryOrderPTotalListForCharAction. The drop-downs xmdrp and
 * sjdrp each send changes to their own handler. The grid calls the action both before and after
 * every data bind, and button1 calls DoshowPicture.
 */
namespace CarpaClient.BillCenter
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.Resources;
	using System.Windows.Threading;
	using Carpa;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;

	public class QueryOrderPTotalListForCharForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.DropDownEdit xmdrp;
		internal Galbenia.Windows.Controls.DropDownEdit sjdrp;
		internal Galbenia.Windows.Controls.XWGrid grid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.xmdrp = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("xmdrp");
			this.sjdrp = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sjdrp");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			QueryOrderPTotalListForCharAction action = (QueryOrderPTotalListForCharAction)base.Action;
			// Each drop-down gets its own handler rather than a shared one, so the action can tell
			// the two changes apart without checking the sender.
			this.xmdrp.Change += new System.EventHandler(action.xmdrpchange);
			this.sjdrp.Change += new System.EventHandler(action.sjdrpchange);
			// The grid is hooked on both sides of a bind, so the action sees each bind before and
			// after it happens.
			this.grid.BeforeDataBind += new System.EventHandler(action.DoBeforeDataBind);
			this.grid.AfterDataBind += new System.EventHandler(action.DoAfterDataBind);
			button1.Click += new System.EventHandler(action.DoshowPicture);
		}
	}
}
