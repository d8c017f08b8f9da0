/*
 * Binds a title label, a stype label, a hidden id field, a tree view, table add, modify, delete
 * and import buttons, a block, a grid and relate and unrelate buttons to an ItemClassifyAction. A
 * selection change in the tree calls doTreeViewChange. Both the tree and the grid have rendering
 * hooks: DoTreeNodeRendering for nodes and DoRowRendering for rows. The four table buttons go to
 * doAdd, doEdit, doDelete and doImport, and relevance and undorelevance go to doRelevance and
 * doCancelRelevance.
 */
namespace CarpaClient.Base {

	#region << Form Declare >>

	/// <summary>
	/// ItemClassifyForm
	/// </summary>
	public class ItemClassifyForm : Galbenia.Windows.Controls.Form {

		#region Designer generated code
		// Control declarations for ItemClassifyForm
		#pragma warning disable 1591

		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.Label stype;
		/// <summary>
		/// stypeid is a hidden field beside the visible stype label; neither of them gets a handler
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField stypeid;
		internal Galbenia.Windows.Controls.TreeView tree;
		internal Galbenia.Windows.Controls.Button btn_Table_Add;
		internal Galbenia.Windows.Controls.Button btn_Table_Mod;
		internal Galbenia.Windows.Controls.Button btn_Table_Del;
		internal Galbenia.Windows.Controls.Button btn_Import;
		/// <summary>
		/// block is a VBlock that is only stored.
		/// </summary>
		internal Galbenia.Windows.Controls.VBlock block;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button relevance;
		internal Galbenia.Windows.Controls.Button undorelevance;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.stype = this.GetControl<Galbenia.Windows.Controls.Label>("stype");
			this.stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
			this.tree = this.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
			this.btn_Table_Add = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Add");
			this.btn_Table_Mod = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Mod");
			this.btn_Table_Del = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Del");
			this.btn_Import = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Import");
			this.block = this.GetControl<Galbenia.Windows.Controls.VBlock>("block");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.relevance = this.GetControl<Galbenia.Windows.Controls.Button>("relevance");
			this.undorelevance = this.GetControl<Galbenia.Windows.Controls.Button>("undorelevance");
			ItemClassifyAction a = (ItemClassifyAction)this.Action;
			this.tree.SelectionChanged += new System.EventHandler(a.doTreeViewChange);
			// TreeNodeRendering carries TreeNodeRenderingEventArgs, the only tree event here with
			// its own argument type.
			this.tree.TreeNodeRendering += new System.EventHandler<Galbenia.Windows.Controls.TreeNodeRenderingEventArgs>(a.DoTreeNodeRendering);
			this.btn_Table_Add.Click += new System.EventHandler(a.doAdd);
			this.btn_Table_Mod.Click += new System.EventHandler(a.doEdit);
			this.btn_Table_Del.Click += new System.EventHandler(a.doDelete);
			this.btn_Import.Click += new System.EventHandler(a.doImport);
			// RowRendering passes DataGridRowRenderingEventArgs; the grid has no click or
			// selection handler in this method.
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(a.DoRowRendering);
			this.relevance.Click += new System.EventHandler(a.doRelevance);
			this.undorelevance.Click += new System.EventHandler(a.doCancelRelevance);
		}

		#pragma warning restore 1591
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemClassifyForm"/> class.
		/// </summary>
		public ItemClassifyForm() : base() { }
	}

	#endregion << Form Declare >>
}
