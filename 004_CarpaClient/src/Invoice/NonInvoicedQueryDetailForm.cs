/*
 * Binds the non-invoiced query detail form's controls to fields by their layout names and connects
 * its events to the attached NonInvoicedQueryDetailAction. A grid row double-click and the unnamed
 * __button1 both open the bill through doShowBill, while the config button runs doInput.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;

namespace CarpaClient.Invoice {
	public class NonInvoicedQueryDetailForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.TextLabel stype;
		internal CarpaClient.Controls.RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnConfig;
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnConfig = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfig");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			NonInvoicedQueryDetailAction action = ((NonInvoicedQueryDetailAction)(this.Action));
			// Double-click and the button share one handler, so any change to doShowBill affects
			// both paths.
			this.grid.RowDoubleClick += action.doShowBill;
			this.btnConfig.Click += action.doInput;
			// The button is looked up by its generated layout name, so renaming it in the layout
			// breaks this lookup.
			__button1.Click += action.doShowBill;
		}
	}
}
