namespace CarpaClient.SaleSystem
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

	/// <summary>
	/// Grid-only detail screen; nothing is wired here, so all behaviour comes from the grid markup
	/// and ZalbenixQuantityDetailAction.
	/// </summary>
	public class ZalbenixQuantityDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The cast still checks that the paired action is ZalbenixQuantityDetailAction, even though
			// no handler is attached.
			ZalbenixQuantityDetailAction action = (ZalbenixQuantityDetailAction)base.Action;
		}
	}
}
