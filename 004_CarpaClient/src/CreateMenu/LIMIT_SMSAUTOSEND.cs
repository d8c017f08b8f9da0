/*
 * Menu entry that creates an SMSAutoSendConfigAction through ObjectFactory and runs it with
 * ExecuteModal; no PageParams are set and no result is read back.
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
     public class LIMIT_SMSAUTOSEND : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSAutoSendConfigAction));
            action.ExecuteModal();
        }
    }
}
