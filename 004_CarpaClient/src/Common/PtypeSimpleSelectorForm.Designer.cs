#pragma warning disable 1591

namespace CarpaClient.Common
{
	public class PtypeSimpleSelectorForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField mPty;
		internal Galbenia.Windows.Controls.TextEdit usercode;
		internal Galbenia.Windows.Controls.TextEdit pfullname;
		internal Galbenia.Windows.Controls.TextEdit entrycode;
		internal Galbenia.Windows.Controls.TextEdit area;
		internal Galbenia.Windows.Controls.HPanel Hstype;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal Galbenia.Windows.Controls.CheckBox isall;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnAddLeaf;
		internal Galbenia.Windows.Controls.Button btnAddType;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			mPty = GetControl<Galbenia.Windows.Controls.HiddenField>("mPty");
			usercode = GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
			pfullname = GetControl<Galbenia.Windows.Controls.TextEdit>("pfullname");
			entrycode = GetControl<Galbenia.Windows.Controls.TextEdit>("entrycode");
			area = GetControl<Galbenia.Windows.Controls.TextEdit>("area");
			Hstype = GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
			stype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			var btnSearch = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			isall = GetControl<Galbenia.Windows.Controls.CheckBox>("isall");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var multiSelectColumn_1 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			var multiSelectColumn_2 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn2");
			btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			btnAddLeaf = GetControl<Galbenia.Windows.Controls.Button>("btnAddLeaf");
			btnAddType = GetControl<Galbenia.Windows.Controls.Button>("btnAddType");
			var BtnSelect = GetControl<Galbenia.Windows.Controls.Button>("__button2");

			var action = (PtypeSimpleSelectorAction)this.Action;
			this.Loading += new System.EventHandler(action.DoFormLoading);
			btnSearch.Click += new System.EventHandler(action.doQuery);
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
			grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
			grid.AfterReset += new System.EventHandler(action.doAfterRest);
			multiSelectColumn_1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
			multiSelectColumn_2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
			btnAdd.Click += new System.EventHandler(action.doAddPtype);
			btnAddLeaf.Click += new System.EventHandler(action.doAddLeaf);
			btnAddType.Click += new System.EventHandler(action.doAddType);
			BtnSelect.Click += new System.EventHandler(action.doBtnSelectClick);
		}

		public PtypeSimpleSelectorForm()
		{
		}
	}
}

#pragma warning restore 1591
