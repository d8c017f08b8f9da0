using Galbenia.Windows.Controls;
using CarpaClient.Wx;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmAliPaySeting : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            AlipaySetingAction action = new AlipaySetingAction();
            action.ExecuteModal();
        }
    }

    class TfrmWxSeting : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxSetingAction action = new WxSetingAction();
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
            parmsaction.Form.Ok += (sender, e) =>
            {
                WxAccountStatement statement = new WxAccountStatement() { PageParams = parmsaction.Parms };
                statement.ExecuteMDI();
            };
        }
    }
}
