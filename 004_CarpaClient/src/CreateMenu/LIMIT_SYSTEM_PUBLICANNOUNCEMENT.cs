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
using CarpaClient.SysGongGao;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    //发布公告
    public class LIMIT_SYSTEM_PUBLICANNOUNCEMENT : BaseMenu
    {
        /// <summary>
        /// No parameters are passed; the page performs its own search.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The announcement search page opens modally and blocks other pages until it is
            // closed.
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(SearchGongGaoAction));
            pageAction.ExecuteModal();
        }
    }
}
