/*
 * Runs the car-use fee bill page on top of MoneyBillService. CreateBillHelper supplies a
 * CarUseFeeIndexHelper that creates, loads and saves bills under bill type 209. Two lookups search
 * car plates and fee types by substring.
 */
using Galbenia.Web.Ajax;
using CarpaServer.Vch;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.CarMgr
{
    [NeedLogin]
    public class CarUseFeeIndexService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["FeeTypeSource"] = new GetDropListValueIn().GetFeeType();
            // Admins always see the upload control; other users follow the LIMIT_BILL_UPLOADFILES
            // right.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new CarUseFeeIndexHelper(dbHelper);
        }

        [WebMethod]
        public DataTable SelectCar(string platenumber)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@platenumber", platenumber ?? string.Empty);
                // Substring match on the plate. A null plate becomes an empty string, so the
                // pattern '%%' returns every car.
                DataTable table = dbHelper.ExecuteSQL("select typeid,platenumber from CM_CarInfo where platenumber like '%' + @platenumber + '%'");
                return table;
            }
        }

        [WebMethod, NeedSyncProxy]
        public DataTable SelectFeeType(string filter)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@filter", filter ?? string.Empty);
                // The same filter is matched against both fullname and usercode, so a hit on
                // either returns the row.
                DataTable table = dbHelper.ExecuteSQL("select feetypeid,fullname from CM_FeeType where fullname like '%' + @filter + '%' or usercode like '%' + @filter + '%'");
                return table;
            }
        }


    }

    public class CarUseFeeIndexHelper : MoneyBillHelper
    {
        public CarUseFeeIndexHelper(DbHelper dbHelper)
            : base(dbHelper)
        {

        }

        public override IHashObject NewBill()
        {
            return BillUtils.NewGoodsBill(dbHelper, 209);
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject result = BillUtils.LoadCarFeeIndex(dbHelper, billnumberId);

            // When no bill is found, null is returned before the file flag or details are added.
            if (result == null)
                return null;

            // The file flag takes the bill id as text and the same 209 that NewBill uses.
            result["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 209);
            BillUtils.LoadCarUseBillDetail(dbHelper, result);
            return result;
        }


        public override IHashObjectList SaveBill(IHashObject bill)
        {
            var carUseFeeIndex = new PassVchCarUseFeeBill();
            // Saving goes through a new PassVchCarUseFeeBill on each call, not through this
            // helper's dbHelper.
            return carUseFeeIndex.Pass(bill);
        }

    }



    public class GetDropListValueIn
    {
        /// <summary>
        /// 获得费用类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetFeeType()
        {
            // Opens its own connection and returns every fee type unfiltered; Initialize stores
            // the result as FeeTypeSource.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable table = dbHelper.ExecuteSQL("select feetypeid,usercode,fullname from CM_FeeType");
                return table;
            }
        }
    }

}
