/*
 * Serves the loss bill page. LoseBillService puts column permission flags into Context, supplies
 * LoseBillHelper through CreateBillHelper, and exposes two web methods that fetch the current cost
 * price from the Gp_GetNowCostPrice_out procedure. LoseBillHelper creates bills preset with the
 * system base account currency fields. When loading a bill, it hides cost prices if
 * LIMIT_CHECKCOSTPRICE is off. Saving goes through PassVchLose.
 */
using System.Collections;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Common;
using CarpaServer.Vch;

namespace CarpaServer.Service
{
    /// <summary>
    /// 报损单服务
    /// </summary>
    public class LoseBillService : GoodsBillService
    {
        public override void Initialize()
        {
            // base.Initialize runs first because the code below reads Context["bill"] and needs a
            // bill object with billnumberid there.
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_LOSE_VCHPASS;
            // Admins always get the upload flag, and other users get the value of
            // LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = (UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES);
            // Column visibility is checked against this user and the loss bill type number, passed
            // as a string.
            OperatorBillAuthority Authority = new OperatorBillAuthority(UserInfo.UserID, ((int)BillType.LOSE_VCHTYPE).ToString());
            
            Context["qtyVisible"] = Authority.CanShow("qty");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string BNumberID = ((IHashObject)Context["bill"])["billnumberid"].ToString();
                // Price and total need both the column right and the cost-price limit, while qty
                // and base need only the column right.
                Context["priceVisible"] = Authority.CanShow("price") && Limit.LIMIT_CHECKCOSTPRICE;
                Context["totalVisible"] = Authority.CanShow("total") && Limit.LIMIT_CHECKCOSTPRICE;
            }
            Context["baseVisible"] = Authority.CanShow("base");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new LoseBillHelper(dbHelper);
        }

        #region 批量选择扣货商品  ms.build2552
        [WebMethod, NeedSyncProxy]
        public IHashObject LoadPrice(IHashObject data)
        {
            decimal qty = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (data["isunittwo"].ToString() != "0")
                {
                    qty = data.GetValue<decimal>("qty", 0);
                    data["qty"] = data.GetValue<decimal>("qty", 0) * data.GetValue<decimal>("unitrate", 1);
                }
                //获得成本价
                dbHelper.AddParameter("@chvPTypeID", data["typeid"]);
                dbHelper.AddParameter("@chvKTypeID", data["ktypeid"]);
                dbHelper.AddParameter("@decQty", data["qty"]);
                IHashObject result = new HashObject();
                IHashObjectList list = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_out");

                // Only the first procedure row is used. If no row comes back, price and total are
                // both 0.
                if (list.Count != 0)
                    result = list[0];
                else
                {
                    result["price"] = 0;
                    result["total"] = 0;
                }
                // total is left unscaled because it already covers the converted quantity.
                if (data["isunittwo"].ToString() != "0")
                {
                    result["price"] = result.GetValue<decimal>("price", 0) * data.GetValue<decimal>("unitrate", 1);
                    // Only second-unit calls set qty on the result. Base-unit calls return just
                    // the columns the procedure gave.
                    result["qty"] = qty;
                }
                return result;
            }
        }
        #endregion

        #region [批量选择扣货明细加载价格]
        [WebMethod, NeedSyncProxy]
        public IList LoadListPrice(IList list)
        {//ms.build2552
            IHashObject obj = new HashObject();
            decimal qty = 0;
            for (int i = 0; i < list.Count; i++)
            {
                obj = (IHashObject)list[i];
                if (obj.GetValue<string>("typeid", "") == "")
                    continue;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    qty = obj.GetValue<decimal>("qty", 0);
                    if (obj["isunittwo"].ToString() != "0")
                        qty = obj.GetValue<decimal>("qty", 0) * obj.GetValue<decimal>("unitrate", 1);
                    dbHelper.AddParameter("@chvPTypeID", obj["typeid"]);
                    dbHelper.AddParameter("@chvKTypeID", obj["ktypeid"]);
                    dbHelper.AddParameter("@decQty", qty);
                    //获得成本价
                    IHashObjectList list2 = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_out");
                    if (list2.Count != 0)
                    {
                        obj["price"] = list2[0]["price"];
                        // The price is scaled by unitrate the same way as in LoadPrice, and total
                        // is the procedure's figure for the converted quantity.
                        if (obj["isunittwo"].ToString() != "0")
                            obj["price"] = obj.GetValue<decimal>("price", 0) * obj.GetValue<decimal>("unitrate", 1);
                        
                        obj["total"] = list2[0]["total"];
                    }
                    else
                    {
                        obj["price"] = 0;
                        obj["total"] = 0;
                    }
                    list[i] = obj;
                }
            }
            return list;
        }
        #endregion
        
    }

    public class LoseBillHelper : GoodsBillHelper
    {
        public LoseBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sysDictionary = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sysDictionary;
        }


        /// <summary>
        /// Creates a goods bill of the loss type and then copies the base account currency fields
        /// onto it.
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject sysDictionary = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)BillType.LOSE_VCHTYPE);
            sysDictionary.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            // Returns null when no bill index exists for this number.
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;

            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)BillType.LOSE_VCHTYPE);

            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "LoseBill", "1"); //加载报损单单据明细
            // Sets nocostlimit on the bill and on every detail row. This assumes bill["details"]
            // is a HashObjectList.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {//无查看成本价权限时,所有成本价设置为不可查看
                bill["nocostlimit"] = true;

                HashObjectList detailList = (HashObjectList)bill["details"];
                for (int i = 0; i < detailList.Count; i++)
                {
                    detailList[i]["nocostlimit"] = true;
                }
            }
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Validation and writing are left to PassVchLose.Pass, and its result list is returned
            // as is.
            PassVchLose pass = new PassVchLose();
            return pass.Pass(bill);
        }
    }
}
