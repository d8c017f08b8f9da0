/*
 * Handles bill type 16 on top of the goods bill service. Initialize publishes permission flags and
 * separate field visibility for the In and Out detail grids. CreateBillHelper supplies
 * PacketBillHelper, which creates, loads and saves the bill. LoadProduceModel fills the two detail
 * lists from a produce model, and GetCost prices each detail row through a stored procedure. On
 * load, the helper maps the stored ktypeid2/ktypeid pair to the in and out fields and flags every
 * row when cost viewing is restricted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.Vch;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class PacketBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_PRODUCT_VCHPASS;
            // Administrators always see the file upload control, while everyone else depends on
            // LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Authority keys are the bill type followed by In or Out, giving "16In" and "16Out",
            // so the two detail grids get independent qty, price, total and base visibility.
            CarpaServer.Service.OperatorBillAuthority AuthorityIn = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, (Convert.ToString(16) + "In"));
            Context["qtyinVisible"] = AuthorityIn.CanShow("qty");
            Context["priceinVisible"] = AuthorityIn.CanShow("price");
            Context["totalinVisible"] = AuthorityIn.CanShow("total");
            Context["baseinVisible"] = AuthorityIn.CanShow("base");
            CarpaServer.Service.OperatorBillAuthority AuthorityOut = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, (Convert.ToString(16) + "Out"));
            Context["qtyoutVisible"] = AuthorityOut.CanShow("qty");
            Context["priceoutVisible"] = AuthorityOut.CanShow("price");
            Context["totaloutVisible"] = AuthorityOut.CanShow("total");
            Context["baseoutVisible"] = AuthorityOut.CanShow("base");
            // The cost price column is visible only when SysData.Costing is 0.
            Context["IsVisibleCost"] = SysData.Costing == 0;//成本单价
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new PacketBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return 16;
        }

        #region 组装任务调价

        /// <summary>
        /// 配方组装加载
        /// </summary>
        /// <param name="_params"></param>
        [WebMethod]
        public IHashObject LoadProduceModel(IHashObject _params)
        {
            // Returns a copy of the request parameters plus two detail lists whose sides depend on
            // type. For "c" the model details go to detailsin and the model index to detailsout;
            // any other value, including a missing one, reverses this.
            IHashObject hash = new HashObject();
            _params.CopyTo(hash);
            hash[BindKey(_params)] = BillUtils.Get_ProduceModelBillDetail(_params);
            hash[BindKeyOut(_params)] = BillUtils.Get_ProduceModelIndex(_params);
            hash["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE; //0-没有密码进入成本查看
            hash["billnumberid"] = -1;
            return hash;
        }

        private string BindKey(IHashObject _params)
        {
            if (_params.GetValue<string>("type") == "c")
                return "detailsin";
            else
                return "detailsout";
        }

        private string BindKeyOut(IHashObject _params)
        {
            if (_params.GetValue<string>("type") == "c")
                return "detailsout";
            else
                return "detailsin";
        }
        #endregion

        /// <summary>
        /// 自动计算成本单价和金额
        /// </summary>
        /// <param name="details">列表</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetCost(HashObjectList details)
        {
            // One DbHelper is opened for the whole batch and disposed at the end. Rows with no qty
            // key or an empty qty are skipped and returned unchanged.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                decimal decQty = 0;
                string intCosting = SysData.Costing.ToString();

                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject record = details[i];
                    if (record.ContainsKey("qty") && !string.IsNullOrEmpty(record.GetValue<string>("qty")))
                    {
                        decQty = Convert.ToDecimal(record["qty"]);
                        dbHelper.AddParameter("chvPtypeId", record["typeid"]);
                        dbHelper.AddParameter("chvKtypeId", record["ktypeid"]);
                        dbHelper.AddParameter("decQty", decQty);
                        dbHelper.AddParameter("intCosting", intCosting);
                        IHashObjectList objS = dbHelper.ProcedureSelect("Web_CalculateCostPrice");

                        // When the procedure returns a row, price is costprice rounded to 4 places
                        // and total is that rounded price times qty, rounded to 2. For example
                        // costprice 1.23456 and qty 3 give price 1.2346 and total 3.70 (from
                        // 3.7038). When no row comes back, both price and total are set to null.
                        if (objS.Count != 0)
                        {
                            details[i]["price"] = AppUtils.Round(Convert.ToDecimal(objS[0]["costprice"]), 4);
                            details[i]["total"] = AppUtils.Round(Convert.ToDecimal(details[i]["price"]) * Convert.ToDecimal(details[i]["qty"]),2);
                        }
                        else
                        {
                            details[i]["price"] = null;
                            details[i]["total"] = null;
                        }
                    }
                }
                // The same list passed in is modified in place and returned.
                return details;
            }
        }
    }

    #region ErpScript Component

    /// <summary>
    /// Summary description for PacketBillHelper.
    /// </summary>
    public class PacketBillHelper : GoodsBillHelper
    {
        public PacketBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject hash = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return hash;
        }

        public override IHashObject NewBill()
        {
            // A new bill starts from the goods bill template for type 16, and the system base
            // account currency values are then copied into it.
            IHashObject hashCur = GetSysBaseAccountCurrency();
            IHashObject hash = BillUtils.NewGoodsBill(dbHelper, 16);
            hashCur.CopyTo(hash);
            return hash;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject billObject = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // Returns null when no bill index exists for the id, before any in/out mapping is
            // attempted.
            if (billObject == null)
                return null;

            // The stored second stock fields become the in side and the primary stock fields
            // become the out side, matching the detailsin and detailsout lists the page uses.
            billObject["kfullnamein"] = billObject["kfullname2"];
            billObject["ktypeidin"] = billObject["ktypeid2"];
            billObject["kfullnameout"] = billObject["kfullname"];
            billObject["ktypeidout"] = billObject["ktypeid"];
            billObject["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 16);
            BillUtils.LoadPacketBillDetails(dbHelper, billObject, "DisassembleBill");
            #region 无密码查看成本加锁
            // When cost viewing is not allowed, the bill and every row in both detail lists get
            // nocostlimit set to true. The casts expect LoadPacketBillDetails to have stored
            // HashObjectList values under detailsin and detailsout.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                billObject["nocostlimit"] = true; //0-没有密码进入成本查看
                HashObjectList detailsin = (HashObjectList)billObject["detailsin"];
                for (int i = 0; i < detailsin.Count; i++)
                {
                    detailsin[i]["nocostlimit"] = true;
                }
                HashObjectList detailsout = (HashObjectList)billObject["detailsout"];
                for (int i = 0; i < detailsout.Count; i++)
                {
                    detailsout[i]["nocostlimit"] = true;
                }
            }
            #endregion

            return billObject;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving goes through PassVchPacket.Pass instead of the base goods bill save, and its
            // result list is returned as it is.
            PassVchPacket vchObject = new PassVchPacket();
            return vchObject.Pass(bill);
        }
    }

    #endregion
}
