/*
 * Serves an auxiliary-account detail report page. Initialize puts the account tree, a currency
 * caption map, the selected currency's Sysrow and the page parameters into Context. The web
 * methods answer grid and lookup requests: currency name, fiscal year, voucher group id and
 * account type id. GetGridData reshapes the detail table so that a repeated account and period
 * appear only on the first row of each consecutive run.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AuxiliaryAccountDetailedReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The operator id is added to PageParams before AccontListHelper passes the same
                // hash to the tree procedure.
                PageParams["chvOperatorID"] = UserInfo.UserID;

                int cid = PageParams.GetValue<int>("Cid");

                Context["tree"] = AccontListHelper(PageParams);
                Context["currency"] = GetDynCols(cid);
                Context["sysrow"] = dbHelper.ExecuteIntSQL("SELECT Sysrow FROM Ac_Currency WHERE cid = " + cid);
                Context["pageparams"] = PageParams;
            }
        }
        /// <summary>
        /// A cid of -1 returns every currency; any other value limits the map to that currency.
        /// Each entry maps fullname to usercode.
        /// </summary>
        private static IHashObject GetDynCols(int cid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strsql = "";
                if (cid == -1)
                {
                    strsql = "select usercode,fullname from ac_currency";
                }
                else { 
                     strsql = "select usercode,fullname from ac_currency where cid = "+cid;
                }
                DataTable dtCurrency = dbHelper.ExecuteSQL(strsql);
                IHashObject rs = new HashObject();
                foreach (DataRow row in dtCurrency.Rows)
                    rs[row["fullname"].ToString()] = row["usercode"];
                return rs;
            }
        }
        [WebMethod]
        [NeedSyncProxy]
        public string Getcurrency(int cid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strsql = "SELECT FullName FROM Ac_Currency WHERE cid = " + cid;
                // Reads FullName from the first returned row; the method only returns a value when
                // a currency with this cid exists.
                DataRow dtCurrency = dbHelper.ExecuteFirstRowSQL(strsql);
                return dtCurrency["FullName"].ToString();
            }
        }
        [WebMethod]
        [NeedSyncProxy]
        public string GetYear()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strsql = "SELECT TOP 1 FYear FROM dbo.Ac_Period ";
                // Returns the FYear of whichever single row the TOP 1 query yields, as text.
                DataRow dtCurrency = dbHelper.ExecuteSingleRowSQL(strsql);
                string year = dtCurrency["FYear"].ToString();
                return year;
            }
        }

        /// <summary>
        /// tree数据源
        /// </summary>
        /// <returns>IHashObjectList</returns>
        public IHashObjectList AccontListHelper(IHashObject queryParams)
        {
            // Passes the given hash straight to Web_AuxiliaryAccountTree and returns its rows as a
            // hash list.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ProcedureSelect("Web_AuxiliaryAccountTree", queryParams);
            }
        }
        /// <summary>
        /// 列表数据
        /// </summary>
        [WebMethod]
        public DataTable GetGridData(IHashObject PageParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Overwrites any operator id sent by the client with the logged-in user's id
                // before the procedure runs.
                PageParams["chvOperatorID"] = UserInfo.UserID;
                DataTable dt = dbHelper.ExecuteProcedure("Web_AuxiliaryDetailedAccount", PageParams);
                if(dt!=null&&dt.Rows.Count>0)
                {
                    string oldUCode = "";
                    string oldPeriod = "";
                    // fperiod and typeusercode keep full copies of period and atypeusercode,
                    // because those two source columns may be blanked below.
                    dt.Columns.Add("fperiod",typeof(string));
                    dt.Columns.Add("typeusercode",typeof(string));
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["fperiod"] = dt.Rows[i]["period"];
                        dt.Rows[i]["typeusercode"] = dt.Rows[i]["atypeusercode"];
                        // Only consecutive rows are merged, so grouping depends on the order the
                        // procedure returns. For example, rows (A,1), (A,1), (B,1) leave the
                        // second row's code, name and period as DBNull, while the third row starts
                        // a new run. Blanked rows do not update the remembered values.
                        if (oldUCode == dt.Rows[i]["atypeusercode"].ToString() && oldPeriod == dt.Rows[i]["period"].ToString())
                        {
                            dt.Rows[i]["atypeusercode"] = DBNull.Value;
                            dt.Rows[i]["atypename"] = DBNull.Value;
                            dt.Rows[i]["period"] = DBNull.Value;
                        }
                        else
                        {
                            oldUCode = dt.Rows[i]["atypeusercode"].ToString();
                            oldPeriod = dt.Rows[i]["period"].ToString();
                        }
                    }
                }
                return dt;

            }

        }
        /// <summary>
        /// 根据辅助账名称获取对应辅助账类别编号
        /// </summary>
        /// <param name="vgidName">辅助账名称</param>
        /// <returns>辅助账类别编号</returns>
        [NeedSyncProxy]
        [WebMethod]
        public string GetVgid(string vgidName)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@fullname", vgidName);
                object value = dbHelper.ExecuteScalerSQL("SELECT vgid FROM dbo.Ac_Voucher_Group where fullname=@fullname");
                // A null scalar, meaning no voucher group with that fullname, is returned as an
                // empty string.
                if (value == null) return string.Empty;
                return value.ToString();
            }
        }
        /// <summary>
        /// 根据辅助账类型获得辅助账ID
        /// </summary>
        /// <param name="stypeid">辅助账类型ID</param>
        [WebMethod]
        [NeedSyncProxy]
        public string GetAtypeId(string stypeid, string usercode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid);
                dbHelper.AddParameter("@usercode", usercode);
                string strSql = "SELECT TypeId FROM Ac_Account WHERE StypeId = @stypeid AND UserCode = @usercode ";
                // Looks up the account by type and user code together and returns its TypeId as
                // text.
                DataRow dataRow = dbHelper.ExecuteSingleRowSQL(strSql);
                string typid = dataRow["TypeId"].ToString();
                return typid;

            }

        }
    }
}
