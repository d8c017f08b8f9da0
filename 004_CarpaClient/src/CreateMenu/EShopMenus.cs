/*
 * Menu entries for the EShop features. Every entry first calls
 * AppUtilsClient.CheckActiveThrowMessage. Most then require a non-empty appkey from
 * EShopLoginServiceProxy before opening a modal action page, while the register, bind and apply
 * entries skip that check. Two entries open a browser window instead of a page: one builds the
 * target from the appkey, the other waits for a login URL delivered by callback. Some entries
 * upper-case a menu parameter and hand it to the page as "Mode".
 */
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Other.EShop;
using CarpaClient;

using SelneFen.Other.EShop;
using CarpaServer.Other.EShop.Proxy;
namespace CarpaClient.CreateMenu
{
    class EshopRegister : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            EshopRegisterAction action = new EshopRegisterAction();
            action.ExecuteModal();
        }
    }

    class TfrmBindDZT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The bind action is held through its PageAction base type, since only ExecuteModal is
            // needed.
            PageAction action = new EshopRegisterBindAction();
            action.ExecuteModal();
        }
    }

    class EshopSetPwd : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The appkey is fetched synchronously and inserted into the opened page's query string
            // with string.Format.
            string appkey = new EShopLoginServiceProxy().appkey();
            HtmlPage.Window.Eval(string.Format("window.open('http://shop.example/Password.gspx?appkey={0}','_blank')", appkey));
        }
    }

    class EshopLogin : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            EShopLoginServiceProxy proxy = new EShopLoginServiceProxy();
            // The window is opened inside the callback, so it appears only once loginUrl has
            // supplied the URL.
            proxy.loginUrl(url =>
            {
                HtmlPage.Window.Eval("window.open('" + url + "','_blank')");
            });
        }
    }

    class TfrmUpPtype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // This registration guard is shared by the update, renewal, stock, configure and
            // download entries: a null or empty appkey stops the menu before any page is created.
            UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
            EshopUpdatePtypeAction action = new EshopUpdatePtypeAction();
            action.ExecuteModal();
        }
    }

    class TfrmUpdateKEtype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
            EshopUpdateKEtypeAction action = new EshopUpdateKEtypeAction();
            IHashObject param = new HashObject();
            // cmode is upper-cased so the page sees one case whatever the menu definition used,
            // and a new HashObject becomes the page's whole PageParams.
            param["Mode"] = ExecuteParam.GetValue<string>("cmode").ToUpper();
            action.PageParams = param;
            action.ExecuteModal();
        }
    }

    class TfrmAbortDZT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Mode "B" in either case (after ToUpper) leads to the configuration page behind the
            // appkey guard and returns early; every other mode opens the version page without that
            // guard.
            string mode = ExecuteParam.GetValue<string>("mode").ToUpper();
            if (mode == "B")
            {
                UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
                EshopConfigInitAction action = new EshopConfigInitAction();
                action.ExecuteModal();
                return;
            }
            EshopVersionAction versionAction = new EshopVersionAction();
            versionAction.ExecuteModal();
        }
    }

    class EshopRenewalGoods : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
            EshopGoodsBaseInfoAction action = new EshopGoodsBaseInfoAction();
            action.ExecuteModal();
        }
    }

    class EshopUpdateGoodsStock : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
            EshopGoodsStockUpdateAction action = new EshopGoodsStockUpdateAction();
            action.ExecuteModal();
        }
    }

    class EshopItemConfigure : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
            EshopItemConfigureAction action = new EshopItemConfigureAction();
            action.ExecuteModal();
        }
    }

    class EshopApply : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            EshopApplyAction action = new EshopApplyAction();
            action.ExecuteModal();
        }
    }

    class TDownTime : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(string.IsNullOrEmpty(new EShopLoginServiceProxy().appkey()), "请先注册店账通!");
            EShopOrderDownloadAction action = new EShopOrderDownloadAction();
            // Unlike TfrmUpdateKEtype, this writes Mode into the action's existing PageParams
            // instead of replacing them with a new HashObject.
            action.PageParams["Mode"] = ExecuteParam.GetValue<string>("cmode").ToUpper();
            action.ExecuteModal();
        }
    }

    class EshopPayMenoy : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Opens a fixed external payment page in a new browser window; only the activation
            // check runs first.
            HtmlPage.Window.Eval("window.open('http://pay.example/Charge.aspx?productid=10','_blank')");
        }
    }
}
