using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Conditions of the coupon bill report (Coupon/CouponbillReport.gaml). Opened by the report
    /// page with OpenType "1" it closes with Ok and the page reads the form; opened by its menu it
    /// opens the report page with the same conditions the page builds from the form on Ok (the
    /// ticked bill types 423 in, 424 out, 425 transfer, 426 discount as BillType, the dates as
    /// BeginDate/EndDate, the ids under the pager's casing).
    /// </summary>
    public class CouponbillReportAction : ReportBasePager<CouponbillReportForm, CouponbillReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.PanalStype.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<string>("OpenType") == "1")
            {
                Form.DoOk();
                return;
            }
            IHashObject data = Form.SaveData(false, true);
            string billtypeids = string.Empty;
            if (Form.rk.IsChecked == true) billtypeids += ",423";
            if (Form.ck.IsChecked == true) billtypeids += ",424";
            if (Form.db.IsChecked == true) billtypeids += ",425";
            if (Form.yh.IsChecked == true) billtypeids += ",426";
            data["BeginDate"] = Form.startdate.Text;
            data["EndDate"] = Form.enddate.Text;
            data["BillType"] = billtypeids.Trim(',');
            data["dealBTypeId"] = data["dealbtypeid"];
            data["KTypeId"] = data["ktypeid"];
            data["ETypeId"] = data["etypeid"];
            data["STypeId"] = data["stypeid"];
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SelneFen.Coupon.CouponbillReportShowAction)), data, Form);
        }

        public CouponbillReportAction(CouponbillReportForm form) : base(form) { }

        public CouponbillReportAction() { }

        protected override CouponbillReportForm CreateForm()
        {
            return GamlReader.LoadForm<CouponbillReportForm>("Coupon/CouponbillReport.gaml");
        }
    }
}
