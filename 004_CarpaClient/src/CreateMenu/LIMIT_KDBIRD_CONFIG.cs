using Carpa.Security.Limit;
using Galbenia.Windows.Controls;
using CarpaClient.Mod;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Carpa.Collections;
using Carpa.Utility;
using System.Windows.Browser;
using System.Windows;
using CarpaServer;
using CarpaProxy.CarpaServer;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using Carpa.Swx.Client;
using CarpaClient.Plug;
using CarpaClient.Plug.Entity;
using System.Windows.Browser;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// Menu entry that opens the courier settings as a modal dialog.
    /// </summary>
    public class LIMIT_KDBIRD_CONFIG : BaseMenu
    {

        public override void ExecuteCreatPage()
        {

            PageAction action = ObjFty.New<KdBirdConfigAction>();
            action.ExecuteModal();
        }
    }
}
