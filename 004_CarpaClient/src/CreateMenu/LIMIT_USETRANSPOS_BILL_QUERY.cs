/*
 * Menu entry that opens the POS allot apply bill query as a modal dialog owned by the menu's form.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_USETRANSPOS_BILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Stock.PosAllotApplyBillQueryAction));
            action.ExecuteModal(_Form);//打开模态窗体
        }
    }
}
