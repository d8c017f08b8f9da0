/*
 * Binds the VipJfDetail form's grid and two unnamed buttons. A row double-click and __button2 both
 * open the bill through doShowBill, while __button1 runs doScreen on the attached action.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Nvip {
	public class VipJfDetailForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.XWGrid grid;
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The buttons are kept only as locals because they are used only to attach click
			// handlers.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			VipJfDetailAction action = ((VipJfDetailAction)(this.Action));
			this.grid.RowDoubleClick += action.doShowBill;
			__button1.Click += action.doScreen;
			__button2.Click += action.doShowBill;
		}
	}
}
