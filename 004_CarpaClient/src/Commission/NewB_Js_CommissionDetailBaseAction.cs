/*
 * Shows a commission detail query whose title, visible labels, masked totals and permissions all
 * depend on the PageParams key "type". Initialize sets CsShowIndex before base.Initialize, then
 * configures the form and grid for that type. ExportLimit and PrintLimit map the same type codes
 * to Limit flags. doLoading picks grid configuration 0 for "WB" and 1 for anything else. The row,
 * bill and sort handlers hand the grid to traveler helpers.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Commission {
    public class NewB_Js_CommissionDetailBaseAction : ReportBasePager<NewB_Js_CommissionDetailBaseForm, CarpaServer.Commission.Proxy.NewB_Js_CommissionDetailBaseServiceProxy> {
        public override void Initialize() {
            // Set before base.Initialize so the base setup sees it.
            CsShowIndex = true;
            base.Initialize();
            // The Stypeid column is shown only when SysData.IfSType is true.
            this.Form.grid.Columns[@"Stypeid"].IsVisible = SysData.IfSType;
            string billtype = PageParams.GetValue<string>("type", string.Empty);
            string str = string.Empty;
            // Only "WB" and "SB" get a title. Any other type leaves the title, heading and report
            // name empty.
            switch (billtype) {
                case "WB": {
                    str = "委托客户明细查询";
                    break;
                }
                case "SB": {
                    str = "受托客户明细查询";
                    break;
                }
            }

            this.Form.Title = str;
            this.Form.lblReport.Text = str;
            this.Form.tReport.ReportName = str;
            // The cost price and cost total labels appear only for "WB".
            this.Form.lblCostPrice.IsVisible = (billtype == "WB");
            this.Form.lblCostTotal.IsVisible = (billtype == "WB");
            // The period label is the start date, then "至", then the end date, as stored in
            // PageParams.
            this.Form.lblData.Text = PageParams.GetValue<string>(@"startdate") + @"至" + PageParams.GetValue<string>(@"enddate");
            // The three total columns are masked as "****" only when type is "SB" and
            // LIMIT_CHECKCOSTPRICE is false. For "SB" without that permission the amounts are
            // hidden; for "WB" they always show.
            this.Form.grid.Columns[@"addtotal"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE || billtype != @"SB") ? "" : @"****";
            this.Form.grid.Columns[@"dectotal"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE || billtype != @"SB") ? "" : @"****";
            this.Form.grid.Columns[@"jetotal"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE || billtype != @"SB") ? "" : @"****";
            this.Form.NqtyLbl.IsVisible = UserConfig.DoubleUnit;
            this.Form.Nqty.IsVisible = UserConfig.DoubleUnit;
        }

        public override bool ExportLimit() {
            // "WB" and "SB" use the WBP and SGP flags, while "WK" and "SK" have their own. An
            // empty or unknown type allows export.
            string billtype = PageParams.GetValue<string>("type", "");
            if (billtype == "WB") return Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT;
            else if (billtype == "WK") return Limit.LIMIT_COMMISSION_WK_STAT_EXPORT;
            else if (billtype == "SB") return Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
            else if (billtype == "SK") return Limit.LIMIT_COMMISSION_SK_STAT_EXPORT;
            else return true;
        }

        public override bool PrintLimit() {
            string billtype = PageParams.GetValue<string>("type", "");
            if (billtype == "WB") return Limit.LIMIT_COMMISSION_WBP_STAT_PRINT;
            else if (billtype == "WK") return Limit.LIMIT_COMMISSION_WK_STAT_PRINT;
            else if (billtype == "SB") return Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
            else if (billtype == "SK") return Limit.LIMIT_COMMISSION_SK_STAT_PRINT;
            else return true;
        }

        #region RowMouseEnter 事件

        public void RowMouseEnter(object sender,
                                  DataGridRowMouseEnterEventArgs e) {
            new SetTipDetailTraveler().Set(sender, e);
        }

        #endregion
        public void doShowBill(object sender, EventArgs e) {
        	// Opens the selected bill in audit mode.
        	new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid,0);
        }

        public void doOrder(object sender, EventArgs e) {
            // header, items and values are parallel comma lists, matched by position. For example,
            // the second entries pair "按单据编号排序" with billcode and value 1.
            const string header = @"按日期排序,按单据编号排序,按数量,按单据类型";
            const string items = @"billdate,billcode,qty,billtype";
            const string values = @"0,1,2,3";
            const string strtips = @"选中即按升序排列（缺省按降序排列）";
            const string pangting = @"1";
            new SortNormalTraveler(header, items, values, strtips, pangting).Sort(this.Form.grid);
        }

        public void doLoading(object sender, EventArgs e) {
            // A missing type defaults to "WB" here, giving configuration 0.
            this.Form.grid.ConfigID = PageParams.GetValue<string>("type", "WB") == "WB" ? 0 : 1;
        }

        public NewB_Js_CommissionDetailBaseAction(NewB_Js_CommissionDetailBaseForm form) : base(form) { }

        public NewB_Js_CommissionDetailBaseAction() { }

        protected override NewB_Js_CommissionDetailBaseForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<NewB_Js_CommissionDetailBaseForm>(
                "Commission/NewB_Js_CommissionDetailBase.gaml");
        }
    }
}
