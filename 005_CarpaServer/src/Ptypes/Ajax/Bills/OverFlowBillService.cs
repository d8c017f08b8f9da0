/*
 * Backs the overflow bill page on top of the shared GoodsBillService flow. Initialize puts
 * permission flags into Context: auto-loading of unposted bills, the save check, file upload, and
 * whether the qty, price, total and base columns are visible. CreateBillHelper supplies
 * OverFlowBillHelper, which the base service uses for the actual bill work. The two web methods
 * price rows by calling the stored procedure Gp_GetNowCostPrice_in with a goods id and a stock id.
 * LoadPrice handles one row and LoadListPrice updates a whole list in place.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections;
using CarpaServer.Vch;
using CarpaServer.Service;
using Galbenia.Web;
using CarpaServer.Vch.NewVch.Utils;

namespace CarpaServer.Ptypes.Ajax.Bills
{
    [NeedLogin]
    public class OverFlowBillService : GoodsBillService
    {
        /// <summary>
        /// base.Initialize runs first. The bill lookup below casts Context["bill"] to HashObject,
        /// so it throws if that entry is missing or has another type.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GET_VCHTYPE;//溢余单新增打开时是否直接带出未过账单据
            Context["VaildataSave"] = Limit.LIMIT_GET_VCHPASS;
            // Admins always see the upload control; other users need LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            // The authority is built for the current user and the bill type value 14 passed as a
            // string, the same 14 that OverFlowBillHelper passes to NewGoodsBill; every column
            // flag below comes from this one object.
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(14));
            Context["qtyVisible"] = authority.CanShow("qty");
            using (AppUtils.CreateDbHelper())
            {
                string BillNumberId = ((HashObject)Context["bill"])["billnumberid"].ToString();
                
                // Price and total need both the column right and LIMIT_CHECKCOSTPRICE, while qty
                // and base need only the column right.
                Context["priceVisible"] = authority.CanShow("price") && Limit.LIMIT_CHECKCOSTPRICE;
                Context["totalVisible"] = authority.CanShow("total") && Limit.LIMIT_CHECKCOSTPRICE;
            }
            Context["baseVisible"] = authority.CanShow("base");
        }

        override protected IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) //用户创建实际的helper
        {
            return new OverFlowBillHelper(dbHelper);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject LoadPrice(IHashObject data)//调用存储过程获取价格
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvPTypeID", data["typeid"]);
                dbHelper.AddParameter("@chvKTypeID", data["ktypeid"]);
                IHashObject hobj = new HashObject();
                IHashObjectList hobjList = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_in");
                if (hobjList.Count != 0)
                {
                    // Any isunittwo other than "0" scales the price by unitrate, defaulting to 1;
                    // for example, price 12.5 with unitrate 6 gives 75.
                    if (data["isunittwo"].ToString() != "0")
                        hobj["price"] = hobjList[0].GetValue<decimal>("price", 0) * data.GetValue<decimal>("unitrate", 1);
                    else
                    hobj = hobjList[0];
                }
                else
                    hobj["price"] = 0;
                // With no procedure row the caller still gets a price of 0, never an empty object.
                return hobj;
            }
        }
        [WebMethod, NeedSyncProxy]
        public IList LoadListPrice(IList list)//调用存储过程获取价格
        {
            IHashObject ho = new HashObject();
            for (int i = 0; i < list.Count; i++)
            {
                ho = (IHashObject)list[i];
                if (ho.GetValue<string>("typeid", "") == "")
                {
                    continue;
                }
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@chvPTypeID", ho["typeid"]);
                    dbHelper.AddParameter("@chvKTypeID", ho["ktypeid"]);
                    IHashObjectList hobjList = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_in");
                    if (hobjList.Count != 0)
                    {
                        ho["price"] = hobjList[0]["price"];
                        // Price is read back through GetValue so that total is decimal price times
                        // qty; for example, price 8 and qty 3 give a total of 24.
                        ho["total"] = ho.GetValue<decimal>("price", 0) * ho.GetValue<decimal>("qty", 0);
                    }
                    else
                    {
                        // With no procedure row, both price and total are reset to 0 rather than
                        // keeping the client's values.
                        ho["price"] = 0;
                        ho["total"] = 0;
                    }
                    list[i] = ho;
                }
            }
            return list;
        }
    }
}
