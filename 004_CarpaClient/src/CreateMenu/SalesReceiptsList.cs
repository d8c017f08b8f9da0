/*
 * Menu entry that opens the Sale/SalesReceiptsQueryInput.gaml query-input page as a modal dialog
 * through PageManager.ShowModal.
 */
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.CreateMenu
{
    public class SalesReceiptsList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowModal("~/Sale/SalesReceiptsQueryInput.gaml");

        }
    }
}
