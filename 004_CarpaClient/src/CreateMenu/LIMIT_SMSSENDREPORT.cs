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
using CarpaClient.Red;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_SMSSENDREPORT : BaseMenu
    {
        /// <summary>
        /// No parameters are passed in from the menu.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The report parameter page opens modally; the user picks report options there before
            // anything is shown.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSSendInfoParmsAction));
            action.ExecuteModal();
        }
    }
}
