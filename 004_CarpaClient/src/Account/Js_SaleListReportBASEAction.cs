/*
 * Runs the sales detail-by-cost report page, which can be opened from several places. The "limit"
 * page parameter picks which pair of print and export permissions applies. Any other value, or no
 * value, allows both. Initialization shows the store column only when SysData.IfSType is set. The
 * grid's own export switch is set only for the AC_ACCOUNTBAKABCEBUSINES caller. The handlers show
 * an explanatory message, open the selected bill in audit mode, set row tooltips, apply a saved
 * grid configuration on loading and open a sort dialog.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    ///销售明细表(按成本）
    /// </summary>
    public class Js_SaleListReportBASEAction : ReportBasePager<Js_SaleListReportBASEForm, Js_SaleListReportBASEServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            string limit = PageParams.GetValue<string>("limit");
            // Only this caller sets grid.AllowExport directly. For every other limit value the
            // grid keeps the setting from its layout.
            if (limit == "AC_ACCOUNTBAKABCEBUSINES") Form.grid.AllowExport = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT;
        }

        public override bool ExportLimit()
        {
            string limit = PageParams.GetValue<string>("limit");
            // The limit string is compared exactly. For example, "PROFIT_SEARCH" returns
            // LIMIT_PROFIT_SEARCH_EXPORT, while an unknown value or null reaches the default and
            // returns true.
            switch (limit)
            {
                case "EXPENSE_ALLOCATE_SEARCH":
                    return Limit.LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT;
                case "PROFIT_SEARCH":
                    return Limit.LIMIT_PROFIT_SEARCH_EXPORT;
                case "ASSET_SEARCH":
                    return Limit.LIMIT_ASSET_SEARCH_EXPORT;
                case "AC_ACCOUNTBAKABCEBUSINES":
                    return Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT;
                default:
                    return true;
            }
        }

        public override bool PrintLimit()
        {
            string limit = PageParams.GetValue<string>("limit");
            // This is the same mapping as ExportLimit, using the PRINT permission of each caller.
            switch (limit)
            {
                case "EXPENSE_ALLOCATE_SEARCH":
                    return Limit.LIMIT_EXPENSE_ALLOCATE_SEARCH_PRINT;
                case "PROFIT_SEARCH":
                    return Limit.LIMIT_PROFIT_SEARCH_PRINT;
                case "ASSET_SEARCH":
                    return Limit.LIMIT_ASSET_SEARCH_PRINT;
                case "AC_ACCOUNTBAKABCEBUSINES":
                    return Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_PRINT;
                default:
                    return true;
            }
        }

        public void doExplain(object sender, EventArgs e)
        {
            // The message tells the user to check for red-reversed bills from an earlier period
            // when the detail totals differ from the profit-and-loss or balance sheet totals for
            // the period.
            MessageBox.Show("【说明】\n若明细合计和损益表或资产负债表本期合计不等\n请检查是否有红冲上期单据的情况！");
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        public void DoLoading(object sender, EventArgs e)
        {            
            // The grid configuration id comes from the page parameters, and 0 is used when none
            // was passed.
            this.Form.grid.ConfigID = this.PageParams.GetValue<int>("configid", 0);
        }

        public void doSort(object sender, EventArgs e)
        {
            // The three lists below line up by position. For example, entry 1 pairs "按单据编号排序" with
            // ByBillNo_a, ByBillNo_d and result 1.
            string str = "按日期排序,按单据编号排序,按真实过账顺序排序";

            string strValue = "ByDate_a,ByBillNo_a,ByBillID_a";

            string strValue2 = "ByDate_d,ByBillNo_d,ByBillID_d";

            string result = "0,1,2";

            string firstCheck = "选中即按升序排列（缺省）";

            string firstResult = "1";
            // The chosen ordering is returned through the "orderby" field. firstCheck and
            // firstResult describe the ascending checkbox and its default value "1".
            new SortMoreNoRedReturnOneFieldTraveler(str, strValue, strValue2, result, firstCheck, firstResult, "orderby").Sort(this.Form.grid);
        }

        #region PageAction 成员

        public Js_SaleListReportBASEAction(Js_SaleListReportBASEForm form)
            : base(form)
        {
        }

        public Js_SaleListReportBASEAction()
        {
        }

        protected override Js_SaleListReportBASEForm CreateForm()
        {
            return GamlReader.LoadForm<Js_SaleListReportBASEForm>("Account/Js_SaleListReportBASE.gaml");
        }

        #endregion
    }
}
