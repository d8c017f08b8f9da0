/*
 * Serves the add/edit page for a store allocation group: it reads a group header and its branch
 * proportion rows, then saves both inside one transaction. GetFormData and GetGridData return rows
 * whose aliased keys (usercode, fullname, comment, phgroupid, bctypeid, proportion) are the same
 * keys SaveBCGroup reads back from the page. Branch rows are always limited to the current user's
 * range from FN_GetPowerRangeBCList, both when shown and when deleted on edit. SaveBCGroup reports
 * its outcome as an integer code rather than an exception.
 */
#region

using System;
using System.Collections;
using System.Globalization;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

#endregion

namespace CarpaServer.PH
{
    #region <<门店配货组维护-from(门店配货组维护-from)>>

    public class BCTypePHGroupAddOrEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Any AddOrEdit value other than "add", compared case-insensitively, gets the edit
            // title.
            Context["title"] = PageParams.GetValue<string>("AddOrEdit").ToLower() == "add"
                ? "新增配货规则组"
                : "修改配货规则组";
        }

        [WebMethod]
        public IHashObject GetFormData(string PHGroupID)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The name column is aliased to fullname so the returned hash matches the key
                // SaveBCGroup reads from formData.
                string sSQL = @"SELECT phgroupid,usercode,name as fullname,comment FROM dbo.PHGroupMain WHERE PHGroupId = @PHGroupID";
                db.AddParameter("@PHGroupID", PHGroupID);
                return AppUtils.ConvertDataRowToHashObject(db.ExecuteFirstRowSQL(sSQL));
            }
        }

        [WebMethod]
        public IList GetGridData(string PHGroupID)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The inner join with the user's power-range list drops detail rows for branches
                // this user may not see, and branchid is aliased to bctypeid to match the grid
                // rows SaveBCGroup consumes.
                string sSQL = @"SELECT a.phgroupid,a.branchid as bctypeid,a.proportion,b.UserCode as bcusercode,b.fullname as bcfullname 
                FROM dbo.PHGroupDetail a INNER JOIN FN_GetPowerRangeBCList('" + AppUtils.UserInfo.UserID +
                              @"','') b ON a.BranchId = b.BranchID 
                WHERE a.PHGroupId = @PHGroupID ORDER BY a.branchid";
                db.AddParameter("@PHGroupID", PHGroupID);
                return AppUtils.ConvertDataTableToList(db.ExecuteSQL(sSQL));
            }
        }

        /// <summary>
        /// Returns 1 when the code is already used, 2 when the name is already used, 3 when the
        /// group id cannot be found, and otherwise the last duplicate count, which is 0 by then
        /// because any nonzero count has already returned.
        /// </summary>
        [WebMethod]
        public int SaveBCGroup(string Mode, IHashObject formData, IList gridData)
        {
            int iCount = 0, PHGroupId = 0;
            // Text fields have their quotes doubled because they are concatenated into quoted SQL
            // literals below.
            string usercode = EscapeSql(formData["usercode"].ToString());
            string fullname = EscapeSql(formData["fullname"].ToString());
            string comment = EscapeSql(formData["comment"].ToString());
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.BeginTransaction();

                if (Mode == "add")
                {
                    iCount = db.ExecuteIntSQL("SELECT COUNT(1) FROM PHGroupMain WHERE UserCode = '" + usercode + "'");
                    if (iCount > 0) return 1; //检查编码是否重复
                    iCount = db.ExecuteIntSQL("SELECT COUNT(1) FROM PHGroupMain WHERE Name = '" + fullname + "'");
                    if (iCount > 0) return 2; //检查名称是否重复
                    // The insert has no column list, so the values must follow the column order of
                    // PHGroupMain.
                    db.ExecuteIntSQL("INSERT PHGroupMain VALUES('" + usercode + "','" + fullname + "','" + comment +
                                     "')");
                    // The new id is looked up by UserCode, which the duplicate check above has
                    // just confirmed is unique.
                    PHGroupId = db.ExecuteIntSQL("SELECT PHGroupId FROM PHGroupMain WHERE UserCode = '" + usercode + "'");
                    if (PHGroupId == 0) return 3; //保存是否成功
                    foreach (IHashObject formRow in gridData)
                        db.ExecuteNonQuerySQL("INSERT PHGroupDetail VALUES(" + PHGroupId + ",'" +
                                              EscapeSql(formRow["bctypeid"].ToString()) + "'," +
                                              ProportionSql(formRow["proportion"]) + ")");
                }
                else
                {
                    PHGroupId = db.ExecuteIntSQL("SELECT PHGroupId FROM PHGroupMain WHERE PHGroupId = '" +
                                                 EscapeSql(formData["phgroupid"].ToString()) + "'");
                    if (PHGroupId == 0) return 3; //保存是否成功
                    // Both duplicate checks exclude the group being edited, so keeping its own
                    // code or name is not reported as a clash.
                    iCount =
                        db.ExecuteIntSQL("SELECT COUNT(1) FROM PHGroupMain WHERE PHGroupId <> '" + PHGroupId +
                                         "' AND UserCode = '" + usercode + "'");
                    if (iCount > 0) return 1; //检查编码是否重复
                    iCount =
                        db.ExecuteIntSQL("SELECT COUNT(1) FROM PHGroupMain WHERE PHGroupId <> '" + PHGroupId +
                                         "' AND Name = '" + fullname + "'");
                    if (iCount > 0) return 2; //检查名称是否重复
                    db.ExecuteIntSQL("UPDATE PHGroupMain SET UserCode='" + usercode + "',Name='" + fullname +
                                     "',Comment='" + comment + "' WHERE PHGroupId = " + PHGroupId);
                    // Only detail rows for branches in the user's range are deleted before the
                    // grid is reinserted, so rows for branches the user cannot see survive an edit
                    // untouched.
                    db.ExecuteIntSQL("DELETE PHGroupDetail WHERE PHGroupId = " + PHGroupId +
                                     " AND BranchId IN (SELECT BranchId FROM FN_GetPowerRangeBCList('" +
                                     AppUtils.UserInfo.UserID + "',''))");

                    foreach (IHashObject formRow in gridData)
                    {
                        db.ExecuteNonQuerySQL("INSERT PHGroupDetail VALUES(" + PHGroupId + ",'" +
                                              EscapeSql(formRow["bctypeid"].ToString()) + "'," +
                                              ProportionSql(formRow["proportion"]) + ")");
                    }
                }
                db.CommitTransaction();
            }
            return iCount;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A null proportion, or one that converts to integer 0, is written as 1; for example 0.4
        /// converts to 0 and is stored as 1, while 2.5 is written as "2.5". The invariant culture
        /// keeps the decimal point as '.' whatever the server culture is.
        /// </summary>
        private static string ProportionSql(object value)
        {
            return value == null || Convert.ToInt32(value) == 0
                ? "1"
                : Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
        }
    }

    #endregion
}
