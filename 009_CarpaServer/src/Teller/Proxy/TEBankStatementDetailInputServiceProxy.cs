/*
 * Fetches account currency data for one bank account from the remote
 * TEBankStatementDetailInputService; the single id travels under the key bankaccountid and the
 * IHashObject result reaches the caller only through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Teller.Proxy
{
    public class TEBankStatementDetailInputServiceProxy : PageServiceProxy
    {
    public TEBankStatementDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEBankStatementDetailInputService.ajax"){}
    public void GetAccountCurrencyByBankAccount(string bankaccountid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
    Invoke<IHashObject>("GetAccountCurrencyByBankAccount", new Carpa.Collections.HashObject(new string[]{"bankaccountid"}, new object[]{bankaccountid}),  onSuccess, null);
    }
    }
}
