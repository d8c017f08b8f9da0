/*
 * Menu entry that builds DeleteLogFilterAction through ObjectFactory and opens it as a modal
 * dialog via ActionFormEvent.doExecuteModal, with this menu's _Form handed over alongside it; no
 * page parameters are set first.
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
    public class LIMIT_EVENDELETETLOG:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(DeleteLogFilterAction)), _Form);

        }
    }
}
