/*
 * Menu entry that builds the CouponStatisticeDetailInputAction page through the object factory and
 * runs it modally, passing along the menu's _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Coupon;

namespace CarpaClient.CreateMenu 
{
	public class LIMIT_COUPON_STATISTICS_DETAIL:BaseMenu 
	{
		public override void ExecuteCreatPage() 
		{
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(CouponStatisticeDetailInputAction));
            new ActionFormEvent().doExecuteModal(pageAction, _Form);
		}
	}
}
