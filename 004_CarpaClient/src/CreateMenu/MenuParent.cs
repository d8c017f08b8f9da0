/*
 * Maps each menu entry to the screen or browser action it starts. Every class derives from
 * BaseMenu and overrides ExecuteCreatPage. Most entries follow one of three paths: PageManager
 * shows a gaml page by app-relative path; Plug.ObjectFactory builds a PageAction from a type and
 * ActionFormEvent opens it with the inherited _Form as MDI or modal; or the built action opens
 * itself through ExecuteMDI or ExecuteModal without _Form. Some entries fill PageParams before
 * opening. The OA, logout and exit entries call server proxies with callbacks, read the static
 * MainAction and UserInfo state, and run JavaScript in the hosting page through
 * HtmlPage.Window.Eval.
 */
using System;
using System.Windows;
using System.Text.RegularExpressions;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    #region 流水账
    /// <summary>
    /// 修改认领
    /// </summary>
    public class PAYMENT_VCHTYPE : BaseMenu
    {
        /// <summary>
        /// Shows the gaml page through PageManager by path instead of building a PageAction, so no
        /// ActionFormEvent or _Form is involved.
        /// </summary>
        public override void ExecuteCreatPage()
        {           
            PageManager.ShowPage("~/Vch/test/SampleTestOrder.gaml");
        }
    }

    #endregion

    #region POS及管理
    /// <summary>
    /// POS注册
    /// </summary>
    public class LIMIT_POS_REGISTER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // A fresh ActionFormEvent is made per click; doExecuteMDI receives the action built by
            // ObjectFactory and the _Form inherited from BaseMenu.
            ActionFormEvent aForm = new ActionFormEvent();
            aForm.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(QP.Pose.PoseRegisterMainAction)), _Form);
        }
    }
    /// <summary>
    /// POS促销管理
    /// </summary>
    public class LIMIT_POS_PRMOTE_MANAGE : BaseMenu
    {
        /// <summary>
        /// Hands the work to a new TestPlan instance; unlike the other POS entries it does not
        /// build a PageAction or pass _Form.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            TestPlan plan = new TestPlan();
            plan.UseSalePlanOcx();
        }
    }

    /// <summary>
    /// POS零售提现
    /// </summary>
    public class LIMIT_POS_RETAIL_GETMONEY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            // Same MDI route as registration, with the retail cash action type.
            aForm.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosRetailCashSetAction)), _Form);
        }
    }

    /// <summary>
    /// POS业务日结
    /// </summary>
    public class LIMIT_POS_DATA_END : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            // The daily close action opens as an MDI child like the two entries above.
            aForm.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(QP.Pose.PoseBalanceMainAction)), _Form);
        }
    }

    /// <summary>
    /// POS零售查询
    /// </summary>
    public class LIMIT_POS_SALE_FLOWDATA_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The POS query entries use doExecuteModal rather than doExecuteMDI, still passing
            // _Form, so each query opens as a dialog.
            ActionFormEvent aForm = new ActionFormEvent();
            aForm.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosSaleSerialQueryAction)), _Form);
        }
    }
    /// <summary>
    /// POS盘点查询
    /// </summary>
    public class LIMIT_POS_CHECK_DRAFT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            // Stock inventory query, opened modally like the sale query above.
            aForm.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosStockInventoryQueryAction)), _Form);
        }
    }
    /// <summary>
    /// POS提现查询
    /// </summary>
    public class LIMIT_POS_GETMONEY_FLOWDATA_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            // Cash query, also modal with _Form.
            aForm.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosSaleCashQueryAction)), _Form);
        }
    }


    #endregion

    #region 帮助菜单栏
    /// <summary>
    /// 366俱乐部
    /// </summary>
    public class Grasp366Club : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The script runs in the hosting browser page; the '_blank' target opens the address
            // in a new window or tab, leaving the client page in place.
            HtmlPage.Window.Eval("window.open('http://www.club366.example/','_blank')");
        }
    }

    /// <summary>
    /// 设置列标题
    /// </summary>
    public class CustomColumn : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent eventForm = new ActionFormEvent();
            // Column title setup opens as a modal action over _Form.
            eventForm.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.CustomColumnConfigAction)), _Form);
        }

    }
    #endregion

    #region 自动生成菜单
    /// <summary>
    /// OA管理
    /// </summary>
    public class OAMenu : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            try
            {
                CarpaServer.Proxy.MsgUitlsProxy bbsviewStringproxy = new CarpaServer.Proxy.MsgUitlsProxy();
                // The waiting message goes up over _Form before the request to the server starts.
                bbsviewStringproxy.ShowWaiting(_Form, "加载中......");
                // All frame changes and the URL build happen in this callback, after the server
                // returns the login user data; result must hold a "conn" entry, which is read
                // twice below.
                bbsviewStringproxy.GetLoginUser(delegate(Carpa.Collections.IHashObject result)
                {
                    // Matches any single character from U+4E00 to U+9FA5, the common CJK ideograph
                    // range, and is used only to test the connection string.
                    Regex regex = new Regex(@"[一-龥]");
                    // Points the OAFrame element of the top window at the BBS desktop page before
                    // the First frame is given its address.
                    HtmlPage.Window.Eval("window.top.document.getElementById('OAFrame').src='Oa/BBS_Desktop.asp'");
                    // These two lines set frameset layouts through the cols and rows strings of
                    // the named frame elements in the top and parent windows.
                    HtmlPage.Window.Eval("window.top.document.getElementById('contentFrame').cols='0,*'");
                    HtmlPage.Window.Eval("window.parent.document.getElementById('menupp').rows='51,*'");
                    // DateTime.Now.Ticks makes the query string differ on every call. User ID and
                    // name are URL-encoded. The conn value gets ";Provider=SQLOLEDB.1" appended;
                    // if it contains a CJK character it is inserted unencoded, otherwise the whole
                    // value is encoded. For example "Server=a;Database=b" becomes its encoded form
                    // with '=' and ';' escaped. A null ClientMAC becomes an empty MAC.
                    string url = string.Format("Oa/portal.asp?TimeCheckPoint={0}&userID={1}&userName={2}&conn={3}&MAC={4}",
                        DateTime.Now.Ticks, HttpUtility.UrlEncode(UserInfo.UserID),
                        HttpUtility.UrlEncode(UserInfo.UserName),
                        regex.IsMatch(result["conn"].ToString()) ? result["conn"] + ";Provider=SQLOLEDB.1" : HttpUtility.UrlEncode(result["conn"] + ";Provider=SQLOLEDB.1"),
                        AppUtilsClient.ClientMAC ?? ""
                        );
                    // Eval returns an object; the as cast yields null when no First element is
                    // found, and then no navigation happens.
                    ScriptObject firstFrame = HtmlPage.Window.Eval("window.top.document.getElementById('First')") as ScriptObject;
                    if (firstFrame != null)
                        firstFrame.SetProperty("src", url);
                });
            }
            catch
            {
            }

        }

    }

    /// <summary>
    /// OA管理➔个人邮箱
    /// </summary>
    public class LIMIT_OA_PERSONMAIL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            aForm.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_PersonalViewFrameAction)), _Form);
        }
    }

    /// <summary>
    /// OA管理➔公司桌面
    /// </summary>
    public class LIMIT_OA_COMPANYDESKTOP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            aForm.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_CompanyDesktopAction)), _Form);
        }
    }

    /// <summary>
    /// OA管理➔栏目管理
    /// </summary>
    public class LIMIT_OA_COLUMN_MANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction colAction = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_ColMainAction));
            // Both PageParams keys are set on the action before it is handed to doExecuteMDI, so
            // they are present when the page executes.
            colAction.PageParams["s"] = "001001";
            colAction.PageParams["c"] = "001009";
            ActionFormEvent aForm = new ActionFormEvent();
            aForm.doExecuteMDI(colAction, _Form);
        }
    }

    /// <summary>
    /// 注销
    /// </summary>
    public class LoginOutMenu : BaseMenu
    {
        /// <summary>
        /// Each read of Service creates a new MainServiceProxy, so the Logout call below uses its
        /// own instance.
        /// </summary>
        public CarpaServer.Proxy.MainServiceProxy Service { get { return new CarpaServer.Proxy.MainServiceProxy(); } }

        /// <summary>
        /// Order on confirm: clear the online-user record if conditions hold, then log out on the
        /// server, then redirect in the logout callback.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The delegate receives the user's answer; a false answer returns at once and nothing
            // else runs.
            Galbenia.Windows.Common.MessageBox.Confirm("您确认要注销当前操作员吗？", delegate(bool result)
            {
                if (!result) return;
                // The online-user cleanup runs only when the socket utilities exist, the session
                // is marked logged in and VaildUser accepts the current UserInfo.UserID; otherwise
                // the code goes straight to the server logout.
                if (MainAction.iMNoSockUtils != null && MainAction.IsLogin && MainAction.iMNoSockUtils.VaildUser(UserInfo.UserID) && MainAction.IsLogin)
                {
                    // Timer may be null, so it is stopped only when present, before the online
                    // user record is deleted.
                    if (MainAction.iMNoSockUtils.Timer != null)
                        MainAction.iMNoSockUtils.Timer.Stop();
                    MainAction.iMNoSockUtils.DeleteOnlineUserInfo(UserInfo.UserID);
                }
                // The callback ignores resultloginout, so the redirect runs whatever boolean the
                // server returns.
                this.Service.Logout(delegate(bool resultloginout)
                {
                    // Detaching happens before the top window is redirected; the reverse order
                    // would navigate away before this call runs.
                    CurrChildClass.DetachPageBeforeUnload();
                    // Reloads the whole top window at Default.gspx with paramTo=changeuser and the
                    // client MAC in the query string.
                    HtmlPage.Window.Eval(string.Format("window.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
                });

            });
        }
    }
    /// <summary>
    /// 自定义组件测试
    /// </summary>
    public class TestMenu : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
           
        }
    }

    /// <summary>
    /// 退出
    /// </summary>
    public class ExitMenu : BaseMenu
    {
        /// <summary>
        /// Same as the logout entry: a new proxy on each read of Service.
        /// </summary>
        public CarpaServer.Proxy.MainServiceProxy Service { get { return new CarpaServer.Proxy.MainServiceProxy(); } }

        /// <summary>
        /// Shares the logout sequence with LoginOutMenu but ends by closing the client instead of
        /// redirecting.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Common.MessageBox.Confirm("您确认要退出系统吗？", delegate(bool result)
            {
                if (!result) return;
                // Same cleanup guard as logout: all conditions must hold before the timer stops
                // and the online user record for UserInfo.UserID is deleted.
                if (MainAction.iMNoSockUtils != null && MainAction.IsLogin && MainAction.iMNoSockUtils.VaildUser(UserInfo.UserID) && MainAction.IsLogin)
                {
                    if (MainAction.iMNoSockUtils.Timer != null)
                        MainAction.iMNoSockUtils.Timer.Stop();
                    MainAction.iMNoSockUtils.DeleteOnlineUserInfo(UserInfo.UserID);
                }
                // resultloginout is ignored here too, so the close path runs after any server
                // reply.
                this.Service.Logout(delegate(bool resultloginout)
                {
                    // When CarpaBrowser is running it is closed; otherwise CurrChildClass.CloseWin
                    // closes the window.
                    if (CarpaBrowser.IsRunning)
                        CarpaBrowser.Close();
                    else
                        CurrChildClass.CloseWin();
                });
            });
        }
    }
    /// <summary>
    /// 获取序列
    /// </summary>
    public class LIMIT_XUHUIBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
        }
    }
    /// <summary>
    /// 单据日志文件上传
    /// </summary>
    public class BillUpFileLog : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
        }
    }
    #endregion

    #region 其他出库单
    /// <summary>
    /// 新增其他出库单
    /// </summary>
    public class OtherOutBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens the outbound bill gaml page directly through PageManager.
            PageManager.ShowPage("~/OtherInOutBill/OtherOutBill.gaml");
        }
    }
    #endregion

    #region 序列号
    /// <summary>
    /// 序列号自由编辑
    /// </summary>
    public class SerialEdiBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Serial number editing is also a plain gaml page with no PageAction.
            PageManager.ShowPage("~/Serial/SerialEdiBill.gaml");
        }
    }
    #endregion

    #region 其他入库单
    /// <summary>
    /// 新增其他入库单
    /// </summary>
    public class OtherInBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Inbound bill page, shown like the outbound one.
            PageManager.ShowPage("~/OtherInOutBill/OtherInBill.gaml");
        }
    }
    #endregion

    #region 其他出入库查询
    /// <summary>
    /// 其他出库单查询
    /// </summary>
    public class OtherOutBillCondition : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Builds the action, wraps it in a temporary ActionFormEvent and opens it modally over
            // _Form in one expression.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.OtherOutBillConditionAction)), _Form);
        }
    }
    /// <summary>
    /// 其他入库单查询
    /// </summary>
    public class OtherInBillCondition : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Inbound bill query dialog, same pattern as the outbound query.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.OtherInBillConditionAction)), _Form);
        }
    }
    /// <summary>
    /// 其他出入库单查询
    /// </summary>
    public class OtherInOutBillCondition : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Combined inbound and outbound query, opened modally.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.OtherInOutBillConditionAction)), _Form);
        }
    }
    #endregion

    #region 促销管理
    /// <summary>
    /// 商品促销方式
    /// </summary>
    public class StypeSalePlan : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Product promotion setup is a gaml page, while the department and person promotion
            // entries below use PageActions.
            PageManager.ShowPage("~/SalePlan/StypeSalePlan.gaml");
        }
    }

    /// <summary>
    /// 部门促销方式
    /// </summary>
    public class DepartmentSalePlan : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Department promotion uses the Dtype sale plan action, opened modally.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.SalePlan.DtypeSalePlanAction)), _Form);
        }
    }

    /// <summary>
    /// 个人促销方式
    /// </summary>
    public class PersonSalePlan : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Person promotion uses the Etype sale plan action, opened modally.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.SalePlan.EtypeSalePlanAction)), _Form);
        }
    }
    /// <summary>
    /// 促销执行状态
    /// </summary>
    public class SalePlanAllList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The status query opens modally, while the related statistics entry below opens its
            // action as an MDI child.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.SalePlan.SalePlanExecuteStatusQueryAction)), _Form);
        }
    }

    /// <summary>
    /// 统计促销执行
    /// </summary>
    public class SalePlanExecuteStatus : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Statistics action opened MDI with _Form.
            new ActionFormEvent().doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.SalePlan.SalePlanExecuteStatusAction)), _Form);
        }
    }
    #endregion

    #region 费用待摊
    /// <summary>
    /// 采购待摊录单
    /// </summary>
    public class LIMIT_BUYSHAREFEEBILL_VCHTYPE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // The three amortization bill entries differ only in the action type passed to
            // doExecuteMDI.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BuyExpenseAmortizeBillAction)), _Form);
        }
    }
    /// <summary>
    /// 销售待摊录单
    /// </summary>
    public class LIMIT_SALESHAREFEEBILL_VCHTYPE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Sale amortization bill action, MDI.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SaleExpenseAmortizeBillAction)), _Form);
        }
    }
    /// <summary>
    /// 运费待摊录单
    /// </summary>
    public class LIMIT_YFFYSHAREFEEBILL_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Transport amortization bill action, MDI.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.TransportExpenseAmortizeBillAction)), _Form);
        }

    }
    /// <summary>
    /// OA管理➔个人桌面
    /// </summary>
    public class LIMIT_OA_PERSONDESKTOP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent aForm = new ActionFormEvent();
            // Personal desktop action opened MDI like the other OA desktop entries.
            aForm.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_DesktopAction)), _Form);
        }
    }
    #endregion

    #region 考勤管理
    /// <summary>
    /// 考勤管理 ⇒ 班次设置
    /// </summary>
    public class WORKTIMESETUP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Shift setup opens modally; the other attendance setup entries below open MDI.
            actionEvent.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Attendance.WorkTimeSetupAction)), _Form);
        }
    }
    /// <summary>
    /// 考勤管理 ⇒ 假期设置
    /// </summary>
    public class VACATIONSETUP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Vacation setup action, MDI with _Form.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Attendance.VacationSetupAction)), _Form);
        }
    }
    /// <summary>
    /// 考勤管理 ⇒ 考勤权限设置
    /// </summary>
    public class ATTENDANCELIMITSETUP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // The attendance permission entry opens UserConfigBaseAction from the Service
            // namespace rather than an Attendance action.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.UserConfigBaseAction)), _Form);
        }
    }
    /// <summary>
    /// 考勤管理 ⇒ 考勤数据清理
    /// </summary>
    public class DATACLEAR : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The open-window check runs before the clear action is built; its message asks the
            // user to close all open windows and try again.
            UIUtils.CheckError(CurrChildClass.HasChildForms(), "在进行【考勤数据清理】操作时需要关闭所有打开的窗口\n\n系统检测到您还有窗口未关闭，请关闭后重试！");

            ActionFormEvent actionEvent = new ActionFormEvent();
            // Reached after the check above; the data clear action opens modally.
            actionEvent.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Attendance.AttendanceDataClearAction)), _Form);
        }
    }
    /// <summary>
    /// 考勤补录 ⇒ 考勤补录
    /// </summary>
    public class ATTENDANCECX : BaseMenu
    {
        public override void ExecuteCreatPage()
        {           
            // The action opens itself with ExecuteModal, so neither ActionFormEvent nor _Form is
            // used.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Attendance.AttendanceCXInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 考勤补录 ⇒ 缺勤补录
    /// </summary>
    public class ABSENCECX : BaseMenu
    {
        public override void ExecuteCreatPage()
        {          
            // Absence entry, opened through the action's own ExecuteModal.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Attendance.ABSENCECXInputAction));
            action.ExecuteModal();
        }
    }

    #endregion

    #region 车辆管理
    /// <summary>
    /// 车辆管理⇒车辆信息
    /// </summary>
    public class LIMIT_AUTO_CARINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // The vehicle base data and bill entries open MDI through ActionFormEvent with _Form.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.CarMgr.CarBaseAction)), _Form);
        }
    }
    /// <summary>
    /// 车辆管理⇒车辆费用类别
    /// </summary>
    public class LIMIT_AUTO_CAREXPENSE_TYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Fee category action, MDI.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.CarMgr.FeeBaseAction)), _Form);
        }
    }
    /// <summary>
    /// 车辆管理⇒行车信息录单
    /// </summary>
    public class LIMIT_AUTO_USEBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Trip registration action, MDI.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.CarMgr.CarUseRegisterAction)), _Form);
        }
    }
    /// <summary>
    /// 车辆管理⇒费用录单
    /// </summary>
    public class LIMIT_AUTO_EXPENSE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Fee bill action, MDI.
            actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.CarMgr.CarUseFeeIndexAction)), _Form);
        }
    }
    /// <summary>
    /// 车辆管理⇒行车信息查询
    /// </summary>
    public class LIMIT_AUTO_USE_INFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The two vehicle query entries open their input actions directly with ExecuteModal.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.CarMgr.CarUseInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 车辆管理⇒费用查询
    /// </summary>
    public class LIMIT_AUTO_EXPENSE_INFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Fee query input action, opened modally without _Form.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.CarMgr.CarUseFeeInputAction));
            action.ExecuteModal();
        }
    }
    #endregion

    #region 统计模块
    /// <summary>
    /// 供应商退换货统计
    /// </summary>
    public class PtypeBack : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Supplier and customer return statistics share BuyBackInPutAction and differ only in
            // the inputType parameter, "P" here and "B" in the next entry.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.BuyBackInPutAction));
            action.PageParams["inputType"] = "P";
            ActionFormEvent actionEvent = new ActionFormEvent();
            actionEvent.doExecuteModal(action, _Form);
        }
    }
    /// <summary>
    /// 客户退换货统计
    /// </summary>
    public class BtypeBack : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Same action as above with inputType "B", set before the modal opens.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.BuyBackInPutAction));
            action.PageParams["inputType"] = "B";
            ActionFormEvent actionEvent = new ActionFormEvent();
            actionEvent.doExecuteModal(action, _Form);
        }

    }
    #endregion

    /// <summary>
    /// 测试
    /// </summary>
    public class MyTest : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens the action as an MDI child by its own ExecuteMDI, without _Form.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.testAction));
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// Opens the VIP birthday action MDI through its own ExecuteMDI.
    /// </summary>
    public class Vipbirthdaytest : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Nvip.VipBirthdayAction));
            action.ExecuteMDI();
        }
    }
    
    /// <summary>
    /// 在线升级日志
    /// </summary>
    public class UpdateVersionList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent actionEvent = new ActionFormEvent();
            // Update log list opens modally over _Form.
            actionEvent.doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.UpdateVersionListAction)), _Form);
        }
    }

    /// <summary>
    /// 科目树测试
    /// </summary>
    public class AccontTreeView_Test : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Account tree action opened MDI directly.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Test.AccontIndexAction));
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 会计期间
    /// </summary>
    public class AccountingPeriod : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Accounting period action opened MDI directly.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.AccountingPeriodAction));
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 总账查询
    /// </summary>
    public class LIMIT_GENERAL_LEDGER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // PageManager.ShowModal opens the gaml page as a dialog, unlike the ShowPage calls
            // above.
            PageManager.ShowModal("~/Account/QueryGeneralLedger.gaml");
        }
    }

    /// <summary>
    /// 出售旧串码修改
    /// </summary>
    public class LIMIT_INI_SERIALSELMAINTAIN : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Serial maintenance action opened MDI directly.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.iniSaledSerialselMaintainAction));
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 供应商最近价格信息
    /// </summary>
    public class btypepriceinfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.Btype_PriceInfoInputAction));
            // resel is set to the integer 0, not a string, before the input dialog opens.
            action.PageParams["resel"] = 0;
            action.ExecuteModal();
        }
    }

    #region 往来预警设置
    /// <summary>
    /// 往来预警设置
    /// </summary>
    public class LIMIT_INTERCOURSE_EARLYWARNING : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Intercourse warning setup action opened MDI directly.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.IntercourseSettingAction));
            action.ExecuteMDI();
        }
    }
    #endregion


    /// <summary>
    /// 溢损汇总表查询
    /// </summary>
    public class LIMIT_LOSTOVERFLOW_GATHER_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Loss and overflow query input opens modally without _Form.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.LoseOverFlowSearchInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 现金及银行存款日报表
    /// </summary>
    public class LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Cash and bank daily report input, modal.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.CashBankDayQueryAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 多仓库库存查询
    /// </summary>
    public class LIMIT_MULTISTOCK_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Multi-warehouse stock input, modal.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.MultStockInputAction));
            action.ExecuteModal();
        }
    }




    /// <summary>
    /// 价格规则优先级设置
    /// </summary>
    public class LIMIT_PRICERULEPRIORITYSET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The local flag is assigned true and never changed, so the branch below always runs
            // and the priority form always opens.
            bool _agentenabled = true;//是否已开通代理商模块

            if (_agentenabled)
            {
                ActionFormEvent actionEvent = new ActionFormEvent();
                actionEvent.doExecuteMDI(Plug.ObjectFactory.Create<PageAction>(typeof(PriceRulePrioritySetAction)), _Form);
            }
        }
    }
    /// <summary>
    /// 价格表查询
    /// </summary>
    public class LIMIT_PRICETABLEQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Price table query input opened modally over _Form.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceProtect.PriceTableInputAction)), _Form);
        }
    }
    /// <summary>
    /// 价格规则价格表查询
    /// </summary>
    public class LIMIT_PRICERULEQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // Price rule query input, modal.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceProtect.PriceRuleInputAction)), _Form);
        }
    }
    /// <summary>
    /// 高级价格规则设置
    /// </summary>
    public class LIMIT_ADVANCEDPRICESET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Advanced price setup, modal.
            new ActionFormEvent().doExecuteModal(Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceProtect.AdvancedPriceSetAction)), _Form);
        }
    
    }

    #region 固定资产

    #region 固定资产台帐

    /// <summary>
    /// 固定资产新增单据
    /// </summary>
    public class LIMIT_FIXED_ADDBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The fixed asset add and reduce bills open MDI through the actions' own ExecuteMDI.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.FixedAddBillAction));
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 固定资产减少单据
    /// </summary>
    public class LIMIT_FIXED_REDUCEBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Reduce bill action, MDI.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.FixedReduceBillAction));
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// 固定资产变更单据
    /// </summary>
    public class LIMIT_FIXED_CARDSNETVALUECHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Net value change action opens modally without _Form.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.CardChangeAction));
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// 固定资产卡片查询
    /// </summary>
    public class LIMIT_FIXED_HISTORY_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardInputAction));
            // inputtype is set to "history" before the card query input opens modally.
            action.PageParams["inputtype"] = "history";
            action.ExecuteModal();
        }
    }

    #endregion

    #endregion
}
