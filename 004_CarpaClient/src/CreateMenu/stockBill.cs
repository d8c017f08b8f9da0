/*
 * Creates DoStockCheckBillAction from the Vch namespace through ObjectFactory and opens it with
 * ExecuteMDI, with no page parameters and no owner form.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
    public class stockBill:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction act;

            act = ObjectFactory.Create<PageAction>(typeof (DoStockCheckBillAction));

            act.ExecuteMDI();
        }
    }
}
