/*
 * Bill helper for the repair package bill type, based on GridModelHelper. NewBill returns a hash
 * that carries only the billtype. LoadBill builds a bill from three calls to
 * QP_QueryRepairComb_Get that differ only in Flag: 0 for the header row, 1 for "detailsout" and 2
 * for "detailsin". SaveBill writes nothing and returns null.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 维修套餐
    /// </summary>
    public class ETypeItems : GridModelHelper
    {
        public ETypeItems(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        //创建单据
        public override IHashObject NewBill()
        {
            return GetNewBill();
        }

        //保存单据
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return null;
        }

        public override IHashObject LoadBill(string strBillNumberID)
        {
            IHashObject result = null;
            // Opens its own helper, stored in the inherited dbHelper field, for the three calls
            // instead of using the one passed to the constructor.
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                // The full parameter set is added again before each call, with only @Flag changed.
                dbHelper.AddParameter("@TypeID", strBillNumberID);
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Flag", 0);
                IHashObjectList detail1 = dbHelper.ProcedureSelect("QP_QueryRepairComb_Get");
                // The first row of the Flag 0 result becomes the bill object, and the other keys
                // are added onto it.
                result = detail1[0];

                result["billtype"] = BillType.QP_REPAIR_MEAL_VCHTYPE;

                dbHelper.AddParameter("@TypeID", strBillNumberID);
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Flag", 1);
                IHashObjectList detailOut = dbHelper.ProcedureSelect("QP_QueryRepairComb_Get");
                result["detailsout"] = detailOut;

                dbHelper.AddParameter("@TypeID", strBillNumberID);
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Flag", 2);
                IHashObjectList detailIn = dbHelper.ProcedureSelect("QP_QueryRepairComb_Get");
                result["detailsin"] = detailIn;
            }
            return result;
        }


        HashObject GetNewBill()
        {
            HashObject result = new HashObject();
            result["billtype"] = BillType.QP_REPAIR_MEAL_VCHTYPE;
            //新建时返回空白单据；
            return result;
        }
    }
}
