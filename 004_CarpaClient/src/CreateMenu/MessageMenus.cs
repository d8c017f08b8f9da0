using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.SMS;
using CarpaClient.WeiXinPublic;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TDDCallBoard : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDCallBoardAction action = new DDCallBoardAction();
            action.ExecuteModal();
        }
    }

    class TDDMessageSet : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDMessageSetAction action = new DDMessageSetAction();
            action.ExecuteModal();
        }
    }

    class TWxMessageSet : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxTemplateMessageSetAction action = new WxTemplateMessageSetAction();
            action.ExecuteModal();
        }
    }

    class TDDSendHistory : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDSendHistory action = new DDSendHistory();
            action.PageParams["mode"] = ExecuteParam.GetValue<string>("Mode");
            action.PageParams["msgType"] = "DD";
            action.ExecuteModal();
        }
    }

    class TSetSMSApi : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            SMSAccountSetAction action = new SMSAccountSetAction();
            action.ExecuteModal();
        }
    }

    class TSendSMS : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            SMSSendBoardAction action = new SMSSendBoardAction();
            action.ExecuteModal();
        }
    }

    class TSMSTemplateSet : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            SMSTemplateSetAction action = new SMSTemplateSetAction();
            action.ExecuteModal();
        }
    }

    class TSMSSendHistory : BaseMenu
    {
        internal override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDSendHistory action = new DDSendHistory();
            action.PageParams["mode"] = ExecuteParam.GetValue<string>("Mode");
            action.PageParams["msgType"] = "SMS";
            action.ExecuteModal();
        }
    }
}
