/*
 * Backs the custom-bill pages. One service seeds a default date range. Another exposes a paged
 * bill index plus web methods that delete a bill, check whether it is still referenced and check
 * whether it may be modified. The paged source takes the page parameters, adds the current user
 * and runs a stored procedure for each query.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Test.DIYsys
{
    /// <summary>
    /// QueryDiyBill Service实现.
    /// </summary>
    [NeedLogin]
    public class QueryDiyBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject diybilldata = new HashObject();
            diybilldata["startdate"] = SysData.MothFirstDay;
            diybilldata["enddate"] = AppUtils.GetCruDate();
            Context["diybilldata"] = diybilldata;
        }
    }

    /// <summary>
    /// DiyBill Service实现.
    /// </summary>
    [NeedLogin]
    public class DiyBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["diybillIndex"] = new DiyBillIndexDateSource(PageParams);
        }

        /// <summary>
        /// 从数据库删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int Delete(HashObject obj)
        {
            int iReturn = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // obj must contain "indexid"; a missing value makes ToString throw before the
                // procedure runs.
                dbHelper.AddParameter("@billnumberid", obj["indexid"].ToString());
                try
                {
                    // The procedure's return value is written into iReturn and returned unchanged;
                    // any failure reaches the caller only as an exception with a fixed message.
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_Web_DeleteDiybill", ref iReturn);
                    
                }
                catch (Exception )
                {
                    throw new Exception("执行删除算法出错！");
                }
            }
            return iReturn;
        }

        [WebMethod]
        public bool isDel(string diyindexid)
        {
            string strSql = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Quotes are doubled before the id is embedded, and a null id formats as empty
                // text.
                strSql = string.Format("IF EXISTS (SELECT *FROM DiyBillTypePSaleTypeID WHERE DiyBillTypeId='{0}') SELECT 1 ELSE SELECT 0", diyindexid == null ? null : diyindexid.Replace("'", "''"));
                DataTable dt=dbHelper.ExecuteSQL(strSql);
                // Returns true only when no DiyBillTypePSaleTypeID row references the id, that is
                // when the query yields 0.
                if (dt.Rows[0][0].ToString() == "0") return true;
                return false;
            }
        }

        [WebMethod]
        public DataRow isModify(string diyindexid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", diyindexid);
                DataTable dtRetur = dbHelper.ExecuteProcedure("GP_ifDiyBillModify");
                // Expects at least one row; an empty result makes Rows[0] throw.
                return dtRetur.Rows[0];
            }
        }
    }

    [Serializable]
    public class DiyBillIndexDateSource : XWDbPagerDataSource
    {
        public DiyBillIndexDateSource(IHashObject pageParams) : base(UserInfo.ConnectionString) {
            // queryParams is the caller's object itself, so the writes below also change
            // pageParams; a missing etypeid or remark makes ToString throw.
            queryParams = pageParams;
            queryParams["etypeid"] = pageParams["etypeid"].ToString();
            queryParams["remark"] = pageParams["remark"].ToString();
            queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper) {
            // Runs through AppUtilsFunction with queryParams, not through the supplied dbHelper.
            return AppUtilsFunction.ExecuteProcedure("GP_DIY_QueryBillIndex", queryParams);
        }
    } 


}
