/*
 * Menu entry that creates KdBirdConfigAction through ObjFty.New and shows it as a modal dialog
 * straight away; no page parameters are set before it opens.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Carpa.Collections;
using System.Windows.Browser;
using System.Windows;
using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using System.Windows.Browser;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_KDBIRD_CONFIG : BaseMenu
    {

        public override void ExecuteCreatPage()
        {

            PageAction action = ObjFty.New<KdBirdConfigAction>();
            action.ExecuteModal();
        }
    }
}
