/*
 * Binds a form for picking auto-saved draft bills: a hidden bill type, a date range, a query
 * button, the result grid, and delete and confirm buttons. Query and delete clicks go to doQuery
 * and doDelAutoBill. A grid row double-click and the confirm button both go to doConfirm, so a
 * change to doConfirm changes both ways of choosing a draft.
 */
namespace CarpaClient.Common
{
	public class SelectAutoSaveDraftBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField billtype;
		internal Galbenia.Windows.Controls.DateEdit startDate;
		internal Galbenia.Windows.Controls.DateEdit endDate;
		internal Galbenia.Windows.Controls.Button btnQuery;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnDel;
		internal Galbenia.Windows.Controls.Button btnConfirm;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.billtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
			this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
			this.btnConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
			
			// The four subscriptions below depend on this cast succeeding, and they read btnQuery,
			// grid, btnDel and btnConfirm, so those lookups must run first.
			SelectAutoSaveDraftBillAction __action__ = (SelectAutoSaveDraftBillAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnQuery).Click += new System.EventHandler(__action__.doQuery);
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action__.doConfirm);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnDel).Click += new System.EventHandler(__action__.doDelAutoBill);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnConfirm).Click += new System.EventHandler(__action__.doConfirm);
		}
	}
}
