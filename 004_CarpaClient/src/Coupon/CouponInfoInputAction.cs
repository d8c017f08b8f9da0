/*
 * Collects and normalises the filters for a coupon information query, then hands them on.
 * Initialize clears both dates and sets whether the stype panel is shown. doConfirm reads the
 * form, turns the checkbox fields into 1/0 and maps the three radio buttons to a single isdelete
 * value. It then either closes through DoOk or opens CouponInfoListAction with the adjusted
 * values.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;
using SelneFen.Coupon;

namespace CarpaClient.Coupon
{
    public class CouponInfoInputAction : ReportBasePager<CouponInfoInputForm, CouponInfoInputServiceProxy>
    {
        public CouponInfoInputAction(CouponInfoInputForm form) : base(form) { }
        public CouponInfoInputAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Unlike the consumption report, this query starts with no dates filled in.
            Form.startdate.Text = "";
            Form.enddate.Text = "";
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        protected override CouponInfoInputForm CreateForm()
        {
            return GamlReader.LoadForm<CouponInfoInputForm>("Coupon/CouponInfoInput.gaml");
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData(false, true);
            // Each checkbox value is stored as the integer 1 or 0 instead of a boolean. For
            // example, a ticked coupondjq becomes 1 and an unticked one becomes 0.
            hash["coupondjq"] = Convert.ToBoolean(hash["coupondjq"]) ? 1 : 0;
            hash["couponzkq"] = Convert.ToBoolean(hash["couponzkq"]) ? 1 : 0;
            hash["coupondhq"] = Convert.ToBoolean(hash["coupondhq"]) ? 1 : 0;
            hash["gdqx"] = Convert.ToBoolean(hash["gdqx"]) ? 1 : 0;
            hash["gdsj"] = Convert.ToBoolean(hash["gdsj"]) ? 1 : 0;
            hash["bsx"] = Convert.ToBoolean(hash["bsx"]) ? 1 : 0;
            // The radio buttons are tested in order rad1, rad2, rad3, and the first one that is
            // true sets isdelete: rad1 gives "", rad2 gives "1", rad3 gives "0". If none is true,
            // isdelete is left as SaveData returned it.
            if (Convert.ToBoolean(hash["rad1"]))
            {
                hash["isdelete"] = "";
            }
            else if (Convert.ToBoolean(hash["rad2"]))
            {
                hash["isdelete"] = "1";
            }
            else if (Convert.ToBoolean(hash["rad3"]))
            {
                hash["isdelete"] = "0";
            }
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // When notre is 1 the form closes through DoOk, and the list window is not opened.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjFty.New<CouponInfoListAction>(), hash, Form);
        }
    }
}
