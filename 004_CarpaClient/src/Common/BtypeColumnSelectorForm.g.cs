namespace CarpaClient.Common
{
	
	
	
	public class BtypeColumnSelectorForm : Galbenia.Windows.Controls.Form
	{
		
		
		internal Galbenia.Windows.Controls.HiddenField BTypeLx;

		internal Galbenia.Windows.Controls.HiddenField Mbty;

		internal Galbenia.Windows.Controls.HiddenField Mbty2;

		internal Galbenia.Windows.Controls.HiddenField KbtypeLimit;

		internal Galbenia.Windows.Controls.HiddenField GbtypeLimit;

		internal Galbenia.Windows.Controls.TextEdit filter;
		
		internal Galbenia.Windows.Controls.XWGrid grid;

		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;

		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

		internal Galbenia.Windows.Controls.Button btnAdd;
		
		internal Galbenia.Windows.Controls.HSpacer HSpacerAdd;

		internal Galbenia.Windows.Controls.Button btnAddLeaf;

		internal Galbenia.Windows.Controls.Button btnAddType;

		internal Galbenia.Windows.Controls.HSpacer HSpacerAdd1;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			BTypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BTypeLx");
			Mbty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Mbty");
			Mbty2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Mbty2");
			KbtypeLimit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("KbtypeLimit");
			GbtypeLimit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GbtypeLimit");
			filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			Galbenia.Windows.Controls.Button l_filterButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.MultiSelectColumn l_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			HSpacerAdd = base.GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
			btnAddLeaf = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddLeaf");
			btnAddType = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddType");
			HSpacerAdd1 = base.GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd1");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			BtypeColumnSelectorAction action = ((BtypeColumnSelectorAction)(this.Action));
			this.Loading += new System.EventHandler(action.DoFormLoading);
			filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			l_filterButton.Click += new System.EventHandler(action.doFilter);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
			l_multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
			btnAdd.Click += new System.EventHandler(action.doAddBtype);
			btnAddLeaf.Click += new System.EventHandler(action.doAddLeaf);
			btnAddType.Click += new System.EventHandler(action.doAddType);
			l_okButton.Click += new System.EventHandler(action.doBtnSelectClick);
		}
	}
}
