/*
 * Menu handler that creates a BuyRequestBillAction page with no parameters and opens it as an MDI
 * window through ActionFormEvent, owned by this menu's form.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_BUYREQUESTBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(BuyRequestBillAction), new object[0]), this._Form);
        }
    }
}
