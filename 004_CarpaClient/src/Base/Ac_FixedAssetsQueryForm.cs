/*
 * Connects a fixed-asset query screen's grid and its view and edit buttons to an
 * Ac_FixedAssetsQueryAction, in the same shape as the line form but with a title label added.
 * InitializeAction looks up five controls by name and casts this.Action. It then attaches row
 * mouse-enter, row rendering and double-click handlers to the grid, and doView and doEdit to the
 * buttons.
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
	public class Ac_FixedAssetsQueryForm : AppForms.Form
	{
		#region Auto generated code
		//此段由代码生成器自动生成，请勿手工调整//
		internal AppCtrls.HiddenField parid;
		internal AppCtrls.Label lblTitle;
		internal AppCtrls.XWGrid grid;
		internal AppCtrls.Button btnView;
		internal AppCtrls.Button btnEdit;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.parid = this.GetControl<AppCtrls.HiddenField>("parid");
			this.lblTitle = this.GetControl<AppCtrls.Label>("lblTitle");
			this.grid = this.GetControl<AppCtrls.XWGrid>("grid");
			this.btnView = this.GetControl<AppCtrls.Button>("btnView");
			this.btnEdit = this.GetControl<AppCtrls.Button>("btnEdit");
			// An Action of any other type throws InvalidCastException here, leaving every control
			// field set but no event subscribed.
			Ac_FixedAssetsQueryAction act = (Ac_FixedAssetsQueryAction)this.Action;
			this.grid.RowMouseEnter += new EventHandler<AppCtrls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
			this.grid.RowRendering += new EventHandler<AppCtrls.DataGridRowRenderingEventArgs>(act.doRending);
			this.grid.RowDoubleClick += new EventHandler(act.RowDoubleClick);
			this.btnView.Click += new EventHandler(act.doView);
			this.btnEdit.Click += new EventHandler(act.doEdit);
		}
		#endregion Auto generated code
		#region Livecycle
		public Ac_FixedAssetsQueryForm()
		{

		}
		#endregion Livecycle
	}
}
