/*
 * Handles bills of bill type 57 on top of GoodsBillHelper. NewBill creates a goods bill and copies
 * the system base account and currency defaults onto it. LoadBill reads the bill index and
 * details, and marks them when cost prices are not limited. SaveBill hands the bill to
 * PassVchChangePrice.
 */
using Galbenia.Web.Script;
using System;
using CarpaServer.AC;
namespace CarpaServer.Vch
{
    public class AdpriceBillHelper : GoodsBillHelper
    {
        public AdpriceBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }
        /// <summary>
        /// 获取单据账户的默认信息
        /// </summary>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject ACObject = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return ACObject;
        }
        public override IHashObject NewBill()
        {
            IHashObject ACObject = GetSysBaseAccountCurrency();
            IHashObject billObject = BillUtils.NewGoodsBill(dbHelper, 57);
            // New bills start with changeallstock false.
            billObject["changeallstock"] = false;
            ACObject.CopyTo(billObject);
            return billObject;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject billObject = BillUtils.LoadBillIndex(dbHelper, billnumberId);

            // When no bill index is found, null is returned and no details or file flag are
            // loaded.
            if (billObject == null)
                return null;
            // billincludefile is looked up with the same bill type 57 used for new bills.
            billObject["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 57);

            BillUtils.LoadAdpriceBillDetails(dbHelper, billObject, "AdPriceBill");

            //不进行库存成本价限制控制时,标记明细行不进行限制（通过限制接口无法限制查库取的值）
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                billObject["nocostlimit"] = true;
                HashObjectList _details = (HashObjectList)billObject["details"];
                for (int i = 0; i < _details.Count; i++)
                {
                    _details[i]["nocostlimit"] = true;
                }
            }
            return billObject;

        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchChangePrice pass = new PassVchChangePrice();
            // Saving is fully delegated; the returned list is whatever PassVchChangePrice.Pass
            // produces.
            return pass.Pass(bill);
        }

    }
}
