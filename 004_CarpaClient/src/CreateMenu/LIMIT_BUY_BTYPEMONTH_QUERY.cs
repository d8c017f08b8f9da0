/*
 * Menu handler that opens CgMonthFxConditionInputAction modally with queryType "b" and flag "buy".
 * The matching product menu differs only by passing queryType "p".
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Stat;

    public class LIMIT_BUY_BTYPEMONTH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(CgMonthFxConditionInputAction), new object[0]);
            pt.PageParams["queryType"] = "b";
            pt.PageParams["flag"] = "buy";
            pt.ExecuteModal();
        }
    }
}
