#pragma warning disable 1591

namespace CarpaClient.Nvip {
	public class VipCardJfEditForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.name = this.GetControl<Galbenia.Windows.Controls.TextEdit>("name");
			this.xf = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("xf");
			this.jf = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("jf");
			this.bz = this.GetControl<Galbenia.Windows.Controls.TextEdit>("bz");
			this.TimeLimitDrop = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TimeLimitDrop");
			this.ValueDrop = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ValueDrop");
			this.TextDay = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TextDay");
			this.Date = this.GetControl<Galbenia.Windows.Controls.DateEdit>("Date");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var action = (CarpaClient.Nvip.VipCardJfEditAction)this.Action;
			this.TimeLimitDrop.Change += new System.EventHandler(action.TimeLimitDropChange);
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
		
		internal Galbenia.Windows.Controls.TextEdit name;
		
		internal Galbenia.Windows.Controls.NumberEdit xf;
		
		internal Galbenia.Windows.Controls.NumberEdit jf;
		
		internal Galbenia.Windows.Controls.TextEdit bz;
		
		internal Galbenia.Windows.Controls.DropDownEdit TimeLimitDrop;
		
		internal Galbenia.Windows.Controls.DropDownEdit ValueDrop;
		
		internal Galbenia.Windows.Controls.NumberEdit TextDay;
		
		internal Galbenia.Windows.Controls.DateEdit Date;
	}
}
