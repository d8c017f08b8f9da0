/*
 * Menu entry that creates the coupon allot bill page through the plug-in object factory, with no
 * constructor arguments, and opens it as an MDI window.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Coupon;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 充值调拨
    /// </summary>
    public class LIMIT_COUPON_ALLOTBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Coupon.CouponAllotBillAction), new object[0]).ExecuteMDI();
        }
    }
}
