/*
 * Sets up the page for one bill type and builds the helper that creates, loads and saves those
 * bills. The service stores the page parameters in a slot and publishes permission flags to the
 * page context. It hands those parameters once to the helper it creates. A new bill is prefilled
 * from the parameters and gets a fresh bill code when its employee or s-type changed or it has no
 * code. It then takes the system base currency entries, and saving is passed whole to
 * PassVchGiveMe.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class GiveMeBillService : GoodsBillService
    {
        public override void Initialize()
        {
            // CreateBillHelper reads and then clears this slot, so it has to be filled before any
            // helper is created.
            this["buybillparam"] = PageParams;
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GIVEME_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_GIVEME_VCHPASS;
            // The related buy/sale panel shows only when the page was opened with a
            // relatebuysalebillid parameter, the same key that NewBill copies into the bill.
            Context["BuyBillInfoVisbible"] = PageParams.ContainsKey("relatebuysalebillid");
            // Admins always see the upload area; for other users it follows the upload permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // The qty and base column visibility below comes from this operator's
            // OperatorBillAuthority, built from the user ID and the fixed key.
            OperatorBillAuthority rbnBtnAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(126));
            Context["qtyVisible"] = rbnBtnAuthority.CanShow("qty");
            Context["baseVisible"] = rbnBtnAuthority.CanShow("base");
        }

        /// <summary>
        /// 创建单据帮助类
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // The parameters are handed over only once. Clearing the slot means any later helper
            // built by this service gets null and produces default bills. An empty dictionary is
            // also turned into null, so NewBill's prefill branch runs only for a page opened with
            // at least one parameter.
            IHashObject myBuyBillParam = (IHashObject)this["buybillparam"];
            this["buybillparam"] = null;
            return new GiveMeBillHelper(dbHelper, myBuyBillParam == null || myBuyBillParam.Count == 0 ? null : myBuyBillParam);
        }
    }

    /// <summary>
    /// 实现送货单的操作
    /// </summary>
    public class GiveMeBillHelper : GoodsBillHelper
    {
        /// <summary>
        /// Page parameters used to prefill new bills, or null when none were given.
        /// </summary>
        private IHashObject myBuyBillParam;

        public GiveMeBillHelper(DbHelper dbHelper, IHashObject myBuyBillParam)
            : base(dbHelper)
        {
            this.myBuyBillParam = myBuyBillParam;
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject currencyItem = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return currencyItem;
        }
        public override IHashObject NewBill()
        {
            IHashObject currencyItem = GetSysBaseAccountCurrency();

            IHashObject item = BillUtils.NewGoodsBill(dbHelper, (int)CarpaServer.Common.BillType.GIVEME_VCHTYPE);
            // Without parameters, the default bill is returned with only the currency entries
            // added.
            if (myBuyBillParam != null)
            {
                bool isChanged = false;
                // A differing employee or s-type marks the bill as changed, so a new code is
                // generated below; the id and full name are replaced as a pair.
                if (item.GetValue<string>("etypeid", "") != myBuyBillParam.GetValue<string>("etypeid", ""))
                {
                    isChanged = true;
                    item["etypeid"] = myBuyBillParam.GetValue<string>("etypeid", "");
                    item["efullname"] = myBuyBillParam.GetValue<string>("efullname", "");
                }
                if (item.GetValue<string>("stypeid", "") != myBuyBillParam.GetValue<string>("stypeid", ""))
                {
                    isChanged = true;
                    item["stypeid"] = myBuyBillParam.GetValue<string>("stypeid", "");
                    item["sfullname"] = myBuyBillParam.GetValue<string>("sfullname", "");
                }
                // The store is overwritten only when the key is present. The dtypeid, dealbtypeid
                // and btypeid fields that follow are always overwritten and become empty strings
                // when absent.
                item["ktypeid"] = myBuyBillParam.ContainsKey("ktypeid") ? myBuyBillParam["ktypeid"] : item["ktypeid"];
                item["kfullname"] = myBuyBillParam.ContainsKey("kfullname") ? myBuyBillParam["kfullname"] : item["kfullname"];
                item["dtypeid"] = myBuyBillParam.GetValue<string>("dtypeid", "");
                item["dfullname"] = myBuyBillParam.GetValue<string>("dfullname", "");
                item["dealbtypeid"] = myBuyBillParam.GetValue<string>("dealbtypeid", "");
                item["dealbname"] = myBuyBillParam.GetValue<string>("dealbname", "");
                item["btypeid"] = myBuyBillParam.GetValue<string>("btypeid", "");
                item["bfullname"] = myBuyBillParam.GetValue<string>("bfullname", "");

                item["relatebuysalebillid"] = myBuyBillParam.ContainsKey("relatebuysalebillid") ? myBuyBillParam["relatebuysalebillid"] : null;
                // The code is regenerated after all overrides so GetBillCode sees the final
                // header. An unchanged bill keeps its default code unless that code is empty.
                if (isChanged || string.IsNullOrEmpty(item.GetValue<string>("billcode")))
                    item["billcode"] = BillUtils.GetBillCode(dbHelper, item);
            }

            // Applied after the parameter overrides, and also when there are none.
            currencyItem.CopyTo(item);
            return item;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject billIndex = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index returns null before any detail loading.
            if (billIndex == null) return null;
            billIndex["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.GIVEME_VCHTYPE);
            BillUtils.LoadBuySaleBillDetails(dbHelper, billIndex, "GiveMeBill", "1");
            return billIndex;
        }

        /// <summary>
        /// Validation and saving go to a new PassVchGiveMe for each call, and its result is
        /// returned as is.
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchGiveMe newTask = new PassVchGiveMe();
            return newTask.Pass(bill);
        }
    }


  
}
