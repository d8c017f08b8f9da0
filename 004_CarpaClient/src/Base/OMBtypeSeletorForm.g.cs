namespace CarpaClient.Base
{
	public class OMBtypeSeletorForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			Galbenia.Windows.Controls.Button l_filterButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			OMBtypeSeletorAction action = ((OMBtypeSeletorAction)(this.Action));
			filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			l_filterButton.Click += new System.EventHandler(action.doFilter);
			grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDbClick);
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
			l_okButton.Click += new System.EventHandler(action.doRowDbClick);
		}
	}
}
