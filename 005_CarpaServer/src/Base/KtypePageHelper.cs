/*
 * Writes warehouse records through stored procedures. Save and Add each open their own DbHelper,
 * turn the fields of a HashObject into strings, and hand them to Update or Insert. Those call
 * FzUpdateK or FzInsertK and treat a return status of 0 as success. On success they clear the
 * "ktype" base-info cache. Any other status is passed to a BaseUtils error helper, and the method
 * returns false. Save names the existing record by "typeid", while Add places the new one under
 * "parid".
 */
using System;

using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 仓库EditPage
    /// </summary>
    [Serializable]
    class KtypePageHelper
    {
        /// <summary>
        /// 修改
        /// </summary>
        public static bool Save(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The isdefault flag becomes 1 only when its text is "true" in any case, such as
                // "True". Every other value becomes 0, including null, which Convert.ToString
                // turns into an empty string.
                return KtypePageHelper.Update(dbHelper,
                    Convert.ToString(obj["typeid"]),
                    Convert.ToString(obj["fullname"]),
                    Convert.ToString(obj["usercode"]),
                    Convert.ToString(obj["name"]),
                    Convert.ToString(obj["namepy"]),
                    Convert.ToString(obj["comment"]),
                    Convert.ToString(obj["branchid"]),
                    Convert.ToString(obj["isdefault"]).ToLower()=="true" ? 1: 0);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public static bool Add(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return KtypePageHelper.Insert(dbHelper,
                    Convert.ToString(obj["parid"]),
                    Convert.ToString(obj["fullname"]),
                    Convert.ToString(obj["usercode"]),
                    Convert.ToString(obj["name"]),
                    Convert.ToString(obj["namepy"]),
                    Convert.ToString(obj["comment"]),
                    Convert.ToString(obj["branchid"]),
                    Convert.ToString(obj["isdefault"]).ToLower() == "true" ? 1 : 0);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public static bool Insert(DbHelper db, string parid, string fullname, string usercode, string name, string namepy, string comment, string branchid, int isdefault)
        {
            // The arguments are positional, so their order must match the procedure's parameters.
            // The type is fixed at 0, and five empty strings fill the slots after branchid.
            int iStatus = db.ExecuteReturnValueProcedure("FzInsertK",
                parid,
                fullname,
                usercode,
                name,
                namepy,
                comment,
                0,  //type
                branchid,
                "",
                "",
                "",
                "",
                "",
                isdefault  //ISDefault
            );

            // The ktype cache is cleared only after a successful insert, so cached warehouse lists
            // pick up the new record.
            if (iStatus == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("ktype");
                return true;
            }

            // On failure, the status, the parent ID and the label "仓库" are passed on so the error
            // helper can report the insert problem.
            BaseUtils.FzInsertError(db, iStatus, parid, "仓库");

            return false;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public static bool Update(DbHelper db, string typeid, string fullname, string usercode, string name, string namepy, string comment, string branchid, int isdefault)
        {
            // This uses the same argument layout as Insert, except that the first value is the
            // record's own typeid rather than a parent ID.
            int iStatus = db.ExecuteReturnValueProcedure("FzUpdateK",
                typeid,
                fullname,
                usercode,
                name,
                namepy,
                comment,
                0,  //type
                branchid,
                "",
                "",
                "",
                "",
                "",
                isdefault  //ISDefault
                );

            if (iStatus == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("ktype");
                return true;
            }

            // A nonzero status is passed to the update error helper together with the record's
            // typeid.
            BaseUtils.FzUpdateError(db, iStatus, typeid, "仓库");

            return false;
        }
    }
}
