/*
 * Menu entry that creates the borrow bill action through ObjectFactory, by its type, and opens it
 * as an MDI page.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using CarpaClient.IM;
    using CarpaClient.Plug;
    using System.Windows.Browser;
    using System.Windows.Controls;

    public class LIMIT_BORROW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Vch.BorrowBillAction)).ExecuteMDI();
        }
    }
}
