/*
 * Bill helper for insurance bills, built on GoodsBillHelper with the caller's DbHelper. NewBill
 * creates a goods bill of type 0xba, and LoadBill assembles a saved bill with its two detail lists
 * and its image list. SaveBill hands the bill to PassVchInsurance. NewBill and LoadBill both set
 * ritax and datumtax to 1.
 */
namespace CarpaServer.QP.Vch
{
    using CarpaServer;
    using CarpaServer.Vch;
    using Galbenia.Web.Script;
    using System;
    using System.Windows.Forms;

    public class InsuranceBillHelper : GoodsBillHelper
    {
        public InsuranceBillHelper(DbHelper dbHelper) : base(dbHelper)
        {
        }

        public override IHashObject NewBill()
        {
            IHashObject item = BillUtils.NewGoodsBill(dbHelper, 0xba);
            item["ritax"] = 1;
            item["datumtax"] = 1;
            return item;
        }

        public override IHashObject LoadBill(int billNumberId)
        {
            // A bill that cannot be loaded returns null before any detail loading starts.
            IHashObject obj2 = QPBillUtils.QP_LoadInsuranceBill(dbHelper, billNumberId);
            if (obj2 == null)
            {
                return null;
            }
            QPBillUtils.LoadQP_InsuranceBillRiDetail(dbHelper, obj2);
            QPBillUtils.LoadQP_InsuranceBillPtypeDetail(dbHelper, obj2);
            // Copies quickrepairbillid to a key with different casing, so both spellings are
            // present in the result.
            obj2["QuickRepairBillID"] = obj2["quickrepairbillid"];
            obj2["ritax"] = 1;
            obj2["datumtax"] = 1;
            // When Limit.LIMIT_CHECKCOSTPRICE is off, nocostlimit is set on the bill and on every
            // row of detailsri and detailsout. The casts rely on both lists having been filled by
            // the two detail loads above.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                obj2["nocostlimit"] = true;
                HashObjectList list = (HashObjectList) obj2["detailsri"];
                for (int i = 0; i < list.Count; i++)
                {
                    list[i]["nocostlimit"] = true;
                }
                HashObjectList list2 = (HashObjectList) obj2["detailsout"];
                for (int j = 0; j < list2.Count; j++)
                {
                    list2[j]["nocostlimit"] = true;
                }
            }
            // The image lookup receives a separate hash object holding a fresh GUID and the bill
            // number, not the loaded bill itself.
            IHashObject item = new HashObject();
            item["billguid"] = Guid.NewGuid();
            item["billnumberid"] = billNumberId;
            obj2["imglist"] = QPBillUtils.GetImgList(item);
            return obj2;
        }

        /// <summary>
        /// The returned list is whatever PassVchInsurance.Pass produces for this bill.
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchInsurance insurance = new PassVchInsurance(this.dbHelper);
            return insurance.Pass(bill);
        }
    }
}
