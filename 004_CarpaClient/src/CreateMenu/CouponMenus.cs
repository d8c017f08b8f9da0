/*
 * Menu entries for the coupon features. Each class overrides ExecuteCreatPage so that
 * ObjectFactory builds a PageAction of one coupon action type and shows it. The exchange-solution
 * and allotment entries open as modal pages; the in-bill, out-bill and back-bill entries open
 * through ExecuteMDI.
 */
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Coupon;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.Utils.Proxy;

namespace CarpaClient.CreateMenu
{
    #region 减免券兑换方案
    public class LIMIT_COUPON_EXCHANGE_SOLUTION : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(CouponInputAction)).ExecuteModal();
        }
    }

    #endregion

    #region 减免券入库单

    public class LIMIT_COUPON_INBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(CouponInBillAction)).ExecuteMDI();
        }
    }
    #endregion

    #region 减免券出库单

    public class LIMIT_COUPON_OUTBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(CouponOutBillAction)).ExecuteMDI();
        }
    }
    #endregion

    #region 减免券配发单

    public class LIMIT_COUPON_ALLOTBILLS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Unlike the in, out and back bill entries, the allotment entry opens modally, through
            // an input action rather than a bill action.
            ObjectFactory.Create<PageAction>(typeof(CouponAllotBillInputAction)).ExecuteModal();
        }
    }
    #endregion

    #region 减免券退货单

    public class LIMIT_COUPON_BACKBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(CouponBackBillAction)).ExecuteMDI();
        }
    }
    #endregion
}
