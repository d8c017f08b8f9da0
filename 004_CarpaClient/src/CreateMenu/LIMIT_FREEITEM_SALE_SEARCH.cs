/*
 * Menu entry that creates a PtypeItemSaleSearchInputAction through ObjectFactory and shows it with
 * ExecuteModal, the sale counterpart of LIMIT_FREEITEM_BUY_SEARCH.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Sale;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_FREEITEM_SALE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemSaleSearchInputAction));            
            action.ExecuteModal();
        }
    }

}
