/*
 * Binds an editing form's labels, a pair of start and end text edits with a batchInput check box,
 * a grid, a radio list and six buttons, each fetched by name. Each button's click goes to its own
 * GetSnEditAction method. The grid's row rendering goes to DoRowRendering, form loading to
 * DoFormLoading, and the single hotkey to DoShortDel.
 */
namespace CarpaClient.Other {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class GetSnEditForm : Form {
		
		internal Label PageTitle;
		
		internal Label ptype;
		
		internal Label ktype;
		
		internal Label sltype;
		
		internal Label qty;
		
		internal Label accqty;
		
		internal HPanel InputSnPanel;
		
		internal GraspControls.GraspTextEdit inputStart;
		
		internal GraspControls.GraspTextEdit inputEnd;
		
		internal CheckBox batchInput;
		
		internal GraspControls.GraspGrid Grid;
		
		internal RadioButtonList ChooseType;
		
		internal GraspControls.GraspButton BtnChooseAll;
		
		internal GraspControls.GraspButton BtnClearAll;
		
		internal GraspControls.GraspButton BtnDelCur;
		
		internal GraspControls.GraspButton BtnDelAll;
		
		internal GraspControls.GraspButton BtnInputSn;
		
		internal GraspControls.GraspButton BtnOK;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.PageTitle = this.GetControl<Label>("PageTitle");
			this.ptype = this.GetControl<Label>("ptype");
			this.ktype = this.GetControl<Label>("ktype");
			this.sltype = this.GetControl<Label>("sltype");
			this.qty = this.GetControl<Label>("qty");
			this.accqty = this.GetControl<Label>("accqty");
			this.InputSnPanel = this.GetControl<HPanel>("InputSnPanel");
			this.inputStart = this.GetControl<GraspControls.GraspTextEdit>("inputStart");
			this.inputEnd = this.GetControl<GraspControls.GraspTextEdit>("inputEnd");
			this.batchInput = this.GetControl<CheckBox>("batchInput");
			this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
			this.ChooseType = this.GetControl<RadioButtonList>("ChooseType");
			this.BtnChooseAll = this.GetControl<GraspControls.GraspButton>("BtnChooseAll");
			this.BtnClearAll = this.GetControl<GraspControls.GraspButton>("BtnClearAll");
			this.BtnDelCur = this.GetControl<GraspControls.GraspButton>("BtnDelCur");
			this.BtnDelAll = this.GetControl<GraspControls.GraspButton>("BtnDelAll");
			this.BtnInputSn = this.GetControl<GraspControls.GraspButton>("BtnInputSn");
			this.BtnOK = this.GetControl<GraspControls.GraspButton>("BtnOK");
			// The hotkey is held only in a local, so after this method it is reached only through
			// its Execute subscription.
			Hotkey _GetSnEdit_Hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			GetSnEditAction action = ((GetSnEditAction)(this.Action));
			this.Loading += new System.EventHandler(action.DoFormLoading);
			// RowRendering passes its own DataGridRowRenderingEventArgs, unlike the plain
			// EventHandler used for the button clicks.
			this.Grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.DoRowRendering);
			// BtnChooseAll and BtnClearAll have separate handlers rather than sharing one.
			this.BtnChooseAll.Click += new System.EventHandler(action.DoChooseAll);
			this.BtnClearAll.Click += new System.EventHandler(action.DoClearAll);
			// BtnDelCur and BtnDelAll go to separate handlers. The hotkey below uses a third
			// method, DoShortDel, not either of these.
			this.BtnDelCur.Click += new System.EventHandler(action.DoDeleteCur);
			this.BtnDelAll.Click += new System.EventHandler(action.DoDeleteAll);
			this.BtnInputSn.Click += new System.EventHandler(action.DoInputSn);
			this.BtnOK.Click += new System.EventHandler(action.DoOK);
			_GetSnEdit_Hotkey1.Execute += new System.EventHandler(action.DoShortDel);
		}
	}
}
