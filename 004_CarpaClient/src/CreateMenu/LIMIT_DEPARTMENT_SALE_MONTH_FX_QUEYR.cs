/*
 * Menu entry that opens the shared CgMonthFxConditionInputAction modally with queryType "d" and
 * flag "sale". It differs from the brand and employee month entries only in that queryType value.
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
    public class LIMIT_DEPARTMENT_SALE_MONTH_FX_QUEYR : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CgMonthFxConditionInputAction));
            action.PageParams["queryType"] = "d";
            action.PageParams["flag"] = "sale";
            action.ExecuteModal();
        }
    }
}
