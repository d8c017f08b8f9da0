/*
 * Serves the retail sale bill page to logged-in users. Initialize builds the page Context. For a
 * new bill it seeds the header from page parameters, the unit's price lock and a fresh bill code.
 * It then sets column visibility and read-only flags from the operator's bill authority and
 * several limits. The price lock read through GetCanNoModifyPriceInfo decides whether the price
 * and total columns are forced read-only. Each database read opens its own DbHelper and disposes
 * of it.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.AC;
using CarpaServer.Base;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RetailBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["selinfo"] = this.PageParams;
            Context["sail"] = UserConfig.UseRelectronWeigh;
            //新增单据
            if (this.PageParams != null && string.IsNullOrEmpty(this.PageParams.GetValue<string>("BillnumberId")))
            {
                (Context["bill"] as HashObject)["dealbtypeid"] = this.PageParams["btypeid"];
                (Context["bill"] as HashObject)["dealbname"] = this.PageParams["bfullname"];
                (Context["bill"] as HashObject)["etypeid"] = this.PageParams["etypeid"];
                (Context["bill"] as HashObject)["efullname"] = this.PageParams["efullname"];
                (Context["bill"] as HashObject)["dtypeid"] = this.PageParams["dtypeid"];
                (Context["bill"] as HashObject)["dfullname"] = this.PageParams["dfullname"];
                (Context["bill"] as HashObject)["nid"] = this.PageParams["atypeid"];
                (Context["bill"] as HashObject)["afullname"] = this.PageParams["afullname"];
                (Context["bill"] as HashObject)["ktypeid"] = this.PageParams["ktypeid"];
                (Context["bill"] as HashObject)["kfullname"] = this.PageParams["kfullname"];
                (Context["bill"] as HashObject)["stypeid"] = this.PageParams["stypeid"];
                (Context["bill"] as HashObject)["sfullname"] = this.PageParams["sfullname"];
                (Context["bill"] as HashObject)["discount"] = this.PageParams["discount"];
                (Context["bill"] as HashObject)["tax"] = 0;
                // The price lock and salezekou come from the chosen unit's BType row. When
                // PageParams is null or carries a BillnumberId, the else branch below only sets
                // cannotmodifyprice to false.
                IHashObject canNoModifyPriceInfo = GetCanNoModifyPriceInfo((Context["bill"] as HashObject).GetValue<string>("dealbtypeid"));
                (Context["bill"] as HashObject)["cannotmodifyprice"] = canNoModifyPriceInfo.GetValue<bool>("cannotmodifyprice");
                (Context["bill"] as HashObject)["salezekou"] = canNoModifyPriceInfo.GetValue<string>("salezekou") ;
                // A short-lived DbHelper is opened only to generate the bill code and is disposed
                // of right after.
                using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                {
                    (Context["bill"] as HashObject)["billcode"] = BillUtils.GetBillCode(dbhelper, (Context["bill"] as HashObject));
                }
            }
            else
            {
                (Context["bill"] as HashObject)["cannotmodifyprice"] = false;
            }
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_RETAILSALE_VCHPASS;
            Context["RetailBillVchType"] = Limit.LIMIT_RETAILSALE_VCHTYPE;
            // Admins always see the upload control; other users need LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;
            //显示或隐藏单据列
           
            CarpaServer.Service.OperatorBillAuthority authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.RETAILSALE_VCHTYPE));

            // Column visibility comes from OperatorBillAuthority for this user and the retail bill
            // type. Because taxgridtype is false, the three tax columns below stay hidden whatever
            // the authority allows.
            Context["discountgridtype"] = true;
            Context["taxgridtype"] = false;
            Context["qtyVisible"] = authority.CanShow("qty");//零售单数量的显示或隐藏
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            Context["taxVisible"] = (bool)Context["taxgridtype"] && authority.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && authority.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && authority.CanShow("taxtotal");
            Context["discountVisible"] = authority.CanShow("discount");
            Context["discountpriceVisible"] = authority.CanShow("discountprice");
            Context["discounttotalVisible"] = authority.CanShow("discounttotal");
            Context["baseVisible"] = authority.CanShow("base");

            Context["qtyReadOnly"] = authority.CanReadonly("qty");
            //当不允许修改价格为真,所有的价格列都是只读
            if ((Context["bill"] as HashObject).GetValue<bool>("cannotmodifyprice"))
            {
                // With the price lock on, price and total are read-only outright; the other
                // columns still follow the authority.
                Context["priceReadOnly"] = true;
                Context["totalReadOnly"] = true;
                Context["taxpriceReadOnly"] =authority.CanReadonly("taxprice");
                Context["taxtotalReadOnly"] = authority.CanReadonly("taxtotal");
                Context["discountpriceReadOnly"] = authority.CanReadonly("discountprice");
                Context["discounttotalReadOnly"] = authority.CanReadonly("discounttotal");
                Context["taxReadOnly"] = authority.CanReadonly("tax");
                Context["discountReadOnly"] = authority.CanReadonly("discount");
            }
            else
            {
                // Without the lock, every column's read-only state follows the authority.
                Context["priceReadOnly"] = authority.CanReadonly("price");
                Context["totalReadOnly"] = authority.CanReadonly("total");
                Context["taxpriceReadOnly"] = authority.CanReadonly("taxprice");
                Context["taxtotalReadOnly"] = authority.CanReadonly("taxtotal");
                Context["discountpriceReadOnly"] = authority.CanReadonly("discountprice");
                Context["discounttotalReadOnly"] = authority.CanReadonly("discounttotal");
                Context["taxReadOnly"] = authority.CanReadonly("tax");
                Context["discountReadOnly"] = authority.CanReadonly("discount");
            }

            //若零售单是自定义的单据,隐藏掉对应显示列
            Context["retailBillBtypeVisible"] = false;
            Context["retailBillStockVisible"] = false;
            Context["retailBillStypeVisible"] = false;
            // When GridReadOnly is "1", the btype and stock columns are shown, the stype column is
            // shown when SysData.IfSType is set, and DefaultRowCount drops by one, e.g. from 10 to
            // 9.
            if (Convert.ToString(Context["GridReadOnly"]) == "1")
            {
                Context["retailBillBtypeVisible"] = true;
                Context["retailBillStockVisible"] = true;
                Context["retailBillStypeVisible"] = SysData.IfSType;
                Context["DefaultRowCount"] = Convert.ToInt32(Context["DefaultRowCount"]) - 1;
            }

            // Because GridReadOnly must be "0", a grid marked "1" never offers price adjustment,
            // even with the limit granted.
            Context["priceadjust"] = (Limit.LIMIT_QP_PRICEADJUST && ((Context["GridReadOnly"]).ToString() == "0")) ? true : false;
            //期初,单据,系统本位币
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Base-currency information is fetched through SaleBillHelper rather than the
                // retail helper.
                Context["sysrowcid"] = new SaleBillHelper(helper).GetSysBaseAccountCurrency();
            }
        }

        /// <summary>
        /// Returns a RetailBillHelper bound to the given DbHelper.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RetailBillHelper(dbHelper);
        }

        /// <summary>
        /// 获取往来单位下当前单价调整与整单折扣率的设置
        /// </summary>
        /// <param name="btypeid">往来单位编号</param>
        /// <returns>当前单价调整与整单折扣率</returns>
        public IHashObject GetCanNoModifyPriceInfo(string btypeid)
        {
            string strSql = string.Empty;
            strSql = "SELECT TOP 1 CanNotModifyPrice,salezekou FROM BType WHERE TYPEID=@btypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null btypeid is sent as an empty string. When no BType row matches, an empty
                // HashObject comes back instead of null, so Initialize can read from it without a
                // null check.
                dbHelper.AddParameter("@btypeid", btypeid ?? string.Empty);
                IHashObjectList hoList = dbHelper.Select(strSql);
                if (hoList == null || hoList.Count == 0) return new HashObject();
                return hoList[0];
            }
        }

        /// <summary>
        /// Web-exposed entry that only calls BaseCheck.bCheck and returns nothing.
        /// </summary>
        [WebMethod]
        public void getLoadedData()
        {
            BaseCheck.bCheck();
        }
    }
}
