/// <summary>
///
/// 单据 卡劵详情DO_CouponDO的2个Form用的Action
/// CouponPanelAction CouponPanelForm
/// MultInputCouponCodeAction  MultInputCouponCodeForm
/// 
/// </summary>
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System;
using CarpaServer.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Shows the coupons tied to one bill, with hidden fields for the bill number id and bill type.
    /// Every grid and button event is delegated to CouponPanelAction.
    /// </summary>
    public class CouponPanelForm : Form
    {
        internal HiddenField BillNumberId;
        internal HiddenField BillType;
        internal TextLabel CouponPfullname;
        internal Label CouponCount;
        internal XWGrid CouponGrid;
        internal Button MultInputCoupon;
        internal Button DeletAllCoupon;

        protected override void InitializeAction()
        {
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            BillType = GetControl<HiddenField>("BillType");
            CouponPfullname = GetControl<TextLabel>("CouponPfullname");
            CouponCount = GetControl<Label>("CouponCount");
            CouponGrid = GetControl<XWGrid>("CouponGrid");
            MultInputCoupon = GetControl<Button>("MultInputCoupon");
            DeletAllCoupon = GetControl<Button>("DeletAllCoupon");
            // Unless Action is a CouponPanelAction, this cast throws and none of the handlers
            // below are attached.
            CouponPanelAction action = (CouponPanelAction)Action;
            // Deleting a single grid row reaches the action through DoGridRowDeleted, separately
            // from the DeletAllCoupon button, which has its own click handler.
            CouponGrid.RowDeleted += action.DoGridRowDeleted;
            CouponGrid.RowMouseEnter += action.DoRowMouseEnter;
            // Cell rendering is routed to DoRedRow, so that handler takes part in how each coupon
            // row is drawn rather than in data changes.
            CouponGrid.CellRendering += action.DoRedRow;
            MultInputCoupon.Click += action.DoMultInputCoupon;
            DeletAllCoupon.Click += action.DoDeletAllCoupon;
        }
    }
}
