/*
 * Opens CarpaClient.Stat.QueryTypeInputAction modally with "inputType" = "BR" and "bflag" = "1".
 * It is the same action LIMIT_SALESMAN_SEARCH opens with "S".
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_STATISTICALREPORTBYSALESMAN_SEARCH:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            ac.PageParams["inputType"] = "BR";
            ac.PageParams["bflag"] = "1";
            ac.ExecuteModal();
        }
    }
}
