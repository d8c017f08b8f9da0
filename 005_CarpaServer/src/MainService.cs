/*
 * Serves the main page after login and the small AJAX calls it makes once loaded. Initialize runs
 * once per page load: it checks registration and the licensed operator count, turns the permitted
 * menus into a RootMenuNode tree, and fills Context with the menu, user, branch, decimal-place,
 * server and database values the page reads. The web methods answer later calls: message polling,
 * login traces, event logging, permission checks and the external login URL. MainHelper runs
 * message and audit queries on a DbHelper that its caller opens and disposes. Menu is the plain
 * node type that MenuHelper.GetMenus returns and FillMenus walks.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections.Generic;
using CarpaServer.Service;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Collections;
using CarpaServer.Base;
using System.Net;
using CarpaServer.WebShop;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Galbenia.Web.Script.UI;

namespace CarpaServer
{
    /// <summary>
    /// NeedLogin makes every web method here require a logged-in session unless the method's own
    /// attribute says otherwise, as Logout does.
    /// </summary>
    [NeedLogin]
    public class MainService : PageService
    {
        /// <summary>
        /// Order matters here: if the registration check fails, the method returns early, so the
        /// menus, user info and print settings are never put into Context.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();


            // The root is filled inside the using block, but it is stored in Context only after
            // the block ends, so the page gets an empty root if GetMenus returns null.
            RootMenuNode root = new RootMenuNode();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string EnUrl = "";
                string EdStr = "";
                string Edition = "";
                string FullName = "";
                string sql = "SELECT FullName FROM btype WHERE typeId = '00000'";

                sql = "select subValue as FullName from sysdata where subName='companyfullname'";

                FullName = (string)dbHelper.SelectFirstRow(sql)["fullname"];
                sql = "SELECT SubValue FROM SysData1 WHERE SubNo = '1'";
                EnUrl = (string)dbHelper.SelectFirstRow(sql)["subvalue"];
                Edition = AppUtils.GetEdition();
                Context["edition"] = Edition;
                // With no company name the title becomes a space plus the title text. Otherwise
                // the name and the title are joined by a full-width space and a bar.
                if (FullName == "")
                {
                    FullName = FullName + " " + ServiceUtils.GetTitle();
                }
                else
                {
                    FullName = FullName + "　| " + ServiceUtils.GetTitle();
                }
                Context["version"] = FullName;
                Context["OutputMessageAndClose"] = string.Empty;
                // The session must already hold an int under Flag; a negative value selects one of
                // the error messages below and is also passed on to GetMenus.
                int flag = (int)AppUtils.CurrentSession["Flag"];
                string registerMessage = string.Empty;
                Context["registerMessage"] = string.Empty;
                Context["registered"] = string.Empty;
                int registered;

                // On false the method returns at once, leaving registerMessage and registered as
                // the empty strings set just above.
                if (!MenuHelper.CheckRemindDays(Context, ref registerMessage, out registered))
                {
                    return;
                }
                else
                {
                    Context["registerMessage"] = registerMessage;
                    Context["registered"] = registered;
                }

                //取OA心跳消息时间配置
                string OaMessageTime = AppUtils.CheckUserConfig("sysdata", "OaMessageTime", "180");
                // decimal.TryParse writes 0 to its out value when the text is not a number, so bad
                // config text gives 0, not 180. Convert.ToInt16 then rounds, so 180.6 becomes 181,
                // and it throws above 32767.
                decimal messageTime = 180;
                decimal.TryParse(OaMessageTime, out messageTime);
                Context["OaMessageTime"] = Convert.ToInt16(messageTime);
                Context["tryMessage"] = registerMessage;
                Context["upgradeFlag"] = AppUtils.CurrentSession["upgradeFlag"];
                Context["leaveDays"] = AppUtils.CurrentSession["leaveDays"];
                int sumlgnum = 0;
                int sumlgbr = 0;
                int maxNum = 0;
                // A nonzero result means the operator count is over the licence; that warning
                // takes priority over any Flag error, and the menus are still built afterwards.
                int CountflagNum = MenuHelper.CheckCurLoginUserCountForASP(dbHelper, CurrUser.GetCode(), ref sumlgnum, ref sumlgbr, ref maxNum);
                if (CountflagNum != 0)
                {
                    AppUtils.OutputMessageAndClose(Context, string.Format("█ █ █ █ 系统严重警告：█ █ █ █\\n\\n ★ 您正在使用的系统是（{0}）用户版！\\n\\n ★ 系统中当前操作员数量（{1}）已经超过授权用户数！！ \\n\\n ★ 请立即向任我行软件公司或当地合法代理机构申请升级版本用户数；\\n\\n ★ 或者用管理员登陆进入，删除多余的操作员！", sumlgbr, sumlgnum));
                }
                else if (flag < 0)
                {
                    // Each known negative code adds its own explanation after the common header.
                    // -2 shares text with -5 and -6 shares text with -7; any other negative code
                    // shows only the header.
                    StringBuilder msg = new StringBuilder();
                    msg.Append(" 生成菜单发生错误");
                    switch (flag)
                    {
                        case -1: msg.Append("\n\n 错误类型：检查软件狗发生错误 错误说明：\n \t    1、软件狗驱动程序没有安装，或并非最新版本；\t\n\n\t    2、检测软件狗中的产品信息失败；\n");
                            break;
                        case -2:
                        case -5: msg.Append(string.Format("\n\n 错误类型：写入数据库加密信息发生错误\n\n 错误说明：\n      1、数据库信息不完整；\n\n\t    2、检测软件狗的 COM+ 组件并非最新版本；\n\n \t\t3、连接的数据库非服装.net数据库；\n", flag));
                            break;
                        case -3: msg.Append("\n\n 错误类型：连接数据库发生错误\n\n错误说明：\n\t    1、数据库安装不正确；\n\n\t    2、数据库连接设置不正确；\n\n\t    3、数据库用户名和密码输入错误；\t\n");
                            break;
                        case -4: msg.Append("\n\n错误类型：读取软件版本信息发生错误\n\n错误说明：\n\t    1、数据库信息不完整；\n\n\t    2、数据库连接设置不正确；\n");
                            break;
                        case -6:
                        case -7: msg.Append("\n\n错误类型：指定的数据库配置连接文件发生错误\n\n错误说明：\n\t    1、配置连接文件不存在，或物理路径不正确；\t\n\n\t    2、检测软件狗的 COM+ 组件并非最新版本；\n");
                            break;
                        case -8: msg.Append("\n\n 错误类型：软件狗没有进行电子注册，并超过了 30 天的使用期限\n\n错误说明：\n1、距离第一次使用软件狗的日期已超过 30 天；\t\n2、或者服务器当前日期小于第一次使用软件狗的日期；\n3、查看第一次使用软件狗的日期，请使用服务器上的" + SystemDefine.FULL_VERSION + "系统维护工具；\n4、请及时与任我行公司联系，进行有效的电子注册，注册电话：直拨010-55550100；\n5、电子注册功能请使用服务器上的" + SystemDefine.FULL_VERSION + "系统维护工具；\n");
                            break;
                    }
                    AppUtils.OutputMessageAndClose(Context, msg.ToString());
                }

                // The empty string is passed as the third argument; null from GetMenus leaves the
                // root with no children.
                List<Menu> menus = MenuHelper.GetMenus(dbHelper, CurrUser.GetCode(), "", flag);
                if (menus != null) FillMenus(menus, root);
                // Despite the name, canmodify is true when the inicanmodify setting is F, and the
                // page gets it only when guideAuth is also true.
                bool canmodify = AppUtils.CheckUserConfig("sysdata", "inicanmodify", "T") == "F" ? true : false;

                // Either of the two limits is enough to grant guide access.
                bool guideAuth = false;
                guideAuth |= UserLimit.ZTGL_YJ;
                guideAuth |= UserLimit.ZTGL_NJ;

                Context["guideAuth"] = guideAuth;
                Context["canmodify"] = canmodify && guideAuth;
                // The alarm shows only for users who are not admins and who hold the QYBJ limit.
                Context["showAlarm"] = !AppUtils.UserInfo.IsAdmin && UserLimit.QYBJ ? true : false;
                Context["showAuditLight"] = UserLimit.DJSH;
            }

            Context["menus"] = root;
            Context["userName"] = AppUtils.UserInfo.UserName;
            string edition = AppUtils.GetEdition();
            string costing = AppUtils.CheckUserConfig("sysdata", "costing", "0");
            // Editions 6, 2 and 5 with costing mode 3 get the taller alarm box (270 instead of
            // 250).
            if ((edition == "6" || edition == "2" || edition == "5") && costing == "3")
            {
                Context["AlarmHeight"] = "270";
            }
            else
            {
                Context["AlarmHeight"] = "250";
            }
            Context["userDeRowCount"] = AppUtils.GetLoginUserDeRowCount();
            Context["PUBLIC_MEN"] = AppUtils.PUBLIC_MEN;
            Context["pub_BranchIsSale"] = AppUtils.pub_BranchIsSale;
            //所有金额字段小数点位置
            Context["Pub_Qty"] = AppUtils.ConfigNum.Pub_Qty;
            Context["Pub_Price"] = AppUtils.ConfigNum.Pub_Price;
            Context["Pub_Total"] = AppUtils.ConfigNum.Pub_Total;
            Context["Pub_Discount"] = AppUtils.ConfigNum.Pub_Discount;
            Context["Pub_Tax"] = AppUtils.ConfigNum.Pub_Tax;
            Context["Pub_Rate"] = AppUtils.ConfigNum.Pub_Rate;
            Context["Pub_Fqty"] = AppUtils.ConfigNum.Pub_Fqty;
            Context["Pub_Fprice"] = AppUtils.ConfigNum.Pub_Fprice;
            Context["Pub_Ftotal"] = AppUtils.ConfigNum.Pub_Ftotal;
            Context["Pub_Fdiscount"] = AppUtils.ConfigNum.Pub_Fdiscount;
            Context["Pub_Ftax"] = AppUtils.ConfigNum.Pub_Ftax;
            Context["Pub_Frate"] = AppUtils.ConfigNum.Pub_Frate;
            Context["Pub_UnitRate"] = AppUtils.ConfigNum.Pub_UnitRate;
            Context["Pub_FUnitRate"] = AppUtils.ConfigNum.Pub_FUnitRate;


            Context["branchid"] = AppUtils.UserInfo.BranchID;
            Context["branchname"] = AppUtils.UserInfo.BranchName;
            Context["UserID"] = AppUtils.UserInfo.UserID;
            // The provider clause is added so the page receives an OLE DB form of the same
            // connection string.
            Context["OaConnstr"] = AppUtils.UserInfo.ConnectionString + ";Provider=SQLOLEDB.1";
            Context["IsJmOperator"] = AppUtils.UserInfo.IsJmOperator;
            Context["quickprint"] = AppUtils.Pub_QuickPrint;

            // The application server's address comes from this machine's DNS entries, while
            // DBServerIP below comes from the host the browser used.
            Context["AppServerIP"] = GetIPv4Addr();
            string uriString = AppUtils.UserInfo.ConnectionString;
            string DBServerIP = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                 .Replace("http://", "")
                                 .Replace("https://", "")
                                 .Trim();
            // Anything from the first colon onward is dropped, so shop:8080 becomes shop.
            DBServerIP = DBServerIP.Contains(":") ? DBServerIP.Substring(0, DBServerIP.IndexOf(":")) : DBServerIP;
            Context["DBServerIP"] = DBServerIP;
            // Everything after the last semicolon is cut, then the text after the last equals sign
            // is lowercased. For example, ...;Initial Catalog=Shop;Persist=True gives shop, so the
            // string must contain a semicolon, with the database name in the item before the last
            // one.
            uriString = uriString.Substring(0, uriString.LastIndexOf(";"));
            Context["CurrDBName"] = uriString.Substring(uriString.LastIndexOf("=") + 1, uriString.Length - uriString.LastIndexOf("=") - 1).ToLower();

            // This holds the module ids concatenated by GetCXModuleList, with no separator.
            Context["ModuleList"] = GetCXModuleList();
            Context["OCXEdition"] = "4.1N";
            Context["DisplayUsefulMenu"] = true;
            Context["upgradeFlag"] = AppUtils.CurrentSession["upgradeFlag"];
            Context["leaveDays"] = AppUtils.CurrentSession["leaveDays"];

            // These values are copied onto AppUtils so that GetVipICInfo can return them later
            // without reading the settings again.
            IHashObject hashPrintSetting = SystemConfigPageHelper.GetSys();
            AppUtils.IsVipICCard = hashPrintSetting.GetValue<bool>("chkVipIC", false);
            AppUtils.VipCardMark = hashPrintSetting.GetValue<string>("VipCardMark", "");
            AppUtils.VipCardMachine = hashPrintSetting.GetValue<string>("VipCardMachine", "");
        }

        /// <summary>
        /// Returns whatever Initialize last stored on AppUtils. Before any Initialize has run, the
        /// values are the defaults of those members.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetVipICInfo()
        {
            IHashObject hash = new HashObject();
            hash["IsVipICCard"] = AppUtils.IsVipICCard;
            hash["VipCardMark"] = AppUtils.VipCardMark;
            hash["VipCardMachine"] = AppUtils.VipCardMachine;
            return hash;
        }

        /// <summary>
        /// Takes the first host address in DNS order that is not an IPv6 link-local address, and
        /// returns an empty string when there is none.
        /// </summary>
        private string GetIPv4Addr()
        {
            string ip4 = "";
            System.Net.IPAddress[] addressList = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress item in addressList)
            {
                if (!item.IsIPv6LinkLocal)
                {
                    ip4 = item.ToString();
                    break;
                }
            }

            return ip4;
        }

        /// <summary>
        /// Joins, with no separator, the distinct modules where the user has action 000. Without
        /// ORDER BY, ids 01 and 05 may come back as 0105 or 0501, and the VARCHAR(20) variable
        /// keeps at most 20 characters.
        /// </summary>
        private string GetCXModuleList() {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                return dbHelper.ExecuteScalerSQL(
                 "DECLARE @Str VARCHAR(20) " +
                 "SET @Str = '' " +
                 "SELECT @Str = @Str + moduleid " +
                 "FROM (SELECT DISTINCT moduleid " +
                       "FROM  PosCxEPowerView " +
                       "WHERE etypeid = @etypeid AND actionid = '000') A " +
                 "SELECT @Str").ToString();
            }
        }

        /// <summary>
        /// Counts the rows InsertClientTrace has written for today, which is the number of distinct
        /// client IPs seen today.
        /// </summary>
        [WebMethod]
        public int MsgCounter()
        {
            string ClientIP = HttpContext.Current.Request.UserHostAddress;
            // The day is not zero-padded. This is the same format InsertClientTrace writes, so the
            // equality test matches.
            string Today = DateTime.Now.ToString("yyyy-MM-d");
            DbHelper dbHelperDB = AppUtils.CreateDbHelper();
            try
            {
                dbHelperDB.AddParameter("@LoginDate", Today);
                string strSQL = @"SELECT COUNT(1) FROM master.dbo.LoginNoticeTrace WHERE LoginDate = @LoginDate";
                return dbHelperDB.ExecuteIntSQL(strSQL);
            }
            finally
            {
                if (dbHelperDB != null) dbHelperDB.Dispose();
            }
        }

        /// <summary>
        /// Records the caller's IP for today at most once. The same batch then deletes every row
        /// from other dates, so the table only ever holds the current day.
        /// </summary>
        [WebMethod]
        public void InsertClientTrace() {
            string ClientIP = HttpContext.Current.Request.UserHostAddress;
            string Today = DateTime.Now.ToString("yyyy-MM-d");
            DbHelper dbHelperDB = AppUtils.CreateDbHelper();
            try {
                dbHelperDB.AddParameter("@IP", ClientIP);
                dbHelperDB.AddParameter("@LoginDate", Today);
                // The IF guards only the INSERT; the DELETE always runs.
                string strSQL =
                @"IF NOT EXISTS(SELECT 1 FROM master.dbo.LoginNoticeTrace WHERE IP= @IP AND LoginDate=@LoginDate)
                                                INSERT INTO master.dbo.LoginNoticeTrace(IP,LoginDate) VALUES(@IP,@LoginDate)
                                                DELETE FROM master.dbo.LoginNoticeTrace WHERE LoginDate <> @LoginDate";
                dbHelperDB.ExecuteNonQuerySQL(strSQL);
            } finally {
                if (dbHelperDB != null) dbHelperDB.Dispose();
            }
        }

        /// <summary>
        /// Recursively mirrors the Menu list under parNode. Each node's Param carries the menu
        /// Name, and only leaf items get the doMenuItemClick handler.
        /// </summary>
        private void FillMenus(List<Menu> menus, MenuNode parNode) {
            MenuNode menuNode;
            foreach (Menu menu in menus) {
                // Null entries are skipped, so a list with gaps still builds.
                if (menu == null) continue;
                menuNode = new MenuNode(menu.Caption);
                menuNode.Param = menu.Name;
                // A submenu is added only if somewhere below it there is a page item, so empty
                // groups never appear. For example, a group whose only child is an empty group is
                // dropped.
                if (menu.IsSubMenu) {
                    if (menu.SubMenu != null && HasPageMenu(menu.SubMenu)) {
                        parNode.AddChild(menuNode);
                        FillMenus(menu.SubMenu, menuNode);
                    }
                } else {
                    parNode.AddChild(menuNode);
                    menuNode.OnClick = "doMenuItemClick";
                }
            }
        }

        /// <summary>
        /// Returns true if any page item exists at any depth below; a null list or a group with no
        /// leaves gives false.
        /// </summary>
        private bool HasPageMenu(List<Menu> subMenus) {
            bool result = false;

            if (subMenus != null) {
                foreach (Menu item in subMenus) {
                    // A direct page item ends the search at once. Otherwise each nested group is
                    // searched, and the first true result short-circuits the rest.
                    if (!item.IsSubMenu) return true;
                    result = result || HasPageMenu(item.SubMenu);
                }
                return result;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The page polls this for message counts and pending audit bills. Returning null tells it
        /// to skip the poll while a data move run by another user is in progress.
        /// </summary>
        [WebMethod(NeedLogin = true)]
        public HashObject FetchValueFromServer()
        {
            // The mover's id is compared with the current user id in lowercase.
            if (AppUtils.DataMovingInfo.State && !AppUtils.DataMovingInfo.Operator.Equals(AppUtils.UserInfo.UserID.ToLower()))
                return null;
            HashObject hashW_QueryUseInfo = new HashObject();
            DbHelper dbHelperDB = AppUtils.CreateDbHelper();
            try
            {
                dbHelperDB.IsLoggingSql = false;
                MainHelper mainHelper = new MainHelper(dbHelperDB);
                // Index 0 holds the three keys and index 1 the matching values, so they are added
                // as parallel arrays.
                ArrayList values = MsgReturnValue();
                hashW_QueryUseInfo.Add((string[])values[0], (object[])values[1]);
                #region 查询是否有待审核单据
                hashW_QueryUseInfo["ifHaveAuditBill"] = false;
                // User 00000 never gets the audit flag. For other users the date range is added
                // only when a pending bill exists.
                if (AppUtils.UserInfo.UserID != "00000") {
                    if (mainHelper.CheckIfHaveAuditBill()) {
                        hashW_QueryUseInfo["ifHaveAuditBill"] = true;
                        hashW_QueryUseInfo["StartDate"] = AppUtils.CheckSysStartDate();
                        hashW_QueryUseInfo["EndDate"] = AppUtils.GetCruDate();
                    }
                }
                #endregion
            } finally {
                if (dbHelperDB != null) dbHelperDB.Dispose();
            }
            return hashW_QueryUseInfo;
        }

        /// <summary>
        /// Always returns exactly three key/value pairs: MessageCount, MessageType and iscrm.
        /// </summary>
        private ArrayList MsgReturnValue()
        {
            ArrayList ret = new ArrayList();
            string[] DataKeys = { String.Empty, String.Empty, String.Empty };
            Object[] DataValues = { String.Empty, string.Empty, string.Empty };
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.IsLoggingSql = false;
                MainHelper help = new MainHelper(dbHelper);
                int count = MsgUitls.GetOAMsgCount(AppUtils.UserInfo.UserID, dbHelper);

                bool isCrm = false;
                // OA messages take priority. Only when the OA count is 0 is the CRM count
                // reported, with type System and iscrm set to true.
                if (count > 0)
                {
                    DataKeys[0] = "MessageCount";
                    DataValues[0] = count;
                    DataKeys[1] = "MessageType";
                    DataValues[1] = help.GetFirstMessageType();
                }
                else
                {
                    DataKeys[0] = "MessageCount";
                    DataValues[0] = MsgUitls.GetCrmMsgCount(AppUtils.UserInfo.UserID, dbHelper);
                    DataKeys[1] = "MessageType";
                    DataValues[1] = "System";
                    isCrm = true;
                }
                DataKeys[2] = "iscrm";
                DataValues[2] = isCrm;
            }
            ret.Add(DataKeys);
            ret.Add(DataValues);
            return ret;
        }

        [WebMethod, NeedSyncProxy]
        public void CheckMenuCanExpand() {
            string connectstring =AppUtils.UserInfo.ConnectionString;
        }

        /// <summary>
        /// Sets the status text on the current user's OA online-user row. If the user has no such
        /// row, nothing changes.
        /// </summary>
        [WebMethod]
        public void changeOnlineUserStatus(string status) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@status", status);
                dbHelper.AddParameter("@userid", AppUtils.UserInfo.UserID);
                dbHelper.ExecuteNonQuerySQL(
                    "update OA_OnlineUser set status = @status where ETypeId_UserTypeId = @userid");

            }


        }

        /// <summary>
        /// Index 0 maps to sun through 5 to fri, the same numbering as DayOfWeek. Any other value,
        /// including 6 and negatives, gives sat.
        /// </summary>
        private string GetWeekFieldName(int index)
        {
            switch (index)
            {
                case 0:
                    return "sun";
                case 1:
                    return "mon";
                case 2:
                    return "tue";
                case 3:
                    return "wed";
                case 4:
                    return "thu";
                case 5:
                    return "fri";
                default:
                    return "sat";
            }
        }

        /// <summary>
        /// Runs without login so that an already expired session can still log out. Abandoning the
        /// session comes before the session cache is cleared.
        /// </summary>
        [WebMethod(NeedLogin = false)]
        public void Logout()
        {
            this.Session.Abandon();
            SessionCacheManager.Clear(Session);
        }

        /// <summary>
        /// 增加业务操作记录，返回新记录的 id（重建、年结存页面的 logid）
        /// </summary>
        [WebMethod]
        public string AddEventLog(string eventId)
        {
            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                StartService.WriteEventLog(db, eventId);
                // The insert ran in its own scope (a parameterised batch), so the id is the
                // connection's last identity.
                return Convert.ToString(db.ExecuteScalerSQL("SELECT @@IDENTITY"));
            }
        }

        /// <summary>
        /// Writes one syslog row for the current user, stamped with the server's local time as
        /// text.
        /// </summary>
        [WebMethod]
        public void AddEventLog(string summary, string distinction, int offset)
        {
            string strSQL = @"insert into syslog (etypeid,dotime,summary,distinction,offset)
                             VALUES(@etypeid,@dotime,@summary,@distinction,@offset)";
            using (DbHelper dheHelperDB = new DbHelper(AppUtils.ConnectionString))
            {
                dheHelperDB.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                dheHelperDB.AddParameter("@dotime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                dheHelperDB.AddParameter("summary", summary);
                dheHelperDB.AddParameter("@distinction", distinction);
                dheHelperDB.AddParameter("@offset",offset);
                dheHelperDB.ExecuteNonQuerySQL(strSQL);
            }
        }

        /// <summary>
        /// 状态栏的账套名称
        /// </summary>
        [WebMethod]
        public string GetUserAccount()
        {
            return ServerInfo.getAccountName();
        }

        /// <summary>
        /// 状态栏的本期（fperiod）与分支机构的本期（Stypefperiod，分支机构没有自己的期间，即账套的本期）
        /// </summary>
        [WebMethod]
        public IHashObject getManStypefperiod()
        {
            IHashObject result = new HashObject();
            result["fperiod"] = SysData.fperiod;
            result["Stypefperiod"] = SysData.fperiod;
            return result;
        }

        /// <summary>
        /// The Flag value Rule checks the rule temp table; any other value checks the order temp
        /// table.
        /// </summary>
        [WebMethod]
        public bool IsHaveTempPHBill(string Flag)
        {
            using (DbHelper dbHelperDB = AppUtils.CreateDbHelper())
            {
                dbHelperDB.AddParameter("@Etypeid", AppUtils.UserInfo.UserID);
                if (Flag == "Rule")
                {
                    return dbHelperDB.ExecuteIntSQL(@"SELECT 1 FROM AutoPhTitleData WHERE Etypeid = @Etypeid") > 0;
                }
                else
                {
                    return dbHelperDB.ExecuteIntSQL(@"SELECT 1 FROM AutoPhOrderTitleData WHERE Etypeid = @Etypeid") > 0;
                }
            }
        }

        /// <summary>
        /// User 00000 is always granted. Other users need action 000 on a module that webmenu lists
        /// under the given offset.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool HasAuthority(string limName)
        {
            int result = 0;
            if (AppUtils.UserInfo.UserID == "00000")
                return true;

            DbHelper dbHelperDB = AppUtils.CreateDbHelper();
            try
            {
                dbHelperDB.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                dbHelperDB.AddParameter("@offset", limName);
                result = dbHelperDB.ExecuteIntSQL(@"select 1 from employeePower where etypeid=@etypeid and actionid='000' and moduleid in (select moduleid from webmenu where offset=@offset) ");
            }
            finally
            {
                if (dbHelperDB != null) dbHelperDB.Dispose();
            }

            // Only a result of exactly 1 counts as granted.
            return result == 1;
        }

        /// <summary>
        /// 取快捷菜单
        /// </summary>
        /// <param name="Etypeid">员工编号</param>
        /// <param name="OnlySet">0 获取已设置的快捷菜单 1 获取所有快捷菜单</param>
        /// <returns></returns>
        [WebMethod]
        public IList GetShortcutMenuList(string Etypeid, int OnlySet)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@OnlySet", OnlySet);
                return AppUtils.ConvertDataTableToList(dbHelper.ExecuteProcedure("GetShortcutMenuList"));
            }
        }

        /// <summary>
        /// Adds one to the shared login factor that GetDZTUrl sends as the loginfactor parameter.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public void SetDZTLoginfactor()
        {
            int loginfactor = CommonService.App.Loginfactor;
            CommonService.App.Loginfactor = loginfactor + 1;
        }

        /// <summary>
        /// Builds the external login URL from the configured DZTLoginUrl plus the user id, name,
        /// login factor and admin flag.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public string GetDZTUrl()
        {
            string url = string.Empty;
            // Without both an app key and a secret, the caller gets the marker text
            // AppkeyOrAppSecretIsNull instead of a URL.
            if (string.IsNullOrEmpty(CommonService.App.Appkey) || string.IsNullOrEmpty(CommonService.App.AppSecret))
                url = "AppkeyOrAppSecretIsNull";
            else
            {
                IHashObject param = new HashObject();
                param.Add("loginuserid", AppUtils.UserInfo.UserID);
                param.Add("loginusername", AppUtils.UserInfo.UserName);
                param.Add("loginfactor", CommonService.App.Loginfactor);
                param.Add("isadmin", AppUtils.UserInfo.UserID == "00000" ? true : false);
                url = string.Format("{0}?{1}", CommonService.App.DataConfig.GetValue<string>("DZTLoginUrl", ""), CommonService.GeneratePostData(param));
            }
            // An empty result falls back to the fixed default address.
            if (url == "")
                url = "http://www.vendor.example";
            return url;
        }

        /// <summary>
        /// Uses the same condition GetDZTUrl checks, inverted: true only when both the key and the
        /// secret are set.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool DztIsRegister()
        {
            return !string.IsNullOrEmpty(CommonService.App.Appkey) && !string.IsNullOrEmpty(CommonService.App.AppSecret);
        }
    }

    /// <summary>
    /// Does not own the DbHelper it is given: the caller creates it and disposes it. Parameters
    /// added here go onto that shared helper before each call.
    /// </summary>
    public class MainHelper
    {
        private DbHelper dbHelper;

        public MainHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Always returns 0 and runs no query.
        /// </summary>
        public int GetNewNewMessageCount()
        {
            return 0;
        }

        /// <summary>
        /// Asks the procedure for new messages for the current user, with an idle limit of 3 * 60 =
        /// 180 seconds. It returns the first row's messagetype, or an empty string when there are
        /// no rows.
        /// </summary>
        public string GetFirstMessageType()
        {
            dbHelper.AddParameter("@chvUserTypeID", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@intMAXIDLESECOND", 3 * 60);
            DataTable dt = dbHelper.ExecuteProcedure("Web_OA_CheckNewMsg");
            if (dt == null || dt.Rows.Count == 0)
                return string.Empty;
            return dt.Rows[0]["messagetype"].ToString();
        }

        #region 待审核单据
        public bool CheckIfHaveAuditBill()
        {
            #region 过滤 并发超级用户
            // Admin users are never told about pending audit bills.
            if (AppUtils.UserInfo.IsAdmin)
            {
                return false;
            }
            #endregion

            #region 检查时间段内是否有待审核单据
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
            IHashObjectList Rows = dbHelper.ProcedureSelect("FN_BillAuditingChkMessage");
            // Any row returned by the procedure counts as a pending bill.
            if (Rows.Count == 0)
                return false;
            else
                return true;
            #endregion
        }
        #endregion
    }

    public class DbHelperTest
    {
        public static DbHelper GetDb()
        {
            return new DbHelper("Data Source=devhost.example;User ID=sa;Password=<password>;Initial Catalog=lanvolio_jxc41;Persist Security Info=True", true);
        }
    }

    /// <summary>
    /// A plain menu node. IsSubMenu marks a group whose children are in SubMenu; otherwise the node
    /// is a page item.
    /// </summary>
    public class Menu
    {
        public string Caption = "";
        public bool IsSubMenu = false;
        public string Name = "";
        /// <summary>
        /// This stays null for page items, and FillMenus and HasPageMenu both accept a null here.
        /// </summary>
        public List<Menu> SubMenu = null;
        public string MenuId = "0";
        public string Img = "";
    }
}
