/*
 * Menu entry that opens the Common/PrintTemplatesSetting.gaml page as a modal dialog through
 * PageManager.ShowModal.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class PrintTemplateSetting:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowModal("~/Common/PrintTemplatesSetting.gaml");
        }
    }
}
