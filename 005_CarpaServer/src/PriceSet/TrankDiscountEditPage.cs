/*
 * Edits the price trace for one product and trading unit pair. Initialize loads the existing
 * PriceTrace row with its full names, then adds a default date range and the update mode and sets
 * the visibility and editability flags. Save sends the posted values to the FZWJGLPriceRW
 * procedure and turns its return code into an error message or a result. The helper also clears or
 * sets the Isprint flag with direct updates.
 */
using System;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.PriceSet
{
    public class TrankDiscountEditService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string updateMode = PageParams.GetValue<string>("updateMode");
            String ptypeid = PageParams.GetValue<string>("ptypeid");
            String btypeid = PageParams.GetValue<string>("btypeid");
            string type = PageParams.GetValue<string>("type", "buy");
            // GetPriceTrace returns null when no row matches, so a new entry starts from an empty
            // object.
            IHashObject obj = TrankDiscountEditPageHelper.GetPriceTrace(ptypeid, btypeid);
            if (obj == null)
                obj = new HashObject();
            obj["startDate"] = AppUtils.CheckMonthProcDate();
            obj["endDate"] = AppUtils.GetCruDate();
            obj["updateMode"] = updateMode;
            Context["obj"] = obj;
            AppUtils.GetDigits(Context);
            Context["isVisible"] = type == "buy";
            // Update mode "M" sets isEnabled to false; any other value, including null, sets it to
            // true.
            Context["isEnabled"] = !(updateMode == "M");
        }
        [Galbenia.Web.Ajax.WebMethod]
        public bool Save(IHashObject data)
        {
            return TrankDiscountEditPageHelper.Save(data);
        }
    }
}

[Serializable]
class TrankDiscountEditPageHelper
{
    public static bool Save(IHashObject data)
    {
        int returnVal = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            // Values are passed by position, so their order has to match the procedure's parameter
            // list.
            returnVal = dbHelper.ExecuteReturnValueProcedure("FZWJGLPriceRW", data["mode"], data["ptypeid"],
                data["btypeid"], data["costprice"], data["saleprice"], data["buydiscount"], data["salediscount"],
                 data["startDate"], data["endDate"], data["isprint"], data["updateMode"], data["sendprice"], data["senddate"]);
            // Codes -101, -103 and -104 report a message through CheckError; any other nonzero
            // code simply yields false.
            switch (returnVal)
            {
                case -101:
                    AppUtils.CheckError(true, "对不起，没有符合条件的数据");
                    break;
                case -103:
                    AppUtils.CheckError(true, "对不起，数据库操作失败");
                    break;
                case -104:
                    AppUtils.CheckError(true, "对不起，对应往来单位和商品的价格信息已经存在，请使用修改功能");
                    break;
            }
            return returnVal == 0;
        }
    }
    public static bool ClearPrint(IHashObject[] listdata)
    {
        int rows = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            // All rows are updated in one transaction, and the first pair that matches no row
            // rolls back every earlier update in the batch.
            dbHelper.BeginTransaction();
            for (int i = 0; i < listdata.Length; i++)
            {
                rows = dbHelper.ExecuteNonQuerySQL("update PriceTrace Set Isprint =0 where ptypeid='" +
                    EscapeSql(listdata[i].GetValue<string>("ptypeid")) + "' and btypeid='" + EscapeSql(listdata[i].GetValue<string>("btypeid")) + "'");
                if (rows < 1)
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, "清除所有标记失败");
                    return false;
                }
            }
            dbHelper.CommitTransaction();
        }
        // The result reflects only the row count of the last update, and an empty array commits
        // nothing and returns false.
        return rows == 1;
    }
    public static bool UpdateFlag(String ptypeid, String btypeid, Boolean isprint)
    {
        int rows = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            // The value written is the opposite of isprint: true stores 0 and false stores 1.
            if (isprint)
                rows = dbHelper.ExecuteNonQuerySQL("update PriceTrace Set Isprint =0 where ptypeid='" + EscapeSql(ptypeid) + "' and btypeid='" + EscapeSql(btypeid) + "'");
            else
                rows = dbHelper.ExecuteNonQuerySQL("update PriceTrace Set Isprint =1 where ptypeid='" + EscapeSql(ptypeid) + "' and btypeid='" + EscapeSql(btypeid) + "'");
        }
        // True only when exactly one PriceTrace row was changed.
        return rows == 1;
    }
    public static IHashObject GetPriceTrace(String ptypeid, String btypeid)
    {
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            IHashObject obj = dbHelper.SelectFirstRow("select * from PriceTrace where ptypeid='" + EscapeSql(ptypeid) + "' and btypeid='" + EscapeSql(btypeid) + "'");
            if (obj != null)
            {
                // Display names are looked up from the ids stored in the row, not from the
                // arguments.
                obj["bfullname"] = AppUtils.GetBaseFullName("Btype", obj.GetValue<string>("btypeid"));
                obj["pfullname"] = AppUtils.GetBaseFullName("Ptype", obj.GetValue<string>("ptypeid"));
            }
            return obj;

        }
    }
    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
