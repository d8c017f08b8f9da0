#pragma warning disable 1591

namespace CarpaClient.Nvip {
	public class VipCardSignBatchDealForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.ntype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
			this.lx = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("lx");
			this.zt = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("zt");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var action = (CarpaClient.Nvip.VipCardSignBatchDealAction)this.Action;
			__button1.Click += new System.EventHandler(action.doConfirmHint);
			__button2.Click += new System.EventHandler(action.doConfirm);
		}
		
		internal Galbenia.Windows.Controls.HiddenField ntype;
		
		internal Galbenia.Windows.Controls.DropDownEdit lx;
		
		internal Galbenia.Windows.Controls.DropDownEdit zt;
	}
}
