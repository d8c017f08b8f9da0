/*
 * Binds a configuration form's three hidden fields, a number edit, two drop-down and spin-edit
 * pairs, and two buttons to named controls. Only two events are handled. The form's Loaded event
 * goes to OnLoaded, and the click of the button fetched as __graspButton1 goes to DoSave.
 */
namespace CarpaClient.Bill.RetailBill {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class BarCodeScaleConfigForm : Form {
		
		internal HiddenField BarPosType;
		
		internal HiddenField SaleTotal;
		
		internal HiddenField PtypeWeight;
		
		internal NumberEdit IdentCode;
		
		internal DropDownEdit FirstMode;
		
		internal SpinEdit FirstItem;
		
		internal DropDownEdit SecondMode;
		
		internal SpinEdit SecondItem;
		
		internal GraspControls.GraspCancelButton btnCancel;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.BarPosType = this.GetControl<HiddenField>("BarPosType");
			this.SaleTotal = this.GetControl<HiddenField>("SaleTotal");
			this.PtypeWeight = this.GetControl<HiddenField>("PtypeWeight");
			this.IdentCode = this.GetControl<NumberEdit>("IdentCode");
			this.FirstMode = this.GetControl<DropDownEdit>("FirstMode");
			this.FirstItem = this.GetControl<SpinEdit>("FirstItem");
			this.SecondMode = this.GetControl<DropDownEdit>("SecondMode");
			this.SecondItem = this.GetControl<SpinEdit>("SecondItem");
			// This button is kept in a local, not a field, so after this method nothing in this
			// class holds it except the DoSave subscription below.
			GraspControls.GraspButton _BarCodeScaleConfig_GraspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			this.btnCancel = this.GetControl<GraspControls.GraspCancelButton>("btnCancel");
			BarCodeScaleConfigAction action = ((BarCodeScaleConfigAction)(this.Action));
			this.Loaded += new System.EventHandler(action.OnLoaded);
			_BarCodeScaleConfig_GraspButton1.Click += new System.EventHandler(action.DoSave);
		}
	}
}
