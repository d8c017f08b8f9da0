/*
 * Manages the bill-numbering rules. Initialize reads the integer sysdata values SNLex1, SNLex2 and
 * SNLex3 into the Context. SaveData rewrites SNFormat for one voucher type or for all of them and
 * sets the three SNLex values, with every statement in one transaction. It returns 1 on success
 * and 0 on any failure. GetSNFormat reads the format of one voucher type and returns an empty
 * string if anything fails.
 */
using System;

using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCodeSet
{
    public class BillIDStyleConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "单据编号规则及样式";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each setting is read with its own query as an integer.
                base.Context["SNLex2"] = dbHelper.ExecuteIntSQL("select subvalue from sysdata where SubName = 'SNLex2'");
                base.Context["SNLex1"] = dbHelper.ExecuteIntSQL("select subvalue from sysdata where SubName = 'SNLex1'");
                base.Context["SNLex3"] = dbHelper.ExecuteIntSQL("select subvalue from sysdata where SubName = 'SNLex3'");
            }
        }

        [WebMethod]
        public int SaveData(string VchType, bool AllBill, string szSN, string Rule1Value, string Rule2Value, string Rule3Value)
        {
            string szSQL;
            string szSQL2;
            string szSQL3;
            string szSQL4;
            DbHelper dbhpler = AppUtils.CreateDbHelper();

            try
            {
                // A null format becomes an empty string, and single quotes are doubled before it
                // is placed in the SQL text.
                string safeSN = (szSN ?? "").Replace("'", "''");
                if (AllBill == true)
                {
                    // With AllBill set and no WHERE clause, every voucher type receives the same
                    // format.
                    szSQL = "Update Vchtype Set SNFormat = '" + safeSN + "'";
                }
                else
                {
                    // VchType goes through int.Parse, so non-numeric input throws and SaveData
                    // returns 0.
                    szSQL = "Update Vchtype Set SNFormat = '" + safeSN + "' where TypeId= " + int.Parse(VchType);
                }
                // Rule1Value goes to SNLex1, Rule2Value goes to SNLex3, and Rule3Value goes to
                // SNLex2.
                szSQL2 = "EXEC FZSetSysValue SNLex1," + int.Parse(Rule1Value);
                szSQL3 = "EXEC FZSetSysValue SNLex3," + int.Parse(Rule2Value);
                szSQL4 = "EXEC FZSetSysValue SNLex2," + int.Parse(Rule3Value);

                // All four statements commit together. If any one throws, the catch block rolls
                // back and returns 0.
                dbhpler.BeginTransaction();
                dbhpler.ExecuteNonQuerySQL(szSQL);
                dbhpler.ExecuteNonQuerySQL(szSQL2);
                dbhpler.ExecuteNonQuerySQL(szSQL3);
                dbhpler.ExecuteNonQuerySQL(szSQL4);
                dbhpler.CommitTransaction();
                return 1;
            }
            catch 
            {
                dbhpler.RollbackTransaction();
                return 0;
            }
            finally
            {
                if (dbhpler != null)
                {
                    dbhpler.Dispose();
                }
            }

        }

        [WebMethod]
        public string GetSNFormat(string VchType)
        {
            string szSN = "";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Any failure, such as a non-numeric VchType or a missing row, leaves szSN as
                    // an empty string and returns it.
                    szSN = dbHelper.ExecuteFirstRowSQL("select SNFormat from Vchtype where TypeId = " + int.Parse(VchType))["SNFormat"].ToString();
                    return szSN;
                }
                catch
                {
                    return szSN;
                }
            }
        }

    }
}
