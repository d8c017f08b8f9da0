#pragma warning disable 1591

namespace CarpaClient.Advantage {
	public class SelectAdvantageForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var action = (CarpaClient.Advantage.SelectAdvantageAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
		
		internal Galbenia.Windows.Controls.XWGrid grid;
	}
}
