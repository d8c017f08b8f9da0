/*
 * Menu entry that creates the OtherOutBillConditionAction query condition page through the object
 * factory and shows it modally, with no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.OtherInOutBill;
    using Galbenia.Windows.Controls;

    public class LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction page = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.OtherOutBillConditionAction), new object[0]);
            page.ExecuteModal();
        }
    }
}
