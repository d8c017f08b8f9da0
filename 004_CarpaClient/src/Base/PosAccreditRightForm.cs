/*
 * Binds the controls of a form with a tree, a tabbed page control and three grids to the methods
 * of a PosAccreditRightAction. InitializeAction fetches each named control through GetControl and
 * keeps most of them in internal fields. It then subscribes the action's handlers to their events,
 * so all behaviour lives in the action while this class only holds references. The three unnamed
 * buttons are kept only as locals, so after this method they are reachable only through their
 * Click handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
	/// <summary>
	/// Form subclass whose control fields stay null until InitializeAction has assigned them.
	/// </summary>
	public class PosAccreditRightForm : Form
	{
		/// <summary>
		/// The attribute makes the debugger step over this method. Each control has to be fetched
		/// before its events are wired, because every subscription dereferences the field or local
		/// just assigned.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.TabName = this.GetControl<Galbenia.Windows.Controls.Label>("TabName");
			this.lblMdName = this.GetControl<Galbenia.Windows.Controls.Label>("lblMdName");
			this.tree = this.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
			this.tab = this.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
			this.GridPtype = this.GetControl<GraspControls.GraspGrid>("GridPtype");
			this.GridBtype = this.GetControl<GraspControls.GraspGrid>("GridBtype");
			this.GridAccount = this.GetControl<GraspControls.GraspGrid>("GridAccount");
			GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			GraspControls.GraspButton __graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
			GraspControls.GraspButton __graspButton3 = this.GetControl<GraspControls.GraspButton>("__graspButton3");
			this.btnclose = this.GetControl<GraspControls.GraspButton>("btnclose");
			// Action must hold a PosAccreditRightAction, or this cast throws InvalidCastException
			// before any handler is attached.
			PosAccreditRightAction action = (PosAccreditRightAction)this.Action;
			// Closing passes a CancelEventArgs, so its Cancel flag is open to DoFormClosing.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
			this.KeyDown += new System.Windows.Input.KeyEventHandler(action.OnCloseESC);
			this.tree.SelectionChanged += new System.EventHandler(action.DoTreeChange);
			this.tab.Selected += new System.EventHandler(action.OnPageChange);
			// All three grids share DoCellClick and DoGridDoubleClike, so a change to either
			// handler affects every grid.
			this.GridPtype.CellClick += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellClickEventArgs>(action.DoCellClick);
			this.GridPtype.RowDoubleClick += new System.EventHandler(action.DoGridDoubleClike);
			this.GridBtype.CellClick += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellClickEventArgs>(action.DoCellClick);
			this.GridBtype.RowDoubleClick += new System.EventHandler(action.DoGridDoubleClike);
			this.GridAccount.CellClick += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellClickEventArgs>(action.DoCellClick);
			this.GridAccount.RowDoubleClick += new System.EventHandler(action.DoGridDoubleClike);
			__graspButton1.Click += new System.EventHandler(action.DoSelect);
			__graspButton2.Click += new System.EventHandler(action.DoAllSelect);
			__graspButton3.Click += new System.EventHandler(action.DoClear);
			this.btnclose.Click += new System.EventHandler(action.DoClose);
		}

		/// <summary>
		/// These are internal so the action code in the same assembly can reach these controls.
		/// </summary>
		internal Galbenia.Windows.Controls.Label TabName;
		internal Galbenia.Windows.Controls.Label lblMdName;
		internal Galbenia.Windows.Controls.TreeView tree;
		internal Galbenia.Windows.Controls.PageControl tab;
		internal GraspControls.GraspGrid GridPtype;
		internal GraspControls.GraspGrid GridBtype;
		internal GraspControls.GraspGrid GridAccount;
		internal GraspControls.GraspButton btnclose;
	}
}
