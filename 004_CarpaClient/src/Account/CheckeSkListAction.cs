/*
 * Drives a paged collection-status report. Its header shows the period, branch label and selected
 * bill names, all read from PageParams. doConfig and doInput open modal dialogs, and their Ok
 * handlers write the results back into PageParams and reload the grid. doShowDetail first opens a
 * selector dialog, then opens a detail page in MDI with this grid's query, the selected item and
 * the current row's typeid. Paging and summary loading go through MultiHeadPagerEvent, with
 * "intBpageNo" as the page-number key.
 */
namespace CarpaClient.Account
{
	/// 收款状况一览表操作
	public class CheckeSkListAction : 
		ReportBasePager<CheckeSkListForm, CarpaServer.Account.Proxy.CheckeSkListServiceProxy>
	{		
		/// 窗体设置
		public override void Initialize()
		{
			base.Initialize();
			// The caller is expected to supply startdate, enddate, sfullname and billnames in
			// PageParams.
			this.Form.startdate.Text=PageParams["startdate"].ToString();
			this.Form.enddate.Text=PageParams["enddate"].ToString();
			// An empty sfullname shows the all-branches label instead of a blank.
			this.Form.repLabel.Text=PageParams["sfullname"].ToString()==""?"所辖分支机构": PageParams["sfullname"].ToString();
			this.Form.repLabel.IsVisible=SysData.IfSType;
			AppUtils.PrintButtonVisible(this.Form.btnPrint);
			this.Form.sbillname.Text=PageParams["billnames"].ToString();
		}
		
		/// 检查出口
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BILLCHECKE_ARAP_EXPORT;
        }
		
		
		/// 检查打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BILLCHECKE_ARAP_PRINT;
        }	
        
        /// 翻页
        public void doCustomerPageIndexChanged(object sender, System.EventArgs e)
        {
			new MultiHeadPagerEvent().doPagerIndexChanged(sender as Galbenia.Windows.Controls.DataPager, "intBpageNo", this.Form.grid);
        }
        
		/// 加载
		public void doSummaryLoaded(object sender, System.EventArgs e)
		{
			new MultiHeadPagerEvent().doSummaryLoaded(sender as Galbenia.Windows.Controls.XWGrid, this.Form.pgCustomer);
		}
        
        /// 配置方案
        public void doConfig(object sender, System.EventArgs e)
        {
	        Galbenia.Windows.Controls.PageAction action = 
	        		CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CheckeSkBillConfigAction));
	        // The current selection is passed in so that the config dialog starts from it.
	        action.PageParams["billnames"]=this.PageParams["billnames"];
	        action.PageParams["billtypes"]=this.PageParams["billtypes"];

			action.ExecuteModal();
			// On Ok, billtypes and billnames are copied back and the grid reloads with PageParams.
			// The bill-name label is updated in the refresh callback, so it changes together with
			// the data.
			action.Form.Ok += (sender1, e1) => 
							  {
							  	this.PageParams["billtypes"]=action.Form.PageParams["billtypes"];
								this.PageParams["billnames"]=action.Form.PageParams["billnames"];
								this.Form.grid.Pager.Refresh(this.PageParams, ()=>{
									this.Form.sbillname.Text=this.PageParams["billnames"].ToString();
								});
							  };  
        }

        /// 显示明细
        public void doShowDetail(object sender, System.EventArgs e) 
        {
		    Carpa.Collections.IHashObject row = this.Form.grid.SelectedRowData;
		    // Without a selected row, nothing is opened.
		    if(row==null)
		        return;
	        Galbenia.Windows.Controls.PageAction action = 
	        		CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CheckeSkAtypeSelectorAction));
			action.ExecuteModal();
			action.Form.Ok += (sender1, e1) => 
							  {
			    				Carpa.Collections.IHashObject data1 = action.Form.SaveData();
			    				Galbenia.Windows.Controls.PageAction pageAction= CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CheckeSkDetailAction));
								// The query is cloned, so keys added for the detail page stay out
								// of this grid's own query parameters.
								pageAction.PageParams = this.Form.grid.Pager.QueryParams.Clone();
			    				pageAction.PageParams["afullname"]=data1["afullname"];
			    				// The selector's "value" becomes atypeid, and the report row's
			    				// typeid becomes etypeid.
			    				pageAction.PageParams["atypeid"]=data1["value"];
			    				pageAction.PageParams["etypeid"]=row["typeid"];
			    				pageAction.ExecuteMDI();
							  };  
        }
        
        /// 自定义过滤
        public void doFilter(object sender, System.EventArgs e)
        {
			// The employee filter is applied by replacing the eusercode and efullname fields.
			new FilterTraveler("employee").FilterReplaceField(this.Form.grid, "eusercode", "efullname");
        }
        
		/// 日期、职员、往来单位参照
		public void doInput(object sender, System.EventArgs e)
		{    		
    		Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
    		param["notre"] = 1;
    		Galbenia.Windows.Controls.PageAction action = 
    				CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CheckeSkInputAction));
			action.PageParams = param;
			action.ExecuteModal();
								                                
			action.Form.Ok += 
				delegate(object sender1, System.ComponentModel.CancelEventArgs e1) 
				{
					 Carpa.Collections.IHashObject data = action.Form.SaveData();
					 // The header fields are refreshed from the dialog's output before the grid
					 // reloads.
					 this.Form.startdate.Text=data["startdate"].ToString();
					 this.Form.enddate.Text=data["enddate"].ToString();
					 this.Form.repLabel.Text=data["sfullname"].ToString()==""?"所辖分支机构":data["sfullname"].ToString();
				     // Copying data into PageParams and then back into data means the refresh sees
				     // the new conditions together with keys that only PageParams holds, such as
				     // billtypes.
				     data.CopyTo(this.PageParams);
					 this.PageParams.CopyTo(data);
					 GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
				 };
		}
		
		/// 打印明细前需询问
		public void doFullReportBeforeExecute(object sender, System.EventArgs e)
		{
			// A hidden button does nothing, so the confirmation appears only for a visible one.
			if(!(sender as Galbenia.Windows.Controls.Button).IsVisible)
				return;
			// After the user confirms, the button's own action runs.
			Galbenia.Windows.Controls.MessageBoxConfirm.ConfirmOk(
				"您选择了打印所有职员的收款状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
				()=>
				{
					((sender as Galbenia.Windows.Controls.Button).Action as Galbenia.Windows.Controls.IAction).Execute();
				});
		}
		/// 构造函数
		public CheckeSkListAction(CheckeSkListForm form) : 
			base(form)
		{
		}
        /// 默认构造函数
		public CheckeSkListAction() : base()
		{
		}
        /// 生成主窗体
        protected override CheckeSkListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CheckeSkListForm>("Account/CheckeSkList.gaml");
        }	
	}
}
