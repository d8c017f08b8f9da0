/*
 * Saves account items and keeps the shared base-data cache in step with them. UpdateAcItems runs
 * Gp_UpdateAcItems in a transaction and clears the cached lists after the commit.
 * UpdateAc_Items_Details writes each grid row through a DbHelper owned by the caller, and
 * GetDetails reads rows back for the current user. UpdateBaseInfoCache is the common cache step:
 * it either invalidates or clears the same twelve keys.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Vch;

namespace CarpaServer.Base
{
    public class Ac_ItemsService
    {
        public IHashObject UpdateAcItems(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The long timeout and the transaction cover the one procedure call below, so
                    // a failure in that call is rolled back rather than left half done.
                    dbHelper.CommandTimeout = 2000;
                    dbHelper.BeginTransaction();

                    // The operator is taken from the logged-in user, overwriting any operatorid
                    // the caller sent.
                    data["operatorid"] = UserInfo.UserID;

                    //主表数据更新
                    dbHelper.ExecuteNonQueryProcedure("Gp_UpdateAcItems", data);

                    dbHelper.CommitTransaction();

                    // This runs only after the commit, so the cache is cleared only once the
                    // change is stored.
                    UpdateBaseInfoCache(2);

                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    // Every exception rolls back first. A check failure is then returned to the
                    // caller as its own result; any other exception is rethrown unchanged.
                    dbHelper.RollbackTransaction();

                    if (ex is PassVch_CheckException)
                    {
                        // A check failure is logged only when it wraps another exception. A plain
                        // check failure just returns its result.
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 保存分布
        /// </summary>
        /// <param name="data"></param>
        /// <param name="helper"></param>
        public static void UpdateAc_Items_Details(HashObject data, DbHelper helper, int nid)
        {
            //处理分布
            object[] pArr = data["griddata"] as object[];

            IHashObject objTemp = null;
            HashObject objDetail = null;
            // griddata must hold an object[]; otherwise pArr is null and reading Length throws. No
            // transaction is begun here, so the caller's helper decides whether the rows are
            // committed together.
            for (int i = 0; i < pArr.Length; i++)
            {
                objTemp = pArr[i] as HashObject;
                // Entries that are not HashObject, or that are empty, are skipped, so blank grid
                // rows write nothing.
                if (objTemp != null && objTemp.Count > 0)
                {
                    objDetail = new HashObject();
                    // Every detail row is tied to its parent through the nid passed in.
                    objDetail["nid"] = nid;
                    objDetail["did"] = objTemp["did"];
                    objDetail["stypeid"] = objTemp["stypeid"];
                    // Each id is kept only when its matching display name is present and
                    // non-empty. For example, atypeid 0001 with an empty afullname is saved as an
                    // empty string.
                    objDetail["atypeid"] = (objTemp.ContainsKey("afullname")
                        && objTemp["afullname"] != null && objTemp["afullname"].ToString() != string.Empty)
                        ? objTemp["atypeid"] : "";
                    objDetail["depatypeid"] = (objTemp.ContainsKey("depfullname")
                        && objTemp["depfullname"] != null && objTemp["depfullname"].ToString() != string.Empty)
                        ? objTemp["depatypeid"] : "";
                    objDetail["disatypeid"] = (objTemp.ContainsKey("disfullname")
                        && objTemp["disfullname"] != null && objTemp["disfullname"].ToString() != string.Empty)
                        ? objTemp["disatypeid"] : "";

                    helper.ExecuteNonQueryProcedure("Gp_UpdateAc_Items_Details", objDetail);
                }
            }
        }

        public static IHashObjectList GetDetails(object nid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The two parameters are added in order before the call, with the current user
                // sent as @operatorid.
                dbHelper.AddParameter("@nid", nid);
                dbHelper.AddParameter("@operatorid", UserInfo.UserID);
                return dbHelper.ProcedureSelect("Web_GetStypeByAcItemsID");
            }
        }

        /// <summary>
        /// 更新基础资料的部份共享缓存
        /// </summary>
        public static void UpdateBaseInfoCache(int type)
        {
            // Type 1 invalidates the twelve keys and type 2 clears them; any other value changes
            // nothing. UpdateAcItems uses type 2.
            if (type == 1)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("fy");
                XWProfileCache.Current.InvalidateBaseInfoCache("fynew");
                XWProfileCache.Current.InvalidateBaseInfoCache("dtfy");
                XWProfileCache.Current.InvalidateBaseInfoCache("gdzc");
                XWProfileCache.Current.InvalidateBaseInfoCache("gdzcnew");
                XWProfileCache.Current.InvalidateBaseInfoCache("sr");
                XWProfileCache.Current.InvalidateBaseInfoCache("srnew");
                XWProfileCache.Current.InvalidateBaseInfoCache("atype");
                XWProfileCache.Current.InvalidateBaseInfoCache("atypenew");
                XWProfileCache.Current.InvalidateBaseInfoCache("yh");
                XWProfileCache.Current.InvalidateBaseInfoCache("atypeall");
                XWProfileCache.Current.InvalidateBaseInfoCache("atypeallnew");
            }
            else if (type == 2)
            {
                XWProfileCache.Current.ClearBaseInfoCache("fy");
                XWProfileCache.Current.ClearBaseInfoCache("fynew");
                XWProfileCache.Current.ClearBaseInfoCache("dtfy");
                XWProfileCache.Current.ClearBaseInfoCache("gdzc");
                XWProfileCache.Current.ClearBaseInfoCache("gdzcnew");
                XWProfileCache.Current.ClearBaseInfoCache("sr");
                XWProfileCache.Current.ClearBaseInfoCache("srnew");
                XWProfileCache.Current.ClearBaseInfoCache("atype");
                XWProfileCache.Current.ClearBaseInfoCache("atypenew");
                XWProfileCache.Current.ClearBaseInfoCache("yh");
                XWProfileCache.Current.ClearBaseInfoCache("atypeall");
                XWProfileCache.Current.ClearBaseInfoCache("atypeallnew");
            }
        }
    }
}
