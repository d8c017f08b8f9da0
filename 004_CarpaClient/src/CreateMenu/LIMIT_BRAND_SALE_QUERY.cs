/*
 * Menu entry that creates QueryTypeInputAction through ObjectFactory and sets inputType to "BT"
 * and bflag to "1" in its PageParams. It sets both before ExecuteModal shows the action as a modal
 * page.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Stat;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BRAND_SALE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputAction));
            action.PageParams["inputType"] = "BT";
            action.PageParams["bflag"] = "1";
            action.ExecuteModal();
        }
    }
}
