using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Service
{	
	public class VipSMSTemplateListForm: Form
	{
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.ReportAction VipSMSTemplateList;
		
		internal Galbenia.Windows.Controls.Button btnSetDefault;
		
		internal Galbenia.Windows.Controls.Button btnEdit;
		
		protected override void InitializeAction() {
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.VipSMSTemplateList = base.GetControl<Galbenia.Windows.Controls.ReportAction>("VipSMSTemplateList");
			this.btnSetDefault = base.GetControl<Galbenia.Windows.Controls.Button>("btnSetDefault");
			this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			VipSMSTemplateListAction action = ((VipSMSTemplateListAction)(base.Action));
			grid.RowDoubleClick += new System.EventHandler(action.doEdit);
			btnSetDefault.Click += new System.EventHandler(action.doSetDefault);
			btnEdit.Click += new System.EventHandler(action.doEdit);
		}
	}
}
