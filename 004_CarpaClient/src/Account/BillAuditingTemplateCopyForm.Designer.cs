#pragma warning disable 1591

namespace CarpaClient.Account
{
	public class BillAuditingTemplateCopyForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit ostype;
		internal Galbenia.Windows.Controls.XWSelectorEdit mstype;
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			ostype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ostype");
			mstype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mstype");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var BtnCopy = GetControl<Galbenia.Windows.Controls.Button>("__button2");

			var action = (BillAuditingTemplateCopyAction)this.Action;
			ostype.Change += new System.EventHandler(action.doStypeChange);
			button1.Click += new System.EventHandler(action.doCheck);
			BtnCopy.Click += new System.EventHandler(action.doCopy);
		}

		public BillAuditingTemplateCopyForm()
		{
		}
	}
}

#pragma warning restore 1591
