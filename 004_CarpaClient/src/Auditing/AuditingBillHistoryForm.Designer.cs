#pragma warning disable 1591

namespace CarpaClient.Auditing {
	public class AuditingBillHistoryForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.noaudit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("noaudit");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var action = (CarpaClient.Auditing.AuditingBillHistoryAction)this.Action;
			this.Loaded += new System.EventHandler(action.doClose);
		}
		
		internal Galbenia.Windows.Controls.HiddenField noaudit;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
	}
}
