/*
 * Menu entry for coupon tracking. ExecuteCreatPage creates CouponTraceReportAction through
 * ObjectFactory and opens it modally with ActionFormEvent.doExecuteModal, passing the menu's
 * _Form.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaClient.Coupon;
using CarpaServer.Common;
using CarpaClient.Vch;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_COUPON_TRACKS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // A new action instance is created on every call.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Coupon.CouponTraceReportAction)), _Form);
        }
    }
}
