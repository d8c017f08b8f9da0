/*
 * Menu entry that creates an OtherOutBillAction page and opens it as an MDI page through
 * ActionFormEvent.doExecuteMDI together with this menu's _Form.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.OtherInOutBill;
    using Galbenia.Windows.Controls;

    public class LIMIT_OTHEROUTBILL_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.OtherOutBillAction), new object[0]), this._Form);
        }
    }
}
