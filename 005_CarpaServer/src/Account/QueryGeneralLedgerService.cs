/*
 * Prepares the general-ledger query page. Initialize uses one DbHelper to fill Context with the
 * fiscal year, the selectable periods, the currency list and the default currency index.
 * GetAllPeriod and GetAllCurrencyList return their tables but also write year and defaultIndex
 * into Context as a side effect, so they rely on the page's Context. IsSelfVerify answers a lookup
 * of one flag for a given type.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account {
    [NeedLogin]
    public class QueryGeneralLedgerService : PageService {
        public override void Initialize() {
            base.Initialize();
            DataFieldInit();
        }
        
        /// <summary>
        ///  数据区域
        /// </summary>
        public void DataFieldInit() {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                Context["period"] = GetAllPeriod(dbHelper);
                Context["currency"] = GetAllCurrencyList(dbHelper);
            }
        }

        public DataTable GetAllPeriod(DbHelper db) {
            Context["year"] = db.ExecuteScalerSQL("select subvalue from sysdata where subname='fyear'").ToString();
            // Periods start at the value stored under SubNo 702 in sysdata and come back in
            // FPeriod order.
            return db.ExecuteSQL("select fperiod from AC_PERIOD where fperiod>=(select subvalue from sysdata where SubNo=702) ORDER BY FPeriod");
        }

        public DataTable GetAllCurrencyList(DbHelper db) {
            DataTable tbl = db.ExecuteSQL("select * from Ac_Currency WHERE Deleted=0");
            // Clone copies only the columns, so the rows are added one by one below.
            DataTable res = tbl.Clone();
            if (SysData.IsForeignCurrency) {
                // With foreign currency on, every non-deleted currency is kept and defaultIndex
                // becomes the position of a row with sysrow 1; e.g. sysrow values 0, 1, 0 give
                // index 1, and with the two rows added below the result has five rows.
                for (int i = 0; i < tbl.Rows.Count; i++) {
                    DataRow dr = tbl.Rows[i];
                    if (dr["sysrow"].ToString().Equals("1"))
                        Context["defaultIndex"] = i;
                    DataRow newdr = res.NewRow();
                    newdr.ItemArray = dr.ItemArray;
                    res.Rows.Add(newdr);
                }

                // Two synthetic rows follow the real currencies, with cid -1 and 0; only fullname
                // and cid are filled, and the other columns stay empty.
                DataRow drZh = res.NewRow();
                drZh["fullname"] = "综合本位币";
                drZh["cid"] = "-1";
                res.Rows.Add(drZh);

                DataRow drAll = res.NewRow();
                drAll["fullname"] = "所有币种";
                drAll["cid"] = "0";
                res.Rows.Add(drAll);
            } else {
                // Without foreign currency only rows with sysrow 1 are kept and defaultIndex is 0;
                // if there is no such row, the result is empty and defaultIndex is not set.
                for (int i = 0; i < tbl.Rows.Count; i++) {
                    DataRow dr = tbl.Rows[i];
                    if (dr["sysrow"].ToString().Equals("1")) {
                        Context["defaultIndex"] =0;
                        DataRow newdr = res.NewRow();
                        newdr.ItemArray = dr.ItemArray;
                        res.Rows.Add(newdr);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 是当前操作员填制的单据
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IsSelfVerify(string stypeid) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // A null type id is passed as an empty string.
                dbHelper.AddParameter("TypeId", stypeid ?? string.Empty);
                object obj = dbHelper.ExecuteScalerSQL("SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID=@TypeId");
                // True only when ISSELFVERIFY reads as 0; a missing row or any other value gives
                // false.
                if (obj != null && obj.ToString().Equals("0")) {
                    return true;
                }
                return false;
            }
        
        }



    }
}
