/*
 * Page service for other-outbound bills (type 202). It plugs OtherOutBillHelper into the
 * goods-bill framework and adds cost-price lookups. Initialize publishes permission flags to the
 * page; admins always see file upload. LoadPrice and LoadListPrice call Gp_GetNowCostPrice_out
 * with the goods ID, warehouse ID and quantity, and return price and total, or zeros when no row
 * comes back.
 */
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;
using Galbenia.Web.UI;

namespace CarpaServer.OtherInOutBill
{
    public class OtherOutBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_LOAD;
            Context["VaildataSave"] = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS; // 其他出库单 审核 权限

            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new OtherOutBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return 202;
        }
     
        [WebMethod,NeedSyncProxy]
        public IHashObject LoadPrice(IHashObject data)
        {
            //取得成本价           
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvPTypeID", data["typeid"]);
                dbHelper.AddParameter("@chvKTypeID", data["ktypeid"]);
                // For unit two, RealQty is unitrate (default 1), otherwise 1. For example, qty 3
                // with unitrate 12 sends 36 base units, and a returned price of 2 becomes 24 per
                // unit two.
                decimal RealQty = data.GetValue<string>("isunittwo") == "1" ? data.GetValue("unitrate", 1M) : 1;//单位2时，数量*unitrate
                dbHelper.AddParameter("@decQty",RealQty * data.GetValue<decimal>("qty"));
                

                IHashObject item = new HashObject();
                IHashObjectList results = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_out");
                if (results.Count != 0)
                {
                    // The first result row becomes the reply, so any other columns the procedure
                    // returns are passed on as well.
                    item = results[0];
                    item["price"] = RealQty * results[0].GetValue<decimal>("price");
                    item["total"] = results[0].GetValue<decimal>("total");
                }
                else
                {
                    item["price"] = 0;
                    item["total"] = 0;
                }
                return item;
            }
        }
        [WebMethod, NeedSyncProxy]
        public IList LoadListPrice(IList list)
        {
            //取得成本价      
            IHashObject item = new HashObject();
            // Each item opens its own connection and sends its qty without unit conversion; items
            // are updated in place and the same list is returned.
            for (int i = 0; i < list.Count; i++)
            {
                item = (IHashObject)list[i];
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@chvPTypeID", item["typeid"]);
                    dbHelper.AddParameter("@chvKTypeID", item["ktypeid"]);
                    dbHelper.AddParameter("@decQty", item["qty"]);
                    IHashObjectList results = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_out");
                    if (results.Count != 0)
                    {
                        item["price"] = results[0]["price"];
                        item["total"] = results[0]["total"];
                    }
                    else
                    {
                        item["price"] = 0;
                        item["total"] = 0;
                    }
                    list[i] = item;
                }
            }
            return list;
        }        
    }
}
