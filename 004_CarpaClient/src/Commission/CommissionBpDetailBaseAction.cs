/*
 * Sets up a commission ledger report whose behaviour follows the type page parameter, with W and S
 * as the values handled. Initialize sets the titles, the date caption, and which cost columns are
 * shown or masked. ExportLimit, PrintLimit and doLoading read the same parameter again to choose
 * permission flags and the grid configuration. All of them therefore work from one unchanged set
 * of page parameters.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows;
using Galbenia.Web;
using CarpaServer.Utils.Proxy;
namespace CarpaClient.Commission
{
    public class CommissionBpDetailBaseAction : ReportBasePager<CommissionBpDetailBaseForm, CarpaServer.Commission.Proxy.CommissionBpDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            // This is set before base.Initialize so the index-column flag is already in place when
            // the base report setup runs.
            this.CsShowIndex = true;
            base.Initialize();
            Form.grid.Columns["Stypeid"].IsVisible = SysData.IfSType;
            string synId = PageParams.GetValue<string>("type", "");
            string title = string.Empty;
            // A type other than W or S leaves the title empty. That empty title is then written to
            // the form title, the report label and the print report name alike.
            switch (synId)
            {
                case "W":
                    title = "委托客户、商品明细账本";
                    break;
                case "S":
                    title = "受托客户、商品明细账本";
                    break;
                default:
                    break;
            }
            Form.Title = title;
            Form.lblReport.Text = title;
            Form.tReport.ReportName = title;
            Form.lblData.Text = PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate");
            // The cost total controls and the costtotal column show only for W. For S or an
            // unknown type they are hidden.
            Form.CostTotal.IsVisible = (synId == "W");
            Form.CostTotal00.IsVisible = (synId == "W");
            Form.grid.Columns["costtotal"].IsVisible = (synId == "W");
            // Total money is masked only for S when the cost-price permission is missing. Example:
            // type S without the permission gives ****, and type W without it gives an empty
            // replacement, so the amount shows.
            Form.grid.Columns["totalmoney"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE && synId == "S" ? "****" : "";
            // Cost total is masked whenever the cost-price permission is missing, whatever the
            // type. It is visible only for W in any case.
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
        }


        public override bool ExportLimit()
        {
            // Any value other than W, including a missing type, falls to the S-side permission
            // flags. PrintLimit follows the same rule.
            return PageParams.GetValue<string>("type", string.Empty) == "W" ? Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT : Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("type", string.Empty) == "W" ? Limit.LIMIT_COMMISSION_WBP_STAT_PRINT : Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
        }

        public void doOrder(object sender, EventArgs e)
        {
            string text = "按单据真实过账排序";
            string value = "bil.posttime";
            string rank = "0";
            string tip = "选中即按升序排列（缺省按降序排列）";
            string defaultRank = "0";
            // Sorting is handed to SortNormalTraveler with a single option keyed on bil.posttime.
            new SortNormalTraveler(text, value, rank, tip, defaultRank).Sort(Form.grid);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void RowMouseEnter(object sender , DataGridRowMouseEnterEventArgs e) {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doLoading(object sender, EventArgs e)
        {
            // A missing type defaults to W here, giving configuration 0, and S gives 1. Initialize
            // defaults to an empty type instead, so a missing type gets no title but the W grid
            // layout.
            Form.grid.ConfigID = PageParams.GetValue<string>("type", "W") == "W" ? 0 : 1;
        }

        #region 构造函数
        public CommissionBpDetailBaseAction(CommissionBpDetailBaseForm form) : base(form) { }
        public CommissionBpDetailBaseAction() { }
        protected override CommissionBpDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionBpDetailBaseForm>("Commission/CommissionBpDetailBase.gaml");
        }
        #endregion
    }
}
