using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Auditing
{	
	public class AuditingBillDealForm: Form
	{
		internal MemoEdit auditexplain;
		
		internal Button btnOk;
		
		protected override void InitializeAction() {
			this.auditexplain = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("auditexplain");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			AuditingBillDealAction action = ((AuditingBillDealAction)(base.Action));
			btnOk.Click += new System.EventHandler(action.doAudit);
		}
	}
}
