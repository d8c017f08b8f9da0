/*
 * Menu entry that opens the QP/Base/SuccorType.gaml page as an ordinary page through
 * PageManager.ShowPage.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu 
{

    public class LIMIT_SUCCORTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageManager.ShowPage("~/QP/Base/SuccorType.gaml");
        }
    }

}
