/*
 * Menu handler that creates a BuyRequestPlanSolveInputAction page with no parameters and shows it
 * modally over this menu's form via ActionFormEvent.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Buy;
    using CarpaClient.Plug;

    public class LIMIT_BUYREQUESTBILL_PLAN : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(BuyRequestPlanSolveInputAction), new object[0]), this._Form);
        }
    }
}
