/*
 * Each class here is a menu entry derived from BaseMenu, and its ExecuteCreatPage override opens
 * one page when the entry runs. Most entries pass the ExecuteParam hash object straight to
 * ShowBillHelper.ShowBill, so the values it carries decide which bill opens. A few entries act
 * first: they set vchtype themselves, add the MAC address, or check a system setting or the
 * browser before opening. TBillRetail keeps one static flag shared by all its instances, so that a
 * second click cannot open a second confirmation while the first is still waiting. The promotion,
 * course and draft entries open their own action pages instead of calling ShowBill.
 */
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClient.Other.SelveLio;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Other;
using CarpaClient.Other.VipCard;
using CarpaClient.Tc;
using GraspControls;
using CarpaClient.CreateMenu;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Bill.StockBill;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// Opens the bill described by ExecuteParam without changing it; nothing in this class picks
    /// the bill type.
    /// </summary>
    class TBillSale : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    /// <summary>
    /// Works like TBillSale; only the values in ExecuteParam make the opened bill different.
    /// </summary>
    class TBillBuy : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillComOth : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillComOthFin : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    /// <summary>
    /// Refuses three fixed-asset bill types when the FixedMode setting is 1, and otherwise forwards
    /// the parameters unchanged.
    /// </summary>
    class TBillExpense : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject config = ExecuteParam;
            // vchtype falls back to 0 when the key is missing, so the check below then never
            // matches. Because && short-circuits, FixedMode is read and parsed only for
            // ProFixPayIn, ProFixPayOut and DepAccDraw. For those types, a null setting or a
            // non-numeric value makes int.Parse or ToString throw.
            var vchType = config.GetHashObject<int>("vchtype", 0);

            //固定资产，在卡片式方式，不能再新增的单据
            UIUtils.CheckError(
                (vchType == (int)VchType.ProFixPayIn || vchType == (int)VchType.ProFixPayOut || vchType == (int)VchType.DepAccDraw)
                && int.Parse(SysData.GetSysData("FixedMode").ToString()) == 1, "在卡片式固定资产方式下不能使用此功能！");

            // The config object is passed as it was received, including the vchtype that was just
            // checked.
            ShowBillHelper.ShowBill(config);
        }
    }

    class TBillOrder : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillLend : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillChange : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillCount : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillSwitch : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillProduce : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillProdDraw : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillProdFin : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    /// <summary>
    /// Opens the retail settings page as a modal dialog after two environment checks and the
    /// activation check.
    /// </summary>
    class TRetailSetting : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //浏览器判断
            UIUtils.CheckError(!CarpaBrowser.IsRunning, "您当前的浏览器不是任我行浏览器，不能使用零售配置！");
            // The MAC address is required because it is passed to the settings page as
            // PageParams["MacAddress"] below.
            UIUtils.CheckError(string.IsNullOrEmpty(AppUtilsClient.MacAddress), "没能获取到您电脑的网卡信息，不能使用零售配置");

            // The activation check runs only after both environment checks and before the action
            // object is created.
            AppUtilsClient.CheckActiveThrowMessage();
            RetailBillSettingAction a = new RetailBillSettingAction();
            a.PageParams["MacAddress"] = AppUtilsClient.MacAddress;
            a.ExecuteModal();
        }
    }

    /// <summary>
    /// Opens the retail bill, guarding against duplicate windows and handling the POS binding
    /// setting before ShowBill runs.
    /// </summary>
    class TBillRetail : CarpaClient.CreateMenu.BaseMenu
    {
        /// <summary>
        /// Static, so the flag is shared by every TBillRetail instance. It is true only while the
        /// confirmation below is waiting for an answer.
        /// </summary>
        private static bool confirming;

        public override void ExecuteCreatPage()
        {
            // A click that arrives while the confirmation is pending does nothing, so no second
            // dialog is stacked.
            if (confirming) return;

            //这里主要是处理，连续singleclick时，会出现2个的错误。
            var forms = PageManager.FindPopupForms("Bill/RetailBill/RetailBill.gaml");
            // Length greater than zero means a form for that page path is already open.
            if (forms.Length > 0) return;

            //浏览器判断
            UIUtils.CheckError(!CarpaBrowser.IsRunning, "您当前的浏览器不是任我行浏览器，不能使用零售开票！");
            UIUtils.CheckError(string.IsNullOrEmpty(AppUtilsClient.MacAddress), "没能获取到您电脑的网卡信息，不能使用零售开票！");

            // When POS data exists, CheckError is called with true, so the message is always
            // reported and this branch never calls Show.
            if (CarpaClient.SysData.HadPosData())
            {
                UIUtils.CheckError(true, "请使用管家婆辉煌POS版进行零售开票！");
            }
            else
            {
                // When system option 106 is on, the user must confirm first. Saying OK turns the
                // option off before Show, so later clicks skip the question.
                if (CarpaClient.SysCon.GetSysCon(106))
                {
                    confirming = true;
                    // Confirm reports its answer through a callback, so ExecuteCreatPage can
                    // return before the user decides. This is why the static flag is needed.
                    GraspMessageBox.Confirm("与辉煌POS版解除绑定后再使用零售开票会重置零售设置，是否继续？", (ok) =>
                    {
                        if (ok)
                        {
                            CarpaClient.SysCon.SetSysCon(106, false);
                            Show();
                        }
                        // Cleared on both OK and cancel, so the menu entry works again after the
                        // dialog closes.
                        confirming = false;
                    });
                }
                else
                {
                    Show();
                }
            }
        }

        /// <summary>
        /// Both the direct path and the confirmed path end here. It forwards ExecuteParam as
        /// received.
        /// </summary>
        internal void Show()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    /// <summary>
    /// The LampSalHisSearch option chooses between the universal input page, opened in
    /// "CourseManageReport" mode, and the plain course input page.
    /// </summary>
    class TCourseManage : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (SysCon.GetSysCon((int)SysCons.LampSalHisSearch))
            {
                CourseManageUniversalInputAction a = new CourseManageUniversalInputAction();
                a.PageParams["openWitch"] = "CourseManageReport";
                a.ExecuteModal();
            }
            else
            {
                CourseManageInputAction a = new CourseManageInputAction();
                a.ExecuteModal();
            }
        }
    }

    /// <summary>
    /// The LampOperaterRptSearch option selects the universal input page. Otherwise the draft
    /// report opens once the server has answered the audit query.
    /// </summary>
    class TfrmDraftBrowse : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (SysCon.GetSysCon((int)SysCons.LampOperaterRptSearch))
            {
                CourseManageUniversalInputAction a = new CourseManageUniversalInputAction();
                a.PageParams["openWitch"] = "BusinessDraftReport";
                a.ExecuteModal();
            }
            else
            {
                BusinessDraftReport action = new BusinessDraftReport();
                IHashObject queryParams = new HashObject();
                // The report is configured and opened only inside this callback, so nothing
                // appears until VchInAudit replies.
                action.Service.VchInAudit(delegate(bool result)
                {
                    // mode is 3 when the service reports true and 1 otherwise.
                    queryParams["mode"] = result ? 3 : 1;
                    queryParams["detailcond"] = "";
                    queryParams["operatorid"] = UserInfo.UserID;
                    // lpower is 1 when the current operator holds the SALEVCHMAN right at level U,
                    // and 0 otherwise.
                    queryParams["lpower"] = Common.LimitUtils.Limit((int)SysRight.SALEVCHMAN, OperatorLimit.U, 0) ? 1 : 0;
                    // Replaces the action's whole PageParams with the object built above, instead
                    // of adding keys to the existing one.
                    action.PageParams = queryParams;
                    action.ExecuteMDI();
                });
            }
        }
    }

    /// <summary>
    /// Checks activation, then opens the combination promotion page modally, using the object
    /// ExecuteParam returns as its PageParams.
    /// </summary>
    class TBillPosCombPromo : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            BillPosCombPromoAction a = new BillPosCombPromoAction();
            a.PageParams = ExecuteParam;
            a.ExecuteModal();
        }
    }

    /// <summary>
    /// Same pattern as TBillPosCombPromo, for the gift promotion page.
    /// </summary>
    class TBillPosGiftPromo : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            BillPosGiftPromoAction a = new BillPosGiftPromoAction();
            a.PageParams = ExecuteParam;
            a.ExecuteModal();
        }
    }

    /// <summary>
    /// Same pattern again, for the full-amount promotion page.
    /// </summary>
    class TBillPosFullPromo : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            BillPosFullPromoAction a = new BillPosFullPromoAction();
            a.PageParams = ExecuteParam;
            a.ExecuteModal();
        }
    }

    class TfrmVchAskQuote : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            // The comparison is exact and case-sensitive: only "ask" gives PtypeAskBill. Any other
            // value, including a missing vchmode, gives PtypeQuoteBill. The result overwrites
            // vchtype in the object ExecuteParam returned.
            vchInfo["vchtype"] = (vchInfo.GetValue<string>("vchmode") == "ask") ? (int)VchType.PtypeAskBill : (int)VchType.PtypeQuoteBill;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillApply : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillRation : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TfrmProductTask : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            // vchtype is always ProductSchedule here, whatever the caller supplied.
            vchInfo["vchtype"] = (int)VchType.ProductSchedule;
            vchInfo["MacAddress"] = AppUtilsClient.MacAddress;//MAC地址

            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    /// <summary>
    /// From here to the end of the namespace, every entry forwards ExecuteParam unchanged. Add a
    /// check or parameter only to the class that needs it.
    /// </summary>
    class TBillItemSale : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TStockBillInOut : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TfrmProdCostDistribute : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }


    class TStockBillAllot : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TfrmBillDist : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TfrmGetProfitBill : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TfrmReturnProfitBill : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillFranchiserApply : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    class TBillFranchiserRation : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }

    /// <summary>
    /// Like the entries above it, the bill opened depends only on the ExecuteParam values.
    /// </summary>
    class TBillFranchiserStockIn : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject vchInfo = ExecuteParam;
            ShowBillHelper.ShowBill(vchInfo);
        }
    }
}
