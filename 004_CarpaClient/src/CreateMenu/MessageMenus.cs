/*
 * Menu entries for messaging setup and history. Each entry runs
 * AppUtilsClient.CheckActiveThrowMessage before anything else and then opens a modal page. The
 * set, template and account pages take no parameters. The two history entries share the
 * DDSendHistory page and differ only in the msgType they pass, "DD" or "SMS", alongside the menu's
 * Mode value.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.SMS;
using CarpaClient.WeiXinPublic;
using CarpaClient;

using SelneFen.Base;
using SelneFen.SMS;
namespace CarpaClient.CreateMenu
{
    class TDDCallBoard : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDCallBoardAction action = new DDCallBoardAction();
            action.ExecuteModal();
        }
    }

    class TDDMessageSet : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDMessageSetAction action = new DDMessageSetAction();
            action.ExecuteModal();
        }
    }

    class TWxMessageSet : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxTemplateMessageSetAction action = new WxTemplateMessageSetAction();
            action.ExecuteModal();
        }
    }

    class TDDSendHistory : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            DDSendHistory action = new DDSendHistory();
            // Mode is passed on as read, without upper-casing, so the page gets it in the case the
            // menu definition used; msgType "DD" selects the DD history.
            action.PageParams["mode"] = ExecuteParam.GetValue<string>("Mode");
            action.PageParams["msgType"] = "DD";
            action.ExecuteModal();
        }
    }

    class TSetSMSApi : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            SMSAccountSetAction action = new SMSAccountSetAction();
            action.ExecuteModal();
        }
    }

    class TSendSMS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            SMSSendBoardAction action = new SMSSendBoardAction();
            action.ExecuteModal();
        }
    }

    class TSMSTemplateSet : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            SMSTemplateSetAction action = new SMSTemplateSetAction();
            action.ExecuteModal();
        }
    }

    class TSMSSendHistory : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The same DDSendHistory page serves SMS history; only msgType "SMS" sets it apart
            // from TDDSendHistory.
            DDSendHistory action = new DDSendHistory();
            action.PageParams["mode"] = ExecuteParam.GetValue<string>("Mode");
            action.PageParams["msgType"] = "SMS";
            action.ExecuteModal();
        }
    }
}
