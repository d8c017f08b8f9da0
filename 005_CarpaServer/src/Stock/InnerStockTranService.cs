/*
 * Serves the inner stock transfer bill page for bill type STYPE_ALLOTOUT_VCHTYPE. Initialize puts
 * permission and display flags into Context, and the web methods fill in-warehouse cargo spaces
 * and cost prices on detail rows, mostly through BillUtils and the Web_CalculateCostPrice
 * procedure. The base GoodsBillService gets its bill helper from CreateBillHelper, which returns
 * an InnerStockTranHelper bound to the same bill type. That helper creates bills, loads them with
 * the in and out warehouse fields remapped, and saves them through PassVchSTypeMove. Each web
 * method opens its own DbHelper and disposes it before returning.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using CarpaServer.Base;
using Galbenia.Web.Script;
using CarpaServer.Vch;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 内部调拨单 api 服务
    /// </summary>
    public class InnerStockTranService : GoodsBillService
    {

        /// <summary>
        /// base.Initialize runs first. The final step expects Context["UserConfig"] to already hold
        /// a HashObject, because it is cast and indexed without a check.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Admins can always upload files, while other users depend on LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Column visibility comes from the operator's rights on this bill type, which is
            // passed as its number in string form.
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(GetBillType()));
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            Context["baseVisible"] = authority.CanShow("base");
            Context["PriceTypeBind"] = BillUtils.GetPriceTypeList();

            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL; //导入单据明细
            Context["LoadAuditBill"] = Limit.STYPE_ALLOTOUT_VCHTYPE_LOAD; //载入审核过的单据
            Context["VaildataSave"] = Limit.STYPE_ALLOTOUT_VCHTYPE_VCHPASS;//保存时验证单据数量，金额.
            Context["UseCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE;
            // Only costing "3" hides the recalculate-cost action; any other string value shows it.
            Context["CaclPriceVisible"] = (string)((HashObject)Context["UserConfig"])["costing"] == "3" ? false : true;//采用加权平均法时，重算成本要隐藏
        }

        #region WebMethod

        /// <summary>
        /// 得到批打所需信息
        /// </summary>
        /// <param name="stockInfo"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetStockPrintInfo(IHashObject stockInfo)
        {
            // BillUtils fills stockInfo in place, and the same object is returned.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BillUtils.GetStockPrintInfo(dbHelper, stockInfo);
                return stockInfo;
            }
        }

        /// <summary>
        /// 新建
        /// </summary>
        [WebMethod]
        public void getLoadedData()
        {
            // Only runs BaseCheck.bCheck, and nothing is sent back.
            BaseCheck.bCheck();
        }

        /// <summary>
        /// 根据调入仓库设置明细的调入货位
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList StockInChangeQueryCargoSpace(HashObjectList detail, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject cargoTemp = new HashObject();
                // An empty ktypeid sets cargo 0 and an empty name, which clears the in-cargo of
                // every row. Otherwise the warehouse's cargo space is queried once and applied to
                // all rows.
                if (string.IsNullOrEmpty(ktypeid))
                {
                    cargoTemp["cargoid"] = 0;
                    cargoTemp["fullname"] = "";
                }
                else
                    cargoTemp = BillUtils.QueryCagoInfo(dbHelper, ktypeid);

                // Null rows are skipped, and keys missing from the lookup fall back to 0 and an
                // empty string.
                foreach (IHashObject item in detail)
                {
                    if (item != null)
                    {
                        item["incargoid"] = cargoTemp.GetValue<int>("cargoid", 0);
                        item["cargofullnamein"] = cargoTemp.GetValue<string>("fullname", "");
                    }
                }

            }
            // Returns the same list, changed in place.
            return detail;
        }

        /// <summary>
        /// 根据仓库取得货位
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetRowInCargoSpace(string ktypeid)
        {
            // Single-row form of the lookup used by StockInChangeQueryCargoSpace, returning the
            // cargo hash directly.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryCagoInfo(dbHelper, ktypeid);
            }
        }

        /// <summary>
        /// 计算成本价
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetCostPrice(string ktypeid, HashObjectList details)
        {
            // Prices every row against the single warehouse ktypeid. Rows whose qty is missing or
            // empty are returned untouched, and the costing method is read once for the whole
            // loop.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                decimal qty = 0;
                string costing = SysData.Costing.ToString();
                IHashObjectList costDt;
                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject item = details[i];
                    if (item.ContainsKey("qty") && !string.IsNullOrEmpty(item.GetValue<string>("qty")))
                    {
                        // qty is converted only after it has been confirmed present and non-empty,
                        // so Convert.ToDecimal always receives a value.
                        qty = Convert.ToDecimal(item["qty"]);
                        if (Convert.ToString(item["isunittwo"]) == "1")  //如果采用了辅助单位，则要计算数量
                        {
                            // With an auxiliary unit the procedure gets the base quantity: qty 3
                            // with unitrate 12 sends 36, rounded to 4 places.
                            qty = AppUtils.Round(Convert.ToDecimal(item["qty"]) * Convert.ToDecimal(item["unitrate"]), 4);
                        }
                        dbHelper.AddParameter("chvPtypeId", item["typeid"]);
                        dbHelper.AddParameter("chvKtypeId", ktypeid);
                        dbHelper.AddParameter("decQty", qty);
                        dbHelper.AddParameter("intCosting", costing);
                        // Only the first result row is used.
                        costDt = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                        if (costDt.Count != 0)
                        {
                            details[i]["costprice"] = AppUtils.Round(Convert.ToDecimal(costDt[0]["costprice"]), 4);
                            if (Convert.ToString(item["isunittwo"]) == "1")  //如果采用了辅助单位，则要计算金额
                            {
                                // The procedure's price is per base unit, so for an auxiliary unit
                                // it is scaled back: 2.5 times unitrate 12 gives 30 per auxiliary
                                // unit.
                                details[i]["costprice"] = AppUtils.Round(Convert.ToDecimal(costDt[0]["costprice"]) * Convert.ToDecimal(item["unitrate"]), 4);
                            }
                            // The total uses the row's own qty, not the base quantity: 30 times 3
                            // gives 90, rounded to 2 places.
                            details[i]["costtotal"] = AppUtils.Round(Convert.ToDecimal(details[i]["costprice"]) * Convert.ToDecimal(details[i]["qty"]), 2);
                        }
                        else
                        {
                            // When no cost is found, any earlier price and total on the row are
                            // cleared.
                            details[i]["costprice"] = null;
                            details[i]["costtotal"] = null;
                        }

                    }
                }
                return details;
            }

        }

        /// <summary>
        /// 获取成本
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetCost(HashObjectList details)
        {
            // Same steps as GetCostPrice, except that each row supplies its own warehouse from its
            // ktypeid field.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                decimal qty = 0;
                string costing = SysData.Costing.ToString();
                IHashObjectList costDt;
                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject item = details[i];
                    if (item.ContainsKey("qty") && !string.IsNullOrEmpty(item.GetValue<string>("qty")))
                    {
                        qty = Convert.ToDecimal(item["qty"]);
                        if (Convert.ToString(item["isunittwo"]) == "1")  //如果采用了辅助单位，则要计算数量
                        {
                            qty = AppUtils.Round(Convert.ToDecimal(item["qty"]) * Convert.ToDecimal(item["unitrate"]), 4);
                        }
                        dbHelper.AddParameter("chvPtypeId", item["typeid"]);
                        // Because the warehouse is taken from the row, rows from different
                        // warehouses can be priced in one call.
                        dbHelper.AddParameter("chvKtypeId", item["ktypeid"]);
                        dbHelper.AddParameter("decQty", qty);
                        dbHelper.AddParameter("intCosting", costing);
                        costDt = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                        if (costDt.Count != 0)
                        {
                            details[i]["costprice"] = AppUtils.Round(Convert.ToDecimal(costDt[0]["costprice"]), 4);
                            if (Convert.ToString(item["isunittwo"]) == "1")  //如果采用了辅助单位，则要计算金额
                            {
                                details[i]["costprice"] = AppUtils.Round(Convert.ToDecimal(costDt[0]["costprice"]) * Convert.ToDecimal(item["unitrate"]), 4);
                            }
                            details[i]["costtotal"] = AppUtils.Round(Convert.ToDecimal(details[i]["costprice"]) * Convert.ToDecimal(details[i]["qty"]), 2);
                        }
                        else
                        {
                            details[i]["costprice"] = null;
                            details[i]["costtotal"] = null;
                        }

                    }
                }
                return details;
            }
        }

        /// <summary>
        /// 根据单号取得详细资料
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetGridDetails(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Parameterized on this service's bill type and the bill number. mprice is
                // returned as msaleprice, and rows come back in ascending ID order.
                string sql = @"SELECT mprice AS msaleprice,price,total FROM STypeMoveBill WHERE billType=@billtype AND Billnumberid=@billnumberid order by ID asc";
                dbHelper.AddParameter("@billtype", GetBillType());
                dbHelper.AddParameter("@billnumberid", billnumberid);
                return dbHelper.Select(sql);
            }
        }

        /// <summary>
        /// Single-row version of GetCostPrice with the same quantity, rounding and clearing rules;
        /// a row without qty is returned unchanged.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetRowCostPrice(string ktypeid, IHashObject itemsData)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                decimal qty = 0;
                string costing = SysData.Costing.ToString();
                if (itemsData.ContainsKey("qty") && !string.IsNullOrEmpty(itemsData.GetValue<string>("qty")))
                {
                    qty = Convert.ToDecimal(itemsData["qty"]);
                    if (Convert.ToString(itemsData["isunittwo"]) == "1")  //如果采用了辅助单位，则要计算数量
                    {
                        qty = AppUtils.Round(Convert.ToDecimal(itemsData["qty"]) * Convert.ToDecimal(itemsData["unitrate"]), 4);
                    }
                    dbHelper.AddParameter("chvPtypeId", itemsData["typeid"]);
                    dbHelper.AddParameter("chvKtypeId", ktypeid);
                    dbHelper.AddParameter("decQty", qty);
                    dbHelper.AddParameter("intCosting", costing);
                    IHashObjectList costDt = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    if (costDt.Count != 0)
                    {
                        itemsData["costprice"] = AppUtils.Round(Convert.ToDecimal(costDt[0]["costprice"]), 4);
                        if (Convert.ToString(itemsData["isunittwo"]) == "1")  //如果采用了辅助单位，则要计算金额
                        {
                            itemsData["costprice"] = AppUtils.Round(Convert.ToDecimal(costDt[0]["costprice"]) * Convert.ToDecimal(itemsData["unitrate"]), 4);
                        }
                        itemsData["costtotal"] = AppUtils.Round(Convert.ToDecimal(itemsData["costprice"]) * Convert.ToDecimal(itemsData["qty"]), 2);
                    }
                    else
                    {
                        itemsData["costprice"] = null;
                        itemsData["costtotal"] = null;
                    }
                }
                return itemsData;
            }
        }
        #endregion

        /// <summary>
        /// The base service gets its bill helper here, bound to the caller's DbHelper and to the
        /// transfer bill type.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return new InnerStockTranHelper(dbHelper, GetCurrBillType());
        }
        protected BillType GetCurrBillType()
        {
            return BillType.STYPE_ALLOTOUT_VCHTYPE;
        }
        /// <summary>
        /// The integer form is what the authority check and the detail query use.
        /// </summary>
        protected override int GetBillType()
        {
            return (int)GetCurrBillType();
        }


    }


    /// <summary>
    /// Bill helper for transfer bills; the bill type fixed at construction is used when new bills
    /// are created.
    /// </summary>
    public class InnerStockTranHelper : GoodsBillHelper
    {
        BillType _billtype;
        public InnerStockTranHelper(Galbenia.Web.Script.DbHelper dbHelper, BillType billtype)
            : base(dbHelper)
        {
            _billtype = billtype;
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject hash = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return hash;
        }

        public override IHashObject NewBill()
        {
            // The base account currency entries are copied onto the new bill index through CopyTo.
            IHashObject hash = GetSysBaseAccountCurrency();
            IHashObject billIndex = BillUtils.NewGoodsBill(dbHelper, (int)_billtype);
            hash.CopyTo(billIndex);
            return billIndex;
        }

        /// <summary>
        /// Returns null when the bill index is not found. Otherwise the bill comes back with its
        /// details and flags added.
        /// </summary>
        public override IHashObject LoadBill(int billNumberId)
        {
            IHashObject hash = BillUtils.LoadBillIndex(dbHelper, billNumberId);
            if (hash == null)
                return null;
            // The index's second warehouse fields are exposed as the in-warehouse, and the first
            // as the out-warehouse.
            hash["kfullnamein"] = hash["kfullname2"];
            hash["ktypeidin"] = hash["ktypeid2"];
            hash["kfullnameout"] = hash["kfullname"];
            hash["ktypeidout"] = hash["ktypeid"];
            // Records whether the bill has attached files, as checked by
            // BillUtils.BillIsIncludeFile.
            hash["billincludefile"] = BillUtils.BillIsIncludeFile(billNumberId.ToString(), 187);

            // Fills hash["details"] from STypeMoveBill; the permission block below casts that
            // entry to HashObjectList.
            BillUtils.LoadBuySaleBillDetails(dbHelper, hash, "STypeMoveBill", "1");

            //没有权限时   添加标识
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                // Without cost permission, the bill and every detail row are flagged nocostlimit.
                hash["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)hash["details"];
                for (int i = 0; i < details.Count; i++)
                {
                    details[i]["nocostlimit"] = true;
                }
            }
            return hash;
        }

        /// <summary>
        /// No DbHelper is passed here. Saving is delegated to PassVchSTypeMove.Pass, and its result
        /// is returned.
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            CarpaServer.Vch.PassVchSTypeMove passVchSTypeMove = new CarpaServer.Vch.PassVchSTypeMove();
            return passVchSTypeMove.Pass(bill);
        }
    }
}
