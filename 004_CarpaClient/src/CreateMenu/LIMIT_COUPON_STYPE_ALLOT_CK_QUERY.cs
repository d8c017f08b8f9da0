/*
 * Menu entry that creates the outbound allot query input page through the object factory and runs
 * it modally via ActionFormEvent, passing this menu's _Form.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 充值调拨出库统计表
    /// </summary>
    public class LIMIT_COUPON_STYPE_ALLOT_CK_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Coupon.CouponStypeAllotFhInputAction), new object[0]), _Form);
        }
    }
}
