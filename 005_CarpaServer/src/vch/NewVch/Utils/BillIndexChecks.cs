/*
 * Tells whether a bill code is already used in the index table that belongs to the bill type, and
 * returns an error key for the result.
 */
using System.Linq;
using System.Text;
using CarpaServer.Common;
using Galbenia.Web.Script;

namespace CarpaServer.Vch.NewVch.Utils
{
    public static class BillIndexChecks
    {
        public static ErrorMsgUtil.ErrorMsgKey CheckBillCode(BillType billType, string billCode, long billNumberID, DbHelper dbHelper)
        {
            string tableName = "BillIndex";

            // These checks run in order and each match overwrites tableName, so the last one that
            // applies decides the table. Types that match none of them use BillIndex.
            if (BillTypesHelper.IfOrderBill(billType)) tableName = "OrderIndex";
            if (BillTypesHelper.IfLendBorrow(billType)) tableName = "LendIndex";
            if (BillTypesHelper.IfInvoiceBill(billType)) tableName = "FaPiaobillindex";
            if (BillTypesHelper.IfToolBill(billType)) tableName = "toolindex";
            if (billType == BillType.BUYREQUESTBILL_VCHTYPE) tableName = "requestindex";
            if (billType == BillType.SERIALEDIVILL_VCHTYPE) tableName = "SerialAdjustIndex";

            StringBuilder sb = new StringBuilder(100);
            sb.AppendFormat("SELECT 1 FROM {0} WHERE BillCode = @billcode", tableName);
            // When the bill is being edited (id above 0), its own row is left out. For example,
            // code "A1" on bill 57 is only a duplicate if some other bill has "A1". A new bill
            // with id 0 is checked against every row.
            if (billNumberID > 0)
            {
                sb.Append(" AND BillNumberID <> @billnumberid");
                dbHelper.AddParameter("@billnumberid", billNumberID);
            }
            dbHelper.AddParameter("@billcode", billCode);

            object ret = dbHelper.ExecuteScalerSQL(sb.ToString());
            // Any matching row gives a non-null 1. Only a query with no row returns null, which
            // means the code is free.
            if (ret == null)
                return ErrorMsgUtil.ErrorMsgKey.NoError;
            else
                return ErrorMsgUtil.ErrorMsgKey.BillIndexAlreadyExist;
        }
    }
}
