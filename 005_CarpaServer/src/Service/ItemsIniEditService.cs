/*
 * Edits the opening balances that atype_total holds for one ac_items record under one stypeid.
 * Initialize reads the item's codes and names, its summed total00, its per-currency detail rows
 * and the active currencies into Context. It also sets two opposite read-only and enabled flags.
 * Save first rejects the call when SType_UserConfig ConfigNo 1 is set or when the item is absent.
 * It then replaces all of the item's atype_total rows for that stypeid inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Service
{
    [NeedLogin]
    public class ItemsIniEditService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            ContextFormDataSource();
        }

        private void ContextFormDataSource()
        {
            string typeid = this.PageParams["typeid"].ToString();
            // When the page sends no stypeid, the value falls back to the logged-in user's
            // UserInfo.StypeID.
            string stypeid = PageParams.GetValue<string>("stypeid", UserInfo.StypeID);
            string type = this.PageParams["type"].ToString();
            string usercode = string.Empty;
            string fullname = string.Empty;
            string name = string.Empty;
            decimal total = 0;
            // If ItemStart finds no ac_items row, the usercode, fullname and name stay empty and
            // total stays 0.
            IHashObject item = ItemStart(typeid, stypeid);
            if (item != null)
            {
                usercode = item["usercode"].ToString();
                fullname = item["fullname"].ToString();
                name = item["name"].ToString();
                // The summing subquery yields DBNull when atype_total has no rows for the item and
                // stypeid. That case is read as 0.
                total = Convert.ToDecimal(item["total00"] == DBNull.Value ? 0 : item["total00"]);
            }
            IHashObject obj = new HashObject();
            obj["typeid"] = typeid;
            obj["type"] = type;
            obj["usercode"] = usercode;
            obj["fullname"] = fullname;
            obj["name"] = name;
            obj["total"] = total;
            obj["stypeid"] = stypeid;
            obj["sfullname"] = AppUtils.GetBaseFullName("stype",stypeid);
            obj["details"] = Total00Details(typeid, stypeid);
            Context["obj"] = obj;
            Context["moneytype"] = GetCurrency();
            //判断是否开账
            Context["IsReadOnly"] = ServiceUtils.GetIniSflag(stypeid) || PageParams.ContainsKey("otype");
            // This flag is the exact negation of IsReadOnly. It is true only when GetIniSflag is
            // false and no otype parameter was passed.
            Context["IsEnabled"] = !ServiceUtils.GetIniSflag(stypeid) && !PageParams.ContainsKey("otype");
        }

        public IHashObject ItemStart(string typeid, string stypeid)
        {
            IHashObject retvalue = null;
            // The first Format has no arguments, so it leaves the text as it is. The second
            // appends the FROM part. Together they select the item by nid and attach Total00 as
            // the sum of its atype_total rows for @stypeid.
            string sql = string.Format("select a.nid as typeid,a.UserCode,a.FullName,a.Name,Total00=(select sum(isnull(b.Total00,0)) ", new object[0]);
            sql = string.Format("{0}  from AType_Total b where b.ATypeID = a.nid and b.stypeid=@stypeid) from ac_items a  where a.nid=@typeid", (object)sql);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid);
                dbHelper.AddParameter("@typeid", typeid);
                retvalue = dbHelper.SelectFirstRow(sql);
            }
            return retvalue;
        }

        public IHashObjectList Total00Details(string typeid, string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@stypeid", stypeid);
                // The rate is derived per currency row. If total00 or ntotal00 is 0, it takes
                // Ac_Currency.Rate. Otherwise basistype 0 gives total00/ntotal00 and any other
                // basistype gives ntotal00/total00. For example, total00 200 and ntotal00 25 give
                // 8 under basistype 0 and 0.125 under basistype 1.
                return dbHelper.Select("select cid,(select basistype from Ac_Currency where cid=a.cid) as basistype,CASE WHEN total00=0 OR ntotal00=0 THEN (select Rate from Ac_Currency where cid=a.cid) ELSE case (select basistype from Ac_Currency where cid=a.cid)  when 0 then total00/ntotal00 else ntotal00/total00 end END as rate,ntotal00,total00 from atype_total a where atypeid=@typeid and stypeid =@stypeid");
            }
        }

        public IHashObjectList GetCurrency()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("SELECT cid,FullName,Rate,BasisType FROM dbo.Ac_Currency WHERE Deleted=0");
            }
        }
        [WebMethod]
        public void Save(HashObject obj)
        {
            string typeid = obj["typeid"].ToString();
            // Unlike Initialize, the default here when obj has no stypeid is "00001".
            string stypeid = obj.GetValue<string>("stypeid","00001");
            int stksflag = 0;
            System.Collections.IList details = (System.Collections.IList)obj["details"];
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid);
                stksflag = dbHelper.ExecuteIntSQL("SELECT Value FROM SType_UserConfig WHERE  ConfigNo = '1' AND stypeid=@stypeid ");
                // A Value of 1 stops the save before anything is written. The message names the
                // current SType when SysData.IfSType is set and the system otherwise.
                if (stksflag == 1)
                    throw new Exception(string.Format("{0}已经开账！请确认",SysData.IfSType?"当前分支机构":"系统"));
                dbHelper.AddParameter("@typeid", typeid);
                // The existence check runs before the transaction begins, so a missing item throws
                // without touching atype_total.
                if (dbHelper.ExecuteScalerSQL("SELECT 1 FROM Ac_Items WHERE nId=@typeid") == null)
                    throw new Exception(string.Format("当前项目不存在"));
                dbHelper.BeginTransaction();
                try
                {
                    dbHelper.AddParameter("@typeid", typeid);
                    dbHelper.AddParameter("@stypeid", stypeid);
                    // All rows for this item and stypeid are deleted first. A currency left out of
                    // details therefore loses its balance, and an empty details list leaves the
                    // item with no rows after commit.
                    dbHelper.ExecuteNonQuerySQL("delete from atype_total where atypeid=@typeid and stypeid=@stypeid");
                    // Each detail must supply total00, ntotal00 and cid. The parameters are added
                    // again before every Gp_SaveItemsini call.
                    foreach (IHashObject o in details)
                    {
                        dbHelper.AddParameter("@typeid", typeid);
                        dbHelper.AddParameter("@stypeid", stypeid);
                        dbHelper.AddParameter("@total00", o["total00"]);
                        dbHelper.AddParameter("@ntotal00", o["ntotal00"]);
                        dbHelper.AddParameter("@cid", o["cid"]);
                        dbHelper.ExecuteNonQueryProcedure("Gp_SaveItemsini");
                    }
                }
                catch (Exception)
                {
                    // An error rolls the transaction back and is rethrown, so the page gets the
                    // error and the earlier balances remain.
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    throw;
                }
                if (dbHelper.HasBegunTransaction)
                    dbHelper.CommitTransaction();
            }
        }
    }
}
