#pragma warning disable 1591

namespace CarpaClient.Common
{
	public class AcVoucherGroupSelectorForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField vgid;
		internal Galbenia.Windows.Controls.HiddenField pycode;
		internal Galbenia.Windows.Controls.HiddenField fullname;
		internal Galbenia.Windows.Controls.TextEdit search;
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			vgid = GetControl<Galbenia.Windows.Controls.HiddenField>("vgid");
			pycode = GetControl<Galbenia.Windows.Controls.HiddenField>("pycode");
			fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			search = GetControl<Galbenia.Windows.Controls.TextEdit>("search");
			var button2 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var button1 = GetControl<Galbenia.Windows.Controls.Button>("__button2");

			var action = (AcVoucherGroupSelectorAction)this.Action;
			search.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			button2.Click += new System.EventHandler(action.doFilter);
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterClick);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
			button1.Click += new System.EventHandler(action.doConfirm);
		}

		public AcVoucherGroupSelectorForm()
		{
		}
	}
}

#pragma warning restore 1591
