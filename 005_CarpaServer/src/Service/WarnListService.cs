/*
 * Builds the warning page. Initialize first loads two day settings from sysdata and copies them
 * into PageParams, then creates the pager data sources and a scheduler source, all sharing that
 * one PageParams object. It next derives per-section visibility and check flags by pairing user
 * permissions with AutoNoticeConfig rows, and loads notices for display. The web methods let the
 * page change the auto-notice flag and the day settings, modify a warning through
 * WarnListPageHelper, and check or delete schedule entries.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Linq;
using System.Transactions;

namespace CarpaServer.Service
{
    public class WarnListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetDigits(Context);
            
            // These values go into Context for the page and into PageParams for the data sources,
            // which is how WarnListPagerSource8 receives warnday.
            Context["warnday"] = SelectWarnDay();
            Context["days"] = SelectBillWarnDay();
            PageParams["warnday"] = Context["warnday"];
            PageParams["days"] = Context["days"];
            
            // Each source holds a reference to this same PageParams object, so keys added further
            // down, such as the isXXCheck flags, are present when the sources query.
            Context["dataSource"] = new WarnListPagerSource(PageParams);//预约未到
            Context["dataSource1"] = new WarnListPagerSource1(PageParams);//库存上限，下限
            Context["dataSource2"] = new WarnListPagerSource2(PageParams);//零库存
            Context["dataSource3"] = new WarnListPagerSource3(PageParams);//超限的应收款
            Context["dataSource4"] = new WarnListPagerSource4(PageParams);//超限的应付款
            Context["dataSource5"] = new WarnListPagerSource5(PageParams);//预约到期
            Context["dataSource6"] = new WarnListPagerSource6(PageParams);//销售限价
            Context["dataSource7"] = new WarnListPagerSource7(PageParams);//百货库存预警
            Context["dataSource8"] = new WarnListPagerSource8(PageParams);//会员生日提醒
            Context["dataSource9"] = new SchedulerDataSource();

            Context["enablePrint"] = UserLimit.QYBJ_DY;
            // A section is visible only when the user holds the permission and SelectAutoNotice
            // returns 1 for that power number. Power numbers 1 to 6 pair with KC, SF, DD, CQ, DM
            // and SR in that order.
            Context["IsKCVisible"] = UserLimit.QYBJ_KCSXXBJ && SelectAutoNotice(AppUtils.UserInfo.UserID, 1) == 1;
            Context["IsSFVisible"] = UserLimit.QYBJ_YSYFSXBJ && SelectAutoNotice(AppUtils.UserInfo.UserID, 2) == 1;
            Context["isDDVisible"] = UserLimit.QYBJ_DDBJ && SelectAutoNotice(AppUtils.UserInfo.UserID, 3) == 1;
            Context["isCQVisible"] = UserLimit.QYBJ_CQYSKBJ && SelectAutoNotice(AppUtils.UserInfo.UserID, 4) == 1;
            Context["isDMVisible"] = UserLimit.QYBJ_DMBJ && SelectAutoNotice(AppUtils.UserInfo.UserID, 5) == 1;//百货
            Context["isSRVisible"] = UserLimit.QYBJ_HYSRBJ && SelectAutoNotice(AppUtils.UserInfo.UserID, 6) == 1;//会员生日

            // The check flags ignore permissions and repeat the same queries, so each power number
            // is looked up twice on every page load.
            Context["isKCCheck"] = SelectAutoNotice(AppUtils.UserInfo.UserID, 1) == 1;
            Context["isSFCheck"] = SelectAutoNotice(AppUtils.UserInfo.UserID, 2) == 1;
            Context["isDDCheck"] = SelectAutoNotice(AppUtils.UserInfo.UserID, 3) == 1;
            Context["isCQCheck"] = SelectAutoNotice(AppUtils.UserInfo.UserID, 4) == 1;
            Context["isDMCheck"] = SelectAutoNotice(AppUtils.UserInfo.UserID, 5) == 1;//百货
            Context["isSRCheck"] = SelectAutoNotice(AppUtils.UserInfo.UserID, 6) == 1;//会员生日

            PageParams["isKCCheck"] = Context["isKCCheck"];
            PageParams["isSFCheck"] = Context["isSFCheck"];
            PageParams["isDDCheck"] = Context["isDDCheck"];
            PageParams["isCQCheck"] = Context["isCQCheck"];
            PageParams["isDMCheck"] = Context["isDMCheck"];//百货
            PageParams["isSRCheck"] = Context["isSRCheck"];//会员生日
            // Notices go in as a plain list rather than a pager source, so all matching rows are
            // loaded here at once.
            Context["xwgirds"] = getOAPublic();
            Context["serverTime"] = System.DateTime.Today;//服务器时间
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. Null stays null,
        /// and both concatenation and string.Format then render it as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [WebMethod]
        public int SelectAutoNotice(string etypeid, int power)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                // Reads the autoNotice value for one user and power number; Initialize treats only
                // 1 as switched on.
                return dbHelper.ExecuteIntSQL(" SELECT autoNotice from AutoNoticeConfig  where etypeid = '" + EscapeSql(etypeid) + "'" + "and power='" + power + "' ");
            }
        }

        [WebMethod]
        public bool UpdateAutoNotice(string etypeid, int power, int notice)
        {
            DbHelper db = AppUtils.CreateDbHelper();
            bool bResult = false;
            // Returns true only if at least one row changed. A user with no existing
            // AutoNoticeConfig row for that power gets false, and no row is created.
            int iResult = db.ExecuteNonQuerySQL(string.Format("update AutoNoticeConfig set autoNotice ={0} where etypeid = '{1}'and power='{2}' ", notice, EscapeSql(etypeid), power));
            bResult = (iResult > 0);
            return bResult;
        }

        [WebMethod]
        public bool WarnModify(int method, int id, int type, string typeid, int mode, string date)
        {
            return WarnListPageHelper.WarnModify(method, id, type, typeid, mode, date);
        }

        //查询会员生日提醒天数
        public int SelectWarnDay()
        {
            DbHelper db = AppUtils.CreateDbHelper();
            // Reads the VipWarnDay setting that ends up in the warnday page parameter.
            return db.ExecuteIntSQL("select subvalue from sysdata  where subname = 'VipWarnDay'");//生日提醒天数
        }

        //更新会员生日提醒天数
        [WebMethod]
        public bool UpdateBirthdayRemindBufferDays(string days)
        {
            DbHelper db = AppUtils.CreateDbHelper();
            bool result = false;
            int dayCount;
            // Non-numeric input returns false before any SQL runs. The parsed int is formatted
            // back into the statement, so " 07" is written as 7, and only digits and a sign reach
            // the SQL text.
            if (!int.TryParse(days, out dayCount))
            {
                return result;
            }
            result = db.ExecuteNonQuerySQL(string.Format("update sysdata set subvalue = {0} where subname = 'VipWarnDay'", dayCount)) > 0;
            return result;
        }

        //查询工作提醒天数
        [WebMethod]
        public int SelectBillWarnDay()
        {
            DbHelper db = AppUtils.CreateDbHelper();
            // Reads the BillWarnDay setting that Initialize exposes as days.
            return db.ExecuteIntSQL("select subvalue from sysdata  where subname = 'BillWarnDay'");//工作提醒天数
        }

        //更新工作提醒天数
        [WebMethod]
        public bool UpdateAutoAlarmDays(string days)
        {
            DbHelper db = AppUtils.CreateDbHelper();
            bool result = false;
            int dayCount;
            // Follows the same rule as UpdateBirthdayRemindBufferDays, applied to the BillWarnDay
            // row. False also comes back when no such row exists.
            if (!int.TryParse(days, out dayCount))
            {
                return result;
            }
            result = db.ExecuteNonQuerySQL(string.Format("update sysdata set subvalue = {0} where subname = 'BillWarnDay'", dayCount)) > 0;
            return result;
        }
        //删除提醒
        [WebMethod]
        public string DeleSchedule(string schedulerId)
        {
            String strSqlEtype = @"SELECT EtypeId FROM Scheduler WHERE SchedulerId='{0}'";
            String strSql = @"SELECT SchedulerId FROM Scheduler WHERE SchedulerId='{0}' OR ParId='{1}'";
            string strDelSql = @"delete from Scheduler where SchedulerId='{0}' OR ParId='{1}'";
            // The same escaped id fills both placeholders, matching the entry itself or any entry
            // whose ParId points to it, so deleting a parent also removes its children.
            string safeId = EscapeSql(schedulerId);
            strSqlEtype = string.Format(strSqlEtype, safeId);
            strSql = string.Format(strSql, safeId, safeId);
            strDelSql = string.Format(strDelSql, safeId, safeId);
            //判断自己是否为该提醒事项的发送者，若是则可删除，若不是则不可删除
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The order matters. Existence is checked first across parent and children,
                    // then the sender is read from the entry's own EtypeId, and only then is
                    // anything deleted.
                    if (dbHelper.SelectFirstRow(strSql) == null)
                        return "noRecord";
                    string etypeId = dbHelper.ExecuteScalerSQL(strSqlEtype).ToString();
                    // Only the sender stored in EtypeId may delete; anyone else gets "diffEtype".
                    // The string comparison is case-sensitive.
                    if (!etypeId.Equals(AppUtils.UserInfo.UserID))
                        return "diffEtype";
                    // "failed" comes back when the delete touches no rows, for example if the
                    // entries vanished between the check and the delete.
                    if (dbHelper.ExecuteNonQuerySQL(strDelSql) != 0)
                        return "success";
                    return "failed";
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }


        }

        //检查提醒是否存在
        [WebMethod]
        public string CheckSchedule(string schedulerId)
        {
            String strSql = @"SELECT SchedulerId FROM Scheduler WHERE SchedulerId='{0}' OR ParId='{1}'";
            string safeId = EscapeSql(schedulerId);
            // Matches the same parent-or-child set as DeleSchedule but checks existence only, with
            // no sender test.
            strSql = string.Format(strSql, safeId, safeId);
            //判断自己是否记录存在
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    if (dbHelper.SelectFirstRow(strSql) == null)
                        return "noRecord";
                    return "checkSuccess";
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// 获取内部公告和工作通知
        /// </summary>
        /// <returns></returns>
        public IHashObjectList getOAPublic()
        {
            IHashObjectList dt = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Takes only top-level items (ParentID 0) from the two listed catalog ids, newest
                // modification first. The inner joins drop items whose catalog row or author
                // employee row is missing.
                String strsql = @"SELECT  opu.ID ,opu.CatalogID,opu.Title,opu.Content,oca.Name AS catalog,oca.ParentID,e.fullname AS author,opu.ModifyDate FROM OA_PublicDB opu INNER JOIN OA_Catalog oca ON opu.CatalogID=oca.TypeID   INNER JOIN Employee e ON opu.ETypeID_ModifierTypeID=e.typeID  WHERE (opu.CatalogID='001001001' OR opu.CatalogID='001001002' ) AND opu.ParentID=0 ORDER BY opu.ModifyDate DESC";
                dt = dbHelper.Select(strsql); ;
                return dt;
            }
        }

    }
}
