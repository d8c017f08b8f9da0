/*
 * Menu entry that creates a PacketBillAction page through the object factory and opens it as an
 * MDI window.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_PRODUCT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.PacketBillAction), new object[0]).ExecuteMDI();
        }
    }
}
