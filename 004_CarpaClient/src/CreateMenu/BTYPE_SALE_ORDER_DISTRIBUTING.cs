/*
 * Menu entry that, when asked to create its page, builds a BTypeSaleOrderDistributingInputAction
 * through ObjectFactory and shows it modally without setting any page parameters.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
    public class BTYPE_SALE_ORDER_DISTRIBUTING : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BTypeSaleOrderDistributingInputAction));
            action.ExecuteModal();
        }
    }
}
