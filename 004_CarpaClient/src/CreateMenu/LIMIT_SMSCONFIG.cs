/*
 * Menu entry that creates an SMSConfigAction through ObjectFactory and runs it with ExecuteModal,
 * without page parameters and without reading anything back.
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
    public class LIMIT_SMSCONFIG : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSConfigAction));
            action.ExecuteModal();
        }
    }
}
