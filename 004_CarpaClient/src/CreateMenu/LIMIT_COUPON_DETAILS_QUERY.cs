 
/*
 * Menu entry that opens CouponDetailReportAction modally through ActionFormEvent.doExecuteModal
 * with the menu's _Form.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Coupon;
 
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COUPON_DETAILS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CouponDetailReportAction)), _Form);
        }
    }
}
