/*
 * Manages a paged grid of employee lift rule bills, with export and print gated by Limit flags.
 * Adding and editing open Vch.TcBillAction in an MDI window and refresh the grid's current page
 * when that window reports Ok or closes. Editing and deleting are allowed only for rows whose
 * billstatus is "未审核"; other rows stop with an error through UIUtils.CheckError. The hide toggle
 * keeps its state in PageParams["ifhidebill"] and reloads the grid with those parameters.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using Carpa.Net;

using Carpa.Collections;

using CarpaServer.Stat.Proxy;


using CarpaClient.Plug;
namespace CarpaClient.Stat
{
	public class EmployeeLiftRuleBaseAction : ReportBasePager<EmployeeLiftRuleBaseForm,EmployeeLiftRuleBaseServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();		
		
		}		
		
		public override bool ExportLimit()
		{
			return Limit.LIMIT_EMPLOYEE_LIFT_RULE_EXPORT;	
		}
		
		public override bool PrintLimit()
		{
			return Limit.LIMIT_EMPLOYEE_LIFT_RULE_PRINT;
		}

		public void doShowBill(object sender, EventArgs e)
		{
			IHashObject hashItem = Form.grid.SelectedRowData;
			if (hashItem == null) return;
			// An empty selection, or a row with billtype 0, is left unopened.
			if (hashItem.GetValue<int>("billtype") == 0) return;
			
			new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
		}
		
		public void doInput(object sender, EventArgs e)
		{
			var pageAction = ObjectFactory.Create<PageAction>(typeof(EmployeeLiftRuleInputAction));
			pageAction.ExecuteModal();
		}
		
		public void doAddBill(object sender, EventArgs e)
		{
			var pageAction = ObjectFactory.Create<PageAction>(typeof(Vch.TcBillAction));
			
			pageAction.PageParams["Result"] = false;
			
			pageAction.ExecuteMDI();
			var popup = pageAction.Form;
			// Either event refreshes the grid's current page, so a bill saved in the new window
			// shows up without a manual reload.
			popup.Closed += new EventHandler(popup_Closed);   
			popup.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(popup_Ok);				
		}

		private void popup_Ok(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Form.grid.Pager.RefreshPage();
		}

		private void popup_Closed(object sender, EventArgs e)
		{
			Form.grid.Pager.RefreshPage();
		}

		public void doEditBill(object sender, EventArgs e)
		{
			IHashObject hashData = Form.grid.SelectedRowData;
			if (hashData == null) return;
			
			// Only a row whose billstatus is exactly "未审核" passes this check; any other status
			// stops the edit with this message.
			UIUtils.CheckError(hashData.GetValue<String>("billstatus") != "未审核", "该单据已审核或执行，不允许修改");
			var pageAction = ObjectFactory.Create<PageAction>(typeof(Vch.TcBillAction));
			
			// The selected row's billnumberid is passed as BillnumberId, and all of these
			// parameters are set before ExecuteMDI.
			pageAction.PageParams["BillnumberId"] = hashData["billnumberid"];
			pageAction.PageParams["DraftReadOnly"] = 0;
			pageAction.Form.FormParams["ifClose"] = true;				
				
			pageAction.ExecuteMDI();					
			var popup = pageAction.Form;
			popup.Closed += new EventHandler(popup_Closed);   
			popup.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(popup_Ok);				
		}
		
		public void doDelBill(object sender, EventArgs e)
		{            
		  	var grid = Form.grid;
		  	var hashData = grid.SelectedRowData;
		  	
		  	// The selection check comes first because the following lines read billstatus and
		  	// billcode from the row.
		  	UIUtils.CheckError(hashData == null, "请选择要删除的单据！");
		  	
		  	UIUtils.CheckError(hashData["billstatus"].ToString() != "未审核", "该单据已审核或执行，不允许删除！");

		  	String hint = "提成规则单据：【" + hashData["billcode"].ToString() + "】删除后无法找回,是否继续？";
		  	
		  	// Deletion starts only after the user confirms. If the reply's re field is "0", the
		  	// grid is refreshed and msg is shown from the callback passed to Refresh; for any
		  	// other value, msg is shown and the grid is left as it is.
		  	MessageBoxConfirm.ConfirmOk(hint,delegate()
		  	                            									   {
		  	                            									   	   this.Service.Del(hashData,delegate(IHashObject Result)
                                                                                                                                                        {                     
		  	                            									   	   	                                                                if(Result["re"].ToString() =="0")
                                                                                                                                                        {                    
		  	                            									   	   	   Form.grid.Pager.Refresh(delegate(){MessageBox.Show(Result["msg"].ToString());});
		  	                            									   	   	}
		  	                            									   	   	else
		  	                            									   	   	{
		  	                            									   	   		MessageBox.Show(Result["msg"].ToString());
		  	                            									   	   	}
                                                                                                                                                        });
		  	                            									   })    ;	
		  	
		  	
		}
		
		public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipDetailTraveler().Set(sender, e);
		}	
		
		public void doHideBill(object sender, EventArgs e)
		{
			IHashObject pageParams = PageParams.Clone();

			// A missing ifhidebill counts as "0". The first click therefore sets it to "1" and
			// relabels the button to show completed bills, and the next click flips both back.
			if(PageParams.GetValue<string>("ifhidebill","0")=="0")
			{
			  PageParams["ifhidebill"] ="1";
			  Form.HideBill.Text ="显示已完成单据";
		  }
		  else
		  {
			  PageParams["ifhidebill"] ="0";
			  Form.HideBill.Text ="隐藏已完成单据";
		  }
		  
		  // Refresh is given the updated PageParams, so the reloaded page uses the new ifhidebill
		  // value.
		  Form.grid.Pager.Refresh(PageParams);
		}		
		
		
		public EmployeeLiftRuleBaseAction(EmployeeLiftRuleBaseForm form) : base(form) { }
		public EmployeeLiftRuleBaseAction() { }

		protected override EmployeeLiftRuleBaseForm CreateForm()
		{
			return GamlReader.LoadForm<EmployeeLiftRuleBaseForm>("Stat/EmployeeLiftRuleBase.gaml");
		}
	}
}
