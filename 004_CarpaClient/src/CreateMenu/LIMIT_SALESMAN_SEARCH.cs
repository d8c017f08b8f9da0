/*
 * Opens CarpaClient.Stat.QueryTypeInputAction modally with "inputType" = "S" and "bflag" = "1".
 * LIMIT_STATISTICALREPORTBYSALESMAN_SEARCH passes "BR" instead.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SALESMAN_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            ac.PageParams["inputType"] = "S";
            ac.PageParams["bflag"] = "1";
            ac.ExecuteModal();
        }
    }
}
