/*
 * Menu entry that creates the OtherInOutBillConditionAction query condition page through the
 * object factory and shows it modally, with no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.OtherInOutBill;
    using Galbenia.Windows.Controls;

    public class LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction page = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.OtherInOutBillConditionAction), new object[0]);
            page.ExecuteModal();
        }
    }
}
