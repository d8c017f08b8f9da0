/*
 * Opens the ProduceTemplate report page in MDI directly, with no input step or parameters.
 */
namespace CarpaClient.CreateMenu
{
    class TProduceTemplate : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var action = new CarpaClient.Report.ProduceTemplate();
            action.ExecuteMDI();

        }
    }
}
