/*
 * Menu entry that opens CgMonthFxConditionInputAction modally with queryType "bt" and flag "sale".
 * The department and employee month entries open the same action and differ only in queryType
 * ("d", "e").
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
    public class LIMIT_BRAND_SALE_MONTH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CgMonthFxConditionInputAction));
            action.PageParams["queryType"] = "bt";
            action.PageParams["flag"] = "sale";
            action.ExecuteModal();
        }
    }
}
