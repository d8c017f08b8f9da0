/*
 * Fills the choices for a balance query condition page. The context gets the fiscal year, the
 * periods from the start month up to the year's period count, the current period's position in
 * that list, and the currency list with two added entries. It also gets a cid-to-name map and the
 * index of the default currency. IsSelfVerify reads one flag from STYPE.
 */
using System;

using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class Ac_BalanceQueryConditionService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            DataFieldInit();
        }

        /// <summary>
        /// 字段初始化
        /// </summary>
        public void DataFieldInit()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                Context["fyearDataSource"] = dbHelper.Select("SELECT DISTINCT SubValue as fyear FROM sysdata WHERE SubName='FYear'");
                int nMaxPeriod = dbHelper.ExecuteIntSQL("SELECT DISTINCT NatureCount FROM Ac_Period WHERE FYear=(SELECT DISTINCT SubValue as fyear FROM sysdata WHERE SubName='FYear') AND Deleted=0  ");
                int nBgPeriod = dbHelper.ExecuteIntSQL("SELECT DISTINCT SubValue FROM sysdata WHERE SubName='fmonth' ");

                IHashObjectList rs = new HashObjectList();
                // For example, a start month of 3 and 12 periods give the entries "3" through
                // "12"; a start greater than the maximum yields an empty list.
                for (int i = nBgPeriod; i <= nMaxPeriod; i++)
                {
                    IHashObject temp = new HashObject();
                    temp.Add("fperiod", i.ToString());
                    rs.Add(temp);
                }

                Context["fperiodDataSource"] = rs;
                // This is an index into the list above: current period 5 with start 3 gives 2,
                // which is the "5" entry.
                Context["curperiod"] = SysData.fperiod - nBgPeriod;


                // Adds cid 0 for the combined home currency and -1 for all currencies; sorting CId
                // descending puts real currencies first, then 0, then -1.
                IHashObjectList DataSource2 = dbHelper.Select("select CId,FullName AS cname from Ac_Currency  where Deleted = 0" +
                    "UNION SELECT 0,'综合本位币' UNION SELECT -1,'所有币种' ORDER BY CId DESC ");
                Context["cidListDataSource"] = DataSource2;
                IHashObject hash = new HashObject();
                int i1 = 0, i2 = 0;
                // i1 becomes the list position of the row named "人民币". It stays 0 when no row has
                // that name, and if several do, the last one wins.
                foreach (HashObject row in DataSource2)
                {
                    hash.Add(row["cid"].ToString(), row["cname"]);
                    if (row["cname"].ToString() == "人民币")
                        i1 = i2;
                    i2++;
                }
                Context["cnameDefault"] = i1;
                Context["cidDataSource"] = hash;
            }
        }

        //判断是否上机检测
        [NeedSyncProxy]
        [WebMethod]
        public bool IsSelfVerify(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", stypeid);
                object value = dbHelper.ExecuteScalerSQL("SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID=@typeid");

                // Returns true only when ISSELFVERIFY is the text "0"; a missing row or any other
                // value gives false.
                if ((value != null) && (value.ToString().Equals("0")))
                {
                    return true;
                }

                return false;

            }
        }

    }
}
