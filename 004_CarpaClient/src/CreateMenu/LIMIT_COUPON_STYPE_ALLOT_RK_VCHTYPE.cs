/*
 * Menu entry that builds a CouponStypeInBillAction through the object factory, with no arguments,
 * and shows it as an MDI window.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Coupon;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 充值入库单
    /// </summary>
    public class LIMIT_COUPON_STYPE_ALLOT_RK_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponStypeInBillAction), new object[0]).ExecuteMDI();
        }  
    }
}
