/*
 * Loads a repair bill for the repair vehicle page. GetBillInfo reads the bill header, then
 * attaches the bill's repair items, each carrying the employees assigned to it. All three reads
 * share one DbHelper, and each adds its own parameter right before its query. When the cost-price
 * limit is off, every item and employee row is flagged nocostlimit.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_RepairAutoInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // repairauto is the paged vehicle data source, built from the page parameters.
            Context["repairauto"] = new GetRepairAutoDatSource(PageParams);
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject GetBillInfo(String billnumberId)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var indexResult = GetBillIndex(dbHelper, billnumberId);
                // An unknown bill number yields null, and the item lookup is skipped.
                if (indexResult == null) return null;
                // The items list is nested inside the header object under detailsservice.
                indexResult["detailsservice"] = GetBillDetailsService(dbHelper, billnumberId);
                return indexResult;
            }
        }

        private IHashObject GetBillIndex(DbHelper dbHelper, String billnumberId)
        {
            dbHelper.AddParameter("@billnumberid", billnumberId);
            IHashObjectList result = dbHelper.ProcedureSelect("QP_Web_GetRepairReceptionIndex");

            // No header rows means no bill; only the first row is used when there are several.
            if (result.Count == 0) return null;

            IHashObject item = new HashObject();
            item = result[0];

            // The three date fields are passed through AppUtils.MaxDateTimeToEmpty with an empty
            // fallback before they reach the client.
            item["infactorydate"] = AppUtils.MaxDateTimeToEmpty(item.GetValue<String>("infactorydate"), "");
            item["completedate"] = AppUtils.MaxDateTimeToEmpty(item.GetValue<String>("completedate"), "");
            item["accidentdate"] = AppUtils.MaxDateTimeToEmpty(item.GetValue<String>("accidentdate"), "");
            return item;
        }

        private IHashObjectList GetBillDetailsService(DbHelper dbHelper, String billnumberId)
        {
            dbHelper.AddParameter("@billnumberid", billnumberId);
            IHashObjectList detailsServices = dbHelper.ProcedureSelect("QP_Web_GetRepairItems");

            foreach (HashObject d in detailsServices)
            {
                // When LIMIT_CHECKCOSTPRICE is false, the row gets nocostlimit true; when it is
                // true, the key is not set at all.
                if (!Limit.LIMIT_CHECKCOSTPRICE)
                    d["nocostlimit"] = true;
                // The employee query runs once per repair item, keyed by that item's id.
                d["detailsemployee"] = GetRepairEmployees(dbHelper, d.GetValue<String>("id"));
            }
            return detailsServices;
        }

        private IHashObjectList GetRepairEmployees(DbHelper dbHelper, String repairItemsID)
        {
            // The left join keeps person rows whose etypeid has no matching employee, with null
            // typeid, usercode and fullname.
            String sql = "select a.*, b.typeid, b.usercode, b.fullname from Qp_AttemperBill_RepairItemsPerson" +
            " a left join employee b on a.etypeid=b.typeid where RepairItemsID=@repairItemsID";
            dbHelper.AddParameter("@repairItemsID", repairItemsID);
            IHashObjectList repairEmployees = dbHelper.Select(sql);
            foreach (HashObject r in repairEmployees)
            {
                if (!Limit.LIMIT_CHECKCOSTPRICE)
                    r["nocostlimit"] = true;
            }
            return repairEmployees;
        }
    }
}
