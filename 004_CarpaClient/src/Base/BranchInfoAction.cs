/*
 * Backs the branch list page, where the selected grid row drives every action. Add, copy and edit
 * all go through doShowBranchInfo, which opens the modal edit page with a flag. Start, stop and
 * delete call the service and refresh the grid's current page once the user closes the result
 * message. The row's state text decides three things: which of the start and stop buttons shows,
 * whether the row is drawn in red, and which checks block a start or stop. A toggle button reloads
 * the grid with or without stopped records.
 */
using CarpaClient.Plug;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;
using CarpaClient.ImportOCX;
using Carpa.Net;

namespace CarpaClient.Base
{	
	
	
	
	
	public class BranchInfoAction : ReportBasePager<BranchInfoForm, ZalmeZa.Base.Proxy.BranchInfoServiceProxy>
	{
		/// <summary>
		/// Static, so every instance of this page shares it. doShowStopped rewrites it from the
		/// button caption on each click, so the caption is what actually carries the mode.
		/// </summary>
		private static bool showStopped = false;

		public override void Initialize()
		{
			base.Initialize();
		}
		
		/// <summary>
		/// Uses flag 0, so doShowBranchInfo blanks branchid and forces isstop to 0. The selected
		/// row only supplies usercode, which is an empty string when nothing is selected.
		/// </summary>
		public void doAdd( object sender , EventArgs e )
		{
	  		DataGrid list =  Form.GetControl<DataGrid>("grid");	    	
    		IHashObject result = list.SelectedRowData;
			
			doShowBranchInfo(0,result);
		}																

		public void doReplicate ( object sender , EventArgs e )
		{
			   
			DataGrid list =  Form.GetControl<DataGrid>("grid");	    	
    		IHashObject result = list.SelectedRowData;
			
			// Without a selection this falls back to add (flag 0), because flag 1 reads branchid
			// from the row. With a selection, the copy keeps the row's branchid and gets isstop 0.
			if (result == null) doShowBranchInfo(0,result);
			else doShowBranchInfo(1,result);
		}																

		public void doEdit( object sender , EventArgs e )
		{
			DataGrid list =  Form.GetControl<DataGrid>("grid");	    	
    		IHashObject result = list.SelectedRowData;
			// Edit (flag 2) reads both state and branchid from the row, so it needs a selection.
			if (result == null) return;
			doShowBranchInfo(2,result);
		}

		public void doQueryCond( object sender , EventArgs e )																 
		{
			// Hands the grid and a newly created query-result page to the filter helper under the
			// key "branchinfo".
			new FilterTravelerToAnother("branchinfo").Filter
					(
						Form.grid, 
						CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BranchInfoQueryResultAction))
					);			
		}

		public void doShowStopped( object sender , EventArgs e )
		{

   	   		// The current caption sets the new mode: the first caption turns showStopped on and
   	   		// swaps to the second caption, and the second caption does the reverse.
   	   		showStopped = Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? true : false;
   			Form.GetControl<Button>("btnShowStopped").Text = !showStopped ? "显示停用资料" : "不显示停用资料";
			
   	 	   	IHashObject data = new HashObject();
			// The grid is reloaded with ifDeleted set to 1 when stopped records should show and 0
			// when they should not.
			data["ifDeleted"] = showStopped ? 1 : 0;
   	 	   		Form.grid.Pager.Refresh(data);	
		}

		public void doStart(object sender, EventArgs e)
		{

	  		DataGrid grid = Form.GetControl<DataGrid>("grid");
    		IHashObject data = grid.SelectedRowData;
			if ( data == null )  return;
			string state = data.GetValue<string>("state");						  
			// CheckError gets a condition that is true when the row is already in the started
			// state, together with its message.
			UIUtils.CheckError(state == "启用", "要启用的记录不存在！");
			string brchid = data.GetValue<string>("branchid");

	       	// This check returns synchronously. When it is false, the else branch only shows a
	       	// message and nothing is started.
	       	bool result = Service.ValidateStart(brchid);			
			
   	   		if (result)
   	   		{
				IHashObject obj = new HashObject();
				obj["branchid"] = brchid;                       
				// The start time comes from the client clock.
				obj["starttime"] = DateTime.Now;               

  				Service.Start(obj, delegate(bool re)
	     	   	{
	     	   			// On a false result no message appears and the grid is not refreshed.
	     	   			if (re)
						{
							string text = "该记录已成功启用！";	
							MessageBox.Show(text,
								delegate
								{ 
									// Refreshing inside the message callback reloads the current
									// page only after the user dismisses the success message.
									grid.Pager.RefreshPage(); 
								});
	     	   			}
			 	});
   	       }
  	   	   else
  	   	   {
  	   		MessageBox.Show("该门店下未与POS终端绑定，请绑定后再启用",
	                    delegate
                        {	
							
                        }); 
  	   	   }

		}

		public void doStop(object sender , EventArgs e )									
		{
	  				DataGrid grid = this.Form.GetControl<DataGrid>("grid");
    				IHashObject data = grid.SelectedRowData;
					if ( data == null ) return;
					string state = data.GetValue<string>("state");						  
					// This is the mirror of doStart: the condition is true when the row is not in
					// the started state.
					UIUtils.CheckError(state != "启用", "要停用的记录不存在！");
					string msg = "1.基本信息一旦停用就无法在系统中应用\n\n2.请慎重确认是否停用此基本信息\n\n3.[ 确定 ]即停用此信息  [ 取消 ] 即放弃停用此信息";
					// Every check and the stop call itself run only after the user accepts the
					// confirmation.
					MessageBoxConfirm.ConfirmOk(msg,delegate()
					{
						string branchid = data.GetValue<string>("branchid");
	       								// A true result here blocks the stop and returns before
	       								// any service call.
	       								bool result = Service.ValidateBandingPos(branchid);
										if (result) 
										{
											MessageBox.Show("该门店下关联有POS终端，请取消绑定后再停用",
	                            				delegate()
	                        					{	
												});
											return;
											
										}
										bool result2 = false;
										if (result2)
										{
											MessageBox.Show("该门店下有未处理完业务数据\n\n请完成业务操作后再停用门店",
	                            				delegate()
	                        					{	
												});
											return;
											
										}


	       								
	       								IHashObject obj = new HashObject();
	       								obj["branchid"] = branchid;
	      								// Stop receives the whole selected row, and its callback
	      								// refreshes the page only when stopped is true.
	      								Service.Stop(data ,  delegate(bool stopped)
	     	   							{
	     	   									if (stopped)
												{
													string text = "该记录已成功停用！";	
													MessageBox.Show(text,
														delegate
														{ 
															grid.Pager.RefreshPage(); 
														});
	     	   									}
				 								}
												);
										 });
																
		}																  

		public void doDelete( object sender , EventArgs e )
		{
	   		DataGrid grid = Form.GetControl<DataGrid>("grid");
    		IHashObject data = grid.SelectedRowData;
			if ( data == null ) return;
						
			bool flag = false;
			if (flag)
			{
				MessageBox.Show("该门店已经被使用，不能删除",
	                            delegate()
	                        {	
							});
				return;
				
			}
			
			string id = data.GetValue<string>("branchid");
	    		// Both outcomes show a message, and the current page is refreshed after either one
	    		// is dismissed.
	    		Service.Delete(id, delegate(bool result)
	     	   		{
							string text = result ? "该记录已成功删除！" : "该记录删除失败！";	
							MessageBox.Show(text,
									delegate
									{ 
									grid.Pager.RefreshPage(); 
									});
						 		});
		}																

		public void doImport( object sender , EventArgs e )
		{
			ImportUtils.SendConfigData("门店模板.xml", null);        
			// The refresh runs as soon as SendConfigData returns.
			Form.grid.Pager.Refresh();
 	   	}
       
 		public void doQueryHistory( object sender , EventArgs e )		
		{
   	 		DataGrid grid =  Form.GetControl<DataGrid>("grid");
   	 		IHashObject result = grid.SelectedRowData;
   	 			if (result == null) return;
   	 		PageAction page = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BranchInfoQueryHistoryAction));
   	 	   	 	// Every field of the selected row is copied into the history page's parameters.
   	 	   	 	result.CopyTo(page.PageParams);
   	 	   	 	page.ExecuteMDI();
   	 	   	 	// Closing the history window refreshes this grid's current page.
   	 	   	 	page.Form.Closed += delegate(object s,EventArgs arg)
   	 	   	 	{
   	 	   	 		Form.grid.Pager.RefreshPage();
   	 	   	 	};

		}	

    	public void doRowDbClick(object sender , EventArgs e)
    	{
    		// A double-click behaves as edit, so it does nothing when no row is selected.
    		doEdit(sender,e);
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			bool flag = true;
			// Passes true to the tip helper; the history page passes false for the same event.
			new SetTipBaseTraveler(flag).SetTipBase(sender, e);
		}
		
		public void doRending(object sender, DataGridRowRenderingEventArgs e)
		{
			// Rows whose state is the stopped value are drawn in red text.
			if ((e.RowData as IHashObject).GetValue<string>("state") == "停用")
			{
				e.TextColor = "#FF0000";
			}
		}
       
 	   /// <summary>
 	   /// The flag selects the mode: 0 is add, 1 is copy, 2 is edit, and the history page uses 3.
 	   /// For example, flag 2 on a stopped row with branchid "B01" sets branchid "B01" and isstop
 	   /// 1, while flag 1 on the same row sets isstop 0.
 	   /// </summary>
 	   private void doShowBranchInfo(int flag, IHashObject data)
       {
       	PageAction page = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BranchInfoEditAction));
       	
       	page.PageParams["flag"] = flag; 
       	page.PageParams["usercode"] = data == null ? "" : data.GetValue<string>("usercode");
       	if (flag != 0 && flag != 1 )
       		page.PageParams["isstop"] = data.GetValue<string>("state") == "停用" ? 1 : 0; 
       	else
       		page.PageParams["isstop"] = 0;
       	
       	switch (flag)
       	{
       		case 0:
       			page.PageParams["branchid"] = "";       			
       			break;
       		case 1:
	 	            page.PageParams["branchid"] = data.GetValue<string>("branchid");	       			
       			break;       			
       		case 2: 			    
       			page.PageParams["branchid"] = data.GetValue<string>("branchid");	
       			break;
       			
       	}
       	page.ExecuteModal();
       	// The Closed handler is attached after ExecuteModal is called, and it refreshes the
       	// current page of this grid.
       	page.Form.Closed += delegate(object s,EventArgs arg)
       	{
			Form.grid.Pager.RefreshPage();
       	};
       }

	  public void DoSelectionChanged(object sender , EventArgs e)
      {
    		IHashObject   result = Form.grid.SelectedRowData;
	    	if ( result == null ) return;
   			// The start button shows for rows in the stopped or new state and the stop button
   			// shows for all other rows. With no selection, both buttons keep their current
   			// visibility.
   			if ( result.GetValue<string>("state") == "停用" || result.GetValue<string>("state") == "新建" )
   			{
   				Form.btnStart.IsVisible = true;
   				Form.btnStop.IsVisible = false;
   			}
   			else
   			{
   				Form.btnStart.IsVisible = false;
   				Form.btnStop.IsVisible = true;
   			}
   			
      }

        public BranchInfoAction(BranchInfoForm form) : base(form) { }

		public BranchInfoAction()	{   }
		
		protected override BranchInfoForm CreateForm()
		{
			// Builds the form from the Base/BranchInfo.gaml layout.
			return GamlReader.LoadForm<BranchInfoForm>("Base/BranchInfo.gaml");  
			 
		   
		}
		
			
	}
}
