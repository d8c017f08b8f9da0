/*
 * Serves a page where the logged-in user picks which income and expense items are linked to bill
 * settings, and saves that choice through a stored procedure. Initialize runs three queries on one
 * DbHelper: leaf income items, leaf expense items, and the user's current picks in EmpIncSet. The
 * first two become dvalue/dtext option lists, and the third becomes a string array used for
 * preselection. SaveAtype hands the posted atypeids to BillSetHelper.Save, which calls
 * GP_BillSetSave, and turns the return code into a reply code and message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class BillSetBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObjectList List = new HashObjectList();//收入List
            IHashObjectList List1 = new HashObjectList();//支出List

            DataTable ItemTable;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                String sql11 = string.Empty;
                // Only leaf rows (SonNum=0) are returned: items under 00003 outside the 0000300003
                // branch, plus items in that branch that F_GetManATypeSrAll returns for the user.
                sql11 = "select nid AS typeid,fullname,leveal-1 as leveal from Ac_Items where (ntypeid LIKE '00003%'   AND nTypeId NOT LIKE '0000300003%' OR nId IN (SELECT typeId FROM F_GetManATypeSrAll(@UserID)) AND nTypeId  LIKE '0000300003%') AND SonNum=0 ";
                // Each ExecuteSQL call in this method is preceded by its own @UserID parameter.
                dbHelper.AddParameter("@UserID", UserInfo.UserID);
                ItemTable = dbHelper.ExecuteSQL(sql11);
                foreach (DataRow row in ItemTable.Rows)
                {
                    IHashObject obj = new HashObject();
                    obj["dvalue"] = row["typeid"].ToString();
                    obj["dtext"] = row["fullname"].ToString();
                    List.Add(obj);
                }

                // A fixed entry with value "Payed" is appended after the queried items, so it is
                // always the last income option.
                IHashObject hobj = new HashObject();
                hobj["dvalue"] = "Payed";
                hobj["dtext"] = "收回赊货金额";
                List.Add(hobj);
                // The expense query has the same filter shape, over 00004, with the 0000400003
                // branch limited to what F_GetManATypeFyAll returns for the user.
                sql11 = "select nid AS typeid,fullname,leveal-1 as leveal from Ac_Items where (nTypeId LIKE '00004%' AND nTypeId NOT LIKE '0000400003%' OR nId IN (SELECT typeId FROM F_GetManATypeFyAll(@UserID)) AND nTypeId  LIKE '0000400003%') and sonnum=0 ";
                dbHelper.AddParameter("@UserID", UserInfo.UserID);
                ItemTable = dbHelper.ExecuteSQL(sql11);
                foreach (DataRow row in ItemTable.Rows)
                {
                    IHashObject obj1 = new HashObject();
                    obj1["dvalue"] = row["typeid"].ToString();
                    obj1["dtext"] = row["fullname"].ToString();
                    List1.Add(obj1);
                }
                IHashObject hobj1 = new HashObject();
                hobj1["dvalue"] = "UnPayed";
                hobj1["dtext"] = "未收赊货金额";
                List1.Add(hobj1);

                dbHelper.AddParameter("@UserID", UserInfo.UserID);
                ItemTable = dbHelper.ExecuteSQL("Select * From EmpIncSet where etypeid =@UserID");
                int sqlCount = 0;
                sqlCount = ItemTable.Rows.Count;
                // The array is sized from the row count, so the loop index stays within bounds;
                // with no rows the page gets an empty array.
                string[] values = new string[sqlCount];
                int i = 0;

                foreach (DataRow row in ItemTable.Rows)
                {
                    values[i] = row["atypeid"].ToString();
                    i++;
                }
                Context["arrValue"] = values;
            }
            finally
            {
                if (dbHelper != null) dbHelper.Dispose();
            }
            // These are set after the finally block, so a failing query leaves list and list1
            // unset while the exception propagates.
            Context["list"] = List;
            Context["list1"] = List1;
        }

        [WebMethod]
        public HashObject SaveAtype(HashObject obj)
        {
            HashObject re = new HashObject();
            re["re"] = 0;
            re["msg"] = "项目保存成功";
            int rtn = 0;
            rtn = BillSetHelper.Save(obj);
            // Only -1 and -2 change the reply; any other return value keeps re at 0 and the
            // success message.
            if (rtn == -1)
            {
                re["re"] = rtn;
                re["msg"] = "目标项目不能为空";
            }
            else if (rtn == -2)
            {
                re["re"] = rtn;
                re["msg"] = "系统中无此项目";
            }
            return re;
        }
    }
    class BillSetHelper
    {
        /// <summary>
        /// Builds indentation for a tree level: level 1 gives 6 spaces and each further level adds
        /// 9, so level 3 gives 6+9+9 = 24 spaces. Zero or a negative level gives an empty string.
        /// </summary>
        public static string GetSpacer(int leveal)
        {
            string spacer = "";
            for (int k = 1; k <= leveal; k++)
            {
                if (k == 1)
                {
                    spacer += "      ";//6个空格
                }
                else
                {
                    spacer += "         ";//9个空格
                }
            }
            return spacer;
        }
        public static int Save(HashObject obj)
        {
            int rtn = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Passes the user id and the raw atypeids value to GP_BillSetSave and returns the
                // procedure's return value; the using block disposes the helper.
                rtn = db.ExecuteReturnValueProcedure("GP_BillSetSave", UserInfo.UserID, obj["atypeids"]);
            }
            return rtn;
        }
    }
}
