/*
 * Menu entry whose ExecuteCreatPage override asks ObjectFactory for a DiyColumnConfigAction, held
 * as the base PageAction, and shows it with ExecuteMDI without setting any PageParams.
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
    /// <summary>
    /// 自定义单据前台
    /// </summary>
    public class LIMIT_BILL_CUSTOMSETTINGS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DiyColumnConfigAction));
            action.ExecuteMDI();
        }
    }
}
