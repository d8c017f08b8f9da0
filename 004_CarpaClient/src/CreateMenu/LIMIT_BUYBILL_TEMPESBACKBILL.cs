/*
 * Menu handler that creates an AppraisalBackBillAction page and opens it as an MDI window itself,
 * passing no parameters and no owner form.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_BUYBILL_TEMPESBACKBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(AppraisalBackBillAction), new object[0]);
            pt.ExecuteMDI();
        }
    }
}
