/*
 * Drives a paged coupon-detail report. Initialize fills the header labels from the page
 * parameters. doQuery opens a modal condition dialog; when that dialog reports Ok, it rebuilds the
 * query parameters and refreshes the grid pager with them. doShowDetail opens the bill behind the
 * selected row. Printing and exporting are allowed or refused by two permission flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Serialization;
using CarpaServer;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Print;
using CarpaServer.Coupon;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Coupon;
using CarpaClient.Plug;
using CommonAttribute;

namespace CarpaClient.Coupon {
    public class CouponDetailReportShowAction : ReportBasePager<CouponDetailReportShowForm, CouponDetailReportShowServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            // The header reads "(startdate至enddate)" from the page parameters; missing keys fall
            // back to empty strings, which gives "(至)".
            Form.lblName.Text = "(" + this.PageParams.GetValue<string>("startdate", "") + "至" + this.PageParams.GetValue<string>("enddate", "") + ")";
            Form.lblCode.Text = this.PageParams.GetValue<string>("stypename", "");
            // The second label is visible only when SysData.IfSType is set.
            Form.lblCode.IsVisible = SysData.IfSType;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_COUPON_DETAILS_PRINT;
        }

        public override bool ExportLimit() {
            return Limit.LIMIT_COUPON_DETAILS_EXPORT;
        }

        /// <summary>
        /// 查询
        /// </summary>
        internal void doQuery(object sender, EventArgs e) {
            CouponDetailReportAction action = ObjectFactory.Create<CouponDetailReportAction>(typeof(CouponDetailReportAction));
            action.PageParams["OpenType"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (s1, e1) => {
                // The Ok handler starts from the dialog's saved data and overwrites or adds the
                // keys the report query needs.
                IHashObject param = action.Form.SaveData();
                String couponTypes = string.Empty;
                if (action.Form.djq.IsChecked)
                {
                    couponTypes += ",1";
                }
                if (action.Form.zkq.IsChecked)
                {
                    couponTypes += ",2";
                }
                if (action.Form.dhq.IsChecked)
                {
                    couponTypes += ",3";
                }
                couponTypes = string.IsNullOrEmpty(couponTypes) ? "" : couponTypes.Substring(1,couponTypes.Length - 1);
                // CompareTo above zero means the start date is later than the end date.
                if (param.GetValue<DateTime>("startdate").CompareTo(param.GetValue<DateTime>("enddate")) > 0) {
                    UIUtils.CheckError(true, "开始日期不能大于截止日期");
                    action.Form.enddate.Focus();
                }
                // When saveinput is on, the current conditions are registered as the default
                // scheme.
                if (UserConfig.saveinput == true) {
                    action.schemeEvent.DefaultSchemeRegClick(true);
                }
                // The DateTime values in param are replaced by yyyy-MM-dd strings, and the header
                // label below reuses these strings.
                param["startdate"] = param.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd");
                param["enddate"] = param.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd");
                param["coupontype"] = couponTypes;
                // Commas in the coupon name become semicolons, so "a,b" is sent as "a;b".
                param["couponname"] = action.Form.CouponName.Text.Trim().Replace(',', ';');
                param["couponusercode"] = action.Form.CouponUserCode.Text.Trim();
                Form.lblName.Text = "(" + param.GetValue<string>("startdate", "") + "至" + param.GetValue<string>("enddate", "") + ")";
                Form.lblCode.Text = action.Form.Subsite.Text;

                Form.grid.Pager.Refresh(param);
            };

        }

        /// <summary>
        /// 展示单据
        /// </summary>
        internal void doShowDetail(object sender, EventArgs e) {
            // Nothing happens without a selected row; the row's billtype selects which kind of
            // bill ShowBillTraveler opens in AuditBill mode.
            IHashObject row = Form.grid.SelectedRowData;
            int type;
            if (row == null) return;
            type = row.GetValue<int>("billtype");

            ShowBillTraveler sbt = new ShowBillTraveler(EShowBillModel.AuditBill);
            sbt.ShowBill(Form.grid, type);
        }

        public CouponDetailReportShowAction(): base() { }

        public CouponDetailReportShowAction(CouponDetailReportShowForm form) : base(form) { }

        protected override CouponDetailReportShowForm CreateForm() {
            return GamlReader.LoadForm<CouponDetailReportShowForm>("Coupon/CouponDetailReportShow.gaml");
        }
    }
}
