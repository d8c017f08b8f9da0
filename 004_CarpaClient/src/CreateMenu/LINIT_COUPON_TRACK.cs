/*
 * Menu handler that creates the coupon track input page action and hands it to
 * ActionFormEvent.doExecuteModal.
 */
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LINIT_COUPON_TRACK : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction pa = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.CouponTrackInputAction), new object[0]);
            // Passes this._Form with the action, instead of calling ExecuteMDI as the two bill
            // menus do.
            new ActionFormEvent().doExecuteModal(pa, this._Form);
        }
    }
}
