/*
 * Shows car usage fee totals per car. Initialize shows buttons and the branch column and panel
 * according to permissions and SysData.IfSType, and fills the header from the page parameters.
 * doQuery reopens CarUseFeeInputAction and, on Ok, updates the labels and reloads the grid.
 * doDetail and doQueryUseRecoder both open SelectDateAction for the selected row's car and branch.
 * doDetail adds isDetail = 1, while doQueryUseRecoder passes the report's own dates as djstartdate
 * and djenddate. A second pager pages through fee types via MultiHeadPagerEvent.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaServer.CarMgr.Proxy;
using CarpaClient.Buy;
using Button = Galbenia.Windows.Controls.Button;
using DataPager = Galbenia.Windows.Controls.DataPager;
 
namespace CarpaClient.CarMgr
{
	/// <summary>
	/// CarUseFeeTotal业务交互逻辑类。
	/// </summary>
	public class CarUseFeeTotalQueryAction : ReportBasePager<CarUseFeeTotalQueryForm, CarUseFeeTotalQueryServiceProxy>
	{
	    /// <summary>
	    /// 窗体初始化时触发的事件
	    /// </summary>
		public override void Initialize()
		    {
			    base.Initialize();
			    //根据权限，是否显示相应业务
			    Form.btnDetail.IsVisible = Limit.LIMIT_AUTO_EXPENSE_INFO;
			    // The usage record button shares its permission with the usage bill loading
			    // feature.
			    Form.btnRecoder.IsVisible = Limit.LIMIT_AUTO_USEBILL_LOAD;
			    Form.Grid.FindColumn("stypeid").IsVisible = SysData.IfSType;//分支机构ID列，
                Form.StypePanal.IsVisible =  SysData.IfSType;
                // A missing or empty branch name shows the "所辖分支机构" label.
                Form.sfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构": PageParams.GetValue<string>("sfullname");
                Form.Date.Text = StringHelper.DateToStr(PageParams["startdate"]) + "至" + StringHelper.DateToStr(PageParams["enddate"]);
		    }
		
		/// <summary>
		/// 双击列表关联触发费用登记
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowDbClick(object sender, EventArgs e)
		{
		    // Double-clicking does nothing without the expense permission, matching the hidden
		    // detail button.
		    if(Limit.LIMIT_AUTO_EXPENSE_INFO)
			    doDetail(sender, e);
		}
	    
		/// <summary>
		/// 导出EXCEL
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
		    return Limit.LIMIT_AUTO_EXPENSE_INFO_EXPORT;
		}
		
		/// <summary>
		/// 打印报表
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
		    return Limit.LIMIT_AUTO_EXPENSE_INFO_PRINT;
		}
		
		/// <summary>
		/// 查询按钮实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doQuery(object sender, EventArgs e)
		{
		    PageAction action = ObjectFactory.Create<PageAction>(typeof(CarUseFeeInputAction));
		    
		    // notre = 1 asks the input page to return its conditions through Ok instead of opening
		    // another report page.
		    action.PageParams["notre"] = 1;
		    action.ExecuteModal();
		    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
		    {
		       // The confirmed conditions update the header labels and are passed to the grid
		       // refresh.
		       IHashObject ret = action.Form.SaveData(false, true);
               Form.sfullname.Text = string.IsNullOrEmpty(ret.GetValue<string>("sfullname")) ? "所辖分支机构" : ret.GetValue<string>("sfullname");
               Form.Date.Text = StringHelper.DateToStr(ret["startdate"]) + "至" + StringHelper.DateToStr(ret["enddate"]);
               GridPagerRefresh.doGridPagerRefresh(ret,null,null,Form.Grid);
		    };
		}
		/// <summary>
		/// 详细费用按钮实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doDetail(object sender, EventArgs e)
		{
		    // With no selected row there is no car to look up, so nothing opens.
		    if(Form.Grid.SelectedRowData == null)return;
		    PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectDateAction));
		    action.PageParams["carid"] = Form.Grid.SelectedRowData["carid"];
		    action.PageParams["stypeid"] = Form.Grid.SelectedRowData["stypeid"];
		    // isDetail = 1 is set only on this path, not on the usage record path.
		    action.PageParams["isDetail"] = 1;
		    action.ExecuteModal();
		}
		
		/// <summary>
		/// 查看明细账
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doQueryUseRecoder(object sender, EventArgs e)
		{
		    if(Form.Grid.SelectedRowData == null)return;
		    PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectDateAction));
		    // The report's own date range is passed on as the bill dates for the usage record
		    // lookup.
		    action.PageParams["djstartdate"] = this.PageParams["startdate"];
		    action.PageParams["djenddate"] = this.PageParams["enddate"];
		    action.PageParams["carid"] = Form.Grid.SelectedRowData["carid"];
		    action.PageParams["stypeid"] = Form.Grid.SelectedRowData["stypeid"];
		    action.ExecuteModal();
		}
        
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // Links the grid's summary to the fee-type pager once the summary is loaded.
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgFeeType);
        }

        public void doFeeTypePageIndexChanged(object sender, EventArgs e)
        {
            // Changing the fee-type page sends the new index to the grid under the "pageno"
            // parameter.
            new MultiHeadPagerEvent().doPagerIndexChanged(
                (DataPager)sender, "pageno", Form.Grid);
        }
        
        /// <summary>
        /// 打印所有报表前执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden button is ignored, so the full print cannot run without being shown.
            if (!((Button)sender).IsVisible) return;
            
            // The button's action runs only after the user confirms the warning about large data.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有费用信息，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                delegate()
                {
                    (sender as Button).Action.Execute();
                });
        }
	    
        /// <summary>
        /// 构造函数
        /// </summary>
        public CarUseFeeTotalQueryAction(CarUseFeeTotalQueryForm form)
			: base(form)
		{
		}
		
		/// <summary>
		/// 无值构造函数
		/// </summary>
		public CarUseFeeTotalQueryAction()
		{
		}
		
		/// <summary>
		/// 获取窗体对象的方法。
		/// </summary>
		/// <returns>CarUseFeeTotalQueryForm</returns>
		protected override CarUseFeeTotalQueryForm CreateForm()
		{
			// The form is built from the "CarMgr/CarUseFeeTotalQuery.gaml" layout file.
			return GamlReader.LoadForm<CarUseFeeTotalQueryForm>("CarMgr/CarUseFeeTotalQuery.gaml");
		}

	}
}
