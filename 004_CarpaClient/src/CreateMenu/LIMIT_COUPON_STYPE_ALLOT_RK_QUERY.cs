/*
 * Menu entry that creates the inbound allot query input page through the object factory and runs
 * it modally via ActionFormEvent, handing over this menu's _Form as well.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Coupon;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 充值调拨入库统计表
    /// </summary>
    public class LIMIT_COUPON_STYPE_ALLOT_RK_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Coupon.CouponStypeAllotShInputAction), new object[0]), _Form);
        }
    }
}
