/*
 * Menu entry that creates a CostComputeAction page through the object factory and shows it
 * modally, not as an MDI window.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_COSTCALCULATION : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.CostComputeAction), new object[0]).ExecuteModal();
        }
    }
}
