/*
 * Drives a paged cash and bank detail report. Initialize sets which columns are visible from
 * system settings and labels the red-reversal button from the chkRed page parameter. doShowRedBill
 * toggles chkRed between 0 and 1 in the grid pager's query and reloads the grid. The other
 * handlers pass the grid or event to helper travelers for opening a bill, sorting, row tooltips
 * and row styling. The export and print overrides return fixed permission flags from Limit.
 */
namespace CarpaClient.Account
{
	/// 现金银行往来明细操作
	public class CashBankDetailBaseAction : 
		ReportBasePager<CashBankDetailBaseForm, CarpaServer.Account.Proxy.CashBankDetailBaseServiceProxy>
	{		
		/// 窗体设置
		public override void Initialize()
		{
			base.Initialize();
            // The ratypeid column is shown only when the product name is "QP".
            this.Form.grid.Columns["ratypeid"].IsVisible = AppUtilsClient.produceName == "QP";
			this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
			AppUtils.PrintButtonVisible(this.Form.btnPrint);
			// The label names the action the button will take next: chkRed 0 or missing means red
			// bills are hidden, so the button offers to show them.
			this.Form.btnRed.Text = this.PageParams.GetValue<int>("chkRed", 0) == 0 ? "显示红冲单据" : "不显示红冲单据";
		}
		
		/// 检查出口
        public override bool ExportLimit()
        {
            return Limit.LIMIT_CASH_BANK_SEARCH_EXPORT;
        }
		
		/// 检查打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_CASH_BANK_SEARCH_PRINT;
        }
        
        /// 查单
		public void doShowBill(object sender, System.EventArgs e)
		{
			new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
		}
		
		/// 排序
		public void doOrder(object sender, System.EventArgs e)
		{	
			// The four lists are parallel by position, so entry 0 pairs the first description with
			// "ByDate_a" and "ByDate_d", entry 3 with "ByBillID_a" and "ByBillID_d".
			var descriptions = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序" ;
			var ascDataSource = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
			var descDataSource = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
			var mutpliSelectedIndexStr = "0,1,2,3";
			var mutpliSelectedTip = "选中即按升序排列";
			var MutipliSelectedValue = "1";
			new SortMoreNoRedTraveler(descriptions,ascDataSource, descDataSource ,mutpliSelectedIndexStr,mutpliSelectedTip,MutipliSelectedValue)
									.Sort(this.Form.grid);
		}
		
		/// 预览
		public void RowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
		{
			new SetTipDetailTraveler().Set(sender, e);
		}
		
		/// 查看红冲
		public void doShowRedBill(object sender, System.EventArgs e)
		{
			Carpa.Collections.IHashObject tempParam = this.Form.grid.Pager.QueryParams;
			Carpa.Collections.IHashObject tempQueryParam = new Carpa.Collections.HashObject();
	        // The current state is read from the pager's query parameters, not from PageParams, so
	        // it follows the last refresh.
	        int tempConditions = tempParam.GetValue<int>("chkRed");
	        if (tempConditions == 1)
	        {
		        this.Form.btnRed.Text = "显示红冲单据";
		        tempQueryParam["chkRed"] = 0;
	        }
	        else
	        {
		        this.Form.btnRed.Text = "不显示红冲单据";
		        tempQueryParam["chkRed"] = 1;
            }
	        // The refresh receives a new object that carries only chkRed.
	        this.Form.grid.Pager.Refresh(tempQueryParam);
		}
		
		/// 行加载
		public void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
		{
			new ShowRowRenderingTraveler().ShowRowRendering(sender, e);	
		}
		
		/// 构造函数
		public CashBankDetailBaseAction(CashBankDetailBaseForm form) : 
			base(form)
		{
		}
        /// 默认构造函数
		public CashBankDetailBaseAction() : base()
		{
		}
        /// 生成主窗体
        protected override CashBankDetailBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CashBankDetailBaseForm>("Account/CashBankDetailBase.gaml");
        }	
	}
}
