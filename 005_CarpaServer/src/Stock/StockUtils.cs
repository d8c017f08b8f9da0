/*
 * Static helpers for stock pages. They read opening quantity and amount before a date through
 * Gp_GetPreDateQtyOrTotal and count base records within the operator's managed range. They also
 * read per-user stock control settings and convert quantities between a main unit and an auxiliary
 * unit into display text. Others check whether a type id is a category, and join selected
 * warehouse, employee or other base record ids and names into strings. Most public methods come in
 * pairs: one opens and disposes its own DbHelper from AppUtils.CreateDbHelper, the other takes the
 * caller's DbHelper so several calls can share one. Callers' table names in CheckBaseIsParent and
 * GetBaseInfo are checked with OBJECT_ID first.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web.Script;
using System.Text.RegularExpressions;

namespace CarpaServer.Stock
{
    public class StockUtils
    {

        /// <summary>
        /// 获取某个商品某个仓库前一天的数量和金额
        /// </summary>
        /// <param name="preDate">日期，获取此日期前一天</param>
        /// <param name="chvOperatorId">用户ID</param>
        /// <param name="strPtypeId">商品类别ID</param>
        /// <param name="strKtypeId">仓库类别ID</param>
        /// <param name="stypeid">账套范围</param>
        /// <returns></returns>
        public static IHashObject GetPreDateQtyOrTotal(string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string stypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Disposes the helper it created once the inner overload returns.
                return GetPreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, stypeid);
            }

        }

        public static IHashObject GetPreDateQtyOrTotal(DbHelper db, string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string stypeid)
        {
            // If the procedure returns several rows, the loop leaves the last row's values. With
            // no rows, both stay 0.
            decimal dcQty = 0, dcTotal = 0;
            // Arguments are passed in the order the procedure expects them, and the empty string
            // fills the etypeid slot. The returned hash always has the keys dcQty and dcTotal.
            DataTable dt = db.ExecuteProcedure("Gp_GetPreDateQtyOrTotal", chvOperatorId, preDate, strPtypeId, strKtypeId, "", stypeid);
            foreach (DataRow dr in dt.Rows)
            {
                dcQty = Convert.ToDecimal(dr["qty"]);
                dcTotal = Convert.ToDecimal(dr["total"]);
            }
            IHashObject pt = new HashObject();
            pt["dcQty"] = dcQty;
            pt["dcTotal"] = dcTotal;

            return pt;
        }


        /// <summary>
        /// 获取截止到某个日期的数量/金额
        /// </summary>
        /// <param name="preDate">日期，获取此日期前一天</param>
        /// <param name="chvOperatorId">用户ID</param>
        /// <param name="strPtypeId">商品类别ID</param>
        /// <param name="strKtypeId">仓库类别ID</param>
        /// <param name="stypeid">账套范围</param>
        /// <param name="nFlag">标志，0返回数量，1返回金额</param>
        /// <returns></returns>
        public static decimal GetPreDateQtyOrTotal(string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string stypeid, int nFlag)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // This overload passes an empty etypeid.
                return GetPreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, "", stypeid, nFlag);
            }
        }

        public static decimal GetPreDateQtyOrTotal(string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string etypeid, string stypeid, int nFlag)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetPreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, etypeid, stypeid, nFlag);
            }
        }

        public static decimal GetPreDateQtyOrTotal(DbHelper db, string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string etypeid, string stypeid, int nFlag)
        {
            decimal dcQty = 0, dcTotal = 0;
            // As in the hash-returning overload, the last row wins and no rows give 0 for both
            // values.
            DataTable dt = db.ExecuteProcedure("Gp_GetPreDateQtyOrTotal", chvOperatorId, preDate, strPtypeId, strKtypeId, etypeid, stypeid);
            foreach (DataRow dr in dt.Rows)
            {
                dcQty = Convert.ToDecimal(dr["qty"]);
                dcTotal = Convert.ToDecimal(dr["total"]);
            }

            // nFlag 0 returns the quantity, and any other value returns the amount.
            if (nFlag == 0)
                return dcQty;
            else
                return dcTotal;
        }


        /// <summary>
        /// 获取截止到某个日期的数量/金额
        /// </summary>
        /// <param name="preDate">日期，获取此日期前一天</param>
        /// <param name="strPtypeId">商品类别ID</param>
        /// <param name="strKtypeId">仓库类别ID</param>
        /// <returns></returns>
        public static DataRow GetPreDateQtyAndTotal(string preDate,string strPtypeId, string strKtypeId, string etypeid, string stypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The operator id is taken from UserInfo here, not from a parameter. The result is
                // the first row or null, so callers must check for null, as GetResultTable does.
                DataTable dt = db.ExecuteProcedure("Gp_GetPreDateQtyOrTotal", UserInfo.UserID, preDate, strPtypeId, strKtypeId, etypeid, stypeid);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// 获取截止到某个日期的数量/金额
        /// </summary>
        /// <param name="preDate">日期，获取此日期前一天</param>
        /// <param name="strPtypeId">商品类别ID</param>
        /// <param name="strKtypeId">仓库类别ID</param>
        /// <returns></returns>
        public static DataRow GetWxPreDateQtyOrTotal(string preDate, string strPtypeId, string strKtypeId, string etypeid, string stypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Same shape as GetPreDateQtyAndTotal, but calls Gp_GetWxPreDateQtyOrTotal.
                DataTable dt = db.ExecuteProcedure("Gp_GetWxPreDateQtyOrTotal", UserInfo.UserID, preDate, strPtypeId, strKtypeId, etypeid, stypeid);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                else
                {
                    return null;
                }
            }
        }



        /// <summary>
        /// 取得单仓控制列表
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetSingleStockList()
        {
            // Selects leaf, non-deleted warehouses that F_GetManKTypeAll returns for the user,
            // ordered by usercode.
            string strSelect = "select typeid,fullname from stock where typeid in (select typeid from dbo.F_GetManKTypeAll('" + UserInfo.UserID + "')) and deleted = 0 and sonnum = 0";
            strSelect += "  order by usercode";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList tb = db.Select(strSelect);
                IHashObject pt1 = new HashObject();
                pt1["typeid"] = "00000";
                pt1["fullname"] = "全部仓库";

                // The pseudo entry 00000 named 全部仓库 is inserted at index 0, so it always comes
                // first.
                tb.Insert(0, pt1);
                return tb;
            }
        }

        /// <summary>
        /// 取得管理权限范围内的基础资料中某种资料总数
        /// </summary>
        /// <param name="chvOperatorId">操作员编码</param>
        /// <param name="strFlag">　typeID增加 D:机构,B:客户;P:商品类别;K:仓库类别;E:员工类;T:账套;M:运输方式 typeCode增加 U;计量单位 </param>
        /// <param name="dbTypeId">　额外的基础资料限制,为空认为是00000</param>
        /// <param name="stypeid">账套范围</param>
        /// <returns></returns>
        public static int GetUserManBaseCount(string chvOperatorId, string strFlag, string dbTypeId, string stypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetUserManBaseCount(db, chvOperatorId, strFlag, dbTypeId, stypeid);
            }
        }

        public static int GetUserManBaseCount(DbHelper db, string chvOperatorId, string strFlag, string dbTypeId, string stypeid)
        {
            // tableName and manTypeId depend on strFlag. The flag-to-table mapping is: B → btype,
            // P → product function, E → employee function, K → warehouse function, D → department.
            string tableName = null;
            string manTypeId = "";

            switch (strFlag)
            {
                case "B":
                    tableName = "btype"; //@manTypeId这里是空
                    // Here 00000 means no extra limit. It becomes "", so the pattern built below
                    // is "%" and matches every id.
                    if (dbTypeId == "00000") dbTypeId = "";
                    break;
                case "P":
                    tableName = "dbo.F_GetManPTypeAll('" + UserInfo.UserID + "')";
                    if (dbTypeId == "00000") dbTypeId = "";
                    if (UserInfo.PublicManPty == "00000")
                        manTypeId = "";
                    else
                        manTypeId = UserInfo.PublicManPty;
                    break;
                case "E":
                    tableName = "dbo.F_GetManETypeAll('" + UserInfo.UserID + "')";
                    // For employees, 00000 is mapped to 00001 instead, so the pattern becomes
                    // "00001%" and only ids under 00001 are counted.
                    if (dbTypeId == "00000") dbTypeId = "00001";
                    manTypeId = UserInfo.PublicManEty;
                    break;
                case "K":
                    tableName = "dbo.F_GetManKTypeAll('" + UserInfo.UserID + "')";
                    if (dbTypeId == "00000") dbTypeId = "";
                    if (UserInfo.PublicManKty == "00000")
                        manTypeId = "";
                    else
                        manTypeId = UserInfo.PublicManKty;
                    break;
                case "D":
                    tableName = "department";
                    if (dbTypeId == "00000") dbTypeId = "";
                    manTypeId = "";
                    break;
            }

            string strSelect = "";

            if (strFlag == "B")
            {
                // Customers use F_GetManBTypeAll and accept ids that start with either
                // PublicManBty or PublicManBty2.
                strSelect = "select count(*) as nCount from dbo.F_GetManBTypeAll('" + UserInfo.UserID + "') where sonnum = 0";
                strSelect = strSelect + "and typeid Like @dbTypeId and (typeid like '" + UserInfo.PublicManBty + "%' OR typeid like '" + UserInfo.PublicManBty2 + "%')";

                db.AddParameter("@dbTypeId", dbTypeId + "%");
            }
            else
            {
                // Example: flag "P", dbTypeId "00000" and PublicManPty "00001" give the patterns
                // "%" and "00001%". Only K adds the stype clause through AddSqlIncludeStype, and
                // only then is @stypeid bound, so the two must stay in step.
                strSelect = string.Format("select count(*) as nCount from {0} where  sonnum = 0 {1} and typeid Like @dbTypeId and typeid like @strManTypeId", tableName, AddSqlIncludeStype(strFlag, stypeid));
                db.AddParameter("@dbTypeId", dbTypeId + "%");
                db.AddParameter("@strManTypeId", manTypeId + "%");
                if (strFlag == "K")
                    db.AddParameter("@stypeid", stypeid ?? "");
            }

            // No row gives 0. Otherwise nCount is cast straight to int.
            DataRow dr = db.ExecuteFirstRowSQL(strSelect);

            if (dr == null)
                return 0;
            else
                return (int)dr["nCount"];
        }

        private static string AddSqlIncludeStype(string key, string stypeid)
        {
            // Every key except K gets no extra clause. K is limited to stypeid values from
            // F_GetAllManagerBaseTypeId for the current user.
            if (key != "K")
                return string.Empty;
            else
                return string.Format(" AND stypeid IN( SELECT typeid FROM F_GetAllManagerBaseTypeId(@stypeid,11,'{0}') ) ", UserInfo.UserID);
        }


        //取得用户库存控制开关
        /// <summary>
        /// 取得用户库存控制开关
        /// </summary>
        public static DataRow GetUserStockConfig()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetUserStockConfig(db);
            }
        }

        public static DataRow GetUserStockConfig(DbHelper db)
        {
            // Returns the first StockTotalConfig row whose etypeid equals the current user id.
            DataRow dr = db.ExecuteFirstRowSQL("select * from StockTotalConfig where etypeid='" + UserInfo.UserID + "'");
            return dr;
        }

        /// <summary>
        /// 读用户库存配置信息
        /// </summary>
        public static Boolean GetUserStockConfigBill(int billType)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetUserStockConfigBill(db, billType);
            }
        }

        public static Boolean GetUserStockConfigBill(DbHelper db, int billType)
        {
            int i;
            try
            {
                db.AddParameter("@ETypeId", UserInfo.UserID);
                db.AddParameter("@billType", billType);

                // Any exception is replaced by a generic read-failure message.
                i = db.ExecuteReturnValueProcedure("Web_QueryUserStockConfig");
            }
            catch
            {
                throw (new Exception("读取用户配置信息失败！"));
            }
            // RETURN value 0 maps to true, and any other value to false.
            if (i == 0)
                return true;
            else
                return false;
        }

        #region 数量换算
        /// <summary>
        /// Example with unitrate 12: 2.5 gives "2"+unit2+"6"+unit1, since 0.5×12 = 6. 0.25 gives
        /// "3"+unit1, and 3.00 gives "3"+unit2.
        /// </summary>
        public static string Translating(decimal qty, decimal unitrate, string unit1, string unit2)
        {
            decimal unit1qty = AppUtils.zeroQty, unit2qty = AppUtils.zeroQty;
            string result = string.Empty;

            if (unit1 == unit2)  //辅助单位和主计量单位相等
            {
                if (qty == 0)
                    result = "0" + unit1;
                else
                    result = MyFormat(qty) + unit2;
            }
            else
            {
                // The pattern needs a digit 1–9 right after the decimal point. Values without one,
                // such as 3.00, are printed whole in unit2.
                if (!Regex.IsMatch(qty.ToString(), @".*\.[1-9]+?") && Math.Abs(qty) != 0)
                {
                    result = MyFormat(qty) + unit2;
                }
                else if (Math.Abs(qty) < 1 && Math.Abs(qty) > 0)
                {
                    unit1qty = qty * unitrate;
                    result = MyFormat(unit1qty) + unit1;
                }
                else if (Math.Abs(qty) > 1)
                {
                    // The whole part goes to unit2, and the fraction times unitrate goes to unit1.
                    unit2qty = Math.Floor(qty);
                    unit1qty = (qty - unit2qty) * unitrate;
                    result = MyFormat(unit2qty) + unit2 + MyFormat(unit1qty) + unit1;
                }
                else if (Math.Abs(qty) == 0)
                {
                    result = "0" + unit1;
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the decimal's text on '.' and drops trailing zeros from the fraction. "12.500"
        /// becomes "12.5", and "3.000" becomes "3".
        /// </summary>
        public static string MyFormat(decimal number)
        {
            string str = string.Empty;
            string[] strn = number.ToString().Split(new char[] { '.' });
            if ((strn.Length == 2 && strn[1].TrimEnd(new char[] { '0' }) == "") || strn.Length == 1)
                str = strn[0];
            else
                str = strn[0] + "." + strn[1].TrimEnd(new char[] { '0' });
            return str;
        }

        /// <summary>
        /// qty is in unit1, and unitrate is the number of unit1 in one unit2. Example with rate 12:
        /// 27 gives "2"+unit2 followed by 3 formatted +unit1. 5 gives only the unit1 part, and 0
        /// gives "0"+unit1. unitrate must be non-zero.
        /// </summary>
        public static string Translate(decimal qty, decimal unitrate, string unit1, string unit2)
        {
            decimal unit1qty = AppUtils.zeroQty, unit2qty = AppUtils.zeroQty;
            string result = "";
            if (qty < 0)
            {
                // For negatives the whole count is taken from the absolute value and then negated.
                // -27 at rate 12 gives -2, leaving -3 in unit1.
                if (Math.Abs(qty) / unitrate < 1)
                    unit2qty = 0;
                else
                    unit2qty = -1 * Math.Floor(Math.Abs(qty) / unitrate);
            }
            else
            {
                if (qty / unitrate >= 1)
                    unit2qty = Math.Floor(qty / unitrate);
                else
                    unit2qty = 0;
            }

            if (unit2qty != 0)
                result = Math.Floor(unit2qty) + unit2;

            // The remainder in unit1 is what is left after taking out the whole unit2 count.
            unit1qty = qty - unit2qty * unitrate;
            if (unit1qty != 0)
                unit1qty = Convert.ToDecimal(unit1qty);

            if (unit1qty != 0)
                result = result + AppUtils.FormatNumberZeroQty(Convert.ToDecimal(unit1qty), 4) + unit1;
            // When both parts are zero, the text falls back to "0" in the main unit.
            if (result == "")
                result = "0" + unit1;

            return result;
        }

        #endregion

        /// <summary>
        /// 判断某种商品类别是否为父节点
        /// </summary>
        /// <param name="tbName">表名</param>
        /// <param name="typeid">类别编码</param>
        /// <returns></returns>
        public static bool CheckBaseIsParent(string tbName, string typeid)
        {
            string strSql = "";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The table name is checked with OBJECT_ID before it is placed into the SQL text.
                EnsureTableExists(db, tbName);
                db.AddParameter("@typeid", typeid);
                strSql = "select top 1 sonnum from " + tbName + " where typeid = @typeid";
                DataRow drB = db.ExecuteFirstRowSQL(strSql);
                // sonnum "0" means a leaf and returns false. Any other sonnum value returns true.
                if (Convert.ToString(drB["sonnum"]) == "0")
                    return false;
                else
                    return true;
            }
        }

        private static void EnsureTableExists(DbHelper db, string tableName)
        {
            // A null name is sent as "". OBJECT_ID yields NULL for an unknown object, which leads
            // to the ArgumentException.
            db.AddParameter("@tableName", tableName ?? "");
            DataRow dr = db.ExecuteFirstRowSQL("select OBJECT_ID(@tableName) as objId");
            if (dr == null || dr["objId"] == DBNull.Value)
                throw new ArgumentException("无效的表名：" + tableName);
        }

        #region 保存历史选择仓库/业务员
        //保存历史选择仓库
        /// <summary>
        /// 保存历史选择仓库
        /// TypeId:仓库编码组
        /// flag:=0　返回仓库编码
        ///      其他　返回仓库全称
        /// </summary>
        public static string GetManKTypeInfo(string TypeId, string flag)
        {
            string InputTypes = "";
            string FullNames = "";

            // Selects top-level warehouses under 00000. When TypeId is "-99999", the list is
            // limited to warehouses the user manages.
            string strSql = "select typeid,fullname from stock where typeid<>'00000' and parid='00000'";
            if (TypeId == "-99999")
                strSql += " and typeid IN (SELECT TypeId FROM F_GetManKTypeAll('" + UserInfo.UserID + "'))";
            strSql += " order by usercode";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", TypeId);
                DataTable dt = db.ExecuteSQL(strSql);
                // Ids are joined with "," and names with ";". Example: rows (001,A),(002,B) give
                // "001,002" or "A;B".
                foreach (DataRow dr in dt.Rows)
                {
                    if (InputTypes == "")
                        InputTypes += dr["typeid"].ToString();
                    else
                        InputTypes = InputTypes + "," + dr["typeid"].ToString();

                    if (FullNames == "")
                        FullNames += dr["fullname"].ToString();
                    else
                        FullNames = FullNames + ";" + dr["fullname"].ToString();
                }

            }

            // flag "0" returns the id list, and any other flag returns the name list.
            if (flag == "0")
                return InputTypes;
            else
                return FullNames;
        }

        //保存历史选择业务员
        public static string GetManETypeInfo(string TypeId, string flag)
        {
            string InputTypes = "";
            string FullNames = "";

            // Selects employees directly under 00001, excluding 00000 and 00001 themselves.
            // "-99999" limits the list to employees the user manages.
            string strSql = "select typeid,fullname from employee where typeid<>'00000' and typeid<>'00001' and parid='00001'";
            if (TypeId == "-99999")
                strSql += " and typeid IN (SELECT TypeId FROM F_GetManETypeAll('" + UserInfo.UserID + "'))";
            strSql += " order by usercode";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", TypeId);
                DataTable dt = db.ExecuteSQL(strSql);
                foreach (DataRow dr in dt.Rows)
                {
                    if (InputTypes == "")
                        InputTypes += dr["typeid"].ToString();
                    else
                        InputTypes = InputTypes + "," + dr["typeid"].ToString();

                    if (FullNames == "")
                        FullNames += dr["fullname"].ToString();
                    else
                        FullNames = FullNames + ";" + dr["fullname"].ToString();
                }

            }

            if (flag == "0")
                return InputTypes;
            else
                return FullNames;
        }

        //保存历史选择客户/供应商
        public static string GetBaseInfo(string dbname, string typeidlist, string flag)
        {
            string InputTypes = "";
            string FullNames = "";

            // The comma-separated ids are split by f_split, and the matches come back ordered by
            // UserCode.
            string strSql = "SELECT TypeId,UserCode,FullName FROM " + dbname + " WHERE TypeId IN (SELECT * FROM dbo.f_split(@typeid,',')) ORDER BY UserCode";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                EnsureTableExists(db, dbname);
                db.AddParameter("@typeid", typeidlist);
                DataTable dt = db.ExecuteSQL(strSql);
                foreach (DataRow dr in dt.Rows)
                {
                    if (InputTypes == "")
                        InputTypes += dr["typeid"].ToString();
                    else
                        InputTypes = InputTypes + "," + dr["typeid"].ToString();

                    if (FullNames == "")
                        FullNames += dr["fullname"].ToString();
                    else
                        FullNames = FullNames + ";" + dr["fullname"].ToString();
                }

            }

            if (flag == "0")
                return InputTypes;
            else
                return FullNames;
        }

        //保存历史选择客户/供应商 无序 帐套
        public static string GetBaseInfoNoOrder(string dbname, string typeidlist, string flag)
        {
            string InputTypes = "";
            string FullNames = "";

            // Rows are matched through f_split's A column. The query has no ORDER BY, so the row
            // order is not set by the query.
            string strSql = "SELECT S.TypeId,S.UserCode,S.FullName FROM " + dbname + " S,(SELECT * FROM dbo.f_split(@typeid,',')) M WHERE S.TypeId = M.A";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                EnsureTableExists(db, dbname);
                db.AddParameter("@typeid", typeidlist);
                DataTable dt = db.ExecuteSQL(strSql);
                foreach (DataRow dr in dt.Rows)
                {
                    if (InputTypes == "")
                        InputTypes += dr["typeid"].ToString();
                    else
                        InputTypes = InputTypes + "," + dr["typeid"].ToString();

                    if (FullNames == "")
                        FullNames += dr["fullname"].ToString();
                    else
                        FullNames = FullNames + ";" + dr["fullname"].ToString();
                }

            }

            if (flag == "0")
                return InputTypes;
            else
                return FullNames;
        }
        #endregion

        #region 获取wap 产品DMS系统密码
        /// <summary>
        /// 获取wap 产品DMS系统密码
        /// </summary>
        /// <returns></returns>
        public string getProductShortPass()
        {
            // Instance method, unlike the rest of the class. It returns a fixed string for
            // productName "V3" or "A8", and an empty string for any other name.
            string reg2 = string.Empty;
            if (AppUtils.productName == "V3")
            {
                reg2 = "<V3_PRODUCT_PASSWORD>";
            }
            if (AppUtils.productName == "A8")
            {
                reg2 = "<A8_PRODUCT_PASSWORD>";
            }
            return reg2;
        }

        #endregion
        #region 获取辅单位数量
        public static string GetQtyAssistant(decimal qty, decimal sonnum, string unit1, string unit2, decimal unitrate1)
        {
            // Categories (sonnum not 0) and a zero unitrate give an empty string, which also keeps
            // Translate from dividing by zero.
            if (sonnum != 0 || unitrate1 == 0)
            {
                return "";
            }
            else
            {
                // Produces the Translate text, then "/", then qty divided by unitrate in unit2,
                // formatted by FormatNumberZeroQty with 4. Example: 27 at rate 12 gives the
                // two-unit text, then 2.25 in unit2.
                return Translate(Convert.ToDecimal(qty), unitrate1, unit1, unit2) + "/" + AppUtils.FormatNumberZeroQty(Convert.ToDecimal( Convert.ToDecimal(qty) / Convert.ToDecimal(unitrate1)), 4) + unit2;
            }
        }
        #endregion
    }
}
