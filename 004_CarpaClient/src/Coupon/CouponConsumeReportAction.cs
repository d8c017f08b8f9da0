/*
 * Sets up and submits the query form for a coupon consumption report. Initialize fills default
 * dates and shows or hides one field. doConfirm checks the entered values, then either closes the
 * form through DoOk or opens the CouponConsumeListAction list with those values. doBillSelect
 * gives the bill-type selector its choices before it opens, and doBillSelectSelected passes the
 * user's pick to a shared handler.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    public class CouponConsumeReportAction : ReportBasePager<CouponConsumeReportForm, CouponConsumeReportServiceProxy>
    {
        public CouponConsumeReportAction(CouponConsumeReportForm form) : base(form) { }
        public CouponConsumeReportAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            Init();
        }

        private void Init()
        {
            // The query starts with the range from SysData.MothFirstDay to SysData.CruDate.
            // doConfirm rejects the form if either end is blank.
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            // The consumeunit field only appears when SysData.IfSType is set.
            Form.consumeunit.IsVisible = SysData.IfSType;
        }

        protected override CouponConsumeReportForm CreateForm()
        {
            return GamlReader.LoadForm<CouponConsumeReportForm>("Coupon/CouponConsumeReport.gaml");
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData(false, true);
            // Both dates and a bill type are required. Each CheckError call is given its condition
            // and the message to show when that condition is true.
            UIUtils.CheckError(string.IsNullOrEmpty(hash.GetValue<string>("startdate","")) || string.IsNullOrEmpty(hash.GetValue<string>("enddate","")), "请填写查询日期！");
            UIUtils.CheckError(string.IsNullOrEmpty(hash.GetValue<string>("billType","")), "请选择单据类型！");
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // With the page parameter notre equal to 1, the form just closes through DoOk and
            // returns, so no list window opens.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjFty.New<CouponConsumeListAction>(), hash, Form);
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            // The codes and names are two comma lists that grow together. There are 4 entries in
            // each, or 6 when combination products are enabled, so the selector page receives
            // matching counts.
            string billType = "305,215,11,45";
            string billNames = "零售单,零售退货单,销售出库单,销售退货单";
            if (SysData.CombinAtionProduct)
            {
                billType += ",12,46";
                billNames += ",组合品销售出库单,组合品销售退货单";
            }
            // The current billType value is sent as selectBillType along with the full lists, so
            // the selector page gets what is already chosen.
            var dataCore = Form.SaveData();
            string selectBillType = dataCore.GetValue<string>("billType", string.Empty);
            SelectorEdit selector = (SelectorEdit)sender;
            selector.SelectorPageParams["billType"] = billType;
            selector.SelectorPageParams["billName"] = billNames;
            selector.SelectorPageParams["selectBillType"] = selectBillType;
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            BillTypeSelectorSelectedTraveler traveler = new BillTypeSelectorSelectedTraveler();
            traveler.doBillDataSelectorSelected(sender, e);
        }
    }
}
