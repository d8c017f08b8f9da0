/*
 * Static helpers for bill pages that each open their own DbHelper, or use the caller's, to run SQL
 * or stored procedures and return flags, codes or single rows. Bill codes are built along one
 * path: IniDataAndBillcodeSpicialProcess calls ChangeBillDateGetNewBillCode, which calls
 * GetNewBillCode, and that fills bill["billcode"] from BillUtils.GetBillCode only when
 * UserConfig.IfBillCode is set. AddPrintCount relies on IsNeedAdd throwing before anything is
 * inserted. Some lookups pass SelectFirstRow's result straight back, while others substitute an
 * empty HashObject when it yields null. The only state shared across calls is the static
 * UserConfig, SysData and UserInfo values that are read.
 */
using Galbenia.Web.Script;
using CarpaServer;
using System;
using System.Data;
using System.Web;
using CarpaServer.Service;
using CarpaServer.BillsHelper;
using CarpaServer.AC;
using CarpaServer.Vch;

namespace CarpaServer
{
    /// <summary>
    /// 服务端公共方法
    /// </summary>
    public class AppServerUtils
    {
        public AppServerUtils()
        {
        }
        #region 服务端公共方法
        /// <summary>
        /// 单据是否只读
        /// </summary>
        /// <param name="PageParams">页面参数</param>
        /// <param name="dbHelper">dbHelper</param>
        /// <param name="stypeid">stypeid</param>
        public static int GridInitIsReadonly(IHashObject PageParams, DbHelper dbHelper, string stypeid)
        {
            // An existing bill (id above 0) is read-only (1) unless GetIniSflag is false for the
            // stype and the page sent DraftReadOnly "0". New bills always get 0. Example: id 12,
            // flag false, DraftReadOnly "0" gives 0; the same bill with DraftReadOnly missing
            // gives 1.
            if (UtilsHelper.GetBillnumberId(PageParams) > 0)
                return (!ServiceUtils.GetIniSflag(stypeid) && !string.IsNullOrEmpty(PageParams.GetValue<string>("DraftReadOnly")) && PageParams.GetValue<string>("DraftReadOnly") == "0") ? 0 : 1;
            else
                return 0;
        }

        /// <summary>
        /// 取当前会计期的期初录入日期
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static string GetIniBillDate(DbHelper db)
        {
            // The initial-entry date is taken as the day before the current period's FBegin.
            string sql = string.Format(" SELECT FBegin FROM Ac_Period WHERE FPeriod = {0} ", SysData.fperiod);
            IHashObject obj = db.SelectFirstRow(sql) ?? new HashObject();
            IHashObject dr = obj;
            // Row keys are read in lower case. With no row for the current period, the latest FEnd
            // of all periods is returned as stored. Otherwise FBegin minus one day is returned,
            // formatted by DateTime.ToString in the current culture.
            if (!dr.ContainsKey("fbegin"))
            {
                IHashObject dr1 = db.SelectFirstRow("SELECT MAX(FEnd) AS fend FROM Ac_Period") ?? new HashObject();
                return dr1.GetValue<string>("fend");
            }
            else
                return dr.GetValue<DateTime>("fbegin").AddDays(-1).ToString();
        }

        /// <summary>
        /// 自动编号
        /// </summary>
        /// <param name="bill">bill</param>
        public static IHashObject GetNewBillCode(HashObject bill)
        {
            // The helper is disposed when the method returns, on every return path.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Convert.ToInt16 fails if billtype is not numeric or is outside the short range.
                int billtype = Convert.ToInt16(bill["billtype"]);
                string fullName1 = string.Empty;
                string fullName2 = string.Empty;
                string stypeid = bill.GetValue<string>("stypeid", "");
                string billdate = bill.GetValue<string>("billdate");
                // With bill codes switched off, the bill comes back unchanged and keeps any
                // existing billcode.
                if (!UserConfig.IfBillCode)
                    return bill;
                // In auto-numbering mode the code is built from the employee and stock full names.
                if (CarpaServer.Vch.BillUtils.IfAutoBillCode(db, billtype))
                {
                    bill["billcode"] = "";
                    fullName1 = bill.GetValue<string>("efullname", "");
                    fullName2 = bill.GetValue<string>("kfullname", "");
                    // The stock name is chosen by precedence, and the last assignment wins:
                    // kfullname, then kfullnameout when that key exists, then kfullnamein for
                    // types 161 and 188. Example: type 161 with kfullnameout "A" and kfullnamein
                    // "B" gives "B".
                    if (bill.ContainsKey("kfullnameout"))
                        fullName2 = bill.GetValue<string>("kfullnameout", "");
                    if (billtype == 161 || billtype == 188)
                        fullName2 = bill.GetValue<string>("kfullnamein", "");
                    // Null names become "" so GetBillCode never receives null.
                    if (string.IsNullOrEmpty(fullName1))
                        fullName1 = "";
                    if (string.IsNullOrEmpty(fullName2))
                        fullName2 = "";
                    bill["billcode"] = CarpaServer.Vch.BillUtils.GetBillCode(db, billtype, fullName1, fullName2, AppUtils.CheckBillInfo(billtype, 2, 1), billdate, stypeid);
                    return bill;
                }
                else
                {
                    // Otherwise the server's current month and day, unpadded (for example "3" and
                    // "7"), take the place of the two names.
                    bill["billcode"] = CarpaServer.Vch.BillUtils.GetBillCode(db, billtype, Convert.ToString(DateTime.Now.Month), Convert.ToString(DateTime.Now.Day), AppUtils.CheckBillInfo(billtype, 2, 1), billdate, stypeid);
                    return bill;
                }
            }
        }
        /// <summary>
        /// 保存修改日期获取自动编号
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public static IHashObject ChangeBillDateGetNewBillCode(HashObject bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // When codes are enabled this delegates to GetNewBillCode, which opens its own
                // helper and repeats the same check.
                if (!UserConfig.IfBillCode)
                    return bill;
                return GetNewBillCode(bill);
            }
        }

        /// <summary>
        /// 获取期初状态和期初日期
        /// </summary>
        /// <param name="PageParams">PageParams</param>
        /// <param name="dbHelper">dbHelper</param>
        /// <param name="bill">bill</param>
        /// <param name="inibilldate">期初日期</param>
        public static void IniDataAndBillcodeSpicialProcess(IHashObject PageParams, DbHelper dbHelper, ref IHashObject bill, object inibilldate)
        {
            // This runs only on an initial-balance page (isini "1") for a new bill. The id comes
            // from BillnumberId, falling back to lower-case billnumberid, then to "-1". Example:
            // billnumberid "-1" runs it; "25" skips it.
            if (PageParams.GetValue<string>("isini", "0") == "1" && PageParams.GetValue<string>("BillnumberId", PageParams.GetValue<string>("billnumberid", "-1")) == "-1")
            {
                // A separate object carries only the fields GetNewBillCode reads, so the bill
                // changes only through the two assignments at the end.
                HashObject hashObj = new HashObject();
                hashObj["billdate"] = inibilldate;
                hashObj["billtype"] = bill["billtype"];
                hashObj["stypeid"] = bill.GetValue<string>("stypeid", "");
                hashObj["efullname"] = bill.GetValue<string>("efullname", "");
                hashObj["kfullname"] = bill.GetValue<string>("kfullname", "");
                // kfullnameout is copied only when present. If it were always copied,
                // GetNewBillCode's ContainsKey check would let an empty value replace kfullname.
                if (bill.ContainsKey("kfullnameout"))
                    hashObj["kfullnameout"] = bill.GetValue<string>("kfullnameout", "");
                // kfullnamein is always copied, but GetNewBillCode reads it only for types 161 and
                // 188.
                hashObj["kfullnamein"] = bill.GetValue<string>("kfullnamein", "");
                IHashObject dr = ChangeBillDateGetNewBillCode(hashObj);
                // The bill takes the initial-entry date and the code generated for that date.
                bill["billdate"] = dr["billdate"];
                bill["billcode"] = dr.GetValue<string>("billcode");
            }

        }
        /// <summary>
        /// 获取期初群状态和期初日期
        /// </summary>
        /// <param name="PageParams">PageParams</param>
        /// <param name="bill">bill</param>
        public static void GetIniInfo(IHashObject PageParams, IHashObject bill)
        {
            // Only these bill types can be initial-balance bills; every other type gets isini 0.
            string vourch = "11,45,160,141,34,6,161,145,167,168,170,172,148,149,150,151,116,115,128,129,189,190,36,93,84,85";
            string billtype = Convert.ToString(bill["billtype"]);
            if (AppUtils.CheckExists(billtype, vourch))
            {
                // A null lookup result becomes an empty object, which sets isini to "0".
                IHashObject dr = CarpaServer.Vch.BillUtils.GetIniInfo(bill.GetValue<string>("billnumberid")) ?? new HashObject();
                IHashObject ini = dr;
                PageParams["isini"] = ini.GetValue<bool>("isini", false) ? "1" : "0";
            }
            else
            {
                PageParams["isini"] = 0;
            }
        }

        /// <summary>
        /// 检查单据是否已审核
        /// </summary>
        /// <param name="billnumberid">billnumberid</param>
        /// <param name="billtype">billtype</param>
        public static bool checkBillIsAudit(string billnumberid, int billtype)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billid", billnumberid);
                // billindexType is 0 for bill types 300 and 301 and 2 for all others.
                db.AddParameter("@billindexType", (AppUtils.ListContains("300,301", billtype.ToString())) ? 0 : 2);
                // The query selects a constant 1 when a matching audit row exists, so row presence
                // alone decides the result.
                DataRow row = db.ExecuteFirstRowSQL("Select  Top 1 1 as isaudit from  AuditingBill where billindexType=@billindexType AND BillNumberID=@billid");
                if (row == null) return false;
                // When a row exists its value is 1, so this returns true; no row returns false.
                return ((row["isaudit"] ?? 0).ToString() == "0" ? false : true);
            }
        }

        /// <summary>
        /// 搜索说明/备注
        /// </summary>
        /// <param name="filterStr">摘要</param>
        /// <param name="ntype"></param>
        public static object[] SearchExpOrCom(string filterStr, string ntype)
        {
            // The result is [status, id, content]: 1 with the id and content of a single match, 0
            // when nothing matches, 2 when several match. Example: three matches give {2, "", ""}.
            int result = 0; string retId = ""; string retCon = "";
            string strSql = "SELECT * FROM OftenExplain";
            // ntype "com" searches OftenComment; any other value searches OftenExplain.
            if (ntype == "com")
            {
                strSql = "SELECT * FROM OftenComment";
            }
            // The same parameter is matched against both the user code and the content, using the
            // pattern built by AppUtils.GetDoubleLikeStr.
            strSql += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));
                DataTable dt = db.ExecuteSQL(strSql);
                if (dt.Rows.Count == 1)
                {
                    result = 1;
                    retId = dt.Rows[0]["id"].ToString();
                    retCon = dt.Rows[0]["content"].ToString();
                }
                else if (dt.Rows.Count == 0)
                {
                    result = 0;
                    retId = "";
                    retCon = "";
                }
                else
                {
                    result = 2;
                    retId = "";
                    retCon = "";
                }
            }
            return (new object[] { result, retId, retCon });
        }

        /// <summary>
        /// 判断单据是否已结算或已生成凭证
        /// </summary>
        public static IHashObject CheckBillIsHaveVoucher(int billnumberId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // A link row with VourchBillId other than -1 means a voucher exists for the goods
                // bill. That row is returned; otherwise SelectFirstRow's empty result is passed
                // back.
                string sql = @"SELECT top 1 Goodsbillid 
                               FROM Ac_GoodsBill_VoucherBill
                               WHERE VourchBillId <> -1 and Goodsbillid=@billnumberId";
                db.AddParameter("@billnumberId", billnumberId);
                return db.SelectFirstRow(sql);
            }
        }
        /// <summary>
        /// 判断是否重获取单据编号
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="contrlName"></param>
        /// <returns></returns>
        public static bool IfReGetBillCode(int billtype, string contrlName)
        {
            // When SysData.IfSType is set, the branch-code control always requires a new code, and
            // the database is not consulted.
            if (contrlName == "分支机构编号" && SysData.IfSType)
                return true;
            // try/finally disposes the helper just as a using block would.
            DbHelper db = AppUtils.CreateDbHelper();
            try
            {
                return CarpaServer.Vch.BillUtils.IfReGetBillCode(db, billtype, contrlName);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// 切换承运商、往来单位类型自动编号
        /// </summary>
        /// <param name="bill">bill</param>
        public static IHashObject ChangeEtypeKtypeGetNewBillCode(HashObject bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // When codes are enabled this delegates to GetNewBillCode, which opens its own
                // helper.
                if (!UserConfig.IfBillCode)
                    return bill;
                return GetNewBillCode(bill);
            }
        }
        /// <summary>
        ///删除单据自定义列前验证个性化布局中该列是否已被引用并生成单据   
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool CheckCostomColumnCanDelete(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // int.Parse requires an integer order. The number is appended to "Costom" to name
                // the column, so order "3" checks Costom3.
                int columnOrder = int.Parse(data.GetValue<string>("order"));
                db.AddParameter("@billtype", data["billType"]);
                db.AddParameter("@InOrOut", data["InOrOut"]);
                // ISNULL lets a stored null InOrOut match an empty parameter. The query yields '1'
                // when any saved detail row holds a non-empty value in that column.
                DataRow row = db.ExecuteFirstRowSQL("IF EXISTS(SELECT 1 FROM CustomBillDetailColumns WHERE billtype=@billtype AND ISNULL(InOrOut,'')=@InOrOut AND (Costom" + columnOrder.ToString() + " IS NOT NULL AND Costom" + columnOrder.ToString() + "<>'')) BEGIN SELECT '1' END ELSE BEGIN SELECT '0' END ");
                // A column already in use cannot be deleted: false is returned and nothing is
                // saved.
                if (int.Parse(row[0].ToString()) > 0)
                    return false;
            }
            // The model stores the column type under the key "culomnType", read from "columnType".
            // It is saved after the helper above has been disposed.
            HashObject newRrmodel = new HashObject();
            newRrmodel["billType"] = data["billType"];
            newRrmodel["culomnType"] = data["columnType"];
            newRrmodel["order"] = data["order"];
            newRrmodel["InOrOut"] = data["InOrOut"];
            newRrmodel["HandleWay"] = data["HandleWay"];
            newRrmodel["CustomerCaption"] = data["CustomerCaption"];
            CostomFieldServer.SaveCustomBillDetailColumnsDefines(newRrmodel);
            return true;
        }
        /// <summary>
        /// 通过btypeid获取employee和department信息
        /// </summary>
        /// <param name="btypeId"></param>
        /// <returns></returns>
        public static IHashObject GetEmployeeInfo(string btypeId, string UserId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Left joins turn a missing employee, department or branch into '' values. A row
                // comes back only when the btype's etypeid is among the employees
                // F_GetManDetailEType returns for UserId.
                string sql = @"SELECT isnull(btype.etypeid,'') as etypeid,isnull(employee.FullName,'') as efullname,
                                isnull(employee.dtypeid,'') as dtypeid,isnull(Department.FullName,'') as dfullname,
                                isnull(SType.TypeId,'') as stypeid,isnull(SType.FullName,'') as sfullname 
                               FROM btype
                               LEFT JOIN employee on btype.etypeid = employee.typeId 
                               LEFT JOIN Department on employee.DtypeID = Department.typeid
                               LEFT JOIN SType ON employee.STypeID = SType.TypeId
                               WHERE btype.typeId=@typeId and btype.etypeid in (select typeid from F_GetManDetailEType(@UserId))";
                db.AddParameter("@typeId", btypeId);
                db.AddParameter("@UserId", UserId);
                return db.SelectFirstRow(sql);
            }
        }
        /// <summary>
        /// 经办人是否已停用
        /// </summary>
        /// <param name="btypeId"></param>
        /// <returns></returns>
        public static bool IsEmployeeDisable(string btypeId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // ISNULL makes a null deleted flag read as 0 rather than DBNull. Convert.ToBoolean
                // then turns non-zero into true.
                string sql = @"SELECT isnull(employee.deleted,'') FROM BTYPE left join employee on BTYPE.etypeid = employee.typeId where BTYPE.typeId = @btypeId";
                db.AddParameter("@btypeId", btypeId);
                return Convert.ToBoolean(db.ExecuteScalerSQL(sql));
            }
        }

        /// <summary>
        /// 部门是否已停用
        /// </summary>
        /// <param name="dtypeId"></param>
        /// <returns></returns>
        public static bool IsDepartmentDisable(string dtypeId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Any non-zero deleted value makes the department count as disabled.
                string sql = @"SELECT deleted FROM dbo.Department WHERE typeid = @dtypeId";
                db.AddParameter("@dtypeId", dtypeId);
                return Convert.ToBoolean(db.ExecuteScalerSQL(sql));
            }
        }
        /// <summary>
        /// 经办人是否可用
        /// </summary>
        /// <param name="dtypeId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public static bool IsEmployeeOper(string dtypeId, string UserId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The count of matching ids among those F_GetAllManagerBaseTypeId returns for the
                // user is converted to bool, so any match means true.
                string sql = @"SELECT COUNT(TypeId) FROM F_GetAllManagerBaseTypeId('',9,@UserId) WHERE TypeId = @dtypeId";
                db.AddParameter("@UserId", UserId);
                db.AddParameter("@dtypeId", dtypeId);
                return Convert.ToBoolean(db.ExecuteScalerSQL(sql));
            }
        }
        /// <summary>
        /// 部门已停用并且经办人不可用
        /// </summary>
        /// <param name="dtypeid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static bool IsDtypeDisableAndEtypeOper(string dtypeid, string userid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // First the department's deleted flag is read, then whether it is in the user's
                // manageable set, using the same query as IsEmployeeOper.
                string sql = @"SELECT deleted FROM dbo.Department WHERE typeid = @dtypeId";
                db.AddParameter("@dtypeId", dtypeid);
                bool IsDiasableDtype = Convert.ToBoolean(db.ExecuteScalerSQL(sql));
                sql = @"SELECT COUNT(TypeId) FROM F_GetAllManagerBaseTypeId('',9,@UserId) WHERE TypeId = @dtypeId";
                db.AddParameter("@UserId", userid);
                db.AddParameter("@dtypeId", dtypeid);
                bool IsOperEtype = Convert.ToBoolean(db.ExecuteScalerSQL(sql));
                // The result is true when the department is disabled or outside the user's set.
                // Example: not deleted and count 0 gives true.
                return IsDiasableDtype || !IsOperEtype;
            }
        }
        /// <summary>
        /// 增加打印次数
        /// </summary>
        /// <param name="addcount">增加次数</param>
        /// <param name="billnumberid">单据编号</param>
        /// <param name="billtype">单据类型</param>
        public static void AddPrintCount(int addcount, string billnumberid, string billtype)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // IsNeedAdd throws unless extra prints are allowed, so nothing below runs in that
                // case.
                IsNeedAdd(billnumberid, billtype, db);
                db.AddParameter("@etypeid", UserInfo.UserID);
                db.AddParameter("@billnumberid", billnumberid);
                db.AddParameter("@billtype", billtype);
                db.AddParameter("@addprintcount", addcount);
                //将增加的打印次数记录下来,在所设置的最大打印次数是5的情况下:开单时就打印达到最大打印次数5次的情况，
                //原因是：客户端判断发送给服务端的打印次数是小于所设置的5次进行赋值的，这样之后发送给服务端的打印次数还是小于
                //5次，开单时不会增加打印次数
                db.ExecuteNonQuerySQL("insert into AddPrintCountRecord values(@billtype,@billnumberid,@etypeid,@addprintcount)");
                // Bill types in this list get only the count record, without an operation-log
                // entry.
                if (!AppUtils.ListContains("300,301,204,162,163,164,203,127,306,71,72,87,88", billtype))
                {
                    string strSql = "INSERT INTO BillOperateLog(billnumberid,operatetype,etypeid,OperateTime,ip) values(@billnumberid,@operatetype,@etypeid,GETDATE(),@ip)";
                    db.AddParameter("@billnumberid", billnumberid);
                    db.AddParameter("@operatetype", "增加打印次数");
                    db.AddParameter("@etypeid", UserInfo.UserID);
                    // HttpContext.Current must be set, so this has to run inside a web request.
                    db.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
                    db.ExecuteNonQuerySQL(strSql);
                }
            }
        }
        /// <summary>
        /// 判断是否需要增加打印次数
        /// </summary>
        /// <param name="billnumberid">单据编号</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="db"></param>
        public static void IsNeedAdd(string billnumberid, string billtype, DbHelper db)
        {
            //判断是否是超过最大次数
            db.AddParameter("@BillNumberId", billnumberid);
            db.AddParameter("@BillType", billtype);
            // This sums PrintCount over every print record of the bill, counting 0 when there are
            // none.
            object countobj = db.ExecuteScalerSQL("SELECT ISNULL(SUM(PrintCount),0) FROM PrintRecord WHERE BillNumberId=@BillNumberId AND BillType=@BillType");
            // Adding is refused while total prints are below UserConfig.FullPrintCount. Example:
            // limit 5 and 3 printed throws; 5 printed continues.
            if (int.Parse(countobj.ToString()) < UserConfig.FullPrintCount)
                throw new Exception("当前单据未超过最大打印次数，无需增加打印次数！");
            //判断此用户的增加次数是否大于0
            db.AddParameter("@etypeid", UserInfo.UserID);
            db.AddParameter("@billnumberid", billnumberid);
            db.AddParameter("@billtype", billtype);
            // The GROUP BY returns no row when this user has no records, so dr stays null and the
            // check passes. A positive sum means the user already has extra prints.
            IHashObject dr = db.SelectFirstRow("select sum(addprintcount) as addcount from AddPrintCountRecord where billnumberid=@billnumberid and etypeid=@etypeid and billtype=@billtype group by billtype,billnumberid,etypeid");
            if (dr != null && Convert.ToInt32(dr["addcount"]) > 0)
                throw new Exception("当前单据已有增加的打印次数，无需增加打印次数！");
        }
        /// <summary>
        /// 获取个性化布局columntype
        /// </summary>
        /// <returns></returns>
        public static IHashObject GetAtypeId1(IHashObject obj)
        {
            HashObject rst = new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int returnValue = 0;
                // The stype and bill type are passed to Web_GetAtype, and the procedure's return
                // value is captured separately.
                db.AddParameter("stypeid", obj["stypeid"]);
                db.AddParameter("billtypeid", obj["billtypeid"]);
                DataTable DT = db.ExecuteProcedureAndReturnValue("Web_GetAtype", ref returnValue);
                // With no row, both keys are still set to "" so callers can read them
                // unconditionally. returnvalue is set in every case.
                if (DT.Rows.Count == 0)
                {
                    rst["atypeid1"] = "";
                    rst["atypeid1name"] = "";
                }
                else
                {
                    rst["atypeid1"] = DT.Rows[0]["atypeid1"];
                    rst["atypeid1name"] = DT.Rows[0]["atypeid1name"];
                }
                rst["returnvalue"] = returnValue;
            }
            return rst;
        }

        /// <summary>
        /// 获取当前分支机构的核算单位
        /// 如果不存在独立核算
        /// 则向上递归直到获取到有独立核算的上级机构
        /// </summary>
        /// <returns></returns>
        public static string GetVerifyStypeId(IHashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@stypeid", obj["stypeid"]);
                // A single lookup returns the branch's own id when IsSelfVerify is 1, otherwise
                // its verifyid.
                IHashObject dr = db.SelectFirstRow(@"SELECT CASE WHEN IsSelfVerify=1 
                                                                 then typeid 
                                                                 ELSE verifyid 
                                                            END AS TypeId 
                                                            FROM dbo.SType 
                                                            WHERE TypeId=@stypeid");
                // The lower-case key matches the TypeId alias. "" is returned when the branch is
                // not found.
                if (dr != null && dr.ContainsKey("typeid"))
                    return dr["typeid"].ToString();
            }
            return "";
        }
        /// <summary>
        /// CheckBillVourchered系统方法中传入sql，现已删除，重写方法获取vourchbillid
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IHashObject GetVourchBillId(IHashObject obj)
        {
            // The empty object is replaced by SelectFirstRow's result, so callers receive that
            // result even when no row matches.
            IHashObject dr=new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billnumberid", obj["billnumberid"]);
                dr = db.SelectFirstRow("SELECT vourchbillid FROM dbo.Ac_GoodsBill_VoucherBill WHERE GoodsBillId=@billnumberid");
            }
            return dr;
        }
        /// <summary>
        /// 获取业务监管系统参数
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static IHashObject GetAc_CurrencyBasisType(string cid)
        {
            IHashObject dr;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The rate and system row come from VoucherBillUtils; the helper is disposed once
                // it returns.
                dr = VoucherBillUtils.GetAccountRateAndSysrow(db, cid);
            }
            return dr;
        }

        /// <summary>
        /// 打印模板是否配置了自定义单据样式
        /// </summary>
        /// <param name="ConfigGUID"></param>
        /// <returns></returns>
        public static bool BillIsCustomStyle(string ConfigGUID)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // A form-kind customFieldData row for the template's ConfigGUID marks a custom
                // style.
                string sql = " SELECT ID FROM customFieldData where elementId=@ConfigGUID AND configKind='form'";
                db.AddParameter("@ConfigGUID", ConfigGUID);
                // A missing row becomes an empty object, so the count check returns false.
                IHashObject dr = db.SelectFirstRow(sql) ?? new HashObject();
                IHashObject hash = dr;
                return hash.Count > 0;
            }
        }
        #endregion
    }
}
