/*
 * Connects the form's named controls to fields and sends their events to
 * CashBankAccountDetailAction. InitializeAction looks up each control by name with GetControl and
 * keeps the branch, date range, show-red check box, balance label, grid and bill button in fields.
 * It then casts base.Action and subscribes the action's handlers. The lookups have to run before
 * the subscriptions, or the fields would still be null when events are attached.
 */
#pragma warning disable 1591

namespace CarpaClient.Account
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class CashBankAccountDetailForm : Form
	{
		internal XWSelectorEdit Branch;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal CheckBox ifshowred;
		internal Label balance;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		internal Button btnBill;
		
		/// <summary>
		/// The debugger steps over this method.
		/// </summary>
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.Branch = base.GetControl<XWSelectorEdit>("Branch");
			this.startdate = base.GetControl<DateEdit>("startdate");
			this.enddate = base.GetControl<DateEdit>("enddate");
			this.ifshowred = base.GetControl<CheckBox>("ifshowred");
			// The button is kept only in this local, because it is needed just long enough to
			// attach its Click handler.
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.balance = base.GetControl<Label>("balance");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnBill = base.GetControl<Button>("btnBill");
		    // The explicit cast throws InvalidCastException if base.Action is any other type, and
		    // in that case no handler gets attached.
		    CashBankAccountDetailAction formAction = (CashBankAccountDetailAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.doStat);
			// A row double-click and a btnBill click both go to doShowBill, so the two paths run
			// the same handler.
			this.grid.RowDoubleClick += new System.EventHandler(formAction.doShowBill);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(formAction.doRowRendering);
			this.btnBill.Click += new System.EventHandler(formAction.doShowBill);
        }
	}
}
#pragma warning restore 1591
