/*
 * Menu entry for coupon management. ExecuteCreatPage creates CouponManageInputAction from the
 * CarpaClient.Vch namespace and opens it modally with ActionFormEvent.doExecuteModal and the
 * menu's _Form.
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

namespace CarpaClient.CreateMenu
{
    public class LINIT_COUPON_MANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // A new action instance is created on every call.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.CouponManageInputAction)), _Form);
        }
    }
}
