/*
 * Drives the coupon allotment input page. It sets a default date range. On confirm it gathers the
 * form data and the checked coupon types, then either accepts the dialog or hands that data to the
 * allotment list page. The layout is loaded from a GAML file.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Coupon.Proxy;
using SelneFen.Coupon;

namespace CarpaClient.Coupon
{
    public class CouponAllotBillInputAction : ReportBasePager<CouponAllotBillInputForm, CouponAllotBillInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Default range runs from the first day of the current month to today.
            DateTime now=DateTime.Now;
            Form.startDate.Text = new DateTime(now.Year, now.Month, 1).ToShortDateString();
            Form.endDate.Text = now.ToShortDateString();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var smallbill=Form.SaveData(false, true);

            string coupontype = "";
            // Checked types join with commas: types 1 and 3 give "1,3", and none gives "".
            coupontype += Form.ckCouponType1.IsChecked == true ? "1," : "";
            coupontype += Form.ckCouponType2.IsChecked == true ? "2," : "";
            coupontype += Form.ckCouponType3.IsChecked == true ? "3," : "";
            smallbill["coupontype"] = coupontype != "" ? coupontype.Substring(0, coupontype.Length - 1) : coupontype;//去掉尾部的逗号

            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // Page parameter notre equal to 1 just accepts the form; otherwise the filter and this
            // form go to doExecuteMdiClose with the list page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                var action = new ActionFormEvent();
                action.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(CouponAllotBillListAction)),smallbill, Form);
            }
        }

        public CouponAllotBillInputAction(CouponAllotBillInputForm form) : base(form)
        {
        }

        public CouponAllotBillInputAction()
        {
        }

        protected override CouponAllotBillInputForm CreateForm()
        {
            return  GamlReader.LoadForm<CouponAllotBillInputForm>("Coupon/CouponAllotBillInput.gaml");
        }
    }
}
