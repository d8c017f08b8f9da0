/*
 * Static helpers for bill pages. They cover a visibility check tied to auditing flows, deleting,
 * stopping or releasing orders with user messages, and registration figures such as bill counts,
 * the account-set name, the operator count and the number of active account sets. There is also a
 * server-info consistency check. The methods that query create their own DbHelper in a using
 * block. Error checks go through VchUtils.CheckError.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据功能的工具方法类
    /// </summary>
    public static class VchFunctionUtils
    {
        public static bool getVisible(string type)
        {
            // Visible by default. Only when SysData.IfSType is false does visibility depend on an
            // auditing flow existing: "300" is used for type "sale" and "301" for any other type,
            // both with "00001".
            bool visible = true;
            if (!SysData.IfSType)
            {
                visible = AppUtils.IsExistsAuditingFlow(type == "sale" ? "300" : "301", "00001");
            }
            return visible;
        }
        /// <summary>
        ///  执行订单，主要包括删除订单，中止订单，解除订单中止
        /// </summary>
        /// <param name="obj">前台传入的参数集合</param>
        /// <returns></returns>
        public static HashObject ExecOrder(HashObject obj)
        {
            // The result starts as re 0 with an empty message. A success with an unlisted
            // exectype, or a failure code outside 1 to 5, therefore returns re 0 and no message.
            HashObject retobj = new HashObject();
            retobj["re"] = 0;
            retobj["msg"] = "";
            int re = 0;
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                // billnumberid, billtype and exectype are passed positionally, and a return value
                // of 0 means the procedure succeeded.
                re = dbhelper.ExecuteReturnValueProcedure("Gp_DelOrderBill", obj["billnumberid"], obj["billtype"], obj["exectype"]);
                if (re == 0)
                {
                    // exectype is upper-cased before matching, so "del" and "Del" both hit the DEL
                    // case.
                    switch (obj["exectype"].ToString().ToUpper())
                    {
                        case "DEL":
                            // Only a delete logs the bill id to a text file and removes the bill's
                            // PrintRecord rows. Quotes are doubled in both values used in that
                            // statement.
                            AppUtils.WriteDelBillInfoToTxtFile(obj["billnumberid"].ToString(), "订单");
                            dbhelper.ExecuteNonQuerySQL(string.Format("delete from PrintRecord where BillNumberId = '{0}' and BillType = '{1}'", Convert.ToString(obj["billnumberid"]).Replace("'", "''"), Convert.ToString(obj["billtype"]).Replace("'", "''")));
                            retobj["re"] = re;
                            retobj["msg"] = "成功删除选中订单！";
                            break;
                        case "STOP":
                            retobj["re"] = re;
                            retobj["msg"] = "成功中止选中订单！";
                            break;
                        case "STOPFREE":
                            retobj["re"] = re;
                            retobj["msg"] = "成功解除中止选中订单！";
                            break;
                    }
                }
                else
                {
                    // Codes 1 and 5 mean the order is finished, 2 that a sale or purchase bill
                    // already uses it, 3 that it is already stopped, and 4 that it is not stopped.
                    switch (re)
                    {
                        case 1:
                            retobj["re"] = re;
                            retobj["msg"] = "该订单已经完成,不能删除！";
                            break;
                        case 2:
                            retobj["re"] = re;
                            retobj["msg"] = "该订单在销售/进货开单中已经被使用过,不能删除！";
                            break;
                        case 3:
                            retobj["re"] = re;
                            retobj["msg"] = "该订单已属于中止过的订单,不能中止！";
                            break;
                        case 4:
                            retobj["re"] = re;
                            retobj["msg"] = "该订单属正常订单,无需解除中止！";
                            break;
                        case 5:
                            retobj["re"] = re;
                            retobj["msg"] = "该订单已经完成,不能中止！";
                            break;
                    }
                }
            }
            return retobj;
        }

        /// <summary>
        /// 获取系统注册信息
        /// </summary>
        /// <returns></returns>
        public static IHashObject getCompInfo()
        {
            // The returned object is the first BType row with TypeID "00000", plus a billcount
            // text built from three COUNT(*) queries. For example, counts 12, 3 and 0 give
            // "单据数量12/订单单据数量3/会计凭证数量0".
            IHashObject obj;
            string billcount = string.Empty;//单据的数量
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                //获取编号信息
                string sql = "SELECT TOP 1 * FROM BType WHERE TypeID = '00000'";
                obj = dbhelper.SelectFirstRow(sql);

                sql = "SELECT COUNT(*) AS billcount FROM BillIndex";

                //获取单据数量
                IHashObject obj1 = dbhelper.SelectSingleRow(sql);
                billcount = "单据数量" + obj1["billcount"].ToString();

                //获取订单数量
                sql = "SELECT COUNT(*) AS billcount FROM OrderBill";
                IHashObject obj2 = dbhelper.SelectSingleRow(sql);
                billcount += "/订单单据数量" + obj2["billcount"].ToString();

                //获取会计凭证数量
                sql = "SELECT COUNT(*) AS billcount FROM Ac_Voucher";
                IHashObject obj3 = dbhelper.SelectSingleRow(sql);
                billcount += "/会计凭证数量" + obj3["billcount"].ToString();

                obj.Add("billcount", billcount);
            }
            return obj;
        }

        /// <summary>
        /// 账套
        /// </summary>
        /// <returns></returns>
        public static string getAccountName()
        {
            string accountname = string.Empty;
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                // The table name is AppUtils.productName followed by ztinfo. No row leaves the
                // name as an empty string.
                string sql = string.Format("select top 1 ztname from {0}ztinfo", AppUtils.productName);
                IHashObject obj = dbhelper.SelectFirstRow(sql);
                if (obj != null)
                {
                    accountname = obj["ztname"].ToString();
                }
            }
            return accountname;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        /// <returns></returns>
        public static int getUserCount()
        {
            int count = 0;
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                // Counts loginuser rows whose etypeid is not "00001". The cast expects the count
                // column as an int, and 0 is returned when no row comes back.
                string sql = "select count(*) as ucount from loginuser where etypeid <> '00001'";
                IHashObject obj = dbhelper.SelectFirstRow(sql);
                if (obj != null)
                {
                    count = (int)obj["ucount"];
                }
            }
            return count;
        }

        public static string GetMasterDBConnStr()
        {
            // Replaces the Initial Catalog value with master and keeps the rest. For example,
            // "Data Source=s;Initial Catalog=abc;User ID=u" becomes "Data Source=s;Initial
            // Catalog=master;User ID=u". A blank string is returned unchanged.
            string conStr = AppUtils.MasterConnectionString.Trim();
            if (conStr.Length <= 0)
                return conStr;
            string key = "Initial Catalog=";
            int start = conStr.IndexOf(key) + key.Length;
            int end = conStr.IndexOf(";", start);
            // When the catalog is the last item and has no trailing semicolon, everything up to
            // the end of the string is replaced.
            if (end < 0)
                end = conStr.Length;
            return string.Format("{0}master{1}", conStr.Substring(0, start), conStr.Substring(end, conStr.Length - end));
        }
        /// <summary>
        /// 按账套获取激活账套数量
        /// </summary>
        /// <returns></returns>
        public static int getActivedAccountNumber()
        {
            //获取账套列表，并判断激活的账套数量
            int actived = 0;
            //获取主数据库的连接
            string conn = GetMasterDBConnStr();
            using (DbHelper helper = new DbHelper(conn, true))
            {
                // Databases are excluded by these fixed names, and each remaining database is
                // checked in turn.
                IHashObjectList accounts = helper.Select(string.Format("SELECT name FROM master.dbo.sysdatabases where name not in ('master','tempdb','model','msdb','pubs','Northwind') "));
                for (int i = 0; i < accounts.Count; i++)
                {
                    string dbName = accounts[i]["name"].ToString().ToLower();
                    IHashObject zt;
                    // A failing probe query skips that database instead of ending the count, and
                    // so does a database without the productName ZTInfo table.
                    try
                    {
                        // A ] in a database name is doubled so the name stays inside the bracketed
                        // identifier.
                        zt = helper.SelectFirstRow(string.Format("SELECT TOP 1 1 FROM [{0}]..sysobjects WHERE name = '{1}ZTInfo'",
                        dbName.Replace("]", "]]"), AppUtils.productName));
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    if (zt == null)
                    {
                        continue;
                    }
                    // Only a row with deleted 0 and actived 1 counts, and actived is checked again
                    // as the string "1". Each database adds at most one to the count.
                    zt = helper.SelectFirstRow(string.Format("SELECT * FROM [{0}]..{1}ZTInfo WHERE deleted = 0 AND actived = 1",
                        dbName.Replace("]", "]]"), AppUtils.productName));
                    if (zt != null && zt.GetValue<string>("actived", "") == "1")
                    {
                        actived++;
                    }
                }
            }
            return actived;
        }
        /// <summary>
        /// 校验服务器信息
        /// </summary>
        public static void CheckInfo()
        {
            // Returns early unless ZCFlag is "1", DogNo is set and curflag is "1". Only then are
            // the three server-info strings read, using selectors 1, 2 and 3 from three different
            // config sources.
            if (SysData1.ZCFlag != "1") return;
            if (string.IsNullOrEmpty(SysData1.DogNo)) return;
            if (SysData.curflag != "1") return;
            string ss1 = ServerInfo.getInfo(SysData.curinfo, 1);
            string ss2 = ServerInfo.getInfo(SysData1.curinfo, 2);
            string ss3 = ServerInfo.getInfo(UserConfig.curinfo, 3);
            // The error fires when any of the three strings is non-empty or any two of them
            // differ. Its message includes ss1.
            CheckError(!(string.IsNullOrEmpty(ss1) && string.IsNullOrEmpty(ss2) && string.IsNullOrEmpty(ss3)) ||
                (ss1 != ss2 || ss1 != ss3 || ss2 != ss3), string.Format("发生未知错误，请确认！{0}", ss1));
        }
        /// <summary>
        /// 校验错误
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="err"></param>
        /// <param name="args"></param>
        public static void CheckError(bool condition, string err, params object[] args)
        {
            // Forwards the condition, message and format arguments unchanged to
            // VchUtils.CheckError.
            VchUtils.CheckError(condition, err, args);
        }
    }
}
