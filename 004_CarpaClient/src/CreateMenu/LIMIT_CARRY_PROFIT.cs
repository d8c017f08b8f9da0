/*
 * Menu command that creates a CarryLossProfitAction through ObjectFactory and runs it with
 * ExecuteModal, without any page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_CARRY_PROFIT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(CarryLossProfitAction), new object[0]).ExecuteModal();
        }
    }
}
