/*
 * Binds an entry form's quantity and barcode edits, radio list, check box and panels to named
 * controls, and routes keyboard and button input to BarCodeEntryAction. Confirming works two ways,
 * through the first hotkey and through the Confirm button, and both call DoOk. The second hotkey
 * calls DoCancel.
 */
namespace CarpaClient.Other {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class BarCodeEntryForm : Form {
		
		internal HPanel RadPanel;
		
		internal RadioButtonList gridRad;
		
		internal NumberEdit Quantity;
		
		internal TextEdit BarCode;
		
		internal CheckBox IsCombine;
		
		internal HPanel btnPanel;
		
		internal GraspControls.GraspButton Confirm;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			// The two hotkeys are fetched first and kept only in locals. After this method they
			// are reached only through their Execute handlers.
			Hotkey _barcodeEntry_Hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			Hotkey _barcodeEntry_Hotkey2 = this.GetControl<Hotkey>("__hotkey2");
			this.RadPanel = this.GetControl<HPanel>("RadPanel");
			this.gridRad = this.GetControl<RadioButtonList>("gridRad");
			this.Quantity = this.GetControl<NumberEdit>("Quantity");
			this.BarCode = this.GetControl<TextEdit>("BarCode");
			this.IsCombine = this.GetControl<CheckBox>("IsCombine");
			this.btnPanel = this.GetControl<HPanel>("btnPanel");
			this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
			BarCodeEntryAction action = ((BarCodeEntryAction)(this.Action));
			_barcodeEntry_Hotkey1.Execute += new System.EventHandler(action.DoOk);
			_barcodeEntry_Hotkey2.Execute += new System.EventHandler(action.DoCancel);
			// Pressing Enter in either Quantity or BarCode calls the same doEnterPress, so one
			// handler serves both fields and the sender argument is what tells them apart.
			this.Quantity.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doEnterPress);
			this.BarCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doEnterPress);
			this.Confirm.Click += new System.EventHandler(action.DoOk);
		}
	}
}
