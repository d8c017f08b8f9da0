/*
 * Menu entry that creates a PtypeItemBuySearchInputAction through ObjectFactory and shows it with
 * ExecuteModal instead of opening a gaml path directly.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Buy;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_FREEITEM_BUY_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemBuySearchInputAction));
            action.ExecuteModal();
        }
    }

}
