/*
 * Reads and writes company information, system settings, the Back settings, per-BtypeID
 * ChangeGoodsSetting rules, number digit settings and syscon switch states. Each method that
 * touches the database opens its own DbHelper from AppUtils.CreateDbHelper and disposes it before
 * returning. Getters and setters come in pairs that share key names, such as GetUnit and SetUnit
 * (fullname through account) and GetNumberDigits and SetNumberDigits (qtydig through ratedig).
 * Several setters also refresh process-wide state after writing: SetNumberDigits reloads
 * AppUtils.ConfigNum, SetSys invalidates XWNumberConfig entries and updates the VIP fields of
 * AppUtils, and UpdateSyscon invalidates the SysCon client cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

#region configuration service
namespace CarpaServer.Service
{
    /// <summary>
    /// 修改系统配置页面帮助类
    /// </summary>
    [Serializable]
    class SystemConfigPageHelper
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlQuote(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; for
            // example, a'b becomes a''b. null stays null, and string.Format then writes it as
            // nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <returns></returns>
        public static IHashObject GetUnit()
        {
            IHashObject data = new HashObject();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // FZGetUnit receives one empty placeholder per output. out data replaces the
                // HashObject created above, and the outputs are then read back under the keys
                // szValue1 through szValue11.
                dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetUnit", out data,
                    "", "", "", "", "", "", "", "", "", "", "");
            }
            // Each output is copied to a readable key, with an empty string when it is missing,
            // and the szValue keys also stay in data. This order matches the argument order that
            // SetUnit passes to FZSetUnit.
            data["fullname"] = data.GetValue<string>("szValue1", "");
            data["name"] = data.GetValue<string>("szValue2", "");
            data["postcode"] = data.GetValue<string>("szValue3", "");
            data["address"] = data.GetValue<string>("szValue4", "");
            data["tel"] = data.GetValue<string>("szValue5", "");
            data["faxno"] = data.GetValue<string>("szValue6", "");
            data["netaddress"] = data.GetValue<string>("szValue7", "");
            data["email"] = data.GetValue<string>("szValue8", "");
            data["bank"] = data.GetValue<string>("szValue9", "");
            data["taxno"] = data.GetValue<string>("szValue10", "");
            data["account"] = data.GetValue<string>("szValue11", "");
            return data;
        }

        /// <summary>
        /// 获取系统配置
        /// </summary>
        /// <returns></returns>
        public static IHashObject GetSys()
        {
            // data is replaced by the procedure's output set. The keys below are added to it
            // alongside the raw subValue entries, and only some subValue indexes are used.
            IHashObject data = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetSYS", out data,
                    "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", ""
                                        , "", "", "", "");
            }
            data["costmode"] = data.GetValue<string>("subValue1", "");
            // An empty subValue3 or subValue4 becomes "0" before Convert.ToInt16, so a blank
            // setting yields 0. Non-numeric or out-of-range text throws instead.
            data["rowsum"] = Convert.ToInt16(string.IsNullOrEmpty(data.GetValue<string>("subValue3", "0")) ? "0" : data.GetValue<string>("subValue3", "0"));
            data["backupday"] = Convert.ToInt16(string.IsNullOrEmpty(data.GetValue<string>("subValue4", "0")) ? "0" : data.GetValue<string>("subValue4", "0"));
            // The three check flags become 1 only for the exact text "1". Any other value,
            // including a missing one, gives 0.
            data["chkcanprintscreen"] = data.GetValue<string>("subValue10", "0") == "1" ? 1 : 0;
            data["chkqty"] = data.GetValue<string>("subValue18", "0") == "1" ? 1 : 0;
            data["chkdiscount"] = data.GetValue<string>("subValue19", "0") == "1" ? 1 : 0;
            // posconfigid falls back to -1 when absent, whereas the other integer settings fall
            // back to 0.
            data["posconfigid"] = data.GetValue<int>("subvalue20", -1);
            data["PtypeUniqueSet"] = data.GetValue<int>("subvalue21", 0);
            data["JMSLimit"] = data.GetValue<int>("subvalue22", 0);
            data["NBPHLimit"] = data.GetValue<int>("subvalue23", 0);
            data["usepos"] = data.GetValue<int>("subvalue24", 0);
            data["useUnique"] = data.GetValue<int>("subvalue25", 0);
            data["manageType"] = data.GetValue<int>("subvalue26", 0);
            data["tailBackPrice"] = data.GetValue<int>("subvalue27", 0);
            data["goodsInputStyle"] = data.GetValue<int>("subvalue28", 0);
            data["PHSQLimit"] = data.GetValue<int>("subvalue29", 0);
            data["BoolDZT"] = data.GetValue<int>("subvalue30", 0);
            data["boolmpo"] = data.GetValue<int>("subvalue31", 0);
            // chkVipIC is read as a bool, and the two VIP card strings default to empty. SetSys
            // writes these three keys back.
            data["chkVipIC"] = data.GetValue<bool>("subvalue32", false);
            data["VipCardMark"] = data.GetValue<string>("subvalue33", "");
            data["VipCardMachine"] = data.GetValue<string>("subvalue34", "");
            return data;
        }

        /// <summary>
        /// 获取返点单系统配置
        /// </summary>
        /// <returns></returns>
        public static IHashObject GetBack()
        {
            IHashObject data = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The five SubName rows come back as name/value pairs and are stored below under
                // lower-cased names; for example, BackRate becomes backrate.
                string str = " SELECT SubName,SubValue FROM dbo.SysData WHERE SubName IN ('BackFlag','BackMoney', 'BackCount', 'BackRate', 'BackOuter' ) ";
                IHashObjectList backSetting = dbHelper.Select(str);
                // ChangeGoodsSetting is read only when at least one SysData row was found. With
                // none, data gets only backflag, backrate and backouter, each set to 0, and no day
                // or rate keys.
                if (backSetting != null && backSetting.Count > 0)
                {
                    foreach (IHashObject obj in backSetting)
                    {
                        data[obj.GetValue<string>("subname").ToLower()] = obj.GetValue<string>("subvalue");
                    }
                    IHashObject ohb = dbHelper.SelectFirstRow("SELECT Days,InRate,OutRate,MaxDays FROM ChangeGoodsSetting WHERE OpID = 0 and btypeid = ''");
                    // If the selected ChangeGoodsSetting row is missing, days and maxdays become 1
                    // and both rates become 0.
                    if (ohb == null || ohb.Count == 0)
                    {
                        data["days"] = 1;
                        data["maxdays"] = 1;
                        data["inrate"] = 0;
                        data["outrate"] = 0;
                    }
                    else
                    {
                        // Found values are stored as strings, while the fallback branch above
                        // stores integers.
                        data["days"] = ohb.GetValue<string>("days");
                        data["maxdays"] = ohb.GetValue<string>("maxdays");
                        data["inrate"] = ohb.GetValue<string>("inrate");
                        data["outrate"] = ohb.GetValue<string>("outrate");
                    }
                }
                else
                {
                    data["backflag"] = 0;
                    data["backrate"] = 0;
                    data["backouter"] = 0;
                }
            }
            return data;
        }

        /// <summary>
        /// 修改返点单系统配置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int SetBack(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The five UPDATE statements are concatenated into one batch and sent in a single
                // call, with every value passed through SqlQuote first.
                string str = string.Format(" UPDATE dbo.SysData SET SubValue = '{0}' WHERE SubName = 'BackFlag' ", SqlQuote(data.GetValue<string>("backflag")));
                str += string.Format(" UPDATE dbo.SysData SET SubValue = '{0}' WHERE SubName = 'BackMoney' ", SqlQuote(data.GetValue<string>("backmoney")));
                str += string.Format(" UPDATE dbo.SysData SET SubValue = '{0}' WHERE SubName = 'BackCount' ", SqlQuote(data.GetValue<string>("backcount")));
                str += string.Format(" UPDATE dbo.SysData SET SubValue = '{0}' WHERE SubName = 'BackRate' ", SqlQuote(data.GetValue<string>("backrate")));
                str += string.Format(" UPDATE dbo.SysData SET SubValue = '{0}' WHERE SubName = 'BackOuter' ", SqlQuote(data.GetValue<string>("backouter")));
                // The batch runs with CommandTimeout 2000, the same value used by GetBackSetting,
                // GetBackSettingByBranchId and DoQuery.
                dbHelper.CommandTimeout = 2000;

                // The result is whatever ExecuteNonQuerySQL reports for the whole batch.
                return dbHelper.ExecuteNonQuerySQL(str);
            }
        }

        /// <summary>
        /// 获取操作员返点单系统配置
        /// </summary>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        public static IList GetBackSetting(string btypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;//添加exec超时时间配置
                // Rows are limited to the given BtypeID and to operators with IsDel = 0. Each row
                // also carries the operator's usercode as backCode and OperName as BackOperName.
                return AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(" SELECT gs.*,op.usercode AS backCode,op.OperName AS BackOperName FROM ChangeGoodsSetting gs INNER JOIN dbo.OperationInfo op ON op.OpID = gs.OpID WHERE  op.IsDel = 0  AND BtypeID = '" + SqlQuote(btypeid) + "' "));
            }
        }

        /// <summary>
        /// 往来单位 btypeid 的发货类型明细规则改为 list 的行（opid、days、maxdays、inrate、outrate、comment，已存的带 subno）：
        /// 不在 list 中的已存规则删去；list 为 null 时不改
        /// </summary>
        public static void SaveBackSetting(string btypeid, IList list)
        {
            if (list == null) return;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // kept holds the subno of every incoming row; rows without one add an empty
                // string.
                List<string> kept = new List<string>();
                foreach (IHashObject row in list)
                    kept.Add(row.GetValue<string>("subno", ""));
                // The stored rows are read before any insert, so rows added by the second loop
                // never become delete candidates.
                dbHelper.AddParameter("@BtypeID", btypeid);
                // ChangeGoodsSetting's SubNo and BtypeID as GetBackSetting reads them
                foreach (IHashObject row in dbHelper.Select("SELECT SubNo FROM ChangeGoodsSetting WHERE BtypeID = @BtypeID"))
                {
                    // A stored rule survives only when its SubNo appears in kept. An empty,
                    // non-null list therefore deletes every rule for this BtypeID.
                    if (kept.Contains(row.GetValue<string>("subno", ""))) continue;
                    dbHelper.AddParameter("@cMode", 3);
                    dbHelper.AddParameter("@SubNo", row.GetValue<string>("subno", ""));
                    // BackSettingIUD's delete, as SystemConfigService.DeleteBackSetting runs it
                    dbHelper.ExecuteReturnValueProcedure("BackSettingIUD");
                }
                foreach (IHashObject row in list)
                {
                    // A row without subno goes to BackSettingIUD with cMode 1, and a row that has
                    // one goes with cMode 2 under its own SubNo.
                    dbHelper.AddParameter("@cMode", string.IsNullOrEmpty(row.GetValue<string>("subno")) ? 1 : 2);
                    dbHelper.AddParameter("@SubNo", row.GetValue<string>("subno"));
                    dbHelper.AddParameter("@OpId", row.GetValue<int>("opid"));
                    dbHelper.AddParameter("@BtypeID", btypeid);
                    // The numeric fields are read as integers and comment as a string. opid is the
                    // OpID that GetBackSetting joins to OperationInfo.
                    dbHelper.AddParameter("@Days", row.GetValue<int>("days"));
                    dbHelper.AddParameter("@MaxDays", row.GetValue<int>("maxdays"));
                    dbHelper.AddParameter("@InRate", row.GetValue<int>("inrate"));
                    dbHelper.AddParameter("@OutRate", row.GetValue<int>("outrate"));
                    dbHelper.AddParameter("@Comment", row.GetValue<string>("comment"));
                    // BackSettingIUD's add and change, with BackEditService.SaveData's parameters
                    dbHelper.ExecuteReturnValueProcedure("BackSettingIUD");
                }
            }
        }

        /// <summary>
        /// 根据分店获取退货返点系统配置
        /// </summary>
        /// <param name="branchid">分店ID</param>
        /// <returns></returns>
        public static IList GetBackSettingByBranchId(string branchid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;//添加exec超时时间配置
                // Gives the same result shape as GetBackSetting, but the BtypeID comes from the
                // Branch row whose BranchID matches. A branch with no such Branch row returns no
                // rows.
                return AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(" SELECT gs.*,op.usercode AS backCode,op.OperName AS BackOperName FROM ChangeGoodsSetting gs INNER JOIN dbo.OperationInfo op ON op.OpID = gs.OpID " +
                                                                            " INNER JOIN dbo.Branch AS b ON b.BtypeId=gs.BtypeId " +
                                                                            " WHERE  op.IsDel = 0  AND b.BranchID = '" + SqlQuote(branchid) + "' "));
            }
        }
        /// <summary>
        /// 获取操作员信息
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static DataTable DoQuery(int mode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;//添加exec超时时间配置

                // mode is passed to FZGetUser as its only argument, and the procedure's table is
                // returned unchanged.
                DataTable dt = dbHelper.ExecuteProcedure("FZGetUser", mode);

                return dt;
            }

        }
        /// <summary>
        /// 修改公司信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool SetUnit(IHashObject data)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The eleven values go in the same order GetUnit reads them back, fullname first
                // and account last.
                result = dbHelper.ExecuteReturnValueProcedure("FZSetUnit",
                    data["fullname"], data["name"], data["postcode"], data["address"],
                    data["tel"], data["faxno"], data["netaddress"], data["email"],
                    data["bank"], data["taxno"], data["account"]);
            }

            // A return value of 0 counts as success here; any other value gives false.
            return result == 0 ? true : false;
        }

        /// <summary>
        /// 修改数量价格小数位数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool SetNumberDigits(IHashObject data)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject oo = new HashObject();
                // The digits to store are gathered under the same keys GetNumberDigits returns and
                // sent with mode 0. GetNumberDigits calls the same procedure with 1.
                oo["mode"] = 0;
                oo["qtydig"] = data["qtydig"];
                oo["pricedig"] = data["pricedig"];
                oo["totaldig"] = data["totaldig"];
                oo["taxdig"] = data["taxdig"];
                oo["discountdig"] = data["discountdig"];
                oo["ratedig"] = data["ratedig"];

                result = dbHelper.ExecuteReturnValueProcedure("SetOrGetNumberDigits", oo);

                string tn = "";
                // After saving, the settings are reread and copied into AppUtils.ConfigNum so the
                // running process uses the new digits. The union adds a unitrate row with digits 6
                // and numberformat 0.
                System.Data.DataTable dtNumberDigits = dbHelper.ExecuteSQL(
                    @"select typename,digits,numberformat FROM numberconfig union all select 'unitrate' typename,6 digits,0 numberformat");
                foreach (DataRow dr in dtNumberDigits.Rows)
                {
                    tn = dr["typename"].ToString();
                    // Type names outside these seven cases are ignored, and when a name repeats,
                    // the last row wins.
                    switch (tn)
                    {
                        case "qty":
                            AppUtils.ConfigNum.Pub_Qty = Convert.ToInt16(dr["digits"]);
                            AppUtils.ConfigNum.Pub_Fqty = Convert.ToInt16(dr["numberformat"]);
                            break;
                        case "price":
                            AppUtils.ConfigNum.Pub_Price = Convert.ToInt16(dr["digits"]);
                            AppUtils.ConfigNum.Pub_Fprice = Convert.ToInt16(dr["numberformat"]);
                            break;
                        case "total":
                            AppUtils.ConfigNum.Pub_Total = Convert.ToInt16(dr["digits"]);
                            AppUtils.ConfigNum.Pub_Ftotal = Convert.ToInt16(dr["numberformat"]);
                            break;
                        case "discount":
                            AppUtils.ConfigNum.Pub_Discount = Convert.ToInt16(dr["digits"]);
                            AppUtils.ConfigNum.Pub_Fdiscount = Convert.ToInt16(dr["numberformat"]);
                            break;
                        case "tax":
                            AppUtils.ConfigNum.Pub_Tax = Convert.ToInt16(dr["digits"]);
                            AppUtils.ConfigNum.Pub_Ftax = Convert.ToInt16(dr["numberformat"]);
                            break;
                        case "rate":
                            AppUtils.ConfigNum.Pub_Rate = Convert.ToInt16(dr["digits"]);
                            AppUtils.ConfigNum.Pub_Frate = Convert.ToInt16(dr["numberformat"]);
                            break;
                        case "unitrate":
                            //稅率固定小數為6
                            AppUtils.ConfigNum.Pub_UnitRate = 6;
                            // Pub_FUnitRate takes numberformat from the row, which is 0 for the
                            // appended union row.
                            AppUtils.ConfigNum.Pub_FUnitRate = Convert.ToInt16(dr["numberformat"]);
                            break;
                    }
                }
            }

            // Unlike SetUnit, this method maps a nonzero return value from SetOrGetNumberDigits to
            // true and 0 to false.
            return result == 0 ? false : true;
        }

        /// <summary>
        /// 获取数量、价格、金额、折扣、含税单价小数位数
        /// </summary>
        /// <returns></returns>
        public static IHashObject GetNumberDigits()
        {
            IHashObject ohb = new HashObject();
            IList results = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Mode 1 makes the procedure return rows, which arrive as a list of hash objects
                // with typename and digits keys.
                results = AppUtils.ConvertDataTableToList(dbHelper.ExecuteProcedure("SetOrGetNumberDigits", 1));
            }

            // Every key starts at 0, so a type with no row still reports 0 digits. tax maps to
            // taxdig and rate to ratedig.
            ohb["qtydig"] = 0;
            ohb["pricedig"] = 0;
            ohb["totaldig"] = 0;
            ohb["taxdig"] = 0;
            ohb["discountdig"] = 0;
            ohb["ratedig"] = 0;
            foreach (IHashObject o in results)
            {
                switch (o["typename"].ToString())
                {
                    case "qty":
                        ohb["qtydig"] = o["digits"];
                        break;
                    case "price":
                        ohb["pricedig"] = o["digits"];
                        break;
                    case "total":
                        ohb["totaldig"] = o["digits"];
                        break;
                    case "discount":
                        ohb["discountdig"] = o["digits"];
                        break;
                    case "tax":
                        ohb["taxdig"] = o["digits"];
                        break;
                    case "rate":
                        ohb["ratedig"] = o["digits"];
                        break;
                };

            }

            return ohb;
        }

        /// <summary>
        /// 修改系统配置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int SetSys(IHashObject data)
        {
            int result = 0;
            IHashObject ohi = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Arguments are positional, and empty strings fill unused slots. Most bool
                // settings are sent as "1" or "0" text, but useUnique and tailBackPrice go as the
                // integers 1 or 0. VipCardMark is sent only when chkVipIC is true.
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZSetSYSsz", out ohi,
                    "",
                    data["costmode"], data["rowsum"],
                    data["backupday"], "",
                    "", "", "", "", "",
                    data.GetValue<bool>("chkcanprintscreen") ? "1" : "0", // syscon[9];
                    data.GetValue<bool>("chkqty") ? "1" : "0", //syscon[17]
                    data.GetValue<bool>("chkdiscount") ? "1" : "0", //syscon[18];
                    data["posconfigid"], data["PtypeUniqueSet"], data["JMSLimit"], data["NBPHLimit"], data["usepos"],
                                data.GetValue<bool>("useUnique") ? 1 : 0, data["manageType"], data.GetValue<bool>("tailBackPrice") ? 1 : 0,
                    data["goodsInputStyle"], data["PHSQLimit"], data["BoolDZT"], data["OaMessageTime"], data["UserNumber"], data["CPName"],
                    data.GetValue<bool>("boolmpo", false) ? "1" : "0",data.GetValue<bool>("chkVipIC",false)? "1" : "0",
                    data.GetValue<bool>("chkVipIC",false) ? data.GetValue<string>("VipCardMark","") : "",
                    data.GetValue<string>("VipCardMachine",""));
            }
            // modifydig comes back among the outputs. A value of 1 or 2 invalidates the cached qty
            // number type, 3 or 4 the discount type, and any other value invalidates nothing.
            int ifdig = ohi.GetValue<int>("modifydig", 0);
            if (ifdig == 1 || ifdig == 2)
            {
                XWNumberConfig.InvalidateNumberTypeInfo("qty");
            }
            if (ifdig == 3 || ifdig == 4)
            {
                XWNumberConfig.InvalidateNumberTypeInfo("discount");
            }
            // These process-wide VIP values are set from data after the call, whatever its result.
            // VipCardMark is stored here even when chkVipIC is false.
            AppUtils.IsVipICCard = data.GetValue<bool>("chkVipIC",false);
            AppUtils.VipCardMachine = data.GetValue<string>("VipCardMachine","");
            AppUtils.VipCardMark = data.GetValue<string>("VipCardMark", "");
            // A zero result returns modifydig instead. For example, result 0 with modifydig 3
            // returns 3 after the discount entry is invalidated. A nonzero result is returned as
            // it is.
            if (result == 0) return ifdig; else return result;
        }

        /// <summary>
        /// 更新系统开关状态
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int UpdateSyscon(IHashObject data)
        {
            int flag = 0;
            // order selects the syscon row, and stats is its new value, 0 when absent.
            int order = data.GetValue<int>("order");
            int stats = data.GetValue<int>("stats", 0);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //验收入库 不允许删除且不允许开通知单模式
                if (order == 106 && stats == 0)
                {
                    // A nonzero result from either check is returned at once and leaves syscon
                    // unchanged. The draft 4 or 6 check returns 1, and the draft 1 with vchtype
                    // 230 check returns 2.
                    flag = dbHelper.ExecuteIntSQL("Select 1 from dlyndx where draft in (4,6)");
                    if (flag != 0) return flag;

                    flag = dbHelper.ExecuteIntSQL("Select 2 from dlyndx where draft =1 and vchtype=230");
                    if (flag != 0)
                        return flag;
                }
                // Both values are integers formatted into the SQL. The update runs for any order,
                // including one that matches no row.
                string strSql = "update syscon set stats =" + stats.ToString() + " where [order] =" + order.ToString();
                dbHelper.ExecuteNonQuerySQL(strSql);
                // The SysCon client cache is invalidated after every update so cached copies of
                // the old states are dropped.
                Settings.InvalidateClientCache(SysConClientCacheProvider.CacheName);
                // These codes are returned after the update has run: 3 for order 105, and 4 when
                // order 111 is set to 0. Otherwise the method returns flag, which is 0 once the
                // checks passed or were skipped.
                if (order == 105)
                    return 3;
                if (stats == 0 && order == 111)//启动退货返点
                    return 4;
            }
            

            return flag;
        }
    }
}
#endregion
