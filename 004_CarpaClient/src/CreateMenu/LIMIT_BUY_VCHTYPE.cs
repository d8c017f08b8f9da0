/*
 * Menu entry that opens a BuyBillAction with ExecuteMDI. It first sets imgCommand to "1" when the
 * inherited _sender is the NavButton named loadbuyorder.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 采购
    /// </summary>
    public class LIMIT_BUY_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            PageAction oAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BuyBillAction));
            // The is-check guards the cast, so any other sender type, or a NavButton with another
            // name, leaves imgCommand unset.
            if (_sender is NavButton && ((NavButton)_sender).Name.ToString() == "loadbuyorder")
            {
                oAction.PageParams["imgCommand"] = "1";
            }

            oAction.ExecuteMDI();
        }
    }
}
