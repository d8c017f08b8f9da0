/*
 * Menu entry that opens ItemStockQtyAction directly as an MDI window, with no dialog, setting both
 * istypeid and ktypeid to "00000".
 */
using CarpaClient.Report;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TfrmItemStockQty : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ItemStockQtyAction action = new ItemStockQtyAction();
            action.PageParams["istypeid"] = "00000";
            action.PageParams["ktypeid"] = "00000";
            action.ExecuteMDI();
        }
    }
}
