/*
 * Binds a query form's text edits, button edits, two panels, a begin and end date, a check box and
 * a save button to their named controls. The only event handled is the save button's click, which
 * goes to FrmGuestQryAction.DoOKClick. Every other control is only looked up here.
 */
namespace CarpaClient.Crm {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class FrmGuestQryForm : Form {
		
		internal GraspControls.GraspTextEdit unitname;
		
		internal GraspControls.GraspTextEdit usercode;
		
		internal GraspControls.GraspTextEdit clienttypeid;
		
		internal ButtonEdit clienttype;
		
		internal GraspControls.GraspTextEdit fullname;
		
		internal GraspControls.GraspTextEdit linkid;
		
		internal ButtonEdit linkname;
		
		internal VPanel TimePanel;
		
		internal VPanel CreateTimePanel;
		
		internal GraspControls.GraspDateEdit CreateBeginDate;
		
		internal GraspControls.GraspDateEdit CreateEndDate;
		
		internal CheckBox SaveData;
		
		internal GraspControls.GraspButton SaveBtn;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.unitname = this.GetControl<GraspControls.GraspTextEdit>("unitname");
			this.usercode = this.GetControl<GraspControls.GraspTextEdit>("usercode");
			// clienttypeid and clienttype are fetched under separate names as a text edit and a
			// button edit, and linkid and linkname are paired the same way.
			this.clienttypeid = this.GetControl<GraspControls.GraspTextEdit>("clienttypeid");
			this.clienttype = this.GetControl<ButtonEdit>("clienttype");
			this.fullname = this.GetControl<GraspControls.GraspTextEdit>("fullname");
			this.linkid = this.GetControl<GraspControls.GraspTextEdit>("linkid");
			this.linkname = this.GetControl<ButtonEdit>("linkname");
			this.TimePanel = this.GetControl<VPanel>("TimePanel");
			this.CreateTimePanel = this.GetControl<VPanel>("CreateTimePanel");
			// The begin and end dates are two independent controls, and nothing in this method
			// ties one to the other.
			this.CreateBeginDate = this.GetControl<GraspControls.GraspDateEdit>("CreateBeginDate");
			this.CreateEndDate = this.GetControl<GraspControls.GraspDateEdit>("CreateEndDate");
			this.SaveData = this.GetControl<CheckBox>("SaveData");
			this.SaveBtn = this.GetControl<GraspControls.GraspButton>("SaveBtn");
			FrmGuestQryAction action = ((FrmGuestQryAction)(this.Action));
			this.SaveBtn.Click += new System.EventHandler(action.DoOKClick);
		}
	}
}
