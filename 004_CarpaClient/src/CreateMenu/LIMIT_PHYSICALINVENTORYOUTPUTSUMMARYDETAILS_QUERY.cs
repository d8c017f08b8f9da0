/*
 * Menu command that creates PhysicalInventoryOutputSummaryDetailsInputAction and runs it with
 * ExecuteModal. Unlike the parameterless ExecuteModal calls elsewhere, it passes this menu's
 * _Form.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Stock;

    public class LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryOutputSummaryDetailsInputAction), new object[0]).ExecuteModal(this._Form);
        }
    }
}
