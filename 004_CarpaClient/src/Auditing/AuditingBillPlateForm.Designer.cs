#pragma warning disable 1591

namespace CarpaClient.Auditing
{
	public class AuditingBillPlateForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// __tbControl 
		/// </summary>
		internal Galbenia.Windows.Controls.PageControl tbControl;
		/// <summary>
		/// __tb1 
		/// </summary>
		internal Galbenia.Windows.Controls.TabPage tb1;
		/// <summary>
		/// __grid1 
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid1;
		/// <summary>
		/// __grid4 
		/// </summary>
		internal Galbenia.Windows.Controls.XWGrid grid4;
		/// <summary>
		/// __AuditReasion 
		/// </summary>
		internal Galbenia.Windows.Controls.MemoEdit AuditReasion;
		/// <summary>
		/// __rad1 
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButton rad1;
		/// <summary>
		/// __rad2 
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButton rad2;
		/// <summary>
		/// __auditexplain 
		/// </summary>
		internal Galbenia.Windows.Controls.MemoEdit auditexplain;
		/// <summary>
		/// __tb2 
		/// </summary>
		internal Galbenia.Windows.Controls.TabPage tb2;
		/// <summary>
		/// __Info 
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel Info;
		/// <summary>
		/// __JieSuan 
		/// </summary>
		internal Galbenia.Windows.Controls.Button JieSuan;
		/// <summary>
		/// __btnUpFile 
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnUpFile;
		/// <summary>
		/// __ff 
		/// </summary>
		internal Galbenia.Windows.Controls.Label ff;
		/// <summary>
		/// __bill 
		/// </summary>
		internal Galbenia.Windows.Controls.Run bill;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.tbControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("tbControl");
			this.tb1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("tb1");
			this.grid1 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
			Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid4 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid4");
			this.AuditReasion = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("AuditReasion");
			this.rad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
			this.rad2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad2");
			this.auditexplain = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("auditexplain");
			Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			this.tb2 = this.GetControl<Galbenia.Windows.Controls.TabPage>("tb2");
			this.Info = this.GetControl<Galbenia.Windows.Controls.VPanel>("Info");
			this.JieSuan = this.GetControl<Galbenia.Windows.Controls.Button>("JieSuan");
			this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.Button>("btnUpFile");
			this.ff = this.GetControl<Galbenia.Windows.Controls.Label>("ff");
			this.bill = this.GetControl<Galbenia.Windows.Controls.Run>("bill");
			AuditingBillPlateAction action = (AuditingBillPlateAction)this.Action;
			this.Closing += action.doCloseTimer;
			this.tbControl.Selected += action.onSelected;
			this.grid1.SelectionChanged += action.doFormLoaded;
			this.grid1.RowDoubleClick += action.doBillDouble;
			button1.Click += action.doInput;
			button2.Click += action.doAudited;
			button3.Click += action.doReverseAudit;
			this.JieSuan.Click += action.doShowBalance;
			this.btnUpFile.Click += action.DoUpFile;
			this.bill.ChildFormInitialized += action.doSetGridExport;
		}
	}
}
#pragma warning restore 1591
