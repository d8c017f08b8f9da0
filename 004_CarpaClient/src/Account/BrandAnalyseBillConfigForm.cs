/*
 * Binds the bill-type check list and the OK button to fields by their layout names, then sends the
 * OK click to the attached BrandAnalyseBillConfigAction's doConfirm.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;

namespace CarpaClient.Account {
	public class BrandAnalyseBillConfigForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.CheckBoxList billType;
		internal Galbenia.Windows.Controls.Button btnOK;
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.billType = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billType");
			this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
			// The cast throws InvalidCastException if the form is attached to any other action
			// type, so form and action must be paired.
			BrandAnalyseBillConfigAction action = ((BrandAnalyseBillConfigAction)(this.Action));
			this.btnOK.Click += action.doConfirm;
		}
	}
}
