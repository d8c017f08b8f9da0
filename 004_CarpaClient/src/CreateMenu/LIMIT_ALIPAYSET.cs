/*
 * Menu entry that, when its page is created, builds an AliPayAction through ObjectFactory as a
 * PageAction and opens it with ExecuteMDI, passing no page parameters.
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
    public class LIMIT_ALIPAYSET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AliPayAction));
            action.ExecuteMDI();
        }
    }
}
