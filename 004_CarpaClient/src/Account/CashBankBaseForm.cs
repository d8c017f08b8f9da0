/*
 * Binds the form's named controls to fields and sends grid and button events to
 * CashBankBaseAction. InitializeAction first resolves every control by its string key. It then
 * casts the form's Action and subscribes the handlers, so every field it subscribes on must be
 * filled before the cast-and-wire step.
 */
namespace CarpaClient.Account
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Galbenia.Windows.Controls;

	public class CashBankBaseForm : Form
	{
		internal Label titlelog;
		internal TextLabel sfullname;
		internal TextLabel CidName;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal Button btnStype;
		internal XWPrevLayerButton btnPrevLayer;
		internal XWNextLayerButton btnNext;
		internal Button btnMx;
		internal Button btnList;
		
		/// <summary>
		/// The debugger attribute makes the debugger step over this method rather than stop inside
		/// it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			// Each key must match the control's declared name exactly, so renaming a control means
			// changing its key here too.
			this.titlelog = this.GetControl<Label>("titlelog");
			this.sfullname = this.GetControl<TextLabel>("sfullname");
			this.CidName = this.GetControl<TextLabel>("CidName");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnStype = this.GetControl<Button>("btnStype");
			this.btnPrevLayer = this.GetControl<XWPrevLayerButton>("btnPrevLayer");
			this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
			this.btnMx = this.GetControl<Button>("btnMx");
			this.btnList = this.GetControl<Button>("btnList");

			// The explicit cast throws InvalidCastException if Action is of any other type, and no
			// handler is attached in that case.
			var action = (CashBankBaseAction)this.Action;
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.OnRowMouseEnter);
			// doShowDetail is reached from two places: a double-click on a row that does not open
			// a next layer, and a click on btnMx.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			this.btnStype.Click += new System.EventHandler(action.doShowStypeSelect);
			this.btnMx.Click += new System.EventHandler(action.doShowDetail);
			this.btnList.Click += new System.EventHandler(action.doShowList);
		}
	}
}
