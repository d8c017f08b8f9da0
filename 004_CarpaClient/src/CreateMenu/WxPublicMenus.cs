/*
 * Menu entries for the WxPublic features. Binding and settings open as modal dialogs and the card
 * list as an MDI window, each after AppUtilsClient.CheckActiveThrowMessage.
 */
using Galbenia.Windows.Controls;
using CarpaClient.WeiXinPublic;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmWxPublicBinding : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxPublicBindingAction action = new WxPublicBindingAction();
            action.ExecuteModal();
        }
    }

    class TfrmWxPublicCardList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The card list is the only entry here opened with ExecuteMDI rather than modally.
            WxPublicCardList action = new WxPublicCardList();
            action.ExecuteMDI();
        }
    }

    class TfrmWxPublicSetting : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            WxPublicSettingAction action = new WxPublicSettingAction();
            action.ExecuteModal();
        }
    }
}
