/*
 * Binds a balance-interface list screen's label, grid, button panel and action buttons to fields
 * and attaches each button's click to one BalanceInterfaceListAction method. btnCancel is fetched
 * but gets no handler here.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch {
	public class BalanceInterfaceListForm : Form {

		internal Label lbl;
		internal XWGrid grid;
		internal HPanel hpBtn;
		Button btnConfig;
		internal Button btnUpdate;
		internal Button btnTemple;
		internal Button btnCreate;
		internal Button btnDown;
		internal Button btnDelete;
		internal CancelButton btnCancel;
		
		protected override void InitializeAction(){

 			this.lbl=this.GetControl<Label>("lbl");  			
 			this.grid=this.GetControl<XWGrid>("grid");  			
 			this.hpBtn=this.GetControl<HPanel>("hpBtn");  			
 			this.btnConfig=this.GetControl<Button>("btnConfig");  			
 			this.btnUpdate=this.GetControl<Button>("btnUpdate");  			
 			this.btnTemple=this.GetControl<Button>("btnTemple");  			
 			this.btnCreate=this.GetControl<Button>("btnCreate");  			
 			this.btnDown=this.GetControl<Button>("btnDown");  			
 			this.btnDelete=this.GetControl<Button>("btnDelete");  			
 			this.btnCancel=this.GetControl<CancelButton>("btnCancel");  ;
			// The cast fails unless the form's Action is a BalanceInterfaceListAction.
			var action = (BalanceInterfaceListAction) this.Action;
			// Each button maps to exactly one handler; create, download and delete go to
			// AddBalanceInterface, DownBalanceInterface and DeteBalanceInterface.
			this.btnConfig.Click += action.doConfig;
			this.btnUpdate.Click += action.doUpdate;
			this.btnTemple.Click += action.doTemplate;
			this.btnCreate.Click += action.AddBalanceInterface;
			this.btnDown.Click += action.DownBalanceInterface;
			this.btnDelete.Click += action.DeteBalanceInterface;
		}
	}
}
