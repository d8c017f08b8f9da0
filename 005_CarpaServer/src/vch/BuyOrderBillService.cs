/*
 * Web service for the purchase order page (bill type 301), built on GoodsBillService. Initialize
 * runs the base setup, then writes price-type, upload, column-visibility and quick-panel flags
 * into Context, with per-column rights from OperatorBillAuthority. BuyOrderBillHelper is supplied
 * for bill work. LoadOrderBill returns an order together with its print count, and
 * StopOrFreeDetails calls a stored procedure that stops or releases order lines and turns its
 * return code into a message.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 采购订单
    /// </summary>
    [NeedLogin]
    public class BuyOrderBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            // IFBuyOrderBuyPrice comes from the UserConfig hash in Context, while
            // PriceTypeListVisible reads UserConfig.IFBuyOrderBuyPrice directly, so the two flags
            // come from different sources.
            Context["IFBuyOrderBuyPrice"] = BillControlUtils.GetGridConfigBool((HashObject)Context["UserConfig"], "IFBuyOrderBuyPrice", "1");
            Context["PriceTypeListVisible"] = UserConfig.IFBuyOrderBuyPrice? true :  false;
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            var ope = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(301));
            // The request column is visible only when UserConfig.QGCtrl is off.
            this.Context["requestvisble"] = !UserConfig.QGCtrl;
            this.Context["qtyVisible"] = ope.CanShow("qty");
            this.Context["priceVisible"] = ope.CanShow("price");
            this.Context["totalVisible"] = ope.CanShow("total");
            this.Context["taxVisible"] = (bool)this.Context["taxgridtype"] && ope.CanShow("tax");
            this.Context["taxReadOnly"] = ope.CanReadonly("tax");
            this.Context["taxpriceVisible"] = (bool)this.Context["taxgridtype"] && ope.CanShow("taxprice");
            this.Context["taxtotalVisible"] = (bool)this.Context["taxgridtype"] && ope.CanShow("taxtotal");
            this.Context["discountVisible"] = (bool)this.Context["discountgridtype"] && ope.CanShow("discount");
            this.Context["discountReadOnly"] = ope.CanReadonly("discount");
            this.Context["discountpriceVisible"] = (bool)this.Context["discountgridtype"] && ope.CanShow("discountprice");
            this.Context["discounttotalVisible"] = (bool)this.Context["discountgridtype"] && ope.CanShow("discounttotal");
            this.Context["reachqtyVisible"] = ope.CanShow("reachqty");
            this.Context["baseVisible"] = ope.CanShow("base");
            this.Context["buyPriceAnsys"] = Limit.LIMIT_QP_BUYPRICEANALSIS;

            //历史订单                   
            this.Context["hisSaleOrder"] = Limit.LIMIT_QP_HISSALEORDER;
            this.Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
            this.Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            this.Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            this.Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            this.Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // Price adjustment is offered only when the limit allows it and the grid is editable
            // ("0").
            this.Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && (this.Context["GridReadOnly"].ToString() == "0") ? true : false; ;
            this.Context["preSettle"] = Limit.PREPAY_VCHTYPE;
            //历史销价
            this.Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;
            this.Context["importBillEx"] = Limit.LIMIT_BUYORDER_IMPORT;
            // Read from the page parameters, and false when the caller does not pass it.
            this.Context["ifstopdetails"] = PageParams.GetValue<bool>("ifstopdetails", false);
        }

        [NeedSyncProxy]
        [WebMethod]
        public string GetBaseFullName(string dbName, string etypeid)
        {
            return AppUtils.GetBaseFullName(dbName, etypeid);
        }

        [WebMethod]
        public void getLoadedData()
        {
            CarpaServer.Base.BaseCheck.bCheck();
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new BuyOrderBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return 301;
        }


        [WebMethod]
        public IHashObject LoadOrderBill(IHashObject data)
        {
            IHashObject resutl = new HashObject();
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var buyorderhelper = new BuyOrderBillHelper(dbHelper);
                // The order is stored under "lodeBill", which is null when the index row is
                // missing. Callers read the keys exactly as spelled here.
                resutl.Add("lodeBill", buyorderhelper.LoadBill(data.GetValue<int>("billnumberid")));
            }
            var printHelper = new CarpaServer.Vch.PrintHelperService();
            // The connection is already disposed here. billnumberid is read as a string for the
            // print count, after being read as an int above.
            resutl.Add("printCount", printHelper.GetBillPrintCount(data.GetValue<string>("billnumberid"), data.GetValue<string>("billtype")));
            return resutl;
        }


        [WebMethod]
        public string StopOrFreeDetails(IHashObject obj)
        {
            string str = "";
            IHashObject hash = new HashObject();
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // The procedure call runs inside a transaction that is committed only if the call
                // returns without throwing.
                dbHelper.BeginTransaction();
                int result = 0;

                try
                {
                    hash["OrderBillNumberID"] = obj["billnumberid"];
                    hash["OrderID"] = obj["orderid"];
                    hash["OrderBilltype"] = obj["orderbilltype"];
                    hash["chvExcType"] = obj["exectype"];
                    // The procedure's return code comes back through the ref argument; hash
                    // supplies its four named parameters.
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_StopOrderBillDetails", ref result, hash);
                    // Codes 0 (stopped) and 5 (released) are the successes; 1 to 4 and 6 are
                    // refusals with their own messages; any other code gives the generic failure
                    // text. Every code, refusals included, reaches the commit below.
                    switch (result)
                    {
                        case 0:
                            str = "中止成功";
                            break;

                        case 1:
                            str = "该订单已属于中止过的订单,不能中止!";
                            break;

                        case 2:
                            str = "该订单已经完成,不能中止!";
                            break;

                        case 3:
                            str = "该明细已中止，不用再次中止!";
                            break;

                        case 4:
                            str = "该明细未被中止,无需解除中止";
                            break;

                        case 5:
                            str = "解除中止成功";
                            break;

                        case 6:
                            str = "该明细已完成，不能中止！";
                            break;

                        default:
                            str = "中止失败！";
                            break;
                    }
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    // Any exception ends in the generic failure message and is not rethrown, so
                    // the caller always gets a string.
                    str = "中止失败！";
                }
                return str;
            }
        }
    }
}
