/*
 * Menu entry that creates an OverFlowBillAction page through the plug-in object factory and opens
 * it as an MDI window.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_GET_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.OverFlowBillAction), new object[0]).ExecuteMDI();
        }
    }
}
