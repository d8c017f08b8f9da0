namespace CarpaClient.Base
{
	public class OM_PtypeClassEditForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.PageControl pageControl;
		internal Galbenia.Windows.Controls.VPanel baseinfo;
		internal Galbenia.Windows.Controls.TextEdit edUserCode;
		internal Galbenia.Windows.Controls.TextEdit edFullName;
		internal Galbenia.Windows.Controls.Button btnOk;
		internal Galbenia.Windows.Controls.HSpacer hsp;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			pageControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
			baseinfo = base.GetControl<Galbenia.Windows.Controls.VPanel>("baseinfo");
			edUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
			edFullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
			btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			hsp = base.GetControl<Galbenia.Windows.Controls.HSpacer>("hsp");
			OM_PtypeClassEditAction action = ((OM_PtypeClassEditAction)(this.Action));
			btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
