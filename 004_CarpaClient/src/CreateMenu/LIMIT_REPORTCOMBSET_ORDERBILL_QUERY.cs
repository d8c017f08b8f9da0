/*
 * Shows CombinationSaleBillInputAction modally with "type" = "Csale" set in PageParams before its
 * own ExecuteModal call.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch.Combination;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_REPORTCOMBSET_ORDERBILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof (CombinationSaleBillInputAction));
            ac.PageParams["type"] = "Csale";
            ac.ExecuteModal();
        }
    }
}
