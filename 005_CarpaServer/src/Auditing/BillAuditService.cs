/*
 * Serves the bill audit settings page. Initialize fills billInfo through BillAuditHelper using one
 * DbHelper, and sets the branch shown on the page, locked to the operator's own branch when
 * IsJmOperator is set. DelAuditing removes one audit flow inside a single transaction. It first
 * sets IfAudit to 2 on DlyNdxOrder rows of the flow's bill type, then deletes AuditingBill rows
 * with IfAudit 0, then deletes or disables the flow, and finally clears its detail and reason
 * rows. It returns 1 after commit and 0 after any exception, which rolls all steps back.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Auditing
{
    /// <summary>
    /// 单据审批服务。
    /// </summary>
    public class BillAuditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BillAuditHelper helper = new BillAuditHelper(dbHelper);
                Context["billInfo"] = helper.GetBillAuditingInfo(this.PageParams);
                IHashObject info = new HashObject();
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    info["branchid"] = AppUtils.UserInfo.BranchID.ToString();
                    info["cfullname"] = AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString());
                    Context["BCIsEnabled"] = false;
                }
                else
                {
                    // Users without IsJmOperator keep the branch id and name the page was opened
                    // with, or empty strings when these are absent.
                    info["branchid"] = this.PageParams.ContainsKey("branchid") ? PageParams["branchid"].ToString() : "";
                    info["cfullname"] = this.PageParams.ContainsKey("cfullname") ? PageParams["cfullname"].ToString() : "";
                    Context["BCIsEnabled"] = true;
                }
                Context["info"] = info;
            }
        }

        #region 删除单据审批设置
        /// <summary>
        ///  删除单据审批设置
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public int DelAuditing(HashObject obj)
        {
            // A null value converts to 0. A non-numeric value throws here, before the try block,
            // so the caller gets an exception instead of 0.
            int auditingid = Convert.ToInt32(obj["auditingid"]);

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int result = 0;
                try
                {
                    db.BeginTransaction();

                    //更新已有验证
                    db.AddParameter("@AuditingID", auditingid);
                    // Only a flow still in use (IfUse 1) whose bill type is 7, 8, 211, 221 or 223
                    // triggers the order update. That update touches only orders of that type
                    // whose IfAudit is 0 or -2.
                    var preVchtype = db.ExecuteSQL("SELECT BillType FROM AuditingFlowSet WHERE AuditingID=@AuditingID and IfUse='1' and BillType IN(7,8,211,221,223)");
                    if (preVchtype.Rows.Count > 0)
                    {
                        var vchtype = preVchtype.Rows[0][0].ToString();
                        if (vchtype == "7" || vchtype == "8" || vchtype == "211" || vchtype == "221" || vchtype == "223")
                        {
                            db.AddParameter("@BillType1", vchtype);
                            db.ExecuteNonQuerySQL(@"Update DlyNdxOrder SET IfAudit=2 WHERE VchType=@BillType1 and IFAudit IN (0,-2) ");
                        }
                    }

                    // AuditingBill rows with IfAudit 0 are removed first, so the check below finds
                    // only rows with other IfAudit values.
                    db.AddParameter("@AuditingID", auditingid);
                    db.ExecuteNonQuerySQL("Delete FROM AuditingBill WHERE AuditingID=@AuditingID AND IfAudit=0");


                    db.AddParameter("@AuditingID", auditingid);
                    DataTable dt = db.ExecuteSQL("SELECT 1 FROM AuditingBill WHERE AuditingID=@AuditingID");
                    // With no AuditingBill rows left, the flow row is deleted outright. Otherwise
                    // it is kept and set to IfUse 0, staying alongside the remaining AuditingBill
                    // rows.
                    if (dt.Rows.Count == 0)
                    {
                        db.AddParameter("@AuditingID", auditingid);
                        db.ExecuteNonQuerySQL("Delete FROM AuditingFlowSet WHERE AuditingID=@AuditingID");
                    }
                    else
                    {
                        db.AddParameter("@AuditingID", auditingid);
                        db.ExecuteNonQuerySQL("Update  AuditingFlowSet SET IfUse='0' WHERE AuditingID=@AuditingID ");
                    }

                    db.AddParameter("@AuditingID", auditingid);
                    db.ExecuteNonQuerySQL("Delete FROM Auditingflowdetail WHERE AuditingID=@AuditingID");

                    db.AddParameter("@AuditingID", auditingid);
                    db.ExecuteNonQuerySQL("Delete FROM AuditingStepReason WHERE AuditingID=@AuditingID");

                    db.AddParameter("@AuditingID", auditingid);
                    db.ExecuteNonQuerySQL("Delete FROM AuditingReason WHERE AuditingID=@AuditingID");

                    db.CommitTransaction();
                    result = 1;
                }
                catch
                {
                    // A failure in any step undoes all of them, including the DlyNdxOrder update,
                    // and the method reports 0 instead of throwing.
                    db.RollbackTransaction();
                    result = 0;
                }
                return result;

            }
        }
        #endregion

    }
}
