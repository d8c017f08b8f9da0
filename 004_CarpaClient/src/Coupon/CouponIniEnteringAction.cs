using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Conditions of the opening coupon list (Coupon/CouponIniEntering.gaml). Opened by the list
    /// with OpenType "1" it closes with Ok and the list reads it; opened by its menu it opens the
    /// list with the conditions the list builds on Ok (type 1, the coupon names with ';' as ',').
    /// </summary>
    public class CouponIniEnteringAction : ReportBasePager<CouponIniEnteringForm, CouponIniEnteringServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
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
            data["couponfullname"] = Form.CouponName.Text.Trim().Replace(';', ',');
            data["couponusercode"] = "";
            data["type"] = 1;
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(CouponIniQueryAction)), data, Form);
        }

        public CouponIniEnteringAction(CouponIniEnteringForm form) : base(form) { }

        public CouponIniEnteringAction() { }

        protected override CouponIniEnteringForm CreateForm()
        {
            return GamlReader.LoadForm<CouponIniEnteringForm>("Coupon/CouponIniEntering.gaml");
        }
    }
}
