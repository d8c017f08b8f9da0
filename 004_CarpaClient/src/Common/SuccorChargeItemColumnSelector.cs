/*
 * Column selector for charge items in a bill grid. A button click opens the charge item page with
 * the typed filter. Enter hands the lookup to SuccorChargeItemEnterPressRunner, with the bill page
 * in Pack. A pick passes the page grid's selected rows to the AfterRunner callback, along with the
 * owning grid.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Vch;
using System;
using System.Windows;

namespace CarpaClient.Common
{
	public class SuccorChargeItemColumnSelector: BaseTypeSelector
	{
		/// <summary>
		/// The bill page the selector serves; its page sets it.
		/// </summary>
		public GoodsBillUI Pack { get; set; }

		private DAfterRunner afterRunner;
		private DataGrid ownerGrid;
		public DAfterRunner AfterRunner { get { return afterRunner; } set { afterRunner = value; } }
		public DataGrid grid { get { return this.ownerGrid; } set { this.ownerGrid = value; } }

		public SuccorChargeItemColumnSelector(): this(null, null) { }
		public SuccorChargeItemColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
		{
			this.grid = grid;
			this.AfterRunner = AfterRunner;
		}


		/// <summary>
		/// The sender and event arguments are not read; the page parameter set here is named filter
		/// rather than FilterStr.
		/// </summary>
		public void Init(System.Object sender, System.EventArgs e)
		{
			XWSelectorEdit edit = OwningEdit;
			string filter = string.Empty;
			if (((ButtonEdit)edit).IsEnterPressed && ((SelectorEdit)edit).IsTextChanged)
			{
				filter = ((EditBase)edit).Text;
			}
			else
			{
				filter = "";
			}
			string page = "";
			page = "~/Common/SuccorChargeItemSelector.gaml";
			((SelectorEdit)edit).SelectorPageParams["filter"] = filter;
			((SelectorEdit)edit).SelectorPage = page;
		}
		protected override void DoButtonClick()
		{
			this.Init(null, null);
		}
		protected override void DoEnterPress(EnterPressEventArgs e)
		{
			// The runner works on a wrapper passed by reference; its Cancel and FocusNext are
			// copied back so the real event sees the outcome.
			MockSelectorEnterPressEventArgs args = new MockSelectorEnterPressEventArgs(e);
			args.Edit = OwningEdit;
			SuccorChargeItemEnterPressRunner.Run(OwningColumn, ref args, OwningGrid, this.Pack);
			e.Cancel = args.Cancel;
			e.FocusNext = args.FocusNext;
		}
		protected override System.Object DoSelectorSelected(SelectorSelectedEventArgs e)
		{
			PageAction ac = e.Form.Action;
			// SequenceSelectedItems holds the rows picked in the page's grid control, so several
			// charge items can reach AfterRunner in one pick.
			System.Collections.IList list = e.Form.FindControl<DataGrid>("grid").SequenceSelectedItems;
			AfterRunner(e, this.grid, list, true);
			return null;

		}
	}
}
