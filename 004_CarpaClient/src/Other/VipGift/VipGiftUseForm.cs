/*
 * Binds a form built around a card number: seven hidden fields, text and date edits, five
 * selectors, a grid panel and grid, and help, print, save and close controls, each fetched by
 * name. Events go to VipGiftUseAction: form loading and closing, the KeyIns hotkey, three separate
 * Cardno events, a Ktype change, and the Help and Save clicks.
 */
namespace CarpaClient.Other.VipGift {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class VipGiftUseForm : Form {
		
		internal Hotkey KeyIns;
		
		internal Label PageTitle;
		
		internal HiddenField limit;
		
		internal HiddenField limittype;
		
		internal HiddenField VchType;
		
		internal HiddenField IsPrintPost;
		
		internal HiddenField TaskNumber;
		
		internal HiddenField CardId;
		
		internal HiddenField InputDate;
		
		internal ButtonEdit Cardno;
		
		internal GraspControls.GraspTextEdit HolderName;
		
		internal GraspControls.GraspDateEdit GetDate;
		
		internal GraspControls.GraspTextEdit VipCardType;
		
		internal GraspControls.GraspTextEdit Phone;
		
		internal GraspControls.GraspXWSelectorEdit Etype;
		
		internal GraspControls.GraspXWSelectorEdit Ktype;
		
		internal GraspControls.GraspXWSelectorEdit Atype;
		
		internal GraspControls.GraspXWSelectorEdit Dtype;
		
		internal GraspControls.GraspXWSelectorEdit Mtype;
		
		internal HPanel GridPanle;
		
		internal GraspControls.GraspGrid Grid;
		
		internal GraspControls.GraspButton Help;
		
		internal GraspControls.GraspXWPrintButton Print;
		
		internal ReportAction PrintReport;
		
		internal GraspControls.GraspButton BtnSave;
		
		internal GraspControls.GraspCancelButton Close;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			// KeyIns is looked up before the other controls, but like them it gets its handler
			// only after every field is set.
			this.KeyIns = this.GetControl<Hotkey>("KeyIns");
			this.PageTitle = this.GetControl<Label>("PageTitle");
			this.limit = this.GetControl<HiddenField>("limit");
			this.limittype = this.GetControl<HiddenField>("limittype");
			this.VchType = this.GetControl<HiddenField>("VchType");
			this.IsPrintPost = this.GetControl<HiddenField>("IsPrintPost");
			this.TaskNumber = this.GetControl<HiddenField>("TaskNumber");
			this.CardId = this.GetControl<HiddenField>("CardId");
			this.InputDate = this.GetControl<HiddenField>("InputDate");
			// Cardno is a ButtonEdit, so it offers a ButtonClick event in addition to the key and
			// focus events handled below.
			this.Cardno = this.GetControl<ButtonEdit>("Cardno");
			this.HolderName = this.GetControl<GraspControls.GraspTextEdit>("HolderName");
			this.GetDate = this.GetControl<GraspControls.GraspDateEdit>("GetDate");
			this.VipCardType = this.GetControl<GraspControls.GraspTextEdit>("VipCardType");
			this.Phone = this.GetControl<GraspControls.GraspTextEdit>("Phone");
			this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
			this.Ktype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
			this.Atype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Atype");
			this.Dtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Dtype");
			this.Mtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Mtype");
			this.GridPanle = this.GetControl<HPanel>("GridPanle");
			this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
			this.Help = this.GetControl<GraspControls.GraspButton>("Help");
			this.Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
			this.PrintReport = this.GetControl<ReportAction>("PrintReport");
			this.BtnSave = this.GetControl<GraspControls.GraspButton>("BtnSave");
			this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
			// The cast needs this.Action to be a VipGiftUseAction. Any other type throws
			// InvalidCastException before a handler is attached.
			VipGiftUseAction action = ((VipGiftUseAction)(this.Action));
			this.Loading += new System.EventHandler(action.DoFormLoading);
			// DoFormClosing receives CancelEventArgs, so it can set Cancel to keep the form open.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
			this.KeyIns.Execute += new System.EventHandler(action.DoKeyInsert);
			// Cardno takes three events: its button click, key presses through
			// System.Windows.Input.KeyEventArgs, and losing focus. A key press followed by leaving
			// the field calls two different handlers.
			this.Cardno.ButtonClick += new System.EventHandler(action.DoButtonClickCardno);
			this.Cardno.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoKeyDownCardno);
			this.Cardno.LostFocus += new System.EventHandler(action.OnLostFocusCardno);
			// Of the five selectors, only Ktype has a handler, and a change there calls
			// DoKtypeChange.
			this.Ktype.Change += new System.EventHandler(action.DoKtypeChange);
			this.Help.Click += new System.EventHandler(action.DoHelp);
			this.BtnSave.Click += new System.EventHandler(action.DoSave);
		}
	}
}
