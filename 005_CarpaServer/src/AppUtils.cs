using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web;
using CarpaServer.Common;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// 应用服务的公用函数：当前用户与帐套连接、系统配置、日期与数字格式、列表判断
    /// </summary>
    public static partial class AppUtils
    {
        #region 用户与数据库连接

        /// <summary>
        /// 当前登录用户信息
        /// </summary>
        public static LoginUserInfo UserInfo
        {
            get { return LoginUserInfo.GetInstance(); }
        }

        /// <summary>
        /// 当前帐套数据库连接串
        /// </summary>
        public static string ConnectionString
        {
            get { return UserInfo.ConnectionString; }
        }

        /// <summary>
        /// 访问当前帐套数据库的助手
        /// </summary>
        public static DbHelper CreateDbHelper()
        {
            return new DbHelper(ConnectionString, true);
        }

        public static DbHelper CreateDbHelper(string connectionString)
        {
            return new DbHelper(connectionString, true);
        }

        /// <summary>
        /// 主数据库连接串：Web.config 中名为 ConnectionString 的连接
        /// </summary>
        public static string LoadMasterConnectionString()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[DbHelper.ConnectionStringName];
            if (settings == null || string.IsNullOrEmpty(settings.ConnectionString))
                throw new ConfigurationErrorsException("Web.config 未配置数据库连接 " + DbHelper.ConnectionStringName);
            return settings.ConnectionString;
        }

        public static string MasterConnectionString
        {
            get { return LoadMasterConnectionString(); }
        }

        public static DbHelper CreateMasterDbHelper()
        {
            return new DbHelper(MasterConnectionString, true);
        }

        /// <summary>
        /// 主数据库连接串所连的数据库名，登录时按所选帐套替换
        /// </summary>
        public static string DefaultDatabase { get; set; }

        /// <summary>
        /// 连接配置
        /// </summary>
        public static readonly ConnectConfig connectConfigNum = new ConnectConfig();

        public sealed class ConnectConfig
        {
            public string MasterConnectionString
            {
                get { return AppUtils.MasterConnectionString; }
            }
        }

        /// <summary>
        /// 数据搬移状态：搬移期间，除搬移人外的用户不能使用被搬移的帐套
        /// </summary>
        public static readonly DataMoving DataMovingInfo = new DataMoving();

        public sealed class DataMoving
        {
            private readonly object sync = new object();

            /// <summary>
            /// 是否正在搬移
            /// </summary>
            public bool State { get; private set; }

            /// <summary>
            /// 搬移人（小写的操作员ID）
            /// </summary>
            public string Operator { get; private set; } = "";

            /// <summary>
            /// 被搬移的帐套（小写的数据库名）
            /// </summary>
            public string DB { get; private set; } = "";

            /// <summary>
            /// 当前用户在当前帐套开始搬移
            /// </summary>
            public void DataMovingStart()
            {
                lock (sync)
                {
                    Operator = (UserInfo.UserID ?? "").ToLower();
                    DB = (UserInfo.Database ?? "").ToLower();
                    State = true;
                }
            }

            /// <summary>
            /// 搬移人结束搬移
            /// </summary>
            public void DataMovingEnd(string userId)
            {
                lock (sync)
                {
                    if (State && Operator == (userId ?? "").ToLower())
                    {
                        State = false;
                        Operator = "";
                        DB = "";
                    }
                }
            }

            /// <summary>
            /// 用户能否登录帐套：帐套正在搬移时只有搬移人能登录
            /// </summary>
            public bool CanLogin(string database, string userId)
            {
                return !(State && DB == (database ?? "").ToLower() && Operator != (userId ?? "").ToLower());
            }
        }

        #endregion

        #region 产品与版本

        /// <summary>
        /// 产品线（QP、V3、A8 ...），由 Web.config 的 productName 设置
        /// </summary>
        public static string productName
        {
            get { return ConfigurationManager.AppSettings["productName"]; }
        }

        /// <summary>
        /// 系统版本（sysdata 的 Edition）
        /// </summary>
        public static string GetEdition()
        {
            return CheckUserConfig("sysdata", "Edition", "");
        }

        #endregion

        #region 系统配置

        /// <summary>
        /// 读配置表中 SubName 为 name 的 SubValue，无此项时返回默认值
        /// </summary>
        public static string CheckUserConfig(string table, string name, string defaultValue)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@SubName", name);
                IHashObject row = db.SelectFirstRow("SELECT SubValue FROM " + DbHelper.CheckParameter(table) + " WHERE SubName = @SubName");
                if (row == null || row["subvalue"] == null || row["subvalue"] == DBNull.Value)
                    return defaultValue;
                return row["subvalue"].ToString();
            }
        }

        /// <summary>
        /// 配置值是否等于 value，无此项时返回默认值
        /// </summary>
        public static bool CheckUserConfigBool(string table, string name, string value, bool defaultValue)
        {
            string config = CheckUserConfig(table, name, null);
            return config == null ? defaultValue : config == value;
        }

        /// <summary>
        /// 系统选项（SysCon 中 [Order] 为 order 的 Stats），无此项时返回默认值
        /// </summary>
        public static int CheckSysCon(int order, int defaultValue = 0)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@Order", order);
                IHashObject row = db.SelectFirstRow("SELECT Stats FROM SysCon WHERE [Order] = @Order");
                if (row == null || row["stats"] == null || row["stats"] == DBNull.Value)
                    return defaultValue;
                return Convert.ToInt32(row["stats"]);
            }
        }

        #endregion

        #region 错误

        /// <summary>
        /// 条件成立时以 msg 报错
        /// </summary>
        public static void CheckError(bool cond, string msg, params object[] args)
        {
            if (cond)
                throw new Exception(args.Length > 0 ? string.Format(msg, args) : msg);
        }

        #endregion

        #region 日期

        /// <summary>
        /// 当前日期，yyyy-MM-dd
        /// </summary>
        public static string GetCruDate()
        {
            return DateTime.Today.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 查询的默认起始日期：本月第一天，yyyy-MM-dd
        /// </summary>
        public static string CheckMonthProcDate()
        {
            return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 系统启用日期：月结表（MonthProc）第一个期间的开始日期，yyyy-MM-dd；未开账时为空串
        /// </summary>
        public static string CheckSysStartDate()
        {
            using (DbHelper db = CreateDbHelper())
            {
                IHashObject row = db.SelectFirstRow("SELECT Convert(varchar(10), StartDate, 120) AS startdate FROM MonthProc WHERE Period = (SELECT MIN(Period) FROM MonthProc)");
                return row == null ? string.Empty : row.GetValue<string>("startdate");
            }
        }

        /// <summary>
        /// 日期转为 yyyy-MM-dd；空值为空串
        /// </summary>
        public static string DateToStr(object date)
        {
            if (date == null || date == DBNull.Value || date.ToString().Trim() == "")
                return "";
            return Convert.ToDateTime(date).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 日期转为 yyyy-MM-dd；空值为 emptyValue
        /// </summary>
        public static string DateToStr(object date, string emptyValue)
        {
            string text = DateToStr(date);
            return text == "" ? emptyValue : text;
        }

        #endregion

        #region 数字

        /// <summary>
        /// 按 2 或 4 位小数带千分位格式化，值为零时为 "0"
        /// </summary>
        public static string FormatNumberZero(object number, int zero)
        {
            if (zero != 2 && zero != 4) zero = 4;
            if (number == null || number == DBNull.Value) return "0";
            decimal value = Convert.ToDecimal(number);
            string format = zero == 2 ? "N" : "N4";
            if (Math.Round(value, zero) == 0) return "0";
            return value.ToString(format);
        }

        /// <summary>
        /// 按数字类型（qty、price、total ...）配置的小数位格式化，未配置的类型用 zero 位
        /// </summary>
        public static string FormatNumberZero(object number, string numberType, int zero)
        {
            if (number == null || number == DBNull.Value || number.ToString().Trim() == "") return "0";
            decimal value = Convert.ToDecimal(number);
            int digits = ConfigNum.GetDigits(numberType, zero);
            if (Math.Round(value, digits) == 0) return "0";
            return value.ToString("N" + digits);
        }

        /// <summary>
        /// 按数字类型配置的小数位舍入，不带千分位、不带末尾的零
        /// </summary>
        public static string FormatNumberZeroString(object number, string numberType, int zero)
        {
            if (number == null || number == DBNull.Value || number.ToString().Trim() == "") return "0";
            int digits = ConfigNum.GetDigits(numberType, zero);
            return Math.Round(Convert.ToDecimal(number), digits, MidpointRounding.AwayFromZero).ToString("0." + new string('#', Math.Max(digits, 1)));
        }

        /// <summary>
        /// 数量按 2 或 4 位小数格式化，不带末尾的零
        /// </summary>
        public static string FormatNumberZeroQty(object number, int zero)
        {
            if (zero != 2 && zero != 4) zero = 4;
            if (number == null || number == DBNull.Value) return "0";
            return Convert.ToDecimal(number).ToString(zero == 2 ? "##############0.##" : "##############0.####");
        }

        /// <summary>
        /// 四舍五入到 digits 位小数
        /// </summary>
        public static decimal Round(decimal value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 数量的零值
        /// </summary>
        public static readonly decimal zeroQty = 0m;

        /// <summary>
        /// 各数字类型的小数位（numberconfig），登录或修改小数位配置时载入
        /// </summary>
        public static readonly NumberDigits ConfigNum = new NumberDigits();

        public sealed class NumberDigits
        {
            public int Pub_Qty = 2, Pub_Price = 2, Pub_Total = 2, Pub_Tax = 2, Pub_Discount = 2, Pub_Rate = 2, Pub_UnitRate = 6;
            public int Pub_Fqty, Pub_Fprice, Pub_Ftotal, Pub_Ftax, Pub_Fdiscount, Pub_Frate, Pub_FUnitRate;

            internal int GetDigits(string numberType, int defaultDigits)
            {
                switch ((numberType ?? "").ToLower())
                {
                    case "qty": return Pub_Qty;
                    case "price": return Pub_Price;
                    case "total": return Pub_Total;
                    case "tax": return Pub_Tax;
                    case "discount": return Pub_Discount;
                    case "rate": return Pub_Rate;
                    case "unitrate": return Pub_UnitRate;
                    default: return defaultDigits;
                }
            }
        }

        #endregion

        #region 字符串与列表

        /// <summary>
        /// 逗号分隔的列表中是否有 str（区分大小写，不去空格）
        /// </summary>
        public static bool ListContains(string list, string str)
        {
            if (string.IsNullOrEmpty(list)) return false;
            return Array.IndexOf(list.Split(','), str) >= 0;
        }

        public static bool ListContains(string list, int value)
        {
            return ListContains(list, value.ToString());
        }

        /// <summary>
        /// chkStr 是否在逗号分隔的 arrStr 中
        /// </summary>
        public static bool CheckExists(string chkStr, string arrStr)
        {
            foreach (string str in arrStr.Split(','))
            {
                if (str == chkStr)
                    return true;
            }
            return false;
        }

        public static bool CheckExists(int chkValue, string arrStr)
        {
            return CheckExists(chkValue.ToString(), arrStr);
        }

        public static string Left(string str, int len)
        {
            if (str.Length > len)
                return str.Substring(0, len);
            return str;
        }

        public static string Right(string str, int len)
        {
            if (str.Length > len)
                return str.Substring(str.Length - len, len);
            return str;
        }

        /// <summary>
        /// 两端加 % 的模糊查询串
        /// </summary>
        public static string GetDoubleLikeStr(object value)
        {
            return "%" + Convert.ToString(value) + "%";
        }

        /// <summary>
        /// 右端加 % 的模糊查询串
        /// </summary>
        public static string GetRightLikeStr(object value)
        {
            return Convert.ToString(value) + "%";
        }

        /// <summary>
        /// 参数中没有 key 或其值为空时设为 value
        /// </summary>
        public static void setDefaultValue(IHashObject param, string key, object value)
        {
            if (!param.ContainsKey(key) || param[key] == null || param[key].ToString() == "")
                param[key] = value;
        }

        #endregion

        #region 价格与基础资料

        /// <summary>
        /// 价格类型表（PriceType）中类型为 types（逗号分隔，如 "R,S"）的价格，按 SortLevel 排序；
        /// 非管理员只取其被授权的（EmployeePower 模块 1201、1202、1203）。
        /// addEmpty 时首项为空价格，显示为 emptyText。各项有 id、pricename、displayname、type。
        /// </summary>
        public static IHashObjectList GetPriceList(string types, bool addEmpty, string emptyText = "")
        {
            using (DbHelper db = CreateDbHelper())
            {
                string[] typeList = types.Split(',');
                string[] names = new string[typeList.Length];
                for (int i = 0; i < typeList.Length; i++)
                {
                    names[i] = "@type" + i;
                    db.AddParameter(names[i], typeList[i].Trim());
                }
                string sql = "SELECT PriceTypeID AS id, PriceName AS pricename, DisplayName AS displayname, Type AS type, SortLevel AS sortlevel FROM PriceType WHERE Type IN (" + string.Join(",", names) + ")";
                if (!UserInfo.IsAdmin)
                {
                    db.AddParameter("@operator", UserInfo.UserID);
                    sql += " AND PriceTypeID IN (SELECT ActionID FROM EmployeePower WHERE Etypeid = @operator AND ModuleID IN (1201, 1202, 1203))";
                }
                IHashObjectList list = db.Select(sql + " ORDER BY SortLevel");
                if (addEmpty)
                    list.Insert(0, new HashObject(new string[] { "id", "pricename", "displayname", "type" }, new object[] { "", emptyText, emptyText, "" }));
                return list;
            }
        }

        #endregion

        #region 基础资料

        /// <summary>
        /// 基础资料表 table 中 id 的全名（FullName）；分支机构表以 BranchID 为键，其它表以 TypeID 为键；无此记录时为空串
        /// </summary>
        public static string GetBaseFullName(string table, string id)
        {
            string key = string.Equals(table, "branch", StringComparison.OrdinalIgnoreCase) ? "BranchID" : "TypeID";
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@id", id ?? "");
                IHashObject row = db.SelectFirstRow("SELECT FullName FROM " + DbHelper.CheckParameter(table) + " WHERE " + key + " = @id");
                return row == null ? string.Empty : row.GetValue<string>("fullname", string.Empty);
            }
        }

        /// <summary>
        /// 选择框显示的名称：基础资料表 table 中 id 的全名
        /// </summary>
        public static string GetUserSelectNameFromId(string id, string table)
        {
            return GetBaseFullName(table, id);
        }

        /// <summary>
        /// 基础资料表 table 中全名为 fullName、并满足附加条件 condition（如 " and sonnum = 0"）的记录的 TypeID；无此记录时为空串
        /// </summary>
        public static string GetBaseSonTypeId(string table, string fullName, string condition)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@fullname", fullName ?? "");
                IHashObject row = db.SelectFirstRow("SELECT TypeID FROM " + DbHelper.CheckParameter(table) + " WHERE FullName = @fullname " + condition);
                return row == null ? string.Empty : row.GetValue<string>("typeid", string.Empty);
            }
        }

        /// <summary>
        /// 分支机构是否已开账（Branch.IniOver 为 1）
        /// </summary>
        public static bool GetBranchIniOver(string branchId)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@branchid", branchId ?? "");
                IHashObject row = db.SelectFirstRow("SELECT IniOver FROM Branch WHERE BranchID = @branchid");
                return row != null && row.GetValue<int>("iniover") == 1;
            }
        }

        /// <summary>
        /// 商品的辅助属性（AssistType），按 TypeOrder：各项有 typeid、fullname，readonly 为该属性是否启用（Choose）
        /// </summary>
        public static IHashObjectList GetAssisttype()
        {
            using (DbHelper db = CreateDbHelper())
            {
                IHashObjectList list = db.Select("SELECT TypeID AS typeid, TypeName AS fullname, Choose AS choose FROM AssistType ORDER BY TypeOrder");
                foreach (IHashObject item in list)
                    item["readonly"] = item.GetValue<int>("choose") == 1;
                return list;
            }
        }

        /// <summary>
        /// 商品的辅助属性（AssistType），按 TypeOrder：各项有 id、name
        /// </summary>
        public static IHashObjectList GetAssistType()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.Select("SELECT TypeID AS id, TypeName AS name FROM AssistType ORDER BY TypeOrder");
            }
        }

        /// <summary>
        /// 基础资料表 table 中 id 的编号（UserCode）；无此记录时为空串
        /// </summary>
        public static string GetBaseUserCode(string table, string id)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@id", id ?? "");
                IHashObject row = db.SelectFirstRow("SELECT UserCode FROM " + DbHelper.CheckParameter(table) + " WHERE TypeID = @id");
                return row == null ? string.Empty : row.GetValue<string>("usercode", string.Empty);
            }
        }

        /// <summary>
        /// 科目 typeid 的全名；给出分支机构时取该机构的科目
        /// </summary>
        public static string GetAtypeFullName(string typeid, string branchId)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid ?? "");
                string sql = "SELECT FullName FROM Atype WHERE TypeID = @typeid";
                if (!string.IsNullOrEmpty(branchId))
                {
                    db.AddParameter("@branchid", branchId);
                    sql += " AND BranchID = @branchid";
                }
                IHashObject row = db.SelectFirstRow(sql);
                return row == null ? string.Empty : row.GetValue<string>("fullname", string.Empty);
            }
        }

        /// <summary>
        /// 当前操作员的表格显示行数
        /// </summary>
        public static int GetLoginUserDeRowCount()
        {
            return CarpaServer.UserInfo.UserDeRowCount;
        }

        /// <summary>
        /// 单据的审核状态：审核记录（AuditingBill）的 IfAudit（订单 BillIndexType 为 0，其它单据为 1）；未提交审核时为 0
        /// </summary>
        public static int GetAuditState(int vchcode, bool isOrder)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@vchcode", vchcode);
                db.AddParameter("@billindextype", isOrder ? 0 : 1);
                IHashObject row = db.SelectFirstRow("SELECT IfAudit FROM AuditingBill WHERE VchCode = @vchcode AND BillIndexType = @billindextype");
                return row == null ? 0 : row.GetValue<int>("ifaudit");
            }
        }

        /// <summary>
        /// 单据类型名称表（BillName），按 SortID：各项有 billtype、billname
        /// </summary>
        public static IHashObjectList GetBillTypeList()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.Select("SELECT BillType AS billtype, BillName AS billname FROM BillName ORDER BY SortID");
            }
        }

        /// <summary>
        /// 供选择的单据类型：单据类型名称表中除 excludeBillTypes（逗号分隔）外的各类型，首项为“所有单据类型”
        /// </summary>
        public static IHashObjectList GetBillTypeNames(string excludeBillTypes = "")
        {
            using (DbHelper db = CreateDbHelper())
            {
                string sql = "SELECT * FROM BillName";
                List<string> names = new List<string>();
                foreach (string billType in (excludeBillTypes ?? "").Split(','))
                {
                    if (billType.Trim().Length == 0) continue;
                    names.Add("@billtype" + names.Count);
                    db.AddParameter(names[names.Count - 1], billType.Trim());
                }
                if (names.Count > 0) sql += " WHERE BillType NOT IN (" + string.Join(",", names.ToArray()) + ")";
                IHashObjectList result = db.Select(sql + " ORDER BY SortID");
                IHashObject all = new HashObject();
                all["billtype"] = "";
                all["billname"] = "所有单据类型";
                result.Insert(0, all);
                return result;
            }
        }

        /// <summary>
        /// 单据类型是否启用调入(出)仓库（多仓库设置 Qp_MulStockConfig 中该类型已选）
        /// </summary>
        public static bool IfMulKType(int billType)
        {
            return MulStockConfig.Data.GetValue<bool>(billType.ToString());
        }

        /// <summary>
        /// 当前登录用户信息
        /// </summary>
        public static LoginUserInfo LoginUserInfo
        {
            get { return LoginUserInfo.GetInstance(); }
        }

        /// <summary>
        /// 单据类型表：每项为 名称,简称,单据类型,请求号,特征码（与客户端的单据类型表相同）
        /// </summary>
        private static readonly string[] BillTypes = {"仓库入库单据,RK,418,4829,AB1B2E","仓库出库单据,CK,419,4837,AB1B2E","仓库调拨单据,CD,420,4845,AB1B2E","期初未实物入库单据,WR,422,0000,AB1B2E","期初未实物出库单据,VC,421,0000,AB1B2E","固定资产增加单,ZJ,212,2530,AB1B2E","固定资产减少单,GJ,213,2535,AB1B2E","固定资产折旧单,GZZJ,214,2540,E","零售单,LS,305,151,AB1EKP","销售订单,XD,300,132,B1EKP","组合品销售订单,ZHXD,313,133,B1EKP","销售出库单,XK,11,51,AB1EKP","组合品销售出库单,ZHXK,12,54,AB1EKP","销售退货单,XT,45,52,AB1EKP","组合品销售退货单,ZHXT,46,55,AB1EKP","收款单,XS,4,53,B1B2E","受托代销收货单,SS,144,214,B2EKP","受托代销结算单,SJ,145,215,AB2EP","受托代销退货单,ST,146,216,B2EKP","受托代销调价单,SI,147,217,B2EP","委托代销发货单,WF,140,210,B1EKP","委托代销结算单,WJ,141,211,AB1EP","委托代销退货单,WT,142,212,B1EKP","委托代销调价单,WI,143,213,B1EP","采购订单,JD,301,133,B2EKP","采购入库单,JK,34,62,AB2EKP","采购退货单,JT,6,63,AB2EKP","付款单,JF,66,64,B1B2E","同价调拨,TD,17,69,EKKP","变价调拨,BD,21,70,EKKP","调拨申请,DBSQ,22,70,EKKP","报损单,BS,9,71,EKP","报溢单,BY,14,72,EKP","赠送单,ZS,139,171,B1B2EKP","获赠单,HZ,126,172,B1B2EKP","调价单,TJ,57,73,EKP","生产拆装单,CZ,16,122,EKKP","借出开单,CK,87,140,B1B2EKP","借进开单,JJ,71,139,B1B2EKP","借出还回,CH,88,142,B1B2EKP","借进还出,JC,72,141,B1B2EKP","应收款增加,YZ,116,78,E","应收款减少,YJ,115,79,E","应付款增加,FZ,128,80,E","应付款减少,FJ,129,81,E","费用单,FY,36,123,AB1B2E","其他收入单,QS,93,124,AB1B2E","转款单,ZK,77,125,AE","固定资产购买,GG,84,194,AB1B2E","固定资产变卖,GB,85,195,AB1B2E","固定资产折旧,GZ,78,196,E","待摊费用发生,FF,5,192,AE","待摊费用摊销,FT,10,193,AE","返利核算执行单,FQ,148,245,AB1EP","价保执行单,JB,149,247,AB1EP","获利核算执行单,HQ,150,276,AB2EP","获得价保执行单,JG,151,403,AB2EP","入库货位单,RF,152,407,EKPL","出库货位单,CF,153,408,EKPL","货位调拨单,DF,154,409,EKPLL","换货单,HH,155,428,AB1EKKP","商品维修受理单,WS,157,432,AB1B2EKKP","现金费用单,XF,158,499,AE","业务凭证,KP,159,515,AE","销售换货单,XH,160,580,AB1EKKP","采购换货单,CH,161,581,AB2EKKP","销售发票,XFP,162,621,B1EP","采购发票,CFP,163,625,B2EP","库存盘点,PM,306,152,EKP","生产模板,,127,,P","业务员提成规则设置,TC,164,619,P","维修接件单,WJJ,165,647,B1EKP","维修单,WWX,166,648,B1EKP","维修取件单,WQJ,167,649,AB1EKP","整机更换单,WGH,168,650,AB1EKP","送修单,WSX,169,651,B2EKP","送修返回单,WSF,170,652,B2EKP","报修单,WBX,171,653,B1EP","上门维修单,WSW,172,654,B1EKP","维修品调入单,WDR,173,655,EKKP","维修品调出单,WDC,174,656,EKKP","维修品调拨单,WDB,175,657,EKKP","维修估价单,WGJ,177,659,B1EKP","快修单,KXD,178,660,B1EKP","旧件回收单,HS,180,661,E","洗车结算单,XC,179,662,E","洗车次数充值单,CCD,182,663,E","会员储值充值单,CZD,181,664,E","积分兑换单,JFD,183,665,B1EKP","报价单,BJD,184,666,B1EP","询价单,XJD,185,667,B2EP","保险理赔单,LP,186,1369,B1EP","分支机构调拨出库单,SCD,187,716,EKKP","分支机构调拨入库单,SRD,188,719,EKKP","预收款单,YSK,189,725,B1EP","预付款单,YFK,190,728,B2EP","领料出库单,LLD,191,729,B1B2EKP","返修单,FXD,192,730,EKP","工具入库台账单,GJR,193,731,EP","工具出库台账单,GJC,194,732,EP","救援单,JYD,196,733,EKPB1","领料退回单,LLT,197,734,EKB1B2P","维修回访单,WXHF,198,735,B1B2EP","维修结算单,JDDJ,195,1463,B1B2EP","三包索赔单,SPD,200,1464,B2EP","其他入库单,QTRK,201,736,EKP","其他出库单,QTCK,202,737,EKP","请购单,QG,204,738,EP","序列号调整单,XLHTZ,203,739,EP","采购费用分摊,JKFY,205,740,E","销售费用分摊,XDFY,206,741,E","维修销售发票,WXFP,207,742,BE","车辆使用登记单,CLSY,208,743,E","车辆费用单,CLFY,209,744,E","零售退货单,RB,215,745,AB1EKP","固定资产盘点单,GDZCPD,307,2539,E","资金调拨单,ZJDBD,310,4318,S","提成单,TCD,311,619,S","参照计划提成设置,TCSZ,309,4373,P","会员批量储值充值单,PLCZD,312,664,E","发出商品退货单,FCT,403,4604,B1EKP","发出商品出库单,FC,402,4595,B1EKP","暂估入库单,GR,400,4574,B2EKP","暂估退货单,GT,401,4583,B2EKP","采购暂估开票,CZG,404,4616,B2EP","销售发货开票,XFH,405,4624,B1EP"};

        /// <summary>
        /// 单据类型表中第 inputOption 列等于 billType 的第一项的第 outputOption 列（列：0 名称、1 简称、2 单据类型、3 请求号、4 特征码）；无此项时为 null
        /// </summary>
        public static string CheckBillInfo(int billType, int inputOption, int outputOption)
        {
            string value = billType.ToString();
            foreach (string billTypeInfo in BillTypes)
            {
                string[] columns = billTypeInfo.Split(',');
                if (columns[inputOption] == value)
                    return columns[outputOption];
            }
            return null;
        }


        /// <summary>
        /// 往来单位的类别（BTypeLx）：客户与供应商不分开（UserConfig.BtypeAll）时为 3，
        /// 否则采购（kind 为 cg）为 2（供应商），销售为 1（客户）
        /// </summary>
        public static string GetBtypeAll(string kind)
        {
            if (UserConfig.BtypeAll) return "3";
            return kind == "cg" ? "2" : "1";
        }

        /// <summary>
        /// 基础资料表 table 中是否有 typeid 的记录；checkLevel 大于 0 时，该记录（根 00000 除外）不存在即报错
        /// </summary>
        public static bool GetBaseInfo(string table, string typeid, int checkLevel = 0)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid ?? "");
                IHashObject row = db.SelectFirstRow("SELECT * FROM " + QuoteName(table) + " WHERE TypeID = @typeid");
                CheckError(checkLevel > 0 && row == null && typeid != "00000", "该记录已不存在，可能已被其他操作员删除！");
                return row != null;
            }
        }

        /// <summary>
        /// 表名等标识符加上方括号
        /// </summary>
        public static string QuoteName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 单据类型 billType 的名称（单据类型表）；无此类型时为空串
        /// </summary>
        public static string ChkBillInfo(string billType)
        {
            int type;
            return int.TryParse(billType, out type) ? CheckBillInfo(type, 2, 0) ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// 单据自定义列（costom1…）的值转为保存的文本，同 ObjectHashMapper.FromDic 给单据的字符串字段所做：日期为 yyyy-MM-dd，空值为空串
        /// </summary>
        public static object CustormConvert(string fieldName, object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd");
            return Convert.ToString(value);
        }

        /// <summary>
        /// 日期为最大值（表示无日期）时为 emptyValue，否则原样返回
        /// </summary>
        public static string MaxDateTimeToEmpty(string date, string emptyValue = "")
        {
            DateTime value;
            if (DateTime.TryParse(date, out value) && value.Date == DateTime.MaxValue.Date)
                return emptyValue;
            return date;
        }

        /// <summary>
        /// ServerInfo 加解密所用的密钥（flag 1、2、3）。密钥不在本程序中：返回 null，
        /// ServerInfo.getInfo/setInfo 因而原样返回其值，不解密任何隐藏的字符串
        /// </summary>
        public static string getServerInfo(int flag)
        {
            return null;
        }

        /// <summary>
        /// 商品分组（SalabilityPtype，PtypeGroupPageHelper.SaveGroup 保存的）：组号 groupid、组名 groupname，按组号
        /// </summary>
        public static IHashObjectList GetGroups()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.Select("SELECT DISTINCT GroupId, GroupName FROM SalabilityPtype ORDER BY GroupId");
            }
        }

        /// <summary>
        /// 操作员（loginuser）及其职员名称：etypeid、fullname；只列当前用户权限范围内的（FN_GetPowerRangeEList，同操作日志的查询）
        /// </summary>
        public static IHashObjectList GetOperators()
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@userid", UserInfo.UserID);
                return db.Select("SELECT l.etypeid, e.FullName FROM loginuser l INNER JOIN employee e ON e.typeId = l.etypeid"
                    + " WHERE l.etypeid IN (SELECT typeid FROM FN_GetPowerRangeEList(@userid, '')) ORDER BY l.etypeid");
            }
        }

        /// <summary>
        /// 昨天，yyyy-MM-dd
        /// </summary>
        public static string GetYesterday()
        {
            return DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 系统设置已改：重新读取当前帐套的 UserConfig、SysData、SysData1 设置
        /// </summary>
        public static void ClearSystemSettingCache()
        {
            UserConfig.InvalidateCache();
            SysData.InvalidateCache();
            SysData1.InvalidateCache();
        }

        /// <summary>
        /// 商品 ptypeid 的各价格（或折扣）类型及该商品的价格（PtypePrice）：kind 1 销售价格（S）、2 销售折扣（D）、
        /// 3 采购价格（B）、4 采购折扣（K）、5 扣率（M）；非管理员只列有权限（EmployeePower）的类型；按 SortLevel
        /// </summary>
        public static DataTable GetPtypePriceTypes(string ptypeid, int kind)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@ptypeid", ptypeid ?? "");
                db.AddParameter("@type", "SDBKM".Substring(kind - 1, 1));
                string sql = "SELECT t.*, ISNULL(p.Price,0) AS price, ISNULL(p.Price,0) AS hideprice FROM PriceType t LEFT JOIN PtypePrice p ON p.PriceTypeid = t.PriceTypeID AND p.Ptypeid = @ptypeid WHERE t.[Type] = @type";
                if (!UserInfo.IsAdmin)
                {
                    db.AddParameter("@operator", UserInfo.UserID);
                    db.AddParameter("@module", kind <= 2 ? 1201 : kind <= 4 ? 1202 : 1203);
                    sql += " AND t.PriceTypeID IN (SELECT ActionID FROM EmployeePower WHERE Etypeid = @operator AND ModuleID = @module)";
                }
                return db.ExecuteSQL(sql + " ORDER BY t.SortLevel");
            }
        }

        /// <summary>
        /// 基础资料表 table 中全名为 fullName 的记录的 TypeID；无此记录时为空串
        /// </summary>
        public static string GetBaseTypeid(string table, string fullName)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@fullname", fullName ?? "");
                IHashObject row = db.SelectFirstRow("SELECT TypeID FROM " + QuoteName(table) + " WHERE FullName = @fullname");
                return row == null ? string.Empty : row.GetValue<string>("typeid", string.Empty);
            }
        }

        /// <summary>
        /// 检查基础资料表 table 中全名为 fullName 的记录存在（同 GetBaseInfo 按 TypeID 的检查）
        /// </summary>
        public static void GetBaseTypeidInfo(string table, string fullName)
        {
            CheckError(GetBaseTypeid(table, fullName) == string.Empty, "该记录已不存在，可能已被其他操作员删除！");
        }

        /// <summary>
        /// 分支机构是否启用验收（Branch.CheckAndAccept 为 1）
        /// </summary>
        public static bool GetBranchCheckAndAccept(string branchId)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@branchid", branchId ?? "");
                IHashObject row = db.SelectFirstRow("SELECT CheckAndAccept FROM Branch WHERE BranchID = @branchid");
                return row != null && row.GetValue<int>("checkandaccept") == 1;
            }
        }

        /// <summary>
        /// 把字典的各项复制到一个新的 IHashObject
        /// </summary>
        public static IHashObject TranIDicToHash(IDictionary<string, object> dictionary)
        {
            IHashObject result = new HashObject();
            foreach (KeyValuePair<string, object> pair in dictionary)
                result[pair.Key] = pair.Value;
            return result;
        }

        /// <summary>
        /// 文本（UTF-8）的 MD5，32 位大写十六进制
        /// </summary>
        public static string Md5Encrypt(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 文本按字节计的长度（Encoding.Default，同加密狗数据的读写）
        /// </summary>
        public static int StrLengthByByte(string text)
        {
            return Encoding.Default.GetByteCount(text ?? "");
        }

        /// <summary>
        /// 按字节截取文本：从第 start 个字节起取 length 个字节（Encoding.Default），超出部分不取
        /// </summary>
        public static string SubstringByByte(string text, int start, int length)
        {
            byte[] bytes = Encoding.Default.GetBytes(text ?? "");
            if (start >= bytes.Length || length <= 0) return string.Empty;
            return Encoding.Default.GetString(bytes, start, Math.Min(length, bytes.Length - start));
        }

        /// <summary>
        /// 是否有未开账的分支机构
        /// </summary>
        public static bool IfExitNoStartStype()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.ExecuteScalerSQL("SELECT 1 WHERE EXISTS(SELECT 1 FROM Branch WHERE ISNULL(IniOver, 0) <> 1)") != null;
            }
        }

        /// <summary>
        /// 操作系统的位数："64" 或 "32"
        /// </summary>
        public static string Distinguish64or32System()
        {
            return Environment.Is64BitOperatingSystem ? "64" : "32";
        }

        /// <summary>
        /// 分支机构 stypeid 是否设了单据类型 billType 的审核流程（启用的，非“不审核”）
        /// </summary>
        public static bool IsExistsAuditingFlow(string billType, string stypeid)
        {
            using (DbHelper db = CreateDbHelper())
            {
                db.AddParameter("@billtype", billType);
                db.AddParameter("@stypeid", stypeid);
                return db.SelectFirstRow("SELECT TOP 1 1 AS flag FROM AuditingFlowSet WHERE Billtype = @billtype AND stypeid = @stypeid AND AuditingType <> 0 AND LEFT(AuditingReason, 1) <> '1'") != null;
            }
        }

        /// <summary>
        /// 删除单据的记录：在应用目录 data/DelBillInfo.txt 末尾记下时间、操作员、单据名称和单据编号
        /// </summary>
        public static void WriteDelBillInfoToTxtFile(string billnumberId, string billName)
        {
            string folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.AppendAllText(System.IO.Path.Combine(folder, "DelBillInfo.txt"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}{4}", DateTime.Now, UserInfo.UserID, billName, billnumberId, Environment.NewLine), Encoding.UTF8);
        }

        #endregion

        #region 产品版本

        public static string V3VersionList
        {
            get { return "V3_Tx,V3_Dn,V3_Jc,V3_Sp,V3_Net"; }
        }

        public static string A8VersionList
        {
            get { return "A8_Tx,A8_Dn,A8_Jc,A8_Dc,A8_Sp"; }
        }

        public static string QpVersionList
        {
            get { return "Qp_Pj,Qp_2s,Qp_Mr,Qp_3s,Qp_4s"; }
        }

        /// <summary>
        /// 当前产品版本（如 V3_Net、Qp_2s），由 Web.config 的 CruVer 设置
        /// </summary>
        public static string CruVer
        {
            get { return ConfigurationManager.AppSettings["CruVer"] ?? string.Empty; }
        }

        /// <summary>
        /// 专卖版本号（2、4 ...），由 Web.config 的 QPVer 设置
        /// </summary>
        public static string QPVer
        {
            get { return ConfigurationManager.AppSettings["QPVer"] ?? string.Empty; }
        }

        /// <summary>
        /// 当前产品版本是否在版本列表 list（逗号分隔）中
        /// </summary>
        public static bool IncludeVersionTag(string list)
        {
            return ListContains(list, CruVer);
        }

        /// <summary>
        /// 能否使用序列号：由系统版本（SysData.Edition）和注册的站点类型（SysData1.OffLine）决定
        /// </summary>
        public static bool CheckCanSerial()
        {
            string edition = SysData.Edition;
            string offLine = SysData1.OffLine;
            if (productName == "V3")
            {
                return (edition == "2" && (offLine == "4" || offLine == "5")) ||
                        (edition == "5" && (offLine == "4" || offLine == "5")) ||
                        (edition == "8" && (offLine == "10" || offLine == "11"));
            }
            return (edition == "2" && (offLine == "4" || offLine == "5")) ||
                (edition == "5" && (offLine == "6" || offLine == "7")) ||
                (edition == "8" && (offLine == "10" || offLine == "11"));
        }

        /// <summary>
        /// 是否为最终版（TOP）：帐套 SysData 的 IssueVersion 带 TOP 标记
        /// </summary>
        public static bool IsTopEdition()
        {
            return IsTopEdition(ConnectionString);
        }

        /// <summary>
        /// 连接 connectionString 的帐套是否为最终版（TOP）
        /// </summary>
        public static bool IsTopEdition(string connectionString)
        {
            using (DbHelper db = CreateDbHelper(connectionString))
            {
                IHashObject row = db.SelectFirstRow("SELECT SubValue FROM SysData WHERE SubName = 'IssueVersion'");
                return row != null && row.GetValue<string>("subvalue", string.Empty).Contains("TOP");
            }
        }

        #endregion

        #region 登录时读入的设置

        /// <summary>
        /// 以下各值在登录时（LoginHelper）从帐套读入，供其后的请求使用
        /// </summary>
        public static string EveryDay { get; set; }
        public static string reip { get; set; }
        public static string DogFlag { get; set; }
        public static bool IsTop { get; set; }
        public static int PosTime { get; set; }
        public static bool IsVipICCard { get; set; }
        public static string VipCardMark { get; set; }
        public static string VipCardMachine { get; set; }
        public static int Pub_QuickPrint { get; set; }
        public static int DbListCount { get; set; }
        public static int pub_CurrSiteId { get; set; }

        #endregion

        #region 页面

        /// <summary>
        /// 页面的数字小数位数（数量、单价、金额、折扣、税率、单位换算率），客户端按此取整
        /// </summary>
        public static void GetDigits(Galbenia.Web.Ajax.ServerContext context)
        {
            context["dig_qty"] = ConfigNum.Pub_Qty;
            context["dig_price"] = ConfigNum.Pub_Price;
            context["dig_total"] = ConfigNum.Pub_Total;
            context["dig_discount"] = ConfigNum.Pub_Discount;
            context["dig_tax"] = ConfigNum.Pub_Tax;
            context["dig_unitrate"] = ConfigNum.Pub_UnitRate;
        }

        /// <summary>
        /// 当前请求的会话
        /// </summary>
        public static System.Web.SessionState.HttpSessionState CurrentSession
        {
            get { return HttpContext.Current.Session; }
        }

        #endregion

        #region 数据转换

        public static IList ConvertDataTableToList(DataTable table)
        {
            ArrayList list = new ArrayList(table.Rows.Count);
            foreach (DataRow row in table.Rows)
                list.Add(DbHelper.DataRowToObject(row));
            return list;
        }

        public static IHashObject ConvertDataRowToHashObject(DataRow row)
        {
            return DbHelper.DataRowToObject(row);
        }

        /// <summary>
        /// 以 columns（列名 => 类型名，如 "System.Int32"）建表，rows 的各项（IHashObject）各成一行：
        /// 项中与列同名（DataTable 列名不分大小写）的值填入该列，缺的列为 DBNull
        /// </summary>
        public static DataTable CreateDataTable(Dictionary<string, string> columns, IList rows)
        {
            DataTable table = new DataTable();
            foreach (KeyValuePair<string, string> column in columns)
                table.Columns.Add(column.Key, Type.GetType(column.Value, true));
            foreach (IHashObject item in rows)
            {
                DataRow row = table.NewRow();
                foreach (KeyValuePair<string, object> field in item)
                {
                    if (table.Columns.Contains(field.Key))
                        row[field.Key] = field.Value ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        #endregion

        #region 短信

        /// <summary>
        /// 短信账号：用户配置（UserConfig）中的 smsAccount，客户端的 UserConfig.smsAccount 读的也是此项
        /// </summary>
        public static string GetSmsAccount()
        {
            return UserConfigBase.DicData.GetValue<string>("smsAccount", string.Empty);
        }

        /// <summary>
        /// 短信账号的密码：用户配置中的 smsPwd（客户端以 UserConfig.smsPwd 验证账号）
        /// </summary>
        public static string GetSmsPassword()
        {
            return UserConfigBase.DicData.GetValue<string>("smsPwd", string.Empty);
        }

        /// <summary>
        /// 短信模板（SmsTemplate）：各项有 id、message，同短信发送页删除、保存模板后重建的列表
        /// </summary>
        public static IHashObjectList GetSmsTemplate()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.Select("SELECT [id] AS id, message FROM SmsTemplate");
            }
        }

        #endregion

        #region 注册、主页与各页的选择列表

        /// <summary>
        /// 短信账号设置页（PGN_SmsMessage）的数据：account 为保存过的短信账号（setSms 存入、GetSmsAccount 读出的）；
        /// 密码以密文存放，不读出
        /// </summary>
        public static IHashObject GetSms()
        {
            IHashObject sms = new HashObject();
            sms["account"] = GetSmsAccount();
            return sms;
        }

        /// <summary>
        /// 是否为试用（未注册）版：服务器读到的注册（SysData1 的 ZCFlag 为 "1"）与加密狗号（DogNo）缺一即是，
        /// 同 ClientUtils、BuyUtils 的判断
        /// </summary>
        public static bool IsEvaluationApp()
        {
            return SysData1.ZCFlag != "1" || string.IsNullOrEmpty(SysData1.DogNo);
        }

        /// <summary>
        /// 主页打开后要显示并随即关闭窗口的消息（客户端 MainAction 读 OutputMessageAndClose）
        /// </summary>
        public static void OutputMessageAndClose(Galbenia.Web.Ajax.ServerContext context, string message)
        {
            context["OutputMessageAndClose"] = message;
        }

        /// <summary>
        /// 主页交给客户端的两项设置（MainService 的 PUBLIC_MEN、pub_BranchIsSale）。没有文件说明它们从何读入，
        /// 在有人设置前保持默认值
        /// </summary>
        public static int PUBLIC_MEN { get; set; }
        public static bool pub_BranchIsSale { get; set; }

        /// <summary>
        /// 域名解析出的第一个 IPv4 地址；解析不出时为空串
        /// </summary>
        public static string getIpFromDomain(string domain)
        {
            try
            {
                foreach (System.Net.IPAddress address in System.Net.Dns.GetHostAddresses(domain))
                {
                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return address.ToString();
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// 上传给厂商服务（upCustomerData1）的客户数据：服务器读到的注册信息（SysData1），依 SysData1 列出的次序
        /// </summary>
        public static object[] uData()
        {
            return new object[] { SysData1.ZCFlag, SysData1.DogNo, SysData1.Company, SysData1.AreaName, SysData1.SeriaNo,
                SysData1.ZCDate, SysData1.UseDate, SysData1.OPCounter, SysData1.AccountNum };
        }

        /// <summary>
        /// 期初单据的开始日期：系统启用日期（CheckSysStartDate）；未开账时为当前日期
        /// </summary>
        public static string GetIniBillDate()
        {
            string startDate = CheckSysStartDate();
            return string.IsNullOrEmpty(startDate) ? GetCruDate() : startDate;
        }

        /// <summary>
        /// 有没有 DIY 订制单（DiyIndex，DIY 系统存入的），有时销售单显示“调入 DIY 草稿”
        /// </summary>
        public static bool CheckIfShowdiy()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.SelectFirstRow("SELECT TOP 1 1 AS flag FROM DiyIndex") != null;
            }
        }

        /// <summary>
        /// 机构类型列表（types 为逗号分隔的类型号，空串为全部）：各项有 id、name，
        /// 名称为同号前缀机构的名称（BaseUtils.GetBCTitle："00003" 商场专柜、"00004" 加盟店、"00007" 自营店，0 无名称）
        /// </summary>
        public static IHashObjectList GetBranchTypeList(string types)
        {
            IHashObjectList list = new HashObjectList();
            foreach (string type in (string.IsNullOrEmpty(types) ? "0,3,4,7" : types).Split(','))
            {
                int id = Convert.ToInt32(type.Trim());
                list.Add(new HashObject(new string[] { "id", "name" }, new object[] { id, CarpaServer.Base.BaseUtils.GetBCTitle("0000" + id) }));
            }
            return list;
        }

        /// <summary>
        /// POS 机（PosInfo）：posid、usercode、fullname，同 POS 选择页的，按 PosID
        /// </summary>
        public static IHashObjectList GetPosList()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.Select("SELECT PosID AS posid, UserCode AS usercode, FullName AS fullname FROM PosInfo ORDER BY PosID");
            }
        }

        /// <summary>
        /// POS 配置（CommonPosConfig，POS 科目设置页按 Rec 读写的），按 Rec
        /// </summary>
        public static IHashObjectList GetPosConfig()
        {
            using (DbHelper db = CreateDbHelper())
            {
                return db.Select("SELECT * FROM CommonPosConfig ORDER BY Rec");
            }
        }

        /// <summary>
        /// 会员卡类型的“是否停用”：isstop 为 "0" 是（已停用，ifstop 为 1）、"1" 否，同卡类型页读出的；addEmpty 非 0 时首项为空
        /// </summary>
        public static IHashObjectList GetIsSop(int addEmpty)
        {
            return ChoiceList(addEmpty, "0", "是", "1", "否");
        }

        /// <summary>
        /// 会员卡类型的计算方式：type "0" 折扣、"1" 价格，同卡类型页的；addEmpty 非 0 时首项为空
        /// </summary>
        public static IHashObjectList GetCardType(int addEmpty)
        {
            return ChoiceList(addEmpty, "0", "折扣", "1", "价格");
        }

        /// <summary>
        /// 成本模式（Ptype.CostMode），名称同商品资料查询的：0 加权平均法、1 先进先出法、2 后进先出法、3 手工指定法
        /// </summary>
        public static IHashObjectList GetCostMode()
        {
            return ChoiceList(0, 0, "加权平均法", 1, "先进先出法", 2, "后进先出法", 3, "手工指定法");
        }

        /// <summary>
        /// 条码格式（Ptype.FORMATID），名称同商品资料查询的
        /// </summary>
        public static IHashObjectList GetBarCodeFormat()
        {
            return ChoiceList(0, "bsc", "商品条码＋尺码＋颜色", "bcs", "商品条码＋颜色＋尺码");
        }

        /// <summary>
        /// 颜色尺码配置（Ptype.CSPZ），同订货会导入定的：0 非均色非均码、1 非均色均码、2 均色非均码、3 均色均码
        /// </summary>
        public static IHashObjectList GetColorConfig()
        {
            return ChoiceList(0, 0, "非均色非均码", 1, "非均色均码", 2, "均色非均码", 3, "均色均码");
        }

        private static IHashObjectList ChoiceList(int addEmpty, params object[] idsAndNames)
        {
            IHashObjectList list = new HashObjectList();
            if (addEmpty != 0)
                list.Add(new HashObject(new string[] { "id", "displayname" }, new object[] { "", "" }));
            for (int i = 0; i < idsAndNames.Length; i += 2)
                list.Add(new HashObject(new string[] { "id", "displayname" }, new object[] { idsAndNames[i], idsAndNames[i + 1] }));
            return list;
        }

        /// <summary>
        /// 往来单位的商场扣率：价格类型中第 kind 种（1 S、2 D、3 B、4 K、5 M，同 GetPtypePriceTypes），首项为空
        /// </summary>
        public static IHashObjectList GetMarketDiscounts(int kind)
        {
            return GetPriceList("SDBKM".Substring(kind - 1, 1), true, "");
        }

        /// <summary>
        /// 分支机构 typeid 已被使用（Gp_StypeIsUsed 的返回值非 0）时，不能在其下分类
        /// </summary>
        public static void GetStypeIsUsedToOther(string baseType, string typeid)
        {
            using (DbHelper db = CreateDbHelper())
            {
                int returnValue = 0;
                db.AddParameter("TypeId", typeid);
                db.ExecuteProcedureAndReturnValue("[Gp_StypeIsUsed]", ref returnValue);
                CheckError(returnValue != 0, "此记录已被使用过，不能再分类");
            }
        }

        #endregion

        #region Web.config

        public static string GetWebConfigKeyValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        #endregion
    }

    /// <summary>
    /// AppUtils.GetBaseInfo 的检查级别（PtypePageHelper 按名称传的）
    /// </summary>
    internal static class HiDeleteBase
    {
        // no file numbers this level: an own code after the highest one that a caller passes (3)
        public const int Both = 4;
    }
}
