/*
 * Looks up a tree, a page control, five grids and several buttons by name, stores most of them in
 * internal fields, and routes their events to handler methods on the form's Action, cast to
 * BaseAccreditRightAction. The form's closing and key events, tree selection, page switching, grid
 * clicks and button clicks each go to their own action method. All five grids share the same two
 * handlers. The lookups come before the subscriptions because each subscription dereferences the
 * field that was just filled.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Base
{
    public class BaseAccreditRightForm : Form
    {
        internal Label TabName;
        internal Label lblUserName;
        internal TreeView tree;
        internal PageControl tab;
        internal GraspGrid GridPtype;
        internal GraspGrid GridBtype;
        internal GraspGrid GridKtype;
        internal GraspGrid GridDtype;
        internal GraspGrid GridAccount;
        internal GraspButton btnclose;
        /// <summary>
        /// Each GetControl call resolves a control by its name string and casts it to the given
        /// type, and the results are cached in internal fields that other code in the assembly can
        /// reach.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TabName = this.GetControl<Label>("TabName");
            this.lblUserName = this.GetControl<Label>("lblUserName");
            this.tree = this.GetControl<TreeView>("tree");
            this.tab = this.GetControl<PageControl>("tab");
            this.GridPtype = this.GetControl<GraspGrid>("GridPtype");
            this.GridBtype = this.GetControl<GraspGrid>("GridBtype");
            this.GridKtype = this.GetControl<GraspGrid>("GridKtype");
            this.GridDtype = this.GetControl<GraspGrid>("GridDtype");
            this.GridAccount = this.GetControl<GraspGrid>("GridAccount");
            // The four numbered buttons stay in locals, so after this method only their Click
            // subscriptions refer to them.
            GraspButton graspButton = this.GetControl<GraspButton>("__graspButton1");
            GraspButton graspButton2 = this.GetControl<GraspButton>("__graspButton2");
            GraspButton graspButton3 = this.GetControl<GraspButton>("__graspButton3");
            GraspButton graspButton4 = this.GetControl<GraspButton>("__graspButton4");
            this.btnclose = this.GetControl<GraspButton>("btnclose");
            // The explicit cast throws InvalidCastException if the form's Action is some other
            // type, and it does so before any handler is attached.
            BaseAccreditRightAction action = (BaseAccreditRightAction)this.Action;
            base.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
            base.KeyDown += new System.Windows.Input.KeyEventHandler(action.OnCloseESC);
            this.tree.SelectionChanged += new EventHandler(action.DoTreeChange);
            this.tab.Selected += new EventHandler(action.OnPageChange);
            // Every grid gets the same CellClick and RowDoubleClick handlers, so DoCellClick and
            // DoGridDoubleClike can tell which grid raised the event only from the sender
            // argument.
            this.GridPtype.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridPtype.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            this.GridBtype.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridBtype.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            this.GridKtype.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridKtype.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            this.GridDtype.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridDtype.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            this.GridAccount.CellClick += new EventHandler<DataGridCellClickEventArgs>(action.DoCellClick);
            this.GridAccount.RowDoubleClick += new EventHandler(action.DoGridDoubleClike);
            // Buttons one to four map in order to DoSelect, DoAllSelect, DoClear and DoHelp, so
            // renumbering those names in the layout would swap which action each button triggers.
            graspButton.Click += new EventHandler(action.DoSelect);
            graspButton2.Click += new EventHandler(action.DoAllSelect);
            graspButton3.Click += new EventHandler(action.DoClear);
            graspButton4.Click += new EventHandler(action.DoHelp);
            this.btnclose.Click += new EventHandler(action.DoClose);
        }
    }
}
