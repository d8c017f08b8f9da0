/*
 * Loads the lookup lists for a balance query condition form into the page context: fiscal years,
 * period numbers, the current period and currencies. It also exposes a web method that reports
 * whether a type id's ISSELFVERIFY value is "0".
 */
namespace CarpaServer.Base
{
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using Galbenia.XiWa.Script;

    [NeedLogin]
    public class AcBalanceAssistConditongamlService : PageService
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
                Context["fyearDataSource"] = dbHelper.Select("SELECT SubValue as fyear FROM sysdata WHERE SubName='FYear'");
                int fMaxPeriod = dbHelper.ExecuteIntSQL("SELECT DISTINCT NatureCount FROM dbo.Ac_Period WHERE FYear=(SELECT SubValue as fyear FROM sysdata WHERE SubName='FYear') AND Deleted=0  ");
                int fMinPeriod = dbHelper.ExecuteIntSQL("SELECT SubValue FROM dbo.sysdata WHERE SubName='fmonth' ");
                IHashObjectList fperiod = new HashObjectList();
                // Periods run from the start month fMinPeriod up to the year's NatureCount,
                // inclusive; if fMinPeriod is larger, the list stays empty.
                for (int i = fMinPeriod; i <= fMaxPeriod; i++)
                {
                    IHashObject hash = new HashObject();
                    hash.Add("fperiod", i.ToString());
                    fperiod.Add(hash);
                }
                Context["fperiodDataSource"] = fperiod;
                // curperiod is a position in fperiodDataSource, not a period number: with
                // fMinPeriod 3 and SysData.fperiod 5 it is 2, which is the third entry, "5".
                Context["curperiod"] = SysData.fperiod - fMinPeriod;
                IHashObjectList hashList = dbHelper.Select("select CId,FullName AS cname from Ac_Currency  where Deleted = 0" +
                                                           "UNION SELECT 0,'综合本位币' UNION SELECT -1,'所有币种' ORDER BY CId DESC ");
                Context["cidListDataSource"] = hashList;
                IHashObject hashlist = new HashObject();
                int loop = 0, i1 = 0;
                foreach (HashObject hash in hashList)
                {
                    hashlist.Add(hash["cid"].ToString(), hash["cname"]);
                    // cnameDefault is the list position of the last row whose cname is "人民币", in
                    // CId descending order; it stays 0 when no row matches.
                    if (hash["cname"].ToString() == "人民币") loop = i1;
                    i1++;
                }
                Context["cnameDefault"] = loop;
                Context["cidDataSource"] = hashlist;
            }
        }

        [WebMethod, NeedSyncProxy]
        public bool IsSelfVerify(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@TypeId", stypeid);
                object obj = dbHelper.ExecuteScalerSQL("SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID=@TypeId");

                // Only a non-null scalar whose text is exactly "0" yields true; a missing row
                // yields false.
                if (obj != null && obj.ToString().Equals("0")) return true;
                return false;
            }
        }
    }
}
