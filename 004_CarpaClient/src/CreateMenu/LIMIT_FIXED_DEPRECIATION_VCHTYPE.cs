/*
 * Menu command that creates a FixedDepBillAction through ObjectFactory and opens it with
 * ExecuteMDI, setting no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Vch;

    public class LIMIT_FIXED_DEPRECIATION_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(FixedDepBillAction), new object[0]).ExecuteMDI();
        }
    }
}
