/*
 * Menu entry that opens the Base/OM_UserManage.gaml page as an ordinary, non-modal page through
 * PageManager.ShowPage.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class OM_UserManage : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Base/OM_UserManage.gaml");
        }
    }

}
