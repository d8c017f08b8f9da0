/*
 * Edits one opening-balance row of IniCommissionStock, identified by partner, product, type and
 * store. Initialize reads the page parameters, loads any existing row through GetBase, and puts it
 * into Context["obj"] together with display names, the partner list chosen by type, and an
 * IsEnabled flag. Save checks that the posted partner and product names resolve to records with no
 * children. It then replaces the row with a delete followed by an insert inside one transaction.
 * The outcome comes back as a re/msg object, where re is 0 on success and 1 when a check fails.
 * All SQL is built by concatenation, with string values passed through SqlText.
 */
using System;
using System.Data;
using System.Linq;

using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using CarpaServer.Service;

namespace CarpaServer.Commission
{
    /// <summary>
    /// 修改期初
    /// </summary>
    [NeedLogin]
    public class Js_EditStartBaseService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            GetBaseInfo(PageParams);
        }
        #region Internal Methods
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example a'b becomes a''b; null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private void GetBaseInfo(IHashObject PageParams)
        {
            // Missing parameters default to empty strings. An empty type later makes int.Parse in
            // GetBase throw.
            string typeid = PageParams.GetValue<string>("typeid", "");
            string btypeid = PageParams.GetValue<string>("btypeid", "");
            string ktypeid = PageParams.GetValue<string>("ktypeid", "");
            string type = PageParams.GetValue<string>("type", "");
            #region//商品往来单位的名称
            string bfullname = AppUtils.GetBaseFullName("btype", btypeid);
            string pfullname = AppUtils.GetBaseFullName("ptype", typeid);
            #endregion

            #region 初始化数量，价格，明细等信息
            // The store defaults to the logged-in user's StypeID when the page does not pass one.
            string StypeID = PageParams.GetValue<string>("stypeid", UserInfo.StypeID);
            decimal qty = 0;
            decimal price = 0;
            decimal costprice = 0;
            decimal total = 0;
            decimal costtotal = 0;
            string explain = string.Empty;
            #endregion

            #region //取得期初信息
            // With no stored row, all amounts stay 0 and explain stays empty, so the page opens
            // with a blank entry.
            DataRow dtrow = GetBase(btypeid, typeid, type, StypeID);
            if (dtrow != null)
            {
                qty = Convert.ToDecimal(dtrow["qty"]);
                price = Convert.ToDecimal(dtrow["price"]);
                costprice = Convert.ToDecimal(dtrow["costprice"]);
                total = Convert.ToDecimal(dtrow["total"]);
                costtotal = Convert.ToDecimal(dtrow["costtotal"]);
                explain = dtrow["explain"].ToString();
            }
            #endregion

            #region//生成obj
            IHashObject obj = new HashObject();
            obj["ptypeid"] = typeid;
            obj["btypeid"] = btypeid;
            obj["ktypeid"] = ktypeid;
            obj["bfullname"] = bfullname;
            obj["pfullname"] = pfullname;
            obj["explain"] = explain;
            obj["type"] = type;
            obj["qty"] = qty;
            obj["price"] = price;
            obj["costprice"] = costprice;
            obj["costtotal"] = costtotal;
            obj["total"] = total;
            // Type "140" selects the partner list from GetBtypeAll("1"); every other type uses
            // GetBtypeAll("cg"). The same choice is also published separately as
            // Context["bTypeLx"].
            obj["bTypeLx"] = (type == "140" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg"));
            obj["stypeid"] = StypeID;
            obj["sfullname"] = AppUtils.GetBaseFullName("stype", StypeID);
            #endregion
            Context["obj"] = obj;
            Context["bTypeLx"] = (type == "140" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg"));
            // IsEnabled is the negation of the store's ServiceUtils.GetIniSflag result.
            Context["IsEnabled"] = !ServiceUtils.GetIniSflag(StypeID); ;
        }

        /// <summary>
        /// 获得初始化数据
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="typeid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataRow GetBase(string btypeid, string typeid, string type, string stypeid)
        {
            DataRow result = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Unit prices are not stored; they are derived as total divided by qty, and as 0
                // when qty is 0. For example, qty 4 and costtotal 100 give costprice 25. type must
                // parse as an int, and ktypeid is not part of this lookup.
                result = dbHelper.ExecuteFirstRowSQL("Select top 1 qty,case when qty=0 then 0 else costtotal/qty end as costprice,costtotal,case when qty=0 then 0 else total/qty end as price,total,explain from IniCommissionStock where BtypeID='" + SqlText(btypeid) + "' and PtypeID='" + SqlText(typeid) + "' and type=" + int.Parse(type) + " and stypeid='" + SqlText(stypeid) + "'");
            }
            return result;
        }
        #endregion
        #region Web Method
        /// <summary>
        /// 保存期初
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public HashObject Save(HashObject obj)
        {
            // The indexer is used for these keys, so every one of them must be present in the
            // posted object. Only stypeid has a default, "00001", and the amounts default to 0.
            string btypeid = obj["btypeid"].ToString();
            string ptypeid = obj["ptypeid"].ToString();
            string bfullname = obj["bFullName"].ToString();
            string pfullname = obj["pFullName"].ToString();
            string ktypeid = obj["ktypeid"].ToString();
            string stypeid = obj.GetValue<string>("stypeid", "00001");
            string type = obj["type"].ToString();
            string explain = obj["explain"].ToString();
            decimal qty = obj.GetValue<decimal>("qty", 0);
            decimal price = obj.GetValue<decimal>("price", 0);           
            decimal costprice = obj.GetValue<decimal>("costprice", 0);
            decimal total = obj.GetValue<decimal>("total", 0);
            decimal costtotal = obj.GetValue<decimal>("costtotal", 0);

            // When price is 0, total is recomputed as qty * 0, so any posted total is replaced by
            // 0. For example, qty 5 with total 80 is saved with total 0. The same rule links
            // costprice and costtotal on the next line.
            if (price == 0) total = qty * price;
            if (costprice == 0) costtotal = qty * costprice;
            DataRow drc;
            IHashObject result = new HashObject();
            result["re"] = 0;
            // The success message is set up front and is only replaced when a check fails. Its
            // prefix depends on whether type is "140".
            result["msg"] = ((type == "140" ? "委托" : "受托") + "期初保存成功！");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // First looks for a partner whose code or full name matches bFullName and whose
                // typeid equals btypeid. If there is none, the search is retried on the name
                // alone.
                drc = db.ExecuteFirstRowSQL("select top 1 typeid,sonnum,deleted from btype where (usercode='" + SqlText(bfullname) + "' or fullname='" + SqlText(bfullname) + "') and typeid ='" + SqlText(btypeid) + "'");
                if (drc == null)
                {
                    drc = db.ExecuteFirstRowSQL("select top 1 typeid,sonnum,deleted from btype where (usercode='" + SqlText(bfullname) + "' or fullname='" + SqlText(bfullname) + "')");
                    if (drc == null)
                    {
                        result["re"] = 1;
                        result["msg"] = "没有这个往来单位！";
                        return (HashObject)result;
                    }

                    // A sonnum above 0 marks a partner that has children, and only partners
                    // without children are accepted.
                    if (Convert.ToInt16(drc["sonnum"]) > 0)
                    {
                        result["re"] = 1;
                        result["msg"] = "只能输入具体的往来单位！";
                        return (HashObject)result;
                    }
                }
                else
                {
                    if (Convert.ToInt16(drc["sonnum"]) > 0)
                    {
                        result["re"] = 1;
                        result["msg"] = "只能输入具体的往来单位！";
                        return (HashObject)result;
                    }
                }

                // The product is checked the same way as the partner: name plus id first, then
                // name alone, and the product must have no children.
                drc = db.ExecuteFirstRowSQL("select top 1 typeid,sonnum,deleted from ptype where (usercode='" + SqlText(pfullname) + "' or fullname='" + SqlText(pfullname) + "') and typeid ='" + SqlText(ptypeid) + "'");

                if (drc == null)
                {
                    drc = db.ExecuteFirstRowSQL("select top 1 typeid,sonnum,deleted from ptype where (usercode='" + SqlText(pfullname) + "' or fullname='" + SqlText(pfullname) + "')");

                    if (drc == null)
                    {
                        result["re"] = 1;
                        result["msg"] = "没有这个商品！";
                        return (HashObject)result;
                    }
                    if (Convert.ToInt16(drc["sonnum"]) > 0)
                    {
                        result["re"] = 1;
                        result["msg"] = "只能输入具体的商品！";
                        return (HashObject)result;
                    }
                }
                else
                {
                    if (Convert.ToInt16(drc["sonnum"]) > 0)
                    {
                        result["re"] = 1;
                        result["msg"] = "只能输入具体的商品！";
                        return (HashObject)result;
                    }
                }
                // The transaction starts only after every check has passed, so a rejected save
                // never touches IniCommissionStock.
                db.BeginTransaction();
                try
                {
                    // Deleting any existing row with the same five keys before inserting keeps one
                    // row per key, so saving twice replaces the row rather than duplicating it.
                    db.ExecuteNonQuerySQL("Delete IniCommissionStock where btypeid='" + SqlText(btypeid) + "' and ptypeid='" + SqlText(ptypeid) + "' and ktypeid='" + SqlText(ktypeid) + "' and type=" + int.Parse(type) + " and stypeid='" + SqlText(stypeid) + "'");
                    // etypeid is written as an empty string. The decimals are concatenated through
                    // their default string conversion.
                    db.ExecuteNonQuerySQL("insert into IniCommissionStock(btypeid,ptypeid,ktypeid,etypeid,type,qty,CostTotal,Total,explain,stypeid) values ('" + SqlText(btypeid) + "','" + SqlText(ptypeid) + "','" + SqlText(ktypeid) + "','',"  + int.Parse(type) + "," + qty + "," + costtotal + "," + total + ",'" + SqlText(explain) + "','" + SqlText(stypeid) + "')");
                    db.CommitTransaction();
                    return (HashObject)result;
                }
                catch (Exception)
                {
                    // On any failure, the delete is rolled back together with the insert, and the
                    // exception is rethrown to the caller.
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
        #endregion
    }
}
