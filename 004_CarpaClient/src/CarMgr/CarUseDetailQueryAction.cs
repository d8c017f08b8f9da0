using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaServer.CarMgr.Proxy;
 
namespace CarpaClient.CarMgr
{
	/// <summary>
	/// CarUseDetailQuery业务交互逻辑类。
	/// </summary>
	public class CarUseDetailQueryAction : ReportBasePager<CarUseDetailQueryForm, CarUseDetailQueryServiceProxy>
	{
		/// <summary>
	    /// 窗体初始化时触发的事件
	    /// </summary>
		public override void Initialize()
		    {
			    base.Initialize();
			    //根据条件选择，是否显示相应列
			    Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;//分支机构ID
			    // Two ranges are shown: the query date range and the registration range passed
			    // down from the fee total screen.
			    Form.Date.Text = StringHelper.DateToStr(PageParams["startdate"])+"至"+StringHelper.DateToStr(PageParams["enddate"]);
			    Form.DJDate.Text = StringHelper.DateToStr(PageParams["djstartdate"]) + "至" + StringHelper.DateToStr(PageParams["djenddate"]);;
                // The original-bill button uses the same use-bill permission as the detail-ledger
                // button on the total screen.
                Form.btnOriginal.IsVisible = Limit.LIMIT_AUTO_USEBILL_LOAD;
		    }
		
		/// <summary>
		/// 导出EXCEL
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
		    return Limit.LIMIT_AUTO_USE_INFO_EXPORT;
		}
		
		/// <summary>
		/// 打印报表
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
		    return Limit.LIMIT_AUTO_USE_INFO_PRINT;
		}
		
		/// <summary>
		/// 查看原单按钮点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowBill(object sender, EventArgs e)
		{
		    // Opens the source bill of the selected row in audit mode, reading the bill from
		    // column 0 of the grid.
		    new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
		}
		
		/// <summary>
		/// 双击表格行实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowDbClick(object sender, EventArgs e)
		{
		    // Double-click is gated by the same permission as the original-bill button, so a hidden
		    // button cannot be reached by double-clicking.
		    if (Limit.LIMIT_AUTO_USEBILL_LOAD)
			    doShowBill(sender, e);
		}
	    
	    
        /// <summary>
        /// 构造函数
        /// </summary>
        public CarUseDetailQueryAction(CarUseDetailQueryForm form)
			: base(form)
		{
		}
		
		/// <summary>
		/// 无值构造函数
		/// </summary>
		public CarUseDetailQueryAction()
		{
		}
		
		/// <summary>
		/// 获取窗体对象的方法。
		/// </summary>
		/// <returns>CarUseDetailQueryForm</returns>
		protected override CarUseDetailQueryForm CreateForm()
		{
			return GamlReader.LoadForm<CarUseDetailQueryForm>("CarMgr/CarUseDetailQuery.gaml");
		}

	}
}
