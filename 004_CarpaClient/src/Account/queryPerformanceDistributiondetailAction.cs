/*
 * Shows a performance allotment detail report for the date range and branch in PageParams, with
 * bill drill-down, and export and print gated by their own permissions. The billmaoli column's
 * text is replaced with asterisks unless the cost-price permission is granted.
 */
using Carpa.Silverlight;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml; 

using CarpaClient.Account;
namespace CarpaClient.Account
{
    public class queryPerformanceDistributiondetailAction : ReportBasePager<queryPerformanceDistributiondetailForm, queryPerformanceDistributiondetailServiceProxy>
    {
        public queryPerformanceDistributiondetailAction(queryPerformanceDistributiondetailForm form) : base(form) { }
        public queryPerformanceDistributiondetailAction() { }

        /// <summary>
        /// SetControlValueOrText runs after base.Initialize. The branch label falls back to the
        /// all-branches text when sfullname is empty and is shown only when SysData.IfSType is set.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            SetControlValueOrText();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_PRINT;
        }

        private void SetControlValueOrText()
        {
            Form.grid.FindColumn("billmaoli").ReplaceText = ShowCostPrice();//利润额
        }

        /// <summary>
        /// Returns "****" without LIMIT_CHECKCOSTPRICE and an empty string with it;
        /// SetControlValueOrText assigns the result to the billmaoli column's ReplaceText.
        /// </summary>
        private string ShowCostPrice()
        {
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            
        }
        /// <summary>
        /// Opens the selected bill through ShowBillTraveler in audit-bill mode.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler tra = new ShowBillTraveler(EShowBillModel.AuditBill);
            tra.ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// Loads the form layout from Account/queryPerformanceDistributiondetail.gaml.
        /// </summary>
        protected override queryPerformanceDistributiondetailForm CreateForm()
        {

            return GamlReader.LoadForm<queryPerformanceDistributiondetailForm>("Account/queryPerformanceDistributiondetail.gaml");
        }
    }
}
