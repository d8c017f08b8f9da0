/*
 * Maintains each branch's retail cash settings in RetailAtype: cash, card and ticket account ids,
 * a tax rate and a note, keyed by branch id (bctypeid). In edit mode, Initialize copies the stored
 * row and its account full names into PageParams and locks the branch field, then exposes
 * PageParams as the form data. SaveRetailAtype replaces a row in edit mode by a delete then an
 * insert inside one transaction. Otherwise it inserts only when the branch has no row yet.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch.Retail
{
    /// <summary>
    /// 收银设置维护
    /// </summary>
    public class RetailAtype_EditService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BranchEnable"] = true;
            // The Oper comparison ignores case, and a missing Oper counts as add mode.
            if (PageParams.GetValue<string>("Oper", "").ToLower().Equals("edit"))
            {
                IHashObject retailatype = GetRetailAtype(PageParams.GetValue<string>("bctypeid"));
                // When no row is found, PageParams keep their incoming values but the branch field
                // is still locked.
                if (retailatype != null)
                {
                    PageParams["acash"] = retailatype["acash"];
                    PageParams["acashfullname"] = retailatype["acashfullname"];
                    PageParams["acard"] = retailatype["acard"];
                    PageParams["acardfullname"] = retailatype["acardfullname"];
                    PageParams["aticket"] = retailatype["aticket"];
                    PageParams["aticketfullname"] = retailatype["aticketfullname"];
                    PageParams["taxrate"] = retailatype["taxrate"];
                    PageParams["explain"] = retailatype["explain"];
                }
                Context["BranchEnable"] = false;
            }
            Context["RetailAtypeDS"] = PageParams;

            AppUtils.GetDigits(Context);
        }


        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetRetailAtype(IHashObject Params)
        {
            // Client-facing overload; the static version below does the lookup and is also used by
            // Initialize.
            return GetRetailAtype(Params.GetValue<string>("bctypeid"));
        }

        public static IHashObject GetRetailAtype(string BranchId)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Left joins keep the settings row when an account is missing, and ISNULL turns
                // that account's full name into an empty string. Each account must match both its
                // id and the branch, so an account id from another branch yields an empty name.
                string strSql = @"SELECT r.*,ISNULL(a.FullName,'') AS acashfullname,ISNULL(aa.FullName,'') AS acardfullname,ISNULL(aaa.FullName,'') AS aticketfullname 
FROM RetailAtype r LEFT JOIN Atype a ON a.typeid = r.acash AND a.BranchID = r.TypeID 
LEFT JOIN atype aa ON aa.TypeID = r.ACard AND aa.BranchID = r.TypeId
LEFT JOIN Atype aaa ON aaa.TypeID =r.ATicket AND aaa.BranchID = r.TypeId WHERE r.TypeId = '{0}'";
                strSql = string.Format(strSql, SqlText(BranchId));
                return dbhelper.SelectFirstRow(strSql);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool SaveRetailAtype(IHashObject Params)
        {
            IHashObject ht=new HashObject();
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.FieldNameToLower = true;
                if (Params.GetValue<string>("Oper", "").ToLower().Equals("edit"))
                {
                    // If either step returns false, the rollback restores the old row, so an edit
                    // never leaves the branch without settings. The && operator means the insert
                    // is skipped when the delete fails.
                    dbhelper.BeginTransaction();
                    if (DeleteRetailAtype(dbhelper, Params) && //先删除对应的配置
                        InsertRetailAtype(dbhelper, Params)) //再增加配置
                    {
                        dbhelper.CommitTransaction();
                        return true;
                    }

                    dbhelper.RollbackTransaction();
                    return false;
                }
                else
                {
                    //检查配置是否已存在
                    IHashObject dr =
                        dbhelper.SelectFirstRow("SELECT TOP 1 1 FROM RetailAtype WHERE TypeId='"
                                        + SqlText(Params.GetValue<string>("bctypeid")) + "'");

                    // SELECT TOP 1 1 only tests whether a row exists; no row means the branch has
                    // no settings yet.
                    if (dr == null)
                    {
                        return InsertRetailAtype(dbhelper, Params);
                    }

                    // A duplicate branch is reported through AppUtils.CheckError using the
                    // branch's display name.
                    AppUtils.CheckError(true, "机构“{0}”的零售收银设置已存在,不能重复添加!", Params.GetValue<string>("bctypeid_bcfullname"));
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除指定的收银配置
        /// </summary>
        /// <param name="Params">必需包含键为：bctypeid的值</param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool DeleteRetailAtype(IHashObject Params)
        {
            IHashObject ht = new HashObject();
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.FieldNameToLower = true;

                // Runs outside any transaction, so the delete applies on its own.
                return DeleteRetailAtype(dbhelper, Params);
            }
        }

        private bool DeleteRetailAtype(DbHelper db, IHashObject Params)
        {
            string strSql = string.Format("delete retailatype where typeid='{0}'",
                                          SqlText(Params.GetValue<string>("bctypeid")));
            try
            {
                // The scalar call is made only for its side effect; any error becomes a false
                // return.
                db.ExecuteScalerSQL(strSql);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool InsertRetailAtype(DbHelper db, IHashObject Params)
        {
            // The tax rate is placed unquoted as a number, while the other five values are quoted
            // text.
            string strSql =
                "Insert Into RetailAtype([TypeId],[ACash],[ACard],[ATicket],[TaxRate],[Explain]) Values('{0}','{1}','{2}','{3}',{4},'{5}')";
            strSql = string.Format(strSql,
                                   SqlText(Params.GetValue<string>("bctypeid")),
                                   SqlText(Params.GetValue<string>("acash")),
                                   SqlText(Params.GetValue<string>("acard")),
                                   SqlText(Params.GetValue<string>("aticket")),
                                   Params.GetValue<double>("taxrate"),
                                   SqlText(Params.GetValue<string>("explain")));
            try
            {
                db.ExecuteScalerSQL(strSql);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Unlike the service's SqlText, null stays null here, and string.Format writes it as
            // an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
