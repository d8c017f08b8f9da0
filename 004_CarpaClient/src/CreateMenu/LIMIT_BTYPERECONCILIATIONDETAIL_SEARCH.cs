/*
 * Menu entry that opens ArApAnsiDetailInputAction modally. It sets the PageParams key IsMenu to a
 * boolean true rather than a string, unlike the string flags other entries pass.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.QP.Stat;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BTYPERECONCILIATIONDETAIL_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApAnsiDetailInputAction));
            action.PageParams["IsMenu"] = true;
            action.ExecuteModal();
        }
    }
}
