/*
 * Menu entry that creates a LoseBillAction page through the object factory and opens it as an MDI
 * window.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_LOSE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.LoseBillAction), new object[0]).ExecuteMDI();
        }
    }
}
