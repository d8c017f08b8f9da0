/*
 * Binds the BOM dialog's controls to fields and wires them to a BomBillAction. The handlers cover
 * the form's Loading and Loaded events, five image buttons that act on BomTree, tree and grid
 * selection, the Chk check box and the bill buttons. Loading and Loaded go to separate handlers,
 * DoLoading and DoLoaded. The five image buttons live only as locals and reach the action only
 * through their Click handlers.
 */
namespace CarpaClient.Other
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class BomBillForm : Form
    {
        
        #pragma warning disable 169
    	internal Label PageTitle;
        internal HiddenField limit;
        internal HiddenField limittype;
        internal VPanel BomPanle;
        internal TreeView BomTree;
        internal CheckBox Chk;
        internal GraspGrid Grid;
        internal TreeView BomPtypeTree;
        internal GraspButton Add;
        internal GraspButton Copy;
        internal GraspButton Modify;
        internal GraspButton Del;
        internal GraspButton BillHelp;
        internal GraspCancelButton Quit;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
			this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
			this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
			this.BomPanle = this.GetControl<Galbenia.Windows.Controls.VPanel>("BomPanle");
			 // These image buttons are fetched into locals and tied below to the BomTree handlers
			 // in order: up, down, add, modify, delete.
			 ImageButton __imageButton1 = this.GetControl<ImageButton>("__imageButton1");
			 ImageButton __imageButton2 = this.GetControl<ImageButton>("__imageButton2");
			 ImageButton __imageButton3 = this.GetControl<ImageButton>("__imageButton3");
			 ImageButton __imageButton4 = this.GetControl<ImageButton>("__imageButton4");
			 ImageButton __imageButton5 = this.GetControl<ImageButton>("__imageButton5");
			this.BomTree = this.GetControl<Galbenia.Windows.Controls.TreeView>("BomTree");
			this.Chk = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Chk");
			this.Grid = this.GetControl<GraspGrid>("Grid");
			this.BomPtypeTree = this.GetControl<Galbenia.Windows.Controls.TreeView>("BomPtypeTree");
			this.Add = this.GetControl<GraspButton>("Add");
			this.Copy = this.GetControl<GraspButton>("Copy");
			this.Modify = this.GetControl<GraspButton>("Modify");
			this.Del = this.GetControl<GraspButton>("Del");
			this.BillHelp = this.GetControl<GraspButton>("BillHelp");
			// Quit is looked up but gets no Click handler in this method.
			this.Quit = this.GetControl<GraspCancelButton>("Quit");

            // The cast throws if Action is another type, before any handler is attached.
            BomBillAction action = ((BomBillAction)this.Action);
			this.Loading += action.DoLoading;
            this.Loaded += action.DoLoaded;
            __imageButton1.Click += action.BomTreeUp;
            __imageButton2.Click += action.BomTreeDown;
            __imageButton3.Click += action.BomTreeAdd;
            __imageButton4.Click += action.BomTreeMod;
            __imageButton5.Click += action.BomTreeDel;
            this.BomTree.SelectionChanged += action.OnBomTreeSelectionChanged;
            this.Chk.Change += action.DoChkChange;
            // Grid has two handlers: one for double-clicked rows and one for selection changes.
            this.Grid.RowDoubleClick += action.DoRowDoubleClick;
            this.Grid.SelectionChanged += action.DoRowSelectionChanged;
            this.Add.Click += action.DoAdd;
            this.Copy.Click += action.DoCopy;
            this.Modify.Click += action.DoModify;
            this.Del.Click += action.DoDel;
            this.BillHelp.Click += action.DoHelp;
        }
    }
}
