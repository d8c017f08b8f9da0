using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Coupon search dialog (Coupon/CouponQuery.gaml) of the opening coupon list: its Code and
    /// Name are read by the list from the Ok handler.
    /// </summary>
    public class CouponQueryAction : PageAction<CouponQueryForm>
    {
        public void DoConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public CouponQueryAction(CouponQueryForm form) : base(form) { }

        public CouponQueryAction() { }

        protected override CouponQueryForm CreateForm()
        {
            return GamlReader.LoadForm<CouponQueryForm>("Coupon/CouponQuery.gaml");
        }
    }
}
