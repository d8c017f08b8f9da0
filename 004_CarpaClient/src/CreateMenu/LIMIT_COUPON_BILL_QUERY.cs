 
/*
 * Menu entry that opens CouponbillReportAction modally through ActionFormEvent.doExecuteModal,
 * passing the menu's _Form.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
 
namespace CarpaClient.CreateMenu
{
    public  class LIMIT_COUPON_BILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Coupon.CouponbillReportAction)), _Form);
        }
    }
}
