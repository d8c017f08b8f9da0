/*
 * Menu entry that creates a WxPayAction through ObjectFactory and opens it with ExecuteMDI rather
 * than modally; it sets no page parameters and reads nothing back.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_WECHATPAYMENTSETUP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WxPayAction));
            action.ExecuteMDI();
        }
    }
}
