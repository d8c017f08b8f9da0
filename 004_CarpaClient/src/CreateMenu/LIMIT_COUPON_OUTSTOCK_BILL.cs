/*
 * Menu handler that creates the coupon out-stock bill page action through the object factory and
 * runs it with ExecuteMDI.
 */
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_COUPON_OUTSTOCK_BILL : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            // The empty object array gives the factory no arguments for building the action.
            Galbenia.Windows.Controls.PageAction pa = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.CouponOutStockBillAction), new object[0]);
            pa.ExecuteMDI();
        }
    }
}
