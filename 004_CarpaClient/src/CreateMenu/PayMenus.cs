/*
 * Payment menu entries: two settings dialogs, and a statement download that first asks for query
 * parameters in a modal page and then opens the result as an MDI page.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Wx;
using CarpaClient;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
    class TfrmAliPaySeting : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            AliPayAction action = new AliPayAction();
            action.ExecuteModal();
        }
    }

    class TfrmWxSeting : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxPayAction action = new WxPayAction();
            action.ExecuteModal();
        }
    }

    class TDownloadWxBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxAccountStatementQueryAction parmsaction = new WxAccountStatementQueryAction();
            parmsaction.ExecuteModal();
            // The statement opens only when the query page is confirmed with Ok. Its PageParams
            // come from the query page's Parms, so closing without Ok opens nothing.
            parmsaction.Form.Ok += (sender, e) =>
            {
                WxAccountStatement statement = new WxAccountStatement() { PageParams = parmsaction.Parms };
                statement.ExecuteMDI();
            };
        }
    }
}
