/*
 * Paged report screen for coupons, built on ReportBasePager with the coupon manage server proxy.
 * It loads its form from Vch/CouponManage.gaml, shows tooltip details when the mouse enters a row,
 * and opens the selected bill in audit mode.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class CouponManageAction : ReportBasePager<CouponManageForm, CarpaServer.Vch.Proxy.CouponManageServiceProxy>
    {
        public CouponManageAction(CouponManageForm form)
            : base(form)
        {
        }

        public CouponManageAction()
        {
        }

        protected override CouponManageForm CreateForm()
        {
            return GamlReader.LoadForm<CouponManageForm>("Vch/CouponManage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new traveler is created for each mouse-enter event and sets the tooltip for that
            // row.
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Uses this form's grid with AuditBill mode and the argument 0.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// The invalid and valid handlers have empty bodies.
        /// </summary>
        internal void doInvalid(object sender, EventArgs e)
        {
        }

        internal void doValid(object sender, EventArgs e)
        {
        }
    }
}
