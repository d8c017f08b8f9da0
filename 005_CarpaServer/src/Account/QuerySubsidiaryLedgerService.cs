/*
 * Prepares the subsidiary-ledger query page: it loads the accounting periods and the currency
 * choice list into Context, and sets today as the default date range when today falls inside the
 * period span. IsBeyondDate is called during this setup and, like IsSelfVerify, is also exposed as
 * a web method.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
	[NeedLogin]
    public class QuerySubsidiaryLedgerService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            DataFieldInit();
        }

        public void DataFieldInit()
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // GetAllPeriod also writes Context["year"] as a side effect.
                Context["period"] = GetAllPeriod(dbHelper);
                Context["currency"] = GetAllCurrencyList(dbHelper);
                HashObject pagedata = new HashObject();
                // IsBeyondDate opens its own connection rather than reusing dbHelper; if today is
                // outside the period span, pagedata stays empty.
                if (IsBeyondDate(AppUtils.GetCruDate()))
                {
                    pagedata["billdatestart"] = AppUtils.GetCruDate();
                    pagedata["billdateend"] = AppUtils.GetCruDate();
                }
                Context["pagedata"] = pagedata;
            }
        }

        public DataTable GetAllPeriod(DbHelper db)
        {
            Context["year"] = db.ExecuteScalerSQL("select subvalue from sysdata where subname='fyear'").ToString();
            // Periods are listed in order, starting from the period stored in the SYSDATA row with
            // SubNo 702.
            return db.ExecuteSQL(
    "SELECT fperiod FROM AC_PERIOD WHERE fperiod>=(SELECT subvalue FROM SYSDATA WHERE SubNo=702) ORDER BY FPeriod");

        }

        public DataTable GetAllCurrencyList(DbHelper db)
        {
            DataTable curDt = db.ExecuteSQL("SELECT * FROM Ac_Currency WHERE Deleted=0");
            // Clone copies only the schema, so ldt starts empty with the same columns.
            DataTable ldt = curDt.Clone();
            // With foreign currency on, every undeleted currency is listed, defaultIndex is the
            // position of the sysrow 1 row, and two extra rows with cid -1 and 0 are appended;
            // e.g. three currencies with sysrow 1 at index 1 give defaultIndex 1 and five rows.
            if (SysData.IsForeignCurrency == true)
            {
                for (int i = 0; i < curDt.Rows.Count; i++)
                {
                    DataRow dr = curDt.Rows[i];
                    if (dr["sysrow"].ToString().Equals("1"))
                    {
                        Context["defaultIndex"] = i;
                        Context["selfCid"] = dr["cid"].ToString();
                    }
                    DataRow ndr = ldt.NewRow();
                    // Values are copied into a new row because a DataRow belonging to curDt cannot
                    // be added to another table.
                    ndr.ItemArray = dr.ItemArray;
                    ldt.Rows.Add(ndr);
                }
                DataRow drw = ldt.NewRow();
                drw["fullname"] = "综合本位币";
                drw["cid"] = "-1";
                ldt.Rows.Add(drw);
                DataRow drs = ldt.NewRow();
                drs["fullname"] = "所有币种";
                drs["cid"] = "0";
                ldt.Rows.Add(drs);

            }
            else
            {
                // Without foreign currency only the sysrow 1 currency is kept, so defaultIndex is
                // 0.
                for (int i = 0; i < curDt.Rows.Count; i++)
                {
                    DataRow dr = curDt.Rows[i];
                    if (dr["sysrow"].ToString().Equals("1"))
                    {
                        Context["defaultIndex"] = 0;
                        Context["selfCid"] = dr["cid"].ToString();
                        DataRow ndr = ldt.NewRow();
                        ndr.ItemArray = dr.ItemArray;
                        ldt.Rows.Add(ndr);
                    }
                }

            }
            return ldt;
        }

        /// <summary>
        /// 判断是否是往来科目
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public bool IsSelfVerify(string stypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {

                object isSelfVerify = db.ExecuteScalerSQL(@"SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID=@stypeid",
                                                          new string[] { "@stypeid" }, new object[] { stypeid ?? "" });
                // No matching row returns null, giving false; the result is true only when
                // ISSELFVERIFY reads as 0.
                return isSelfVerify != null && isSelfVerify.ToString().Equals("0");
            }
        }

        /// <summary>
        /// 判断是否超过期初建账的日期
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public bool IsBeyondDate(string date)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The subquery takes the earliest start and latest end of the periods from the one
                // named by sysdata fmonth onward; the query yields a row only if @date lies within
                // that span, ends included.
                object isBeyondDate =
                    db.ExecuteScalerSQL(@"select top 1 1 from (SELECT  MIN(FBegin) as b , MAX(FEnd) as e FROM ac_period  WHERE FPeriod>=(SELECT ISNULL(SubValue,0) FROM sysdata WHERE SubName='fmonth')) f where @date>=b and @date<=e",
                                        new string[] { "@date" }, new object[] { date ?? "" });

                if (isBeyondDate != null) return true;
                else return false;
            }

        }
    }
}
