/*
 * Binds a detail form whose RFGrid drives most behavior through WxStockStatusDetailAction. Loading
 * calls doLoading, and the grid reports row rendering, mouse-over, data binding and double-clicks.
 * Two unnamed buttons call doSort and doShowBill. A row double-click and __button2 share
 * doShowBill, so both give the same result.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.Repair;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Repair
{
	public class WxStockStatusDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HPanel HPanel;
		/// <summary>
		/// This grid comes from CarpaClient.Controls, not the Galbenia namespace, yet its row
		/// events below use Galbenia event-argument types.
		/// </summary>
		internal CarpaClient.Controls.RFGrid grid;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

			WxStockStatusDetailAction action = ((WxStockStatusDetailAction)(this.Action));
			this.Loading += new System.EventHandler(action.doLoading);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			__button1.Click += new System.EventHandler(action.doSort);
			__button2.Click += new System.EventHandler(action.doShowBill);
		}
	}
}
