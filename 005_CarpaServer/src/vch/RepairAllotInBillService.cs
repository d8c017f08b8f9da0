using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RepairAllotInBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["LoadAuditBill"] = Limit.LIMIT_WX_IN_BILL_LOAD;
            this.Context["VaildataSave"] = Limit.LIMIT_WX_IN_BILL_VCHPASS;           //保存时是否有审核权限
            // Administrators always see attachments; other users depend on the upload limit.
            this.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;       //单据附件是否可用限制
            // The voucher type 173 is also used by NewBill and LoadBill below, so field visibility
            // here matches the bill type those methods create and load.
            OperatorBillAuthority OBA = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(173));
            this.Context["qtyVisible"] = OBA.CanShow("qty");
            this.Context["priceVisible"] = OBA.CanShow("price");
            this.Context["totalVisible"] = OBA.CanShow("total");
            this.Context["baseVisible"] = OBA.CanShow("comment");
            this.Context["UseCostPrice"] = false;                                    //是否使用经销价核算价格
            this.Context["priceReadOnly"] = true;                                    //单据单价是否只读
            this.Context["totalReadOnly"] = true;                                    //单据金额是否只读
            this.Context["CaclPriceVisible"] = true;                                 //重新核算价格按钮
            this.Context["ifuseprice"] = true;
            // Costing mode "3" hides the recalculate-price button; the cast assumes UserConfig is
            // a HashObject whose "costing" value is a string, otherwise it throws.
            if ((string)((HashObject)this.Context["UserConfig"])["costing"] == "3")
            {
               this.Context["CaclPriceVisible"] = false;
             }
            // Runs after the per-field flags are set, so lacking the cost-price check limit
            // overrides whatever OperatorBillAuthority allowed for price and total.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                //是否允许查询经销价
                this.Context["UseCostPrice"] = true;
                this.Context["priceVisible"] = false;
                this.Context["totalVisible"] = false;
            }
        }
        /// <summary>
        /// Each save and load uses a helper bound to the caller's DbHelper, so the helper must not
        /// outlive it.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairAllotInBillHelper(dbHelper);
        }
        [WebMethod]
        public IHashObjectList GetCostPrice(string ktypeid, HashObjectList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The connection is disposed when the call returns, so the list must be complete
                // by then.
                return BillUtils.GetCostPrice(dbHelper, ktypeid, details);
            }
        }

        /// <summary>
        /// 报表打印的接口
        /// </summary>
        /// <param name="stockInfo"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetStockPrintInfo(IHashObject stockInfo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The print data is filled into the passed object, which is returned as is.
                BillUtils.GetStockPrintInfo(dbHelper, stockInfo);
                return stockInfo;
            }
        }
    }

    public abstract class GoodsBillHelper : IGoodsBillHelper, IBillServiceHelper
    {
        /// <summary>
        /// 数据库Helper对象
        /// </summary>
        protected DbHelper dbHelper;
        public abstract IHashObject NewBill();
        public abstract IHashObject LoadBill(int billNumberId);
        public abstract IHashObjectList SaveBill(IHashObject bill);
        public GoodsBillHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }



        #region 附加Grid列查询

        /// <summary>
        /// 根据Grid查询出来的项数据进行匹配查询
        /// </summary>
        /// <param name="info">商品基本信息</param>
        /// <returns></returns>
        public virtual IHashObject GridQueryInfo(HashObject info)
        {
            // A "cargo" value of -1 switches to a storage location lookup; a missing key defaults
            // to "1" and queries goods.
            if (info.GetValue<string>("cargo", "1") == "-1")
            {
                return BillUtils.QueryCargoInfo(dbHelper, info);
            }
            else return BillUtils.GridQueryPtypeInfo(dbHelper, info);
        }
        #endregion
        #region 录入编码查询

        /// <summary>
        /// 此功能查询录入编码,并在查询出来的出来的结果里取第一条
        /// 返回商品的信息即可满足UI的需求
        /// <param name="info">录入编码信息
        /// info.setValue("ddlinput" , '--录入编号'); double
        /// info.setValue("ktypeid" ,  '--仓库id'); string
        /// info.setValue("isret" ,  '--出入库标识,true为入库,false为出库'); boll
        /// info.setValue("accid" ,  '--当前系统的基本账套'); int
        /// info.setValue("stockstatus" ,  '--已审状态true,未审状态false'); bool
        /// info.setValue("outfinish" ,  '--及时的出库完成状态'); bool
        /// info.setValue("asc" ,  '--及时的出库ascOrDesc'); bool
        /// info.setValue("forceOut",  是否强制出库，强制出库可以出负库存，限制出库时出负库存不能过账);
        /// </param>
        /// </summary>
        public IHashObject QueryPtypeEntryCode(HashObject info)
        {
            IHashObjectList infos = BillUtils.QueryEntryCodeGridBaseInfo(dbHelper, info);
            string typeid = string.Empty;
            // The storage location lookup uses the warehouse resolved from its name, not the
            // "ktypeid" passed in.
            typeid = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
            // Only an exact single match is filled in and returned; zero or several matches return
            // null, so the page cannot pick among ambiguous codes here.
            if (infos.Count == 1)
            {
                BillUtils.QueryPtypeVipPromotePrice(dbHelper, info, infos[0]);

                //获取商品货位
                infos[0]["cargospace"] = BillUtils.QueryPtypeCargoSpace(dbHelper, typeid, infos[0].GetValue<string>("typeid"));
                // GetPtypePrePrice returns the row to use, so the list entry is replaced rather
                // than updated in place.
                infos[0] = BillUtils.GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), infos[0]);
                // The caller's wxproperty is echoed onto each result so the page keeps it per row.
                infos[0]["wxproperty"] = info.GetValue<int>("wxproperty");
                return infos[0];
            }
            else return null;
        }
        /// <summary>
        /// 根据编码信息查询商品信息（包括该商品的扩展信息）
        /// <param name="info">录入编码参数信息
        /// info.setValue("ddlinput" , '--录入编号'); double
        /// info.setValue("ktypeid" ,  '--仓库id'); string
        /// info.setValue("isret" ,  '--出入库标识,true为入库,false为出库'); boll
        /// info.setValue("accid" ,  '--当前系统的基本账套'); int
        /// info.setValue("stockstatus" ,  '--已审状态true,未审状态false'); bool
        /// info.setValue("outfinish" ,  '--及时的出库完成状态'); bool
        /// info.setValue("asc" ,  '--及时的出库ascOrDesc'); bool
        /// info.setValue("forceOut",  是否强制出库，强制出库可以出负库存，限制出库时出负库存不能过账);
        /// </param>
        /// </summary>
        public IHashObjectList QueryPtypeEntryCodeAndPtypeExt(HashObject info)
        {
            IHashObjectList ptypeList = BillUtils.QueryPtypeEntryCodeAndPtypeExt(dbHelper, info);
            string typeid = string.Empty;
            // This typeid is not read below; only the single-match query uses it for storage
            // locations.
            typeid = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
            for (int i = 0; i < ptypeList.Count; i++)
            {
                BillUtils.QueryPtypeVipPromotePrice(dbHelper, info, ptypeList[i]);
                ptypeList[i] = BillUtils.GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), ptypeList[i]);
                ptypeList[i]["wxproperty"] = info.GetValue<int>("wxproperty");
            }
            return ptypeList;
        }

        /// <summary>
        /// 根据编码和多规格信息查询商品信息（包括该商品的扩展信息）
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public IHashObjectList QueryPtypeBaseInfoByAllData(HashObject info)
        {
            IHashObjectList ptypeList = BillUtils.QueryPtypeBaseInfoByAllData(dbHelper, info);
            string typeid = string.Empty;
            typeid = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
            for (int i = 0; i < ptypeList.Count; i++)
            {
                BillUtils.QueryPtypeVipPromotePrice(dbHelper, info, ptypeList[i]);
                ptypeList[i] = BillUtils.GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), ptypeList[i]);
                ptypeList[i]["wxproperty"] = info.GetValue<int>("wxproperty");
            }
            return ptypeList;
        }
        #endregion
    }
    public class RepairAllotInBillHelper : GoodsBillHelper
    {
        public RepairAllotInBillHelper(DbHelper dbHelper) : base(dbHelper) { }
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject Info = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return Info;
        }
        public override IHashObject NewBill()
        {
            IHashObject baseAccount = GetSysBaseAccountCurrency();
            IHashObject info = BillUtils.NewGoodsBill(dbHelper, 173);
            // Base account currency fields are copied onto the new bill, so any key present in
            // both overwrites the value NewGoodsBill set.
            baseAccount.CopyTo(info);
            return info;
        }
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number yields null rather than an exception, and no attachment or
            // detail lookup is made.
            if (bill == null) return null;
            // The stored index keeps the inbound warehouse in the "2" columns and the outbound one
            // in the plain columns; the page reads the in/out names, so both pairs are copied
            // before the details load.
            bill["kfullnamein"] = bill["kfullname2"];
            bill["ktypeidin"] = bill["ktypeid2"];
            bill["kfullnameout"] = bill["kfullname"];
            bill["ktypeidout"] = bill["ktypeid"];
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 173);
            RepairBillUtils.LoadMoveBillDetails(dbHelper, bill);
            return bill;
        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassWxIn passWxIn = new PassWxIn();
            // Saving goes entirely through PassWxIn; this helper adds no checks of its own before
            // passing the bill.
            return passWxIn.Pass(bill);
        }
    }
}
