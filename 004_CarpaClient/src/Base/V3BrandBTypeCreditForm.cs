/*
 * Binds the credit form's named controls to fields and routes their events to a
 * V3BrandBTypeCreditAction. InitializeAction first resolves each control by its string name. It
 * then casts the form's Action and subscribes that action's handlers, so each refresh, modify or
 * import click, cell edit start and column change is handled there.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Common;

namespace CarpaClient.Base {
	public class V3BrandBTypeCreditForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Lanvato;
		internal Galbenia.Windows.Controls.Button btnRefresh;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.ReportAction btypecredit;
		internal Galbenia.Windows.Controls.HSpacer hspcer;
		internal Galbenia.Windows.Controls.Button btnModify;
		internal Galbenia.Windows.Controls.Button btnImport;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			this.Lanvato = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Lanvato");
			btnRefresh = base.GetControl<Galbenia.Windows.Controls.Button>("btnRefresh");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The number column is held only in a local, because it is needed just long enough to
			// attach its Change handler below.
			Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			btypecredit = base.GetControl<Galbenia.Windows.Controls.ReportAction>("btypecredit");
			hspcer = base.GetControl<Galbenia.Windows.Controls.HSpacer>("hspcer");
			btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
			btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");

			// The explicit cast throws InvalidCastException if Action is of another type. The
			// subscriptions below read the fields filled above, so the lookups must run first.
			V3BrandBTypeCreditAction action = (V3BrandBTypeCreditAction) this.Action;
			btnRefresh.Click += action.doRefre;
			grid.CellBeginEdit += action.doCellBeginEdit;
			__卍grid卍xWNumberColumn1.Change += action.doCellChange;
			btnModify.Click += action.doModify;
			btnImport.Click += action.doImport;
		}
	}
}
