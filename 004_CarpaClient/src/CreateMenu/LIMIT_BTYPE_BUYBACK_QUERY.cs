/*
 * Menu handler that creates a BuyBackInPutAction page, sets its inputType parameter to "B", and
 * shows it modally over this menu's form through ActionFormEvent.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Stat;

    public class LIMIT_BTYPE_BUYBACK_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(BuyBackInPutAction), new object[0]);
            pt.PageParams["inputType"] = "B";
            new ActionFormEvent().doExecuteModal(pt, this._Form);
        }
    }
}
