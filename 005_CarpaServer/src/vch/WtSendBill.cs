/*
 * Drives the page for bill type 140. Initialize reads operator permissions and column rights into
 * Context flags. The web methods look up a supplier name, load picked orders and fetch a new bill
 * code. WtSendBillHelper creates and loads bills of this type, and it hands saving to
 * PassVchCommission. LoadOrderBill, which the helper also provides, converts the assistant units
 * on every detail line of a loaded order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data.Common;
using CarpaServer.Service;
using CarpaServer.AC;
namespace CarpaServer.Vch
{
    /// <summary>
    /// 发送佣金单的Service
    /// </summary>
    [NeedLogin]
    public class WtSendBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_COMMISSION_SALE_SEND_VCHPASS;
            // Administrators can always upload files; other users need the upload permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin
                                               ? true
                                               : Limit.LIMIT_BILL_UPLOADFILES;

            // Column rights are looked up for the current user on bill type 140, passed as a
            // string.
            CarpaServer.Service.OperatorBillAuthority billAuthority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(140));
            Context["qtyVisible"] = billAuthority.CanShow("qty");
            Context["priceVisible"] = billAuthority.CanShow("price");
            Context["totalVisible"] = billAuthority.CanShow("total");
            // Tax and discount columns also need Context["taxgridtype"] or
            // Context["discountgridtype"] to be true; each must already hold a bool, or the cast
            // throws.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && billAuthority.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && billAuthority.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && billAuthority.CanShow("taxtotal");
            Context["discountVisible"] = (bool)Context["discountgridtype"] && billAuthority.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && billAuthority.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && billAuthority.CanShow("discounttotal");
            Context["baseVisible"] = billAuthority.CanShow("base");

            // Read-only flags come only from the column rights, even for columns that are hidden
            // by the grid type.
            Context["qtyReadonly"] = billAuthority.CanReadonly("qty");
            Context["priceReadOnly"] = billAuthority.CanReadonly("price");
            Context["totalReadOnly"] = billAuthority.CanReadonly("total");
            Context["taxReadOnly"] = billAuthority.CanReadonly("tax");
            Context["taxpriceReadOnly"] = billAuthority.CanReadonly("taxprice");
            Context["taxtotalReadOnly"] = billAuthority.CanReadonly("taxtotal");
            Context["discountReadOnly"] = billAuthority.CanReadonly("discount");
            Context["discountpriceReadOnly"] = billAuthority.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = billAuthority.CanReadonly("discounttotal");

            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;  // 虚库信息查看权限QP_HisBuyOrder
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;   // 商品资料明细查看权限QP_PtypeDetail
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE; // 库存信息（包含详细库存信息，详细往来单位信息，以及库存最新成本）QP_VirtualStock_AskPrice
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE; // 历史报价查看权限QP_HisQuotePrice
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING; // 库存分布情况查看权限QP_StockDistributing
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL; // 引用单据权限 QP_ExportBillDetail
            // The && is evaluated before ?:, so this is true only when the user has the
            // price-adjust permission and Context["GridReadOnly"] reads as "0". A null
            // GridReadOnly throws.
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && ((Context["GridReadOnly"]).ToString() == "0") ? true : false; // 修改业务员价格单价权限QP_PriceAdjust

        }


        /// <summary>
        /// 创建数据帮助类
        /// </summary>
        /// <param name="dbHelper">数据库访问对象</param>
        /// <returns>信息帮助类对象</returns>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new WtSendBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return 140;
        }

        /// <summary>
        /// 关联供应商，根据供应商ID获得供应商名称 
        /// </summary>
        [WebMethod]
        public IHashObject GetBtypeInfo(string typeid)
        {
            // Returns the typeid and FullName of the first btype row whose typeId equals the given
            // id.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@btypeid", typeid);
                return dbHelper.SelectFirstRow("select typeid, FullName from btype where typeId = @btypeid");
            }
        }

        [WebMethod]
        public void getLoadedData()
        {
            CarpaServer.Base.BaseCheck.bCheck();
        }

        [WebMethod]
        public IList LoadOrderBill(IList data)
        {
            // One connection and one helper serve all picked orders. An order that is not found
            // adds null, so the result list keeps the same positions as the input list.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                WtSendBillHelper helper = new WtSendBillHelper(dbHelper);
                IList result = new ArrayList();
                // Each order that the order picker returns (LoadOrderBillAction.ReturnData): its billnumberid and the chosen lines' orderids.
                foreach (IHashObject order in data)
                    result.Add(helper.LoadOrderBill(order.GetValue<int>("billnumberid"), order.GetValue<string>("orderids")));
                // The helper lives only as long as this connection; only the returned objects
                // leave the block.
                return result;
            }
            
        }


        /// <summary>
        /// 重新取号
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject SaleLoadOrderReGetBillCode(HashObject bill)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Renumbering goes to BillUtils on a fresh connection, which is closed when the
                // call returns.
                return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
            }
        }
    }

    /// <summary>
    /// 发送佣金单数据帮助类。以对象形式进行业务单据的数据存取。
    /// </summary>
    public class WtSendBillHelper : GoodsBillHelper
    {
        public WtSendBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        { }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sysBaseAccountCurrency = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sysBaseAccountCurrency;
        }

        /// <summary>
        /// 创建新单据
        /// </summary>
        /// <returns>返回单据信息对象HashObject</returns>
        public override IHashObject NewBill()
        {
            // The base-currency fields are copied onto the new type 140 bill before it is
            // returned.
            IHashObject result = GetSysBaseAccountCurrency();//获得本位币信息
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 140);
            result.CopyTo(bill);
            return bill;

        }

        /// <summary>
        /// 根据单号获取并加载佣金单
        /// </summary>
        /// <param name="billnumberId">单号ID</param>
        /// <returns>佣金单对象</returns>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject header = BillUtils.LoadBillIndex(dbHelper, billnumberId);

            // A billnumberId with no index row yields null, and no details are loaded.
            if (header == null)
                return null;

            // Loads the details for the bill under the "CommissionBill" name with code "3".
            BillUtils.LoadBuySaleBillDetails(dbHelper, header, "CommissionBill", "3");

            header["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 140);
            return header;
        }

        /// <summary>
        /// 保存佣金处理并通过返回界面所需对象
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed to PassVchCommission, and its returned list goes back to the page
            // as is.
            PassVchCommission pass = new PassVchCommission();
            return pass.Pass(bill);
        }


        public IHashObject LoadOrderBill(int orderBillnumberId, string orderIds)
        {


            IHashObject header = BillUtils.LoadOrderIndex(dbHelper, orderBillnumberId);
            if (header == null)
                return null;


            BillUtils.LoadOrderBillDetails(dbHelper, header, orderIds);

            // Assistant units are converted only when details were loaded, one line at a time.
            if (header.ContainsKey("details"))
            {
                HashObjectList obj = (HashObjectList)header["details"];
                for (int i = 0; i < obj.Count; i++)
                    BillUtils.ChangeAssistantUnit(obj[i]);
            }
            return header;
        }

    }


}
