/*
 * Binds a filter form's title, spacers, panels, drop-downs, selector, bill-number edit, begin and
 * end dates, and save check box to named controls. The only event handled is the click of an OK
 * button kept in a local, which goes to ConditonErpbillAction.DoOK. DoOK is therefore the one
 * point where this form hands control to its action.
 */
namespace CarpaClient.Other.SelveLio {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class ConditonErpbillForm : Form {
		
		internal Label TitleLable;
		
		internal VSpacer FirstSpace;
		
		internal VPanel BaseTypePanel;
		
		internal GraspControls.GraspDropDownEdit ShopName;
		
		internal GraspControls.GraspXWSelectorEdit Etype;
		
		internal TextEdit BillNumber;
		
		internal GraspControls.GraspDropDownEdit cmbx2;
		
		internal GraspControls.GraspDropDownEdit cmbx3;
		
		internal GraspControls.GraspDropDownEdit cmbx1;
		
		internal VPanel DataPanel;
		
		internal GraspControls.GraspDateEdit BeginDate;
		
		internal GraspControls.GraspDateEdit EndDate;
		
		internal CheckBox SaveData;
		
		internal VSpacer SecondSpace;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.TitleLable = this.GetControl<Label>("TitleLable");
			this.FirstSpace = this.GetControl<VSpacer>("FirstSpace");
			this.BaseTypePanel = this.GetControl<VPanel>("BaseTypePanel");
			this.ShopName = this.GetControl<GraspControls.GraspDropDownEdit>("ShopName");
			this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
			this.BillNumber = this.GetControl<TextEdit>("BillNumber");
			// Each cmbx drop-down is looked up by its own name, so fetching them in the order
			// cmbx2, cmbx3, cmbx1 does not pair any field with another field's control.
			this.cmbx2 = this.GetControl<GraspControls.GraspDropDownEdit>("cmbx2");
			this.cmbx3 = this.GetControl<GraspControls.GraspDropDownEdit>("cmbx3");
			this.cmbx1 = this.GetControl<GraspControls.GraspDropDownEdit>("cmbx1");
			this.DataPanel = this.GetControl<VPanel>("DataPanel");
			this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
			this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
			this.SaveData = this.GetControl<CheckBox>("SaveData");
			this.SecondSpace = this.GetControl<VSpacer>("SecondSpace");
			// The OK button is not stored in a field. After this method it is referenced only by
			// the Click subscription below.
			GraspControls.GraspOkButton _ConditonErpbillForm_GraspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
			ConditonErpbillAction action = ((ConditonErpbillAction)(this.Action));
			_ConditonErpbillForm_GraspOkButton1.Click += new System.EventHandler(action.DoOK);
		}
	}
}
