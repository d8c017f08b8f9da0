/*
 * Binds a detail grid, a label and one button to BillStatReortDetailAction. Double-clicking a row
 * and clicking the button both call doShowBill, so either route runs the same handler. Hovering
 * over a row calls doRowMouseEnter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Vch
{
	public class BillStatReortDetailForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// selectptype is a label held in a field, with no event attached to it.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel selectptype;
		internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
		{
			selectptype = GetControl<Galbenia.Windows.Controls.TextLabel>("selectptype");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			BillStatReortDetailAction action = (BillStatReortDetailAction)Action;
			grid.RowDoubleClick += action.doShowBill;
			grid.RowMouseEnter += action.doRowMouseEnter;
			button1.Click += action.doShowBill;
		}
	}
}
