/*
 * Menu entry that creates an AllotPriceBillAction page through the object factory and opens it as
 * an MDI window.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_PRICE_ALLOT_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.AllotPriceBillAction), new object[0]).ExecuteMDI();
        }
    }
}
