/*
 * Manages the accounting periods of one named account database. Initialize reads the first
 * Ac_Period row of that database; if the read fails it falls back to nature periods with a count
 * of 12. It then stamps the year, month and database name into the row and publishes the period
 * table through a nested data source. SaveAcPeriod writes each period through a procedure and then
 * updates the system year and month.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Tray
{
    [NeedLogin]
    public class SetAcPeriodService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["AcPeriodDataSource"] = new SetAcPeriodDataSource(PageParams);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" use [");
                sqlStr.Append((PageParams.GetValue<string>("dataname") ?? "").Replace("]", "]]"));
                sqlStr.Append("] SELECT TOP 1 * FROM Ac_Period ");
                IHashObject dr = new HashObject();
                try
                {
                  dr=  db.SelectSingleRow(sqlStr.ToString());
                }
                catch (Exception e)
                {
                    dr["isnature"]= 1;
                    dr["naturecount"]= 12;
                   dr["isdynamic"]="";
                }
            

                // An empty fyear or fmonth parameter is replaced by the current year or month.
                dr["fyear"] = PageParams["fyear"].ToString() == "" ? DateTime.Now.Year : PageParams["fyear"];
                dr["fmonth"] = PageParams["fmonth"].ToString() == "" ? DateTime.Now.Month : PageParams["fmonth"];
                dr["database"] = PageParams["dataname"].ToString();
                Context["data"] = dr;
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public int SaveAcPeriod(HashObjectList list, string dbName,int TypeID)
        {
            string[] temp = AppUtils.MasterConnectionString.Split(';');
            // Rebuilds a connection string from parts 0, 1, 2 and 4 of the master connection
            // string split on semicolons, then points it at dbName. The master string therefore
            // needs at least five parts.
            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder(temp[0] + ";" + temp[1] + ";" + temp[2] + ";" + temp[4]);
            connBuilder.InitialCatalog = dbName;
            string strConn = connBuilder.ConnectionString;
            using (DbHelper db = TrayAppUtils.CreateDbHelper(strConn))
            {
                // Each item gets its one-based position as iffirst and the list length as
                // naturecount. A list of 12 periods gives iffirst values 1 to 12, and naturecount
                // 12 on every item.
                int i = 1;
                foreach (HashObject item in list)
                {
                    item["naturecount"] = list.Count;
                    item["deleted"] = 0;
                    item["iffirst"] = i;
                    db.ExecuteNonQueryProcedure("GP_SaveAcPeriod",item);
                    i++;
                }
                // The first period item also serves as the parameter set for the year and month
                // update, with TypeID added, so the list must not be empty.
                list[0]["typeid"] = TypeID;
                int retCode = db.ExecuteReturnValueProcedure("Gp_UpdateSysdataFyearAndMonth", list[0]);
                // The cached system data is dropped only when TypeID is 0 and the procedure
                // returns 0.
                if (TypeID == 0 &&  retCode == 0) SysData.InvalidateCache();
                return retCode;
            }
            
        }

        [NeedSyncProxy]
        [WebMethod]
        public DataTable GetSource(string database)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return db.ExecuteSQL(string.Format("USE [{0}] SELECT fperiod,fbegin,fend FROM Ac_Period WHERE Deleted=0 ORDER BY fperiod", (database ?? "").Replace("]", "]]")));
            }
        }


        [Serializable]
        public class SetAcPeriodDataSource : XWDbPagerDataSource
        {
            public SetAcPeriodDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                queryParams["dataname"] = pageParams.GetValue<string>("dataname");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                DataTable data = dbHelper.ExecuteSQL(string.Format("USE [{0}] SELECT fperiod,fbegin,fend FROM Ac_Period WHERE Deleted=0 ORDER BY fperiod", Convert.ToString(queryParams["dataname"]).Replace("]", "]]")));
                if (data == null || data.Rows.Count <= 0)
                {
                    int year = DateTime.Now.Year, month = DateTime.Now.Month, day = DateTime.Now.Day;
                    DateTime now = new DateTime(year, month, day);

                    //构造12期会计期间
                    for (int i = 1; i < 13; i++)
                    {
                        DataRow row = data.NewRow();
                        row["fperiod"] = i;
                        // When no periods are stored, the twelve months of the current year are
                        // built. fbegin is the first day of month i, and fend is one month later
                        // less one day as yyyy-MM-dd text, so month 2 ends on 28 or 29 February.
                        DateTime dtCount = new DateTime(year, i, 1);
                        row["fbegin"] = dtCount;
                        row["fend"] = dtCount.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
                        data.Rows.Add(row);
                    }
                }

                return data;
            }
        }
    }
}
