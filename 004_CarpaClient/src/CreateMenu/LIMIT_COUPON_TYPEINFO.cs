/*
 * Menu entry that builds CouponInfoInputAction through ObjFty.New and runs it modally itself,
 * without passing _Form.
 */
using CarpaClient.Coupon;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public  class LIMIT_COUPON_TYPEINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action1 = ObjFty.New<CarpaClient.Coupon.CouponInfoInputAction>();
            action1.ExecuteModal();
        }
    }
}
