/*
 * Menu entry that creates an AdpriceBillAction page through the plug-in object factory and opens
 * it as an MDI window.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_CHANGE_PRICE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.AdpriceBillAction), new object[0]).ExecuteMDI();
        }
    }
}
