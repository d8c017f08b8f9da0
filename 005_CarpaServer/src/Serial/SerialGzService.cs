/*
 * Drives a serial-number trace page. Initialize fills in missing serial, querytype and pfullname
 * page parameters, builds a SerialGzDataSource from them and sets the label and flags the page
 * shows. SerialGzDataSource turns the pager's row offset into a page number and hands the query to
 * SerialGzDataSourceHelper, which runs Gp_QuerySerialBill and records a total count that DoSum
 * reports later. The two GetIniSerialQc methods each return one output string from a stored
 * procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Serial
# region SerialGzService
{
    ///<summary>
    /// 序列号追踪
    ///</summary>
    [Galbenia.Web.Script.NeedLogin]
    public class SerialGzService : Galbenia.Web.Ajax.PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // Defaults are added before the data source is built, so both the data source and the
            // calls below find all three keys.
            if (!PageParams.ContainsKey("serial"))
                PageParams.Add("serial", "");
            if (!PageParams.ContainsKey("querytype"))
                PageParams.Add("querytype", 0);
            if (!PageParams.ContainsKey("pfullname"))
                PageParams.Add("pfullname", "");
            Context["SerialGzDataSource"] = new SerialGzDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();

            // When the procedure returns an empty string, the label is just pfullname. Otherwise
            // the procedure's text is appended: pfullname "A" with result "B" gives "AB".
            if (GetIniSerialQcFromDeal(PageParams["serial"].ToString(), Convert.ToInt32(PageParams["querytype"])) == "")
                Context["iniLabel"] = this.PageParams["pfullname"].ToString();
            else
                Context["iniLabel"] = this.PageParams["pfullname"].ToString() + GetIniSerialQcFromDeal(PageParams["serial"].ToString(), Convert.ToInt32(PageParams["querytype"]));
            // echk is true only when pfullname is empty.
            Context["echk"] = PageParams["pfullname"].ToString() != "" ? false : true;
            Context["hModal"] = "0";
            Context["serial"] = PageParams["serial"].ToString();
        }


        public string GetIniSerialQcFromDeal(string serial,int querytype)
        {
            using (Galbenia.Web.Script.DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@serial", serial);
                dbhelper.AddParameter("@querytype", querytype);
                dbhelper.AddOutputParameter("@returnstring", "");
                IHashObject outparams = dbhelper.ExecuteOutputParameterProcedure("Web_QueryIniSerialFromDeal");
                return outparams["@returnstring"].ToString();
            }
        }

        [Galbenia.Web.Ajax.NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public string GetIniSerialQc(string serial,string ptypeid)
        {
            using (Galbenia.Web.Script.DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@serial", serial);
                dbhelper.AddParameter("@ptypeid", ptypeid);
                dbhelper.AddOutputParameter("@returnstring", "");
                IHashObject outparams = dbhelper.ExecuteOutputParameterProcedure("Web_QueryIniSerial");
                return outparams["@returnstring"].ToString();
            }
        }
    }
 }
# endregion

#region SerialGzDataSource
namespace CarpaServer.Serial
{
    [Serializable]
    public class SerialGzDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the row total from the last DoQuery so that DoSum can report it without querying
        /// again. It stays 0 until a query has run.
        /// </summary>
        public int intBillCount = 0;
        public SerialGzDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // These six filters get an empty-string default through CheckSetValue before any
            // query, because the helper indexes each of them by name.
            queryParams.CheckSetValue("etypeid", "");
            queryParams.CheckSetValue("dtypeid", "");
            queryParams.CheckSetValue("stypeid", "");
            queryParams.CheckSetValue("dealbtypeid", "");
            queryParams.CheckSetValue("ktypeid", "");
            queryParams.CheckSetValue("ptypeid", "");
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Report mode asks the helper for the report variant, which does not read intPageNo.
            // Otherwise the page number is derived from the row offset.
            if (IsReporting)
            {
                SerialGzDataSourceHelper manager1 = new SerialGzDataSourceHelper(dbHelper);
                return manager1.DoQuery(queryParams,IsReporting, out intBillCount);
            }
            else
            {
                // The page number is the offset divided by rows per page, rounded up, plus one.
                // With 20 rows per page, offset 0 gives 1, offset 40 gives 3 and offset 45 gives
                // 4.
                int rowIndex = (int)Math.Ceiling((decimal)first / (decimal)(UserInfo.UserDeRowCount )) + 1;
                queryParams["intPageNo"] = rowIndex;
                SerialGzDataSourceHelper manager = new SerialGzDataSourceHelper(dbHelper);
                return manager.DoQuery(queryParams, IsReporting, out intBillCount);
            }
        }
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            foreach (DataRow r in table.Rows)
            {
                // Rows whose ktypeid is "10000" get an empty ktypeid_fullname.
                if (r["ktypeid"].ToString() == "10000")
                    r["ktypeid_fullname"] = "";
            }
        }
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // No summary values are returned, only the item count taken from intBillCount.
            itemCount = intBillCount;
            return null;
        }
    }
    #endregion SerialGzDataSource

    #region SerialGzDataSourceHelper
    public class SerialGzDataSourceHelper
     {
         private DbHelper dbHelper;
         public SerialGzDataSourceHelper(DbHelper dbHelper)
         {
             this.dbHelper = dbHelper;
         }
         public System.Data.DataTable DoQuery(System.Collections.Generic.IDictionary<string, Object> queryParams,bool IsReporting,out int intBillCount)
        {
            // Both branches call Gp_QuerySerialBill with the same filters. In the same two
            // positions, the non-report call passes intPageNo and 0, and the report call passes 1
            // and 2.
            if (!IsReporting)
            {
                return GetResultDataTable(dbHelper.ExecuteProcedure("Gp_QuerySerialBill", UserInfo.UserID, queryParams["serial"], queryParams["querytype"], queryParams["intPageNo"], 0, queryParams["etypeid"], queryParams["dtypeid"], queryParams["stypeid"], queryParams["dealbtypeid"], queryParams["ktypeid"], queryParams["ptypeid"]), queryParams["querytype"].ToString(), out intBillCount);
            }
            else
            {
                return GetResultDataTable(dbHelper.ExecuteProcedure("Gp_QuerySerialBill", UserInfo.UserID, queryParams["serial"], queryParams["querytype"], 1, 2, queryParams["etypeid"], queryParams["dtypeid"], queryParams["stypeid"], queryParams["dealbtypeid"], queryParams["ktypeid"], queryParams["ptypeid"]), queryParams["querytype"].ToString(), out intBillCount);
            }
        }
         public DataTable GetResultDataTable(DataTable dt, string querytype, out int intBillCount)
         {
             intBillCount = 0;
             // Adds an empty nchecke string column to every result. The count comes from the
             // rowscount column of the last row when that column exists, and from the number of
             // rows otherwise; an empty table leaves it at 0. For example, three rows each with
             // rowscount 120 give 120, and three rows without that column give 3.
             dt.Columns.Add("nchecke", typeof(string));
             foreach (DataRow r in dt.Rows)
             {
                 if(dt.Columns.Contains ("rowscount"))
                 intBillCount =  Convert.ToInt32(r["rowscount"]);
                 else
                  intBillCount = dt.Rows.Count ;
             }
             return dt;
         }
     }
    #endregion SerialGzDataSourceHelper
}
