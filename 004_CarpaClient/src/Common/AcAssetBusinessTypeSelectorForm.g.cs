namespace CarpaClient.Common
{
	public class AcAssetBusinessTypeSelectorForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.HiddenField mPty;
		internal Galbenia.Windows.Controls.TextEdit pfullname;
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			mPty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mPty");
			pfullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("pfullname");
			Galbenia.Windows.Controls.Button l_refreshButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			AcAssetBusinessTypeSelectorAction action = ((AcAssetBusinessTypeSelectorAction)(this.Action));
			this.Loading += new System.EventHandler(action.DoFormLoading);
			l_refreshButton.Click += new System.EventHandler(action.doQuery);
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
			l_okButton.Click += new System.EventHandler(action.doBtnSelectClick);
		}
	}
}
