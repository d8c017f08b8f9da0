/*
 * Menu entry whose page creation builds CashBankCombCondtionAction through ObjectFactory and opens
 * it as a modal page.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Plug;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
  public class LIMIT_CASHBANKCOMB_SEARCH:BaseMenu
  {
    public override void ExecuteCreatPage()
    {
      var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.CashBankCombCondtionAction));
      action.ExecuteModal();
    }
  }
}
