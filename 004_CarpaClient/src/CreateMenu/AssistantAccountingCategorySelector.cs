/*
 * Menu entry whose ExecuteCreatPage opens the Base/AssistantAccountingCategorySelector.gaml page
 * as a modal dialog through PageManager.ShowModal.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class AssistantAccountingCategorySelector : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowModal("~/Base/AssistantAccountingCategorySelector.gaml");
        }
    }
}
