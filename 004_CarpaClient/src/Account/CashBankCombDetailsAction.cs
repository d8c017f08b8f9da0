/*
 * Shows the cash and bank combined detail report in a paged grid. It adds permission checks for
 * export and print, a jump to the source bill, multi-key sorting, row tooltips and row rendering.
 * A red-reversal toggle keeps a 0/1 flag in PageParams, updates the button caption and reloads the
 * pager with those parameters.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Account {
    /// <summary>
    /// CashBankCombDetailsAction
    /// </summary>
    public class CashBankCombDetailsAction : ReportBasePager<CashBankCombDetailsForm, CashBankCombDetailsServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            // The stypeid column appears only when SysData.IfSType is true.
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            AppUtils.PrintButtonVisible(this.Form.btnPrint);
            // The caption names what the button will do next: with the flag at 0, the default when
            // absent, it offers to show red-reversal bills.
            this.Form.btnRed.Text = this.PageParams.GetValue<int>("chkRed", 0) == 0 ? "显示红冲单据" : "不显示红冲单据";
        }

        /// <summary>
        /// 导出权限控制
        /// </summary>
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_CASHBANKCOMB_EXPORT;
        }

        /// <summary>
        /// 打印权限控制
        /// </summary>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_CASHBANKCOMB_PRINT;
        }

        /// <summary>
        /// 单据跳转
        /// </summary>
        public void doShowBill(object sender, System.EventArgs e) {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// 排序选定的列
        /// </summary>
        public void doOrder(object sender, System.EventArgs e)
        {
            // The four comma lists are matched by position: entry 0 pairs 按日期排序 (by date) with
            // ByDate_a for ascending and ByDate_d for descending. Adding a sort option therefore
            // means appending to every list at the same place.
            string items = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string keys1 = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string keys2 = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string indexs = "0,1,2,3";
            string tip = "选中即按升序排列";
            string defaultIndex = "1";
            new SortMoreNoRedTraveler(items, keys1, keys2, indexs, tip, defaultIndex).Sort(this.Form.grid);
        }

        /// <summary>
        /// 光标移动到Grid某行时.
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件参数</param>
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
      
        /// <summary>
        /// 显示红冲单据
        /// </summary>
        public void doShowRedBill(object sender, System.EventArgs e) {
            // Flips the flag: 1 becomes 0 and the caption goes back to 显示红冲单据, while anything else
            // becomes 1. The pager then reloads with the updated PageParams, so the next load uses
            // the new value.
            if(this.PageParams.GetValue<int>("chkred", 0) == 1){
                this.Form.btnRed.Text = "显示红冲单据";
                this.PageParams["chkred"] = 0;
            }
            else{
                this.Form.btnRed.Text = "不显示红冲单据";
                this.PageParams["chkred"] = 1;
            }
            this.Form.grid.Pager.Refresh(this.PageParams);
        }
        /// <summary>
        /// DataGrid资料投影
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">数据</param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);//资料投影
        }
        public CashBankCombDetailsAction(CashBankCombDetailsForm form) : base(form) { }

        public CashBankCombDetailsAction() { }

        protected override CashBankCombDetailsForm CreateForm() {
            return GamlReader.LoadForm<CashBankCombDetailsForm>("Account/CashBankCombDetails.gaml");
        }
    }
}
