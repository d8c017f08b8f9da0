/*
 * Menu command that creates a FixedBuyBillAction through ObjectFactory and opens it with
 * ExecuteMDI, passing no parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_FIXED_BUY_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(FixedBuyBillAction), new object[0]).ExecuteMDI();
        }
    }
}
