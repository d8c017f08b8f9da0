using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.PriceInfo {
    public class Stype_PmPriceInfoBatchUpdateForm : Form {

		internal DropDownEdit ednewproperty;

		internal Label lblshownew1;

		internal DropDownEdit edproperty;

		internal DropDownEdit edpflag;

		internal NumberEdit edpvalues;

		internal DropDownEdit edfloat;

		internal Label lblshownew2;

		internal Label lblscope;

		internal Button btnOk;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.ednewproperty = this.GetControl<DropDownEdit>("ednewproperty");
			this.lblshownew1 = this.GetControl<Label>("lblshownew1");
			this.edproperty = this.GetControl<DropDownEdit>("edproperty");
			this.edpflag = this.GetControl<DropDownEdit>("edpflag");
			this.edpvalues = this.GetControl<NumberEdit>("edpvalues");
			this.edfloat = this.GetControl<DropDownEdit>("edfloat");
			this.lblshownew2 = this.GetControl<Label>("lblshownew2");
			this.lblscope = this.GetControl<Label>("lblscope");
			this.btnOk = this.GetControl<Button>("btnOk");
			var act = (Stype_PmPriceInfoBatchUpdateAction)this.Action;
			this.btnOk.Click += new System.EventHandler(act.doOk);
		}
		#endregion
	}
}
