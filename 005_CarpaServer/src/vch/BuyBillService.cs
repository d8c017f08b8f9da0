/*
 * Web service behind the purchase bill page (bill type 34), built on GoodsBillService. Initialize
 * runs the base setup first and then fills Context with permission flags, per-column visibility
 * from OperatorBillAuthority, and give-bill button states that query Billindex and
 * GiveFromSaleOrBuy for the current bill. CreateBillHelper supplies BuyBillHelper for bill work.
 * The web methods load purchase orders into bills, get a new bill code, find which order IDs
 * exist, and fetch balances, base names and stock info. The methods that read the database open
 * their own DbHelper and dispose it when done.
 */
using System;
using System.Linq;
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Vch
{
    /// <summary>
    /// 采购单
    /// </summary>
    [NeedLogin]
    public class BuyBillService : GoodsBillService
    {
        public override void Initialize()
        {
            // This must run first: the lines below read Context["GridReadOnly"], ["taxgridtype"],
            // ["discountgridtype"] and ["bill"], none of which is set here. The bool casts and
            // ToString calls fail if those values are missing.
            base.Initialize();
            this.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE;
            this.Context["VaildataSave"] = Limit.LIMIT_BUY_VCHPASS;
            // BalanceProcess is true only when GridReadOnly is "1".
            this.Context["BalanceProcess"] = (this.Context["GridReadOnly"].ToString() == "1" ? true : false);
            // Admins always see the upload control; other users follow LIMIT_BILL_UPLOADFILES.
            this.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true :Limit.LIMIT_BILL_UPLOADFILES;
            this.Context["canimport"] = Limit.LIMIT_BUY_VCHTYPE_IMPORT;


            // Column rights are looked up for this user against bill type 34, the same value
            // GetBillType returns.
            CarpaServer.Service.OperatorBillAuthority ope = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(34));
            this.Context["qtyVisible"] = ope.CanShow("qty");
            this.Context["priceVisible"] = ope.CanShow("price");
            this.Context["totalVisible"] = ope.CanShow("total");
            // Tax and discount columns show only when the base grid-type flag is on and the
            // operator may see that column. The ReadOnly flags ignore the grid type.
            this.Context["taxVisible"] = (bool)this.Context["taxgridtype"] && ope.CanShow("tax");
            this.Context["taxReadOnly"] = ope.CanReadonly("tax");
            this.Context["taxpriceVisible"] = (bool)this.Context["taxgridtype"] && ope.CanShow("taxprice");
            this.Context["taxtotalVisible"] = (bool)this.Context["taxgridtype"] && ope.CanShow("taxtotal");
            this.Context["discountVisible"] = (bool)this.Context["discountgridtype"] && ope.CanShow("discount");
            this.Context["discountReadOnly"] = ope.CanReadonly("discount");
            this.Context["discountpriceVisible"] = (bool)this.Context["discountgridtype"] && ope.CanShow("discountprice");
            this.Context["discounttotalVisible"] = (bool)this.Context["discountgridtype"] && ope.CanShow("discounttotal");
            this.Context["nocompleteqtyVisible"] = ope.CanShow("nocompleteqty");
            this.Context["baseVisible"] = ope.CanShow("base");
            this.Context["afterpreferenceVisible"] = ope.CanShow("afterpreference");


            this.Context["buyPriceAnsys"] = Limit.LIMIT_QP_BUYPRICEANALSIS;
            //历史订单                   
            this.Context["hisSaleOrder"] = Limit.LIMIT_QP_HISSALEORDER;
          

            // Shown only when GiveFromSaleOrBuy has a row for this bill and the grid is read-only
            // ("1"). For example, a saved bill with such a row shows the button, while the same
            // bill in an editable grid ("0") hides it.
            this.Context["ContactGiveBilVisible"] = (QueryGiveMeBill(Convert.ToInt32(((HashObject)this.Context["bill"])["billnumberid"])) && this.Context["GridReadOnly"].ToString() == "1") ? true : false;
            // The && chain stops at the first false value. For a new bill (-1),
            // GiveMeBillIfVisible returns false, so GiveMeBillIfYear is never reached and the
            // button stays hidden.
            this.Context["InputGiveBillVisible"] = (Limit.LIMIT_GIVEME_VCHTYPE && Limit.LIMIT_BUYANDGIVEME_BILL && GiveMeBillIfVisible(Convert.ToInt32(((HashObject)this.Context["bill"])["billnumberid"])) && this.Context["GridReadOnly"].ToString() == "1" && !GiveMeBillIfYear(Convert.ToInt32(((HashObject)this.Context["bill"])["billnumberid"]))) ? true : false;
            this.Context["startDate"] = AppUtils.CheckMonthProcDate();
            this.Context["endDate"] = AppUtils.GetCruDate();
            this.Context["showBarPrint"] = Limit.LIMIT_QP_BARCODEPRINT;


            this.Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
            this.Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            this.Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            this.Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            this.Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // Price adjustment is offered only when the limit allows it and the grid is editable
            // ("0").
            this.Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && (this.Context["GridReadOnly"].ToString() == "0") ? true : false; ;

            this.Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;
            // Inverse of UserConfig.OrderToBuyBillAudit: when that setting is on, the front end
            // hides the import.
            this.Context["ImportExcel"] = !UserConfig.OrderToBuyBillAudit;//前端调用导入是否隐藏标志
        }

        #region 抽象类 实现方法

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new BuyBillHelper(dbHelper);
        }

        /// <summary>
        /// 取单据类型
        /// </summary>
        /// <returns></returns>
        protected override int GetBillType()
        {
            // Matches the 34 used by BuyBillHelper and by OperatorBillAuthority in Initialize.
            return 34;
        }
        #endregion

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return CarpaServer.SysData.IfValidateAccount;
        }

        [WebMethod]
        public IList LoadOrderBill(IList data)
        {
            // One DbHelper serves every order in the request and is disposed after the loop. The
            // result holds one entry per input order, in input order, with null where the order
            // index row is missing; two orders give a two-item list.
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var buyHelper = new BuyBillHelper(dbHelper);
                IList result = new ArrayList();
                // Each order that the order picker returns (LoadOrderBillAction.ReturnData): its billnumberid and the chosen lines' orderids.
                foreach (IHashObject order in data)
                {
                    result.Add(buyHelper.LoadOrderBill(order.GetValue<int>("billnumberid"), order.GetValue<string>("orderids")));
                }
                return result;
            }
        }

        /// <summary>
        /// 采购订单生成现货采购单，单号需重新获取
        /// </summary>
        /// <param name="bill">采购单</param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject BuyLoadOrderReGetBillCode(HashObject bill)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns whatever BuySaleLoadOrderReGetBillCode builds for the bill, inside this
                // method's own connection.
                var result = BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
                return result;
            }
        }

        /// <summary>
        /// 获取指定订单ID集合中，已发生确认采购订单的订单ID集合
        /// </summary>
        /// <param name="orderids">订单ID集合</param>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetOrderBillExistsId(string orderids)
        {
            // f_split turns the comma-separated orderids into rows with column a, and the inner
            // join keeps only IDs present in OrderBill. For "5,9,12" with only 9 in OrderBill, one
            // row comes back; a repeated ID such as "9,9" yields two rows.
            string sql = @" select o.OrderID from OrderBill O
                            inner join f_split(@orderids, ',') f on f.a = o.OrderID";
            IHashObjectList list = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@orderids", orderids);
                list = dbHelper.Select(sql);
            }
            return list;
        }


        [WebMethod]
        [NeedSyncProxy]
        public decimal GetBtypeArAp(IHashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Delegates to StatUtils.GetBtypeArApByCID, using a connection that is disposed on
                // return.
                return CarpaServer.Stat.StatUtils.GetBtypeArApByCID(dbHelper, param);
            }
        }

        [WebMethod]
        public void getLoadedData()
        {
            CarpaServer.Base.BaseCheck.bCheck();
        }

        /// <summary>
        /// 查询是否有赠品单
        /// </summary>
        /// <param name="billnumberId">单据号</param>
        /// <returns></returns>
        public bool QueryGiveMeBill(int billnumberId)
        {
            // A billnumberid of -1 returns false without opening a connection.
            if (billnumberId == -1)
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                // CASE over EXISTS always produces one row with hasbill 1 or 0, so the Count check
                // below only guards against an empty result.
                string sql = @"select case when exists(select 1 from GiveFromSaleOrBuy where SourceBillNumberId=@billNumberID) then 1 else 0 end as hasbill";
                dbHelper.AddParameter("billnumberid", billnumberId);
                IHashObjectList list = dbHelper.Select(sql);
                if (list.Count == 0)
                    return false;
                return Convert.ToString(list[0]["hasbill"]) == "1";
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        public bool GiveMeBillIfVisible(int billnumberId)
        {
            if (billnumberId == -1)
                return false;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                string sql = @"SELECT checke, redword, IfAudit,IfCheck From Billindex Where billnumberid=@billnumberid";
                dbHelper.AddParameter("billnumberid", billnumberId);
                IHashObjectList list = dbHelper.Select(sql);
                if (list.Count == 0)
                    return false;
                // True only when redword is "0" and ifcheck is "t"; a missing row or any other
                // combination gives false.
                if (Convert.ToString(list[0]["redword"]) == "0" && Convert.ToString(list[0]["ifcheck"]) == "t")
                {
                    return true;
                }
                return false;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        public bool GiveMeBillIfYear(int billnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT ifyearbill From Billindex Where billnumberid=@billnumberid";
                dbHelper.AddParameter("billnumberid", billnumberId);
                IHashObject dataRow = dbHelper.SelectSingleRow(sql);
                // Reads the single row directly: ifyearbill "1" gives true, and any other value
                // gives false.
                if (dataRow["ifyearbill"].ToString() == "1")
                    return true;
                return false;
            }
        }

        /// <summary>
        /// 取基础档案的全名
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public string GetBaseFullName(string dbName, string etypeid)
        {
            return AppUtils.GetBaseFullName(dbName, etypeid);
        }

        [WebMethod]
        public IHashObject GetKtypeInfo(string typeid, int billtype, string contrlName)
        {
            IHashObject obj = new HashObject();
            // billcode carries the IfReGetBillCode result for the given bill type and control
            // name, and baseinfo carries the stock-type base fields for typeid.
            obj["billcode"] = IfReGetBillCode(billtype, contrlName);

            obj["baseinfo"] = new CarpaServer.Vch.PrintBaseField().GetBaseInfo(CarpaServer.Vch.PrintBaseField.BaseType.Stock, typeid);
            return obj;
        }
    }
}
