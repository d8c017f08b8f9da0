/*
 * Post-processes a joined result table so each bill's header values appear once: rows that repeat
 * the previous row's billcode get their bill-level columns set to DBNull.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
     [Serializable]
    public class PerformanceDistributionCXMXXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {

            if (!(table.Rows.Count > 0)) { return; }

            // Comparison works only between neighbouring rows, so rows of one bill must arrive
            // together; for billcodes A, A, B the second row is blanked and the third starts a new
            // group.
            String tem = table.Rows[0]["billcode"].ToString();
            
            for (int i = 1; i < table.Rows.Count; i++)
            {
                DataRow dr = table.Rows[i];
                if (tem == dr["billcode"].ToString())
                {
                    dr["billtype1"] = DBNull.Value;
                    // Blanking billcode here does not affect later checks, because tem still holds
                    // the group's code.
                    dr["billcode"] = DBNull.Value;

                    dr["billdate"] = DBNull.Value;
                    dr["totalmoney"] = DBNull.Value;
                    dr["billmaoli"] = DBNull.Value;
                    dr["proportion"] = DBNull.Value;
                    dr["performance"] = DBNull.Value;
                    dr["maolilv"] = DBNull.Value;
                }
                else
                {
                    tem = dr["billcode"].ToString();
                }
            }
        }

    }

}
