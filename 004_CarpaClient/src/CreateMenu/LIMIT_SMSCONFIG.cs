using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaClient.App.Plug;
using CarpaClient.MenuMag;
using Carpa.Silverlight;
using CarpaClient.Utils;
using Carpa.Proxy;
using CarpaClient.Index;
using CarpaClient.ServiceCenter;
using Carpa.Silverlight.Plug;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls.Extensions;
using Carpa.Sys;
using CarpaClient.Plug;
using CarpaClient.Service;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_SMSCONFIG : BaseMenu
    {
        /// <summary>
        /// No parameters are passed; the page loads its own configuration.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The SMS configuration page opens modally and blocks other pages until it is closed.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSConfigAction));
            action.ExecuteModal();
        }
    }
}
