/*
 * Menu handler that opens CgMonthFxConditionInputAction modally with queryType "p" and flag "buy".
 * The matching unit menu differs only by passing queryType "b".
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Stat;

    public class LIMIT_BUY_PTYPEMONTH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(CgMonthFxConditionInputAction), new object[0]);
            pt.PageParams["queryType"] = "p";
            pt.PageParams["flag"] = "buy";
            pt.ExecuteModal();
        }
    }
}
