/*
 * Server side of the repair dispatch bill page. Initialize puts lookup lists into the context,
 * then ContextColumns adds a show flag and a read-only flag for each column from the user's bill
 * rights. The web methods read picking totals and checks, save a bill through
 * PassVchRepairAttemper, and rebuild a saved bill as one object. That object holds the index row,
 * its repair items under detailsservice, and each item's staff under detailsemployee. The loading
 * steps share one helper, and each adds its parameters just before its own query.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.UI;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_RepairAttemper_BillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["repairautotype"] = QPBillUtils.QP_GetAutoType();
            Context["operationsort"] = QPBillUtils.QP_GetBUSTypeList();
            Context["repairprocess"] = QPBillUtils.QP_GetRepairProcess();

            Context["insurance"] = QPBillUtils.QP_GetRepairItemsState();
            // BtypeAll picks which lookup name, rtbtype or rtjtype, goes into the context as
            // btypeType.
            Context["btypeType"] = UserConfig.BtypeAll ? "rtbtype" : "rtjtype";
            Context["InPriceTypeList"] = QPBillUtils.QP_GetInPriceTypeList();

            ContextColumns();
        }

        private void ContextColumns()
        {
            // Rights are read for the current user and the bill code "195", passed as is.
            var authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "195");
            // Each column name gives a key of the name plus Visible from CanShow. The read-only
            // block below uses the same names plus Only from CanReadonly, so a new column needs an
            // entry in both blocks.
            Context["standardmanhourVisible"] = authority.CanShow("standardmanhour");
            Context["checkmanhourVisible"] = authority.CanShow("checkmanhour");
            Context["manhourexpenseVisible"] = authority.CanShow("manhourexpense");
            Context["discountVisible"] = authority.CanShow("discount");
            Context["discounttotalVisible"] = authority.CanShow("discounttotal");
            Context["costtotalVisible"] = authority.CanShow("costtotal");
            Context["insuranceVisible"] = authority.CanShow("insurance");

            Context["qtyVisible"] = authority.CanShow("qty");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");

            Context["pdiscountVisible"] = authority.CanShow("pdiscount");
            Context["pdiscountpriceVisible"] = authority.CanShow("pdiscountprice");
            Context["pdiscounttotalVisible"] = authority.CanShow("pdiscounttotal");

            Context["pinsuranceVisible"] = authority.CanShow("pinsurance");


            Context["standardmanhourOnly"] = authority.CanReadonly("standardmanhour");
            Context["checkmanhourOnly"] = authority.CanReadonly("checkmanhour");
            Context["manhourexpenseOnly"] = authority.CanReadonly("manhourexpense");
            Context["discountOnly"] = authority.CanReadonly("discount");
            Context["discounttotalOnly"] = authority.CanReadonly("discounttotal");
            Context["costtotalOnly"] = authority.CanReadonly("costtotal");
            Context["insuranceOnly"] = authority.CanReadonly("insurance");

            Context["qtyOnly"] = authority.CanReadonly("qty");
            Context["priceOnly"] = authority.CanReadonly("price");
            Context["totalOnly"] = authority.CanReadonly("total");
            

            Context["pdiscountOnly"] = authority.CanReadonly("pdiscount");
            Context["pdiscountpriceOnly"] = authority.CanReadonly("pdiscountprice");
            Context["pdiscounttotalOnly"] = authority.CanReadonly("pdiscounttotal");
            Context["pinsuranceOnly"] = authority.CanReadonly("pinsurance");
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetRepairEmployees(string serviceId)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Matches on RepairItemsTypeID. The private overload below matches on
                // RepairItemsID and adds employee fields, so the two return different rows.
                var sql = "select * from Qp_AttemperBill_RepairItemsPerson where RepairItemsTypeID=@serviceId";
                dbHelper.AddParameter("@serviceId",serviceId);
                var results = dbHelper.Select(sql);
                return results;
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool CheckPickingBill(string billnumberid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Opens a helper, defers the check to QPBillUtils.CheckIfHavePickingBill, and
                // disposes the helper once the answer returns.
                return QPBillUtils.CheckIfHavePickingBill(dbHelper, billnumberid);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool CheckHavePickingBillDraft(string billnumberid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                return QPBillUtils.CheckHavePickingBillDraft(dbHelper, billnumberid);
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public decimal GetPickingCostTotal(string billnumberid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Only parts with insurance=0 count. Sum yields one row even with no matches, and
                // isnull turns its null into 0, so a bill with no parts returns 0. The Count check
                // is a further fallback.
                string sql = "select isnull(Sum(CostTotal),0) as costtotal from Qp_ReceptionBill_FactUsePType where ReceptionBillnumberid=@billnumberid and insurance=0";
                dbHelper.AddParameter("@billnumberid", billnumberid);
                var ht = dbHelper.Select(sql);
                if (ht.Count > 0)
                {
                    return ht[0].GetValue<decimal>("costtotal");
                }
                return 0;
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public decimal GetPickingTotal(string billnumberid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Same as GetPickingCostTotal but sums Total; for example, rows with Total 30 and
                // 20 and insurance 0 give 50.
                string sql = "select isnull(Sum(Total),0) as total from Qp_ReceptionBill_FactUsePType where ReceptionBillnumberid=@billnumberid and insurance=0";
                dbHelper.AddParameter("@billnumberid", billnumberid);
                var ht = dbHelper.Select(sql);
                if (ht.Count > 0)
                {
                    return ht[0].GetValue<decimal>("total");
                }
                return 0;
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList Save(IHashObject bill)
        {
            // All saving rules live in PassVchRepairAttemper, and its result list is returned
            // unchanged.
            var passVch = new CarpaServer.Vch.PassVchRepairAttemper();

            var results = passVch.Pass(bill);

            return results;
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBillInfo(string billnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Loads the index first, then the items, and GetBillDetailsService loads each
                // item's staff, so a bill with n items runs n+2 queries on this helper.
                var billIndex = GetBillIndex(dbHelper, billnumberId);
                billIndex["detailsservice"] = GetBillDetailsService(dbHelper, billnumberId);

                return billIndex;
            }
        }

        private IHashObject GetBillIndex(DbHelper dbHelper, string billnumberId)
        {
            dbHelper.AddParameter("@billnumberid", billnumberId);

            // The index comes from a stored procedure; if it returns no row, the method returns
            // null.
            var IndexResult = dbHelper.ProcedureSelect("QP_Web_GetRepairReceptionIndex");

            if (IndexResult.Count == 0) return null;


            IHashObject Index = new HashObject();
            Index = IndexResult[0];

            // Each of the three date fields is passed through AppUtils.MaxDateTimeToEmpty with an
            // empty fallback and written back under the same key.
            Index["infactorydate"] = AppUtils.MaxDateTimeToEmpty(Index.GetValue<string>("infactorydate"), "");
            Index["completedate"] = AppUtils.MaxDateTimeToEmpty(Index.GetValue<string>("completedate"), "");
            Index["accidentdate"] = AppUtils.MaxDateTimeToEmpty(Index.GetValue<string>("accidentdate"), "");

            return Index;
        }

        private IHashObjectList GetBillDetailsService(DbHelper dbHelper, string billnumberId)
        {
            dbHelper.AddParameter("@billnumberid", billnumberId);
            var detailsService = dbHelper.ProcedureSelect("QP_Web_GetRepairItems");

            // Each row is cast to HashObject and changed in place, so the returned list carries
            // the added keys.
            foreach (HashObject detailResult in detailsService)
            {
                // When the cost price check is off, every item is flagged nocostlimit.
                if (!CarpaServer.Limit.LIMIT_CHECKCOSTPRICE) detailResult["nocostlimit"] = true;
                // The item's id column is the key used to find its staff rows.
                detailResult["detailsemployee"] = GetRepairEmployees(dbHelper, detailResult.GetValue<string>("id"));
            }

            return detailsService;
        }

        private IHashObjectList GetRepairEmployees(DbHelper dbHelper, string repairItemsID)
        {
            // The left join keeps staff rows whose etypeid matches no employee, with the employee
            // columns null.
            string sqlGetRepairEmployees = "select a.*, b.typeid, b.usercode, b.fullname from Qp_AttemperBill_RepairItemsPerson a left join employee b on a.etypeid=b.typeid where RepairItemsID=@repairItemsID";
            dbHelper.AddParameter("@repairItemsID", repairItemsID);
            var detailsEmployee = dbHelper.Select(sqlGetRepairEmployees);
            foreach (HashObject detailEmployee in detailsEmployee)
            {
                // Sets the same nocostlimit flag on each staff row as on the items.
                if (!CarpaServer.Limit.LIMIT_CHECKCOSTPRICE) detailEmployee["nocostlimit"] = true;
            }
            return detailsEmployee;
        }
    }
}
