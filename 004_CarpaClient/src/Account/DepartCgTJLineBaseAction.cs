/*
 * Drives a department purchase trend report over a date range. Initialize shows the branch panel
 * according to system settings and fills the branch and date headers from PageParams. doInput
 * reopens the condition dialog and, on Ok, rewrites the headers, merges the dialog's output into
 * PageParams and reloads the grid. doShowDetail opens a department detail page through
 * DetailTwoTraveler, using the "dtypeid" and "typeid" keys. Row tooltips come from
 * SetTipLineTraveler. Export and print permissions are fixed flags from Limit.
 */
namespace CarpaClient.Account
{
	/// 趋势线分析操作
	public class DepartCgTJLineBaseAction : 
		ReportBasePager<DepartCgTJLineBaseForm, CarpaServer.Account.Proxy.DepartCgTJLineBaseServiceProxy>
	{		
		/// 窗体设置
		public override void Initialize()
		{
			base.Initialize();
			this.Form.StypePanal.IsVisible = SysData.IfSType;
			// A missing or empty sfullname falls back to the all-branches label.
			this.Form.sfullname.Text = 
					string.IsNullOrEmpty(this.PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : this.PageParams.GetValue<string>("sfullname");
					
			// The start and end dates are formatted with DateToStr and joined by the range
			// separator.
			this.Form.Date.Text = 
				this.PageParams["startDate"].DateToStr() + "至" + 
				this.PageParams["endDate"].DateToStr();
					
		}
		
        /// 检查出口打印权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BUYQUERY_EXPORT;
        }

        /// 检查出口打印权限
        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BUYQUERY_PRINT;
        }
			
		/// 预览
		public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
		{
			new SetTipLineTraveler().Set(sender, e);
		}

		public void doShowDetail(object sender, System.EventArgs e)
		{
			// The displayed branch name is written into the pager's query, so the detail page
			// receives it with the other conditions.
			this.Form.grid.Pager.QueryParams["sfullname"] = this.Form.sfullname.Text;
			new DetailTwoTraveler("dtypeid", "typeid").
					ShowDetail(this.Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(DepartCgTJDetailBaseAction)),
								                             this.Form.Action);
		}
		
		/// 点击日期范围执行参照
		public void doInput(object sender, System.EventArgs e)
		{    		
    		Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
    		param["notre"] = 1;
    		Galbenia.Windows.Controls.PageAction action = 
    				CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(DepartCgTJConditionInputAction));
			action.PageParams = param;
			action.ExecuteModal();
								                                
			action.Form.Ok += 
				delegate(object sender1, System.ComponentModel.CancelEventArgs e1) 
				{
					 Carpa.Collections.IHashObject data = action.Form.SaveData();
					 this.Form.sfullname.Text = 
							data.GetValue<string>("sfullname", "") == "" ? "所辖分支机构" : data["sfullname"].ToString();
					                     
					 // Only the first ten characters of each date string are kept, for example the
					 // yyyy-MM-dd part of a yyyy-MM-dd HH:mm:ss value. Each string must therefore
					 // be at least ten characters long.
					 this.Form.Date.Text = data["startDate"].ToString().Substring(0, 10) + 
												"至" + data["endDate"].ToString().Substring(0, 10);
					               
				     // The two-way copy hands the refresh the new conditions together with the
				     // keys that only PageParams already held.
				     data.CopyTo(this.PageParams);
					 this.PageParams.CopyTo(data);
					 GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
				 };
		}
		
		
		/// 构造函数
		public DepartCgTJLineBaseAction(DepartCgTJLineBaseForm form) : 
			base(form)
		{
		}
        /// 默认构造函数
		public DepartCgTJLineBaseAction() : base()
		{
		}
        /// 生成主窗体
        protected override DepartCgTJLineBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepartCgTJLineBaseForm>("Account/DepartCgTJLineBase.gaml");
        }	
	}
}
