/*
 * Server side of the opening-balance pages: stock opening balances per warehouse, account opening
 * balances, and a small operator-name page. StockStartBaseService feeds its page a
 * StockStartBaseSource that lists rows from Gp_qrStockIni. Its web methods return serial counts,
 * look up the stype of a warehouse, and decide whether item-level buttons apply to a ptype.
 * ExistsNoSaveAccount reports stock balances whose stype lacks AtypeId4, and TranSaveAccount
 * writes the summed balances of one stype into Ac_IniAccount. AtypeStartLineBaseService builds the
 * header and paging context and hands queries to AtypeStartLinePagerSource, which delegates to
 * AtypeStartLinePageHelper to run Web_QueryATypeZwIniLine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using System.Linq;
using CarpaServer.QP;
using CarpaServer.QP.Service;

namespace CarpaServer.Service
{
    #region StockStartBaseService 库存期初，商品期初,库存期初调整

    /// <summary>
    /// 库存期初，商品期初,库存期初调整
    /// </summary>
    [NeedLogin]
    public class StockStartBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["StockStartBaseDataSource"] = new StockStartBaseSource(PageParams);
            Context["serialVisible"] = AppUtils.CheckCanSerial();
            // IsEnabled and iniFlage carry the same GetIniKflag result for the warehouse in
            // ktypeid, the first one negated.
            Context["IsEnabled"] = !(ServiceUtils.GetIniKflag(PageParams["ktypeid"].ToString()));
            Context["iniFlage"]= ServiceUtils.GetIniKflag(PageParams["ktypeid"].ToString());
        }

        /// <summary>
        /// 获取序列号数量
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public HashObject GetSerial(HashObject obj)
        {
            IHashObject result = new HashObject();
            // Ids are read with as string, so an id that is not a string reaches ServiceUtils as
            // null.
            result["serialCount"] = ServiceUtils.GetSerialCount(obj["ktypeid"] as string, obj["ptypeid"] as string);
            result["serialDxCount"] = ServiceUtils.GetDxSerialCount(obj["ktypeid"] as string, obj["ptypeid"] as string);
            return (HashObject)result;
        }

        [WebMethod, NeedSyncProxy]
        /// <summary>
        /// 根据库房typeid获得的库房的stypeid
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        public string GetStypeid(string ktypeid)
        {
            string sql = "select stypeid from stock where typeid=@ktypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid);
                // Convert.ToString turns a null or DBNull result into an empty string, so an
                // unknown warehouse yields an empty string.
                return Convert.ToString(dbHelper.ExecuteScalerSQL(sql));
            }
        }

        [WebMethod]
        /// <summary>
        /// 和库房期初中按钮的 预赋条码是否可用一致
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public bool GoodsNoCargoItemEnable(string ptypeid, bool[] b)
        {
            // result marks a ptype that uses goods numbers and is only checked when
            // IfUseGoodsNumber is on. result2 marks a ptype with a customitemid that is neither
            // empty nor '0', and is only checked when result and mngcargospace are both false and
            // IsFreeItem is on.
            bool result = false;
            bool result2 = false;
            if (UserConfig.IfUseGoodsNumber)
            {
                string sql = "SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE TypeId=@ptypeId AND IfUseGoodsNum=1)";
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@ptypeId", ptypeid);
                    result = dbHelper.ExecuteScalerSQL(sql) != null;
                }
            }
            if (!result && !UserConfig.mngcargospace)
            {
                if (SysData.IsFreeItem)
                {
                    string sql = "SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE typeid=@ptypeId AND customitemid IS NOT NULL AND customitemid NOT IN('','0'))";
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        dbHelper.AddParameter("@ptypeId", ptypeid);
                        result2 = dbHelper.ExecuteScalerSQL(sql) != null;
                    }
                }
            }
            // True when goods numbers apply or cargo space is managed; otherwise the customitemid
            // check decides. Example: with IfUseGoodsNumber and mngcargospace off and IsFreeItem
            // on, customitemid "0" gives false and customitemid "5" gives true.
            return (result || UserConfig.mngcargospace) ? true : result2;
        }

        [WebMethod]
        public bool CargoItemEnable(string ptypeid)
        {
            bool result = false;
            if (!UserConfig.mngcargospace && SysData.IsFreeItem)
            {
                string sql = "SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE typeid=@ptypeId AND customitemid IS NOT NULL AND customitemid NOT IN('','0'))";
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@ptypeId", ptypeid);
                    result = dbHelper.ExecuteScalerSQL(sql) != null;
                }
            }

            // Same rule as the second half of GoodsNoCargoItemEnable: managing cargo space forces
            // true, otherwise the customitemid test decides. With IsFreeItem off and cargo space
            // unmanaged, the result is false.
            return UserConfig.mngcargospace ? true : result;
        }

        [WebMethod,NeedSyncProxy]
        /// <summary>
        /// 是否存在科目未保存的库存期初
        /// </summary>
        public bool ExistsNoSaveAccount()
        {
            // True as soon as one IniGoodsStocks row belongs to a warehouse whose stype has a null
            // or empty AtypeId4.
            string sql = "SELECT 1 WHERE EXISTS(SELECT 1 FROM IniGoodsStocks a JOIN Stock b ON a.KtypeId=b.TypeId JOIN SType c ON b.StypeId=c.TypeId WHERE c.AtypeId4 IS NULL OR c.AtypeId4 ='')";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return db.ExecuteScalerSQL(sql) != null;
            }
        }

        [WebMethod]
        /// <summary>
        /// 更新科目存货期初
        /// </summary>
        public bool TranSaveAccount(string stypeid)
        {
            bool result = false;
            // Runs as one batch. It loads the currency with sysrow=1 and the current fyear and
            // period from sysdata, then updates existing Ac_IniAccount rows for the stype and its
            // AtypeId4 with the summed stock totals. It then inserts rows only for pairs not yet
            // present, and IniTotal and IniTotalFor receive the same sum. Example: two warehouses
            // of the stype holding totals 100 and 50 give 150. With no opening stock for the
            // stype, neither statement touches a row.
            string strSql = string.Concat(
 "DECLARE @cid INT,@fy VARCHAR(10),@pd INT;",
 "SELECT TOP 1 @cid=cid FROM Ac_Currency WHERE sysrow=1;",
 "SELECT TOP 1 @fy=subvalue FROM sysdata WHERE subname='fyear';",
 "SELECT TOP 1 @pd=subvalue FROM sysdata WHERE subname='period';",
 "UPDATE AI SET IniTotal=INIT.IniTotal,IniTotalFor=INIT.IniTotalFor,Cid=@cid,FYear=@fy,FPeriod=@pd FROM Ac_IniAccount AI ",
 "JOIN (SELECT b.stypeid,c.atypeid4,ISNULL(SUM(a.total),0) AS IniTotal ,ISNULL(SUM(a.total),0) AS IniTotalFor FROM inigoodsstocks a JOIN stock b ON a.ktypeid=b.typeid JOIN stype c ON b.stypeid=c.typeid WHERE c.atypeid4 IS NOT NULL AND c.typeid=@stypeid GROUP BY b.stypeid,c.atypeid4) INIT ON AI.stypeId=INIT.stypeId AND AI.atypeid=INIT.AtypeId4 ",
 "INSERT INTO Ac_IniAccount (STypeId,ATypeId,IniTotal,IniTotalFor,Cid,FYear,FPeriod) SELECT b.stypeid,c.atypeid4,ISNULL(SUM(a.total),0) ,ISNULL(SUM(a.total),0),@cid,@fy,@pd FROM inigoodsstocks a JOIN stock b ON a.ktypeid=b.typeid JOIN stype c ON b.stypeid=c.typeid WHERE c.atypeid4 IS NOT NULL AND c.typeid=@stypeid AND NOT EXISTS(SELECT 1 FROM Ac_IniAccount WHERE StypeId=b.stypeid AND Atypeid=c.Atypeid4) GROUP BY b.stypeid,c.atypeid4;");

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@stypeid", stypeid);
                db.ExecuteNonQuerySQL(strSql);
                // true is returned whenever the batch runs without throwing; a database error
                // propagates to the caller.
                result = true;
            }
            return result;
        }
    }
        #endregion

    #region  期初库存数据源
    [Serializable]
    class StockStartBaseSource : XWDbPagerDataSource
    {
        public StockStartBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // OperatorID is always overwritten with the current user.
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams.CheckSetValue("usercode", "");
            this.queryParams.CheckSetValue("fullname", "");
            this.queryParams.CheckSetValue("ifline", "");
            this.queryParams.CheckSetValue("stypeid", "");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            try
            {
                return AppUtilsFunction.ExecuteProcedure("Gp_qrStockIni", queryParams);
            }
            catch (Exception e)
            {
                // On failure, reports through BaseUtils.CheckError with a retValue of 0 and
                // returns no table.
                int i = 0;
                BaseUtils.CheckError(true, "gp_qrstockall23 库存期初异常:retValue:{0}", i);
                return null;
            }
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            // qty and total are the columns summed in the summary row.
            items.Add("qty");
            items.Add("total");
        }
    }
    #endregion

    /// <summary>
    /// 我的选择
    /// </summary>
    [NeedLogin]
    public class SelectOptionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Read under the key etypeID; when the key is absent, the name lookup runs with an
            // empty id.
            string Etypeid = PageParams.GetValue<string>("etypeID", string.Empty);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                OperatorHelper helper = new OperatorHelper(dbHelper);
                Context["name"] = helper.GetOperatorName(Etypeid);
            }
        }
    }

    #region 科目期初
    [NeedLogin]
    public class AtypeStartLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string type = PageParams["type"].ToString();
            string usercode = PageParams["usercode"].ToString();
            string fullname = PageParams["fullname"].ToString();
            string stypeid = PageParams["stypeid"].ToString();
            IHashObject head = new HashObject();
            head["type"] = type;
            head["userCode"] = usercode;
            head["fullName"] = fullname;
            Context["header"] = head;
            // Editing is enabled only when GetIniSflag reports false for the stype in the page
            // parameters.
            Context["editStartEnabled"] = !(ServiceUtils.GetIniSflag(stypeid));
            BaseUtils.InitPageRows(Context);
            Context["list"] = new AtypeStartLinePagerSource(PageParams);
            // The type, usercode and fullname values are exposed both inside header and as
            // top-level context entries.
            Context["type"] = type;
            Context["userCode"] = usercode;
            Context["fullName"] = fullname;
        }

        [WebMethod, NeedSyncProxy]
        public bool IsNotSon(string stypeid)
        {
            // An empty id, or a comma-separated list of ids, returns true without querying.
            if (string.IsNullOrEmpty(stypeid)) return true;
            if (stypeid.Contains(",")) return true;
            string sql = "select sonnum,typeid from stype where typeid=@stypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid);
                // The first column, sonnum, decides the result. Example: sonnum 3 returns true and
                // sonnum 0 returns false.
                int a = Convert.ToInt32(dbHelper.ExecuteScalerSQL(sql));
                return a > 0;
            }
         
        }
    }
    #endregion

    #region 科目期初数据源
    [Serializable]
    class AtypeStartLinePagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Not serialized, so it holds only the table from the latest DoQuery of this instance.
        /// </summary>
        [NonSerialized]
        DataTable table = null;
        /// <summary>
        /// 进销存库期初中科目期初数据源构造函数
        /// </summary>
        /// <param name="pageParams"></param>
        public AtypeStartLinePagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// 进销存库期初中科目期初数据源执行查询分页数据的操作
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns>进销存库期初中科目期初的表记录集</returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Delegates to AtypeStartLinePageHelper.List and keeps the result in table.
            table = AtypeStartLinePageHelper.List(queryParams);
            return table;
        }
    }
    #endregion

    #region 科目期初辅助类
    /// <summary>
    /// 科目期初辅助类
    /// </summary>
    internal class AtypeStartLinePageHelper
    {
        public static DataTable List(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Arguments are positional in this order: user id, usercode, fullname,
                    // stypeid.
                    dt = dbHelper.ExecuteProcedure("Web_QueryATypeZwIniLine", UserInfo.UserID, queryParams["usercode"], queryParams["fullname"], queryParams["stypeid"]);
                }
                return dt;
            }
            catch (Exception e)
            {
                // Errors are reported through BaseUtils.CheckError, and the caller receives null
                // instead of a table.
                BaseUtils.CheckError(true," 账务期初:retValue:{0}", "");
                return null;
            }
        }
    }
    #endregion

}
