/*
 * Loads the lookup lists for a combined condition balance form into the page context: fiscal
 * years, a period list from the start month to the current year's period count, the current
 * period's position in that list, and currencies with "人民币" as the default. After loading, it
 * gives the "notre" page parameter a default of 0. A web method reports whether a type's
 * ISSELFVERIFY value is "0".
 */
namespace CarpaServer.Base
{
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using Galbenia.XiWa.Script;

    [NeedLogin]
    public class Ac_BalanceAssistCombinationConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            DataFieldInit();
            PageParams.CheckSetValue("notre", 0);
        }
        public void DataFieldInit()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                Context["fyearDataSource"] = dbHelper.Select("SELECT DISTINCT SubValue as fyear FROM sysdata WHERE SubName='FYear'");
                int fMaxPeriod = dbHelper.ExecuteIntSQL("SELECT DISTINCT NatureCount FROM Ac_Period WHERE FYear=(SELECT DISTINCT SubValue as fyear FROM sysdata WHERE SubName='FYear') AND Deleted=0  ");
                int fMinPeriod = dbHelper.ExecuteIntSQL("SELECT DISTINCT SubValue FROM sysdata WHERE SubName='fmonth' ");
                IHashObjectList fperiod = new HashObjectList();
                for (int i = fMinPeriod; i <= fMaxPeriod; i++)
                {
                    IHashObject hash = new HashObject();
                    hash.Add("fperiod", i.ToString());
                    fperiod.Add(hash);
                }
                Context["fperiodDataSource"] = fperiod;
                // As a worked case, fMinPeriod 1 and SysData.fperiod 4 give curperiod 3, the
                // position of entry "4".
                Context["curperiod"] = SysData.fperiod - fMinPeriod;
                IHashObjectList hashList = dbHelper.Select("select CId,FullName AS cname from Ac_Currency  where Deleted = 0" +
                                                            "UNION SELECT 0,'综合本位币' ORDER BY CId DESC ");
                Context["cidListDataSource"] = hashList;
                IHashObject hashlist = new HashObject();
                int loop = 0, i1 = 0;
                foreach (HashObject hash in hashList)
                {
                    // Rows with empty cid text are skipped and do not advance i1, so cnameDefault
                    // counts only the rows that are kept. If the first of three rows is skipped
                    // and the third is "人民币", cnameDefault is 1.
                    if (hash["cid"].ToString() == string.Empty)
                        continue;
                    else
                    {
                        hashlist.Add(hash["cid"].ToString(), hash["cname"]);
                        if (hash["cname"].ToString() == "人民币") loop = i1;
                        i1++;
                    }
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

                // True only for a non-null scalar whose text is "0"; a type id with no row gives
                // false.
                if (obj != null && obj.ToString().Equals("0")) return true;
                return false;
            }
        }
    }
}
