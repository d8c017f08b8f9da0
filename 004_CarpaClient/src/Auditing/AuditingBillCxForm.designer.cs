using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Auditing
{	
	public class AuditingBillCxForm: Form
	{
		
		internal Galbenia.Windows.Controls.Label time;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		protected override void InitializeAction() {
			this.time = base.GetControl<Galbenia.Windows.Controls.Label>("time");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			AuditingBillCxAction action = ((AuditingBillCxAction)(base.Action));
			grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
			__button1.Click += new System.EventHandler(action.doSelAll);
			__button2.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
