/*
 * Fetches a condition form's controls by name and routes two events to PStutasCondsAction. The
 * radio list's Change event goes to ListTypeChange, and the OK button's Click goes to DoOK. The
 * remaining fields are four selector edits, a begin and end date, a SaveData check box, seven
 * further check boxes and their panels. None of these gets a handler here.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Report {
    public class PStutasCondsForm : Form {
		internal VPanel RadioPanel;
		internal RadioButtonList ListType;
		internal VPanel BaseTypePanel;
		internal GraspXWSelectorEdit Ptype;
		internal GraspXWSelectorEdit Btype;
		internal GraspXWSelectorEdit Etype;
		internal GraspXWSelectorEdit Ktype;
		internal VPanel DataPanel;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal CheckBox SaveData;
		internal VPanel ChoseSaleBill;
		internal CheckBox BillSale;
		internal CheckBox BillSaleSale;
		internal CheckBox BillSaleSwitch;
		internal CheckBox BillEntrustedSale;
		internal CheckBox BillIsoSale;
		internal CheckBox BillJMDSale;
		internal CheckBox BillJMDSaleTH;
		protected override void InitializeAction() {
			this.RadioPanel = base.GetControl<VPanel>("RadioPanel");
			this.ListType = base.GetControl<RadioButtonList>("ListType");
			this.BaseTypePanel = base.GetControl<VPanel>("BaseTypePanel");
			this.Ptype = base.GetControl<GraspXWSelectorEdit>("Ptype");
			this.Btype = base.GetControl<GraspXWSelectorEdit>("Btype");
			this.Etype = base.GetControl<GraspXWSelectorEdit>("Etype");
			this.Ktype = base.GetControl<GraspXWSelectorEdit>("Ktype");
			this.DataPanel = base.GetControl<VPanel>("DataPanel");
			this.BeginDate = base.GetControl<GraspDateEdit>("BeginDate");
			this.EndDate = base.GetControl<GraspDateEdit>("EndDate");
			this.SaveData = base.GetControl<CheckBox>("SaveData");
			this.ChoseSaleBill = base.GetControl<VPanel>("ChoseSaleBill");
			this.BillSale = base.GetControl<CheckBox>("BillSale");
			this.BillSaleSale = base.GetControl<CheckBox>("BillSaleSale");
			this.BillSaleSwitch = base.GetControl<CheckBox>("BillSaleSwitch");
			this.BillEntrustedSale = base.GetControl<CheckBox>("BillEntrustedSale");
			this.BillIsoSale = base.GetControl<CheckBox>("BillIsoSale");
			this.BillJMDSale = base.GetControl<CheckBox>("BillJMDSale");
			this.BillJMDSaleTH = base.GetControl<CheckBox>("BillJMDSaleTH");
			// The OK button is held in a local, so no other member of this class keeps a reference
			// to it.
			GraspOkButton __graspOkButton1 = base.GetControl<GraspOkButton>("__graspOkButton1");
			// The cast throws InvalidCastException unless Action is a PStutasCondsAction, and it
			// does so before either handler is attached.
			PStutasCondsAction action = (PStutasCondsAction)this.Action;
			// ListType is the only control in this method whose Change event is subscribed, and
			// its handler is named without the Do prefix the other handlers use.
			this.ListType.Change += new EventHandler(action.ListTypeChange);
			__graspOkButton1.Click += new EventHandler(action.DoOK);
		}
	}
}
