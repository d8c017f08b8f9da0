/*
 * Menu entry that builds a PtypeSaleOrderDayFXInputAction through ObjectFactory and shows it as a
 * modal page, without setting any page parameters first.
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
    public class PTYPE_SALE_ORDER_DAY_FX_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSaleOrderDayFXInputAction));
            action.ExecuteModal();
        }
    }
}
