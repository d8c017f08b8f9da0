#pragma warning disable 1591

namespace CarpaClient.Account
{
	public class AcMulColEdtSelectorForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField fullname;
		internal Galbenia.Windows.Controls.HiddenField usercode;
		internal Galbenia.Windows.Controls.HiddenField typeid;
		internal Galbenia.Windows.Controls.HiddenField fdc;
		internal Galbenia.Windows.Controls.Label title;
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			usercode = GetControl<Galbenia.Windows.Controls.HiddenField>("usercode");
			typeid = GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
			fdc = GetControl<Galbenia.Windows.Controls.HiddenField>("fdc");
			title = GetControl<Galbenia.Windows.Controls.Label>("title");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			var action = (AcMulColEdtSelectorAction)this.Action;
			grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			button1.Click += new System.EventHandler(action.doRowDoubleClick);
		}

		public AcMulColEdtSelectorForm()
		{
		}
	}
}

#pragma warning restore 1591
