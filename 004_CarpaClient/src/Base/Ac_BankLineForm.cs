/*
 * Binds a bank-line list screen's named controls to fields and routes their events to handlers on
 * the form's Ac_BankLineAction. InitializeAction first looks up each control by its string name.
 * It then casts this.Action and subscribes grid row and cell events, plus seven button clicks, to
 * that action's methods. The form class itself holds no logic: all behaviour sits in the action,
 * which the form reaches only through these subscriptions.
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
	public class Ac_BankLineForm : AppForms.Form
	{
		#region Auto generated code
		//此段由代码生成器自动生成，请勿手工调整//
		internal AppCtrls.HiddenField enableEdit;
		internal AppCtrls.XWGrid grid;
		internal AppCtrls.ReportAction Ac_BankLine;
		internal AppCtrls.HSpacer printPannel;
		internal AppCtrls.Button btnAddNew;
		internal AppCtrls.Button btnCopy;
		internal AppCtrls.Button btnEdit;
		internal AppCtrls.Button btnShow;
		internal AppCtrls.Button btnStart;
		internal AppCtrls.Button btnStop;
		internal AppCtrls.Button btnDelete;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Every lookup must finish before the subscriptions below, since a field that is still
			// null at the += would throw NullReferenceException.
			this.enableEdit = this.GetControl<AppCtrls.HiddenField>("enableEdit");
			this.grid = this.GetControl<AppCtrls.XWGrid>("grid");
			this.Ac_BankLine = this.GetControl<AppCtrls.ReportAction>("Ac_BankLine");
			this.printPannel = this.GetControl<AppCtrls.HSpacer>("printPannel");
			this.btnAddNew = this.GetControl<AppCtrls.Button>("btnAddNew");
			this.btnCopy = this.GetControl<AppCtrls.Button>("btnCopy");
			this.btnEdit = this.GetControl<AppCtrls.Button>("btnEdit");
			this.btnShow = this.GetControl<AppCtrls.Button>("btnShow");
			this.btnStart = this.GetControl<AppCtrls.Button>("btnStart");
			this.btnStop = this.GetControl<AppCtrls.Button>("btnStop");
			this.btnDelete = this.GetControl<AppCtrls.Button>("btnDelete");
			// The cast throws InvalidCastException unless this form's Action is an
			// Ac_BankLineAction; in that case every field above is already set but no handler is
			// attached.
			Ac_BankLineAction act = (Ac_BankLineAction)this.Action;
			this.grid.RowMouseEnter += new EventHandler<AppCtrls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
			this.grid.CellRendering += new EventHandler<AppCtrls.DataGridCellRenderingEventArgs>(act.doRending);
			this.grid.RowDoubleClick += new EventHandler(act.RowDoubleClick);
			this.btnAddNew.Click += new EventHandler(act.doAdd);
			// Button names and handler names differ here: btnCopy goes to doReplicate and btnShow
			// to doShowStopped.
			this.btnCopy.Click += new EventHandler(act.doReplicate);
			this.btnEdit.Click += new EventHandler(act.doEdit);
			this.btnShow.Click += new EventHandler(act.doShowStopped);
			this.btnStart.Click += new EventHandler(act.doStart);
			this.btnStop.Click += new EventHandler(act.doStop);
			this.btnDelete.Click += new EventHandler(act.doDelete);
		}
		#endregion Auto generated code
		#region Livecycle
		public Ac_BankLineForm()
		{

		}
		#endregion Livecycle
	}
}
