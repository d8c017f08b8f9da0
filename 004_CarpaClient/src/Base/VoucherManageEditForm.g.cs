namespace CarpaClient.Base
{
	
	
	
	public class VoucherManageEditForm : Galbenia.Windows.Controls.Form
	{
		
		
		internal Galbenia.Windows.Controls.HiddenField fullnameid;

		internal Galbenia.Windows.Controls.TextEdit lbl_VoucherName;

		internal Galbenia.Windows.Controls.XWSelectorEdit IsDebit;

		internal Galbenia.Windows.Controls.XWSelectorEdit IsCredit;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit IsDebitOrCredit;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit IsNoDebit;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit IsNoCredit;

		internal Galbenia.Windows.Controls.XWSelectorEdit IsNoDebitAndCredit;
		
		internal Galbenia.Windows.Controls.CheckBox checkbox;
		
		internal Galbenia.Windows.Controls.Button btnOk;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			fullnameid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullnameid");
			lbl_VoucherName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("lbl_VoucherName");
			IsDebit = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("IsDebit");
			IsCredit = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("IsCredit");
			IsDebitOrCredit = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("IsDebitOrCredit");
			IsNoDebit = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("IsNoDebit");
			IsNoCredit = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("IsNoCredit");
			IsNoDebitAndCredit = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("IsNoDebitAndCredit");
			checkbox = base.GetControl<Galbenia.Windows.Controls.CheckBox>("checkbox");
			btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			VoucherManageEditAction action = ((VoucherManageEditAction)(this.Action));
			this.Loaded += new System.EventHandler(action.doLoad);
			btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
