/*
 * Maintains the mapping from account items to subject codes for one external voucher format,
 * identified by softType. The page service turns softType into a display name and loads the
 * current mapping through AccountMaintainceHelper.GetAccountList. Save passes the edited data to
 * AccountMaintainceHelper.Save, which replaces every stored row for that softType inside one
 * transaction. Each call creates its own DbHelper and disposes it once the helper is done.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountMaintainceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string softType = this.PageParams["softType"].ToString();
            this.Context["softType"] = softType;

            string softTypeName = "";

            // Known softType codes map to fixed display names; any other value, including an empty
            // one, falls through to the last name.
            if (softType == "GJP_BiaoJunBan")
            {
                softTypeName = "管家婆标准版V3.5及其以下版本";
            }
            else if (softType == "GJP_BiaoJunBan1")
            {
                softTypeName = "管家婆V4.0及其以上版本";
            }
            else if (softType == "JD_K3")
            {
                softTypeName = "金蝶K3凭证数据";
            }
            else if (softType == "JD_BiaoJunBanV7.0")
            {
                softTypeName = "金蝶标准版V7.0数据";
            }
            else
            {
                softTypeName = "用友凭证数据";

            }

            this.Context["softTypeName"] = softTypeName;


            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AccountMaintainceHelper helper = new AccountMaintainceHelper(dbHelper);
                this.Context["dataSource"] = helper.GetAccountList(softType);
            }
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AccountMaintainceHelper helper = new AccountMaintainceHelper(dbHelper);
                helper.Save(data);
            }
        }
    }

    /// <summary>
    /// Wraps a DbHelper owned by the caller and never disposes it, so the caller's using block
    /// decides its lifetime.
    /// </summary>
    public class AccountMaintainceHelper
    {
        DbHelper dbHelper;
        public AccountMaintainceHelper(DbHelper obj)
        {
            dbHelper = obj;
        }
        //保存
        public void Save(IHashObject data)
        {
            try
            {
                // The delete and all inserts share one transaction, so a failure on any row also
                // rolls back the delete and the old mapping stays.
                dbHelper.BeginTransaction();

                dbHelper.AddParameter("@softType", data["softType"]);
                dbHelper.ExecuteNonQuerySQL("DELETE FROM AccountSubjectSet WHERE SoftType = @softType");

                IHashObjectList list = dbHelper.Select("SELECT nid as TypeID FROM ac_items  ORDER BY nid");
                string Stype = data["softType"].ToString();
                // If accountData is not a dictionary, account is null, so the first ContainsKey
                // throws and the save is rolled back.
                IDictionary<string, object> account = data["accountData"] as IDictionary<string, object>;

                // Only ids that exist in ac_items are written, in nid order. Keys in accountData
                // that match no item are ignored, and items absent from accountData or with an
                // empty subjectcode get no row.
                for (int i = 0; i < list.Count; ++i)
                {
                    string id = list[i]["typeid"].ToString();

                    if (!account.ContainsKey(id)) continue;

                    IDictionary<string, object> accItem = account[id] as IDictionary<string, object>;

                    if (accItem["subjectcode"].ToString() == string.Empty)
                        continue;

                    dbHelper.AddParameter("@softType", Stype);
                    dbHelper.AddParameter("@typeID", id);
                    dbHelper.AddParameter("@subjectCode", accItem["subjectcode"]);
                    // j_d must be a boxed bool; any other type throws here, which rolls the whole
                    // save back.
                    dbHelper.AddParameter("@jd", ((bool)accItem["j_d"]) ? "1" : "0");


                    dbHelper.ExecuteNonQuerySQL("INSERT INTO AccountSubjectSet (SoftType,ATypeID,SubjectCode,J_D) VALUES(@softType, @typeID, @subjectCode, @jd)");
                }

                dbHelper.CommitTransaction();
            }
            catch
            {
                dbHelper.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Indentation prefix keyed by the sub value. Only sub 0 has an entry, so those rows get
        /// six leading spaces and all other rows keep fullname unchanged.
        /// </summary>
        private static Hashtable intentList;

        static AccountMaintainceHelper()
        {
            intentList = new Hashtable();
            intentList[0] = "      ";
        }

        public IHashObjectList GetAccountList(string softType)
        {
            dbHelper.AddParameter("@softType", softType);

            IHashObjectList baseList = dbHelper.ProcedureSelect("Web_GetAllItems");

            string jdTnfo;
            for (int i = 0; i < baseList.Count; i++)
            {
                // j_d comes back as text and is turned into a bool: "1" after trimming gives true,
                // anything else false.
                jdTnfo = baseList[i]["j_d"].ToString().Trim();
                baseList[i]["j_d"] = jdTnfo == "1" ? true : false;
                baseList[i]["fullname"] = ((intentList[baseList[i].GetValue<int>("sub")] == null) ? string.Empty : intentList[baseList[i].GetValue<int>("sub")]) + baseList[i]["fullname"].ToString();
            }

            return baseList;
        }
    }
}
