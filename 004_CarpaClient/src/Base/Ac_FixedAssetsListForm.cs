/*
 * Wires a fixed-asset list screen to its Ac_FixedAssetsListAction. InitializeAction fetches a
 * title label, a hidden parid, the grid, a report action, a spacer and seven buttons by name. It
 * then hands grid and button events to the action's methods. Add, replicate, edit, show stopped,
 * start, stop and delete each go to a matching do method, and the grid gets per-cell rendering,
 * mouse-enter and double-click handlers. Behaviour lives in the action; the form stores control
 * references and subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using AppForms = Galbenia.Windows.Controls;
using AppCtrls = Galbenia.Windows.Controls;
using AppBaseCtrls = Galbenia.Windows.Controls.Primitives;
using AppBase = Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
	public class Ac_FixedAssetsListForm : AppForms.Form
	{
		#region Auto generated code
		//此段由代码生成器自动生成，请勿手工调整//
		internal AppCtrls.HiddenField parid;
		internal AppCtrls.Label lblTitle;
		internal AppCtrls.XWGrid grid;
		internal AppCtrls.ReportAction Ac_FixedAssetsList;
		internal AppCtrls.HSpacer printPannel;
		internal AppCtrls.Button btnAddNew;
		internal AppCtrls.Button btnReplicate;
		internal AppCtrls.Button btnEdit;
		internal AppCtrls.Button btnShowStopped;
		internal AppCtrls.Button btnStart;
		internal AppCtrls.Button btnStop;
		internal AppCtrls.Button btnDelete;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Lookups precede the cast and the += lines because each subscription dereferences a
			// field that stays null until it is assigned.
			this.parid = this.GetControl<AppCtrls.HiddenField>("parid");
			this.lblTitle = this.GetControl<AppCtrls.Label>("lblTitle");
			this.grid = this.GetControl<AppCtrls.XWGrid>("grid");
			this.Ac_FixedAssetsList = this.GetControl<AppCtrls.ReportAction>("Ac_FixedAssetsList");
			this.printPannel = this.GetControl<AppCtrls.HSpacer>("printPannel");
			this.btnAddNew = this.GetControl<AppCtrls.Button>("btnAddNew");
			this.btnReplicate = this.GetControl<AppCtrls.Button>("btnReplicate");
			this.btnEdit = this.GetControl<AppCtrls.Button>("btnEdit");
			this.btnShowStopped = this.GetControl<AppCtrls.Button>("btnShowStopped");
			this.btnStart = this.GetControl<AppCtrls.Button>("btnStart");
			this.btnStop = this.GetControl<AppCtrls.Button>("btnStop");
			this.btnDelete = this.GetControl<AppCtrls.Button>("btnDelete");
			// Casting requires this.Action to be an Ac_FixedAssetsListAction; any other type
			// throws InvalidCastException after the fields are filled but before any handler is
			// attached.
			Ac_FixedAssetsListAction act = (Ac_FixedAssetsListAction)this.Action;
			this.grid.RowMouseEnter += new EventHandler<AppCtrls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
			// CellRendering fires per cell, so doRending takes DataGridCellRenderingEventArgs
			// rather than the row-level args that the line and query forms use.
			this.grid.CellRendering += new EventHandler<AppCtrls.DataGridCellRenderingEventArgs>(act.doRending);
			this.grid.RowDoubleClick += new EventHandler(act.RowDoubleClick);
			this.btnAddNew.Click += new EventHandler(act.doAdd);
			this.btnReplicate.Click += new EventHandler(act.doReplicate);
			this.btnEdit.Click += new EventHandler(act.doEdit);
			this.btnShowStopped.Click += new EventHandler(act.doShowStopped);
			this.btnStart.Click += new EventHandler(act.doStart);
			this.btnStop.Click += new EventHandler(act.doStop);
			this.btnDelete.Click += new EventHandler(act.doDelete);
		}
		#endregion Auto generated code
		#region Livecycle
		public Ac_FixedAssetsListForm()
		{

		}
		#endregion Livecycle
	}
}
