/*
 * Menu entries for membership features. Type management, auto-discount and barcode printing open
 * directly as MDI pages. Member management first asks for query conditions in a modal page, then
 * passes that page's result to the management view. Member input, SMS sending and the check page
 * open as modal or MDI pages, and some run the activation check first. The member input page opens
 * only when no popup for its URL is already showing.
 */
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Other.VipCard;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Other;
using GraspControls;
using CarpaClient.CreateMenu;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Bill.StockBill;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 会员卡类型管理
    /// </summary>
    public class TVipCardTypeManage : CarpaClient.CreateMenu.BaseMenu
    {
        /// <summary>
        /// Opens with no activation check and no parameters.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            VipCardTypeManage action = new VipCardTypeManage();
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 会员自动调折管理
    /// </summary>
    public class TVipCardAutoDiscountManage : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            VipAutoDiscount action = new VipAutoDiscount();
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 会员管理
    /// </summary>
    public class TVipCardManage : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // CondType 10 is passed to the condition page; the code gives no meaning for the
            // value.
            VipQueryCond_WithVIPTypeAction actionCond = new VipQueryCond_WithVIPTypeAction();
            actionCond.PageParams["CondType"] = 10;
            actionCond.ExecuteModal();

            // Runs only when the condition page is confirmed. Its result object becomes the
            // management page's PageParams, and mode "C" and userid are added to that same object.
            actionCond.Form.Ok += (sender1, e1) =>
            {
                IHashObject result;
                result = actionCond.result;
                VipCardManageExt action = new VipCardManageExt();
                action.PageParams = result;
                action.PageParams["mode"] = "C";
                action.PageParams["userid"] = UserInfo.UserID;
                action.ExecuteMDI();
            };
        }
    }

    /// <summary>
    /// 会员资料录入
    /// </summary>
    public class TVipCardInfo : CarpaClient.CreateMenu.BaseMenu
    {
        /// <summary>
        /// Opens the input page for a new card: cardid -1 with mode CardStatus.U.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            VipCardInputAction action = new VipCardInputAction();
            action.PageParams["mode"] = CardStatus.U;
            action.PageParams["cardid"] = -1;
            // Skips opening when a popup with the same form URL already exists, so repeated clicks
            // do not open a second input dialog.
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }

    public class TfrmSendsms : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            FrmSendsmsAction action = new FrmSendsmsAction();
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// Opens the barcode print page in the MDI area without an activation check.
    /// </summary>
    public class TBarCodePrint : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            BarCodePrint action = new BarCodePrint();
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// Checks activation before opening the check page in the MDI area.
    /// </summary>
    public class TcheckInfo : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            CheckInfoAction action = new CheckInfoAction();
            action.ExecuteMDI();
        }
    }
}
