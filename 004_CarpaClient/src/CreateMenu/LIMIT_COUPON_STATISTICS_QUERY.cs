/*
 * Menu entry that opens CouponStatisticeReportAction modally through
 * ActionFormEvent.doExecuteModal, passing the menu's _Form.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using Carpa.Silverlight;
namespace CarpaClient.CreateMenu
{
    public  class LIMIT_COUPON_STATISTICS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Coupon.CouponStatisticeReportAction)), _Form);
        }
    }
}
