/*
 * Menu entry that opens SaleStatDetailInputAction modally with a boolean true under the key
 * isMenu. That key is lower-case here, while the reconciliation-detail entry spells it IsMenu.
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
    public class LIMIT_SALE_QUERYSUMINFO_MX : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleStatDetailInputAction));
            action.PageParams["isMenu"] = true;
            action.ExecuteModal();
        }
    }
}
