/*
 * Starts report pages from menu entries. It builds the report's PageParams either directly from
 * fixed values or from the result of a condition dialog. The direct menus fill a HashObject and
 * call ExecuteMDI at once. The dialog menus configure an input action and attach a Form.Ok handler
 * before ExecuteModal, and that handler builds the parameters and opens the report. Most parameter
 * sets end with operator set to UserInfo.UserID.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    /// <summary>
    /// Opens AccountCQARAP straight away, with no condition dialog.
    /// </summary>
    internal class TAccountCQARAP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The BalanceMode system setting, compared with "1", is passed to UIUtils.CheckError
            // with an error message. This happens before any parameters are built.
            UIUtils.CheckError((SysData.GetSysData("BalanceMode").ToString() == "1"), "系统采用的结算方式不是“按单结算”，不能使用本功能！");
            int nFlag = ExecuteParam.GetValue<int>("flag");
            IHashObject obj2 = new HashObject();
            // The report starts from fixed values: cmode 0, days 0, btypeid "00000" and the login
            // date. Only flag comes from the menu's ExecuteParam.
            obj2["cmode"] = 0;
            obj2["date"] = UserInfo.LoginDate;
            obj2["btypeid"] = "00000";
            obj2["days"] = 0;
            obj2["flag"] = nFlag;
            obj2["operator"] = UserInfo.UserID;
            new CarpaClient.Report.AccountCQARAP { PageParams = obj2 }.ExecuteMDI();
        }
    }

    internal class TGoodsWarnQueryUnit : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // nifup is captured by the Ok delegate. It is used both as a report parameter and to
            // choose the message shown when there is no data.
            int nIfup = ExecuteParam.GetValue<int>("nifup");
            CarpaClient.Tc.TcBasePageAction action = new CarpaClient.Tc.TcBasePageAction();
            GraspControls.GraspXWSelectorEdit edit = new GraspControls.GraspXWSelectorEdit {
                TypeName = "ktype",
                ModeName = "kallnostop"
            };
            // A ktype selector edit in mode "kallnostop" is placed in Form.Tag. PageParams below
            // uses the same mode name.
            action.Form.Tag = edit;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "kallnostop";
            action.PageParams["displaystop"] = 0;
            action.PageParams["ktypeid"] = string.Empty;
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                MessageBoxShowClosedHandler handler = null;
                // Only the first returned row is read, so the list must hold at least one row when
                // Ok fires.
                IHashObjectList returnRowDataList = ((CarpaClient.Tc.TcBasePageAction) action.Form.Action).ReturnRowDataList;
                IHashObject obj1 = new HashObject();
                // An empty ktypeid becomes "00000", and any non-empty id passes through unchanged.
                // For example, "" gives "00000".
                obj1["ktypeid"] = (returnRowDataList[0].GetValue<string>("ktypeid").ToString() == "") ? "00000" : returnRowDataList[0].GetValue<string>("ktypeid").ToString();
                obj1["nifup"] = nIfup;
                obj1["operator"] = UserInfo.UserID;
                CarpaServer.Report.Proxy.GoodsWarnQueryUnitServiceProxy proxy = new CarpaServer.Report.Proxy.GoodsWarnQueryUnitServiceProxy();
                // IsHasDate on the server proxy chooses the path, but both paths open
                // GoodsWarnQueryUnit with the same obj1. When it returns false, a message box
                // comes first and the report opens from its closed handler.
                if (!proxy.IsHasDate(obj1))
                {
                    // An nIfup of 0 selects the first message and any other value selects the
                    // second. For example, nIfup = 1 shows the second.
                    string tipInfo = (nIfup == 0) ? "对不起,没有商品到达上限!" : "对不起,没有商品到达下限!";
                    if (handler == null)
                    {
                        handler = () => new CarpaClient.Report.GoodsWarnQueryUnit { PageParams = obj1 }.ExecuteMDI();
                    }
                    GraspMessageBox.Show(tipInfo, handler);
                }
                else
                {
                    new CarpaClient.Report.GoodsWarnQueryUnit { PageParams = obj1 }.ExecuteMDI();
                }
            };
            action.ExecuteModal();
        }
    }

    internal class TfrmWarnConfig : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens FrmWarnConfig directly. parid, pfullname and usercode are empty strings, and
            // ptypeid and ktypeid are "00000".
            IHashObject obj2 = new HashObject();
            obj2["parid"] = "";
            obj2["ptypeid"] = "00000";
            obj2["ktypeid"] = "00000";
            obj2["pfullname"] = "";
            obj2["usercode"] = "";
            obj2["operator"] = UserInfo.UserID;
            new CarpaClient.Report.FrmWarnConfig { PageParams = obj2 }.ExecuteMDI();
        }
    }

    internal class TQueryQNJXCBDB : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            action.Form.Ktype.Label = "仓库";
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                // cmode 0 and ptypeid "00000" are fixed. The warehouse comes from the dialog's
                // result.
                result["cmode"] = 0;
                result["ptypeid"] = "00000";
                result["operator"] = UserInfo.UserID;
                new CarpaClient.Report.QueryQNJXCBDB { PageParams = result }.ExecuteMDI();
            };
            // The dialog is shown only when FindPopupForm finds no popup with this form's Url. If
            // one is already open, the method does nothing.
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
            }
        }
    }

    internal class TfrmReportBossInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction inputAction = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode {
                DataMode = CarpaClientScheme.Input.InputDataMode.EI_LoginOnly
            };
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPEID);
            inputAction.PageParams["mode"] = mode;
            // BossInfoReport receives the dialog's result unchanged, as its PageParams.
            inputAction.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                CarpaClient.Report.BossInfoReport report = new CarpaClient.Report.BossInfoReport();
                IHashObject result = inputAction.result;
                report.PageParams = result;
                report.ExecuteMDI();
            };
            inputAction.ExecuteModal();
        }
    }

    internal class TQueryJXCDayReport : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Report.ReportPage.QueryJXCDayReportConAction queryAction = new CarpaClient.Report.ReportPage.QueryJXCDayReportConAction();
            // Unit 18 is added to the object returned by Clone() of the "palltypemode" selector,
            // not to the selector FindSelector returns.
            queryAction.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            queryAction.Form.Ptype.Mode.Units.Add((GraspControls.Tc.SelectorUnit) 18);
            // A default InputMode is used, with no DataMode, Units or Lable set.
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            queryAction.PageParams["mode"] = mode;
            queryAction.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject obj1 = new HashObject();
                // The two extra keys are written to the new HashObject filled by CopyTo, not to
                // queryAction.result.
                queryAction.result.CopyTo(obj1);
                obj1["vchtype"] = 0;
                obj1["operator"] = UserInfo.UserID;
                new CarpaClient.Report.QueryJXCDayReport { PageParams = obj1 }.ExecuteMDI();
            };
            queryAction.ExecuteModal();
        }
    }

    internal class TDummyStockQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            action.Form.Ptype.ModeName = "pclassnoserver";
            action.Form.Ktype.ModeName = "kallstop";
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_PTYPE);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EN_KTYPE);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                IHashObject result = action.result;
                result["cmode"] = "N";
                // fiptypeid must take the selected product id before the next line replaces
                // ptypeid with GetParentId of it. Swapping the two lines would lose the selected
                // id.
                result["fiptypeid"] = result.GetValue<string>("ptypeid");
                result["ptypeid"] = CarpaClient.Common.ReportCommon.GetParentId(result.GetValue<string>("ptypeid"));
                result["operator"] = UserInfo.UserID;
                // The report always starts with cmode "N" and sumqty 0.
                result["sumqty"] = 0;
                new CarpaClient.Report.DummyStockQuery { PageParams = result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
