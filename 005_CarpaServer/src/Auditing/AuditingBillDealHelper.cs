/*
 * Decides whether a bill's auditing record holds a given reason at the step the current user
 * audits, reads a bill's auditing row, and rebuilds a bill's check data. AuditingContainReason
 * looks up the user's steps in the bill's flow. It then either goes straight to AuditingByStep
 * with step 0 or goes through NormalAuditing. NormalAuditing uses the AuditingSteps and PassSteps
 * strings to pick the step whose turn it is, then calls AuditingByStep. AuditingByStep matches
 * that step's entries in StepReasons against the requested reason. ReDoBillData runs a fixed
 * sequence of stored procedures inside one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    public class AuditingBillDealHelper
    {
        /// <summary>
        /// Returns true only when the reason label stored for the relevant step matches reasonEnum;
        /// a user with no step in the bill's flow gets false.
        /// </summary>
        public static bool AuditingContainReason( int billNumberId,int billIndexType, AuditingReasonEnum reasonEnum)
        {
            // The user ID "00000" skips the step lookup and is checked against step 0 directly.
            if(AppUtils.UserInfo.UserID=="00000")
            {
                return AuditingByStep(billNumberId, billIndexType, 0, reasonEnum);
            }
            DbHelper db = AppUtils.CreateDbHelper();
            try
            {
                // The subquery finds the flow of the bill's auditing row, and the outer query
                // lists the current user's steps in that flow in ascending order, which
                // NormalAuditing relies on to test lower steps first.
                string sql = "SELECT AuditingStep FROM AuditingFlowDetail WHERE ETypeId=@etypeid \r\n                        AND AuditingID IN (SELECT TOP 1 AuditingID FROM AuditingBill WHERE VchCode=@billnumberid AND BillIndexType=@billindextype) ORDER BY AuditingStep";

                db.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                db.AddParameter("@billnumberid", billNumberId);
                db.AddParameter("@billindextype", billIndexType);

                IHashObjectList result = db.Select(sql);
                if (result != null && result.Count > 0)
                {
                    // Holding step 0 in the flow takes precedence over any other step the user
                    // also holds.
                    bool bl = false;
                    foreach (IHashObject hash in result)
                    {
                        if (hash.GetValue<int>("auditingstep") == 0)
                        {
                            bl = true;
                            break;
                        }
                    }
                    if (bl)
                    {
                        return AuditingByStep(billNumberId, billIndexType, 0, reasonEnum);
                    }
                    else
                    {
                        return NormalAuditing( billNumberId, billIndexType,AppUtils.UserInfo.UserID, result, reasonEnum);
                    }
                }
            }
            finally
            {
                // Runs on every exit path, including the returns inside the try, so the helper is
                // released.
                if (db != null)
                    db.Dispose();
            }
            // Reached only when the user has no step in the bill's flow.
            return false;
        }

        /// <summary>
        /// Walks the user's steps in ascending order and hands the first due step to
        /// AuditingByStep, returning that result without trying later steps; step n is read from
        /// position n-1 of AuditingSteps and PassSteps.
        /// </summary>
        protected static bool NormalAuditing(int billNumberId, int billIndexType, string etypeid, IHashObjectList stepList, AuditingReasonEnum reasonEnum)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string str = string.Format(" SELECT b.AuditingSteps,b.PassSteps,fs.AuditingType FROM AuditingBill as b\r\n                                                    INNER JOIN AuditingFlowSet as fs ON fs.AuditingID=b.AuditingID \r\n                                                    WHERE VchCode={0} AND BillIndexType={1}", billNumberId.ToString(), billIndexType.ToString());

                IHashObject result = helper.SelectFirstRow(str);
                if (result != null && result.Count > 0)
                {
                    string auditingsteps = result.GetValue<string>("auditingsteps", "");
                    string passsteps = result.GetValue<string>("passsteps", "");
                    int auditingType = result.GetValue<int>("auditingtype", 0);
                    int num2;
                    foreach (IHashObject hash in stepList)
                    {
                        num2 = hash.GetValue<int>("auditingstep");
                        // A step number beyond the length of either string ends the search with
                        // false instead of moving on to the next step.
                        if ((auditingsteps.Length >= num2) && (passsteps.Length >= num2))
                        {
                            // For type 1 the step must be marked 2 in AuditingSteps, and PassSteps
                            // must read exactly the earlier AuditingSteps marks followed by 1. For
                            // example, AuditingSteps "112", PassSteps "111" and step 3 give "11" +
                            // "1" = "111", which matches, so step 3 is checked.
                            if (auditingType == 1)
                            {
                                if ((auditingsteps.Substring(num2 - 1, 1) == "2") && ((auditingsteps.Substring(0, num2 - 1) + "1") == passsteps.Substring(0, num2)))
                                {
                                    return AuditingByStep(billNumberId, billIndexType, num2, reasonEnum);
                                }
                            }
                            else if ((auditingType == 3) && ((auditingsteps.Substring(num2 - 1, 1) == "2") && (passsteps.Substring(num2 - 1, 1) == "1")))
                            {
                                // Type 3 looks only at the step's own position: a 2 in
                                // AuditingSteps and a 1 in PassSteps. Any other auditing type
                                // never matches and moves on to the next step.
                                return AuditingByStep(billNumberId, billIndexType, num2, reasonEnum);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the bill's StepReasons and returns true when an entry for auditingStep carries the
        /// label belonging to reasonEnum; no row, no entry for the step or another label gives
        /// false.
        /// </summary>
        protected static bool AuditingByStep(int billNumberId, int billIndexType, int auditingStep, AuditingReasonEnum reasonEnum)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
             
                    string sql = "SELECT IfAudit,ISNULL(StepReasons,'') AS StepReasons,ISNULL(BillDetail,'') AS BillDetail " +
"  FROM AuditingBill WHERE VchCode=" + billNumberId.ToString() + " AND BillIndexType=" + billIndexType.ToString();

                    IHashObject result = helper.SelectFirstRow(sql);
                    if (result != null)
                    {
                        string reason = result.GetValue<string>("stepreasons", "");
                        // StepReasons is a list of entries separated by one character. Each entry
                        // holds a step number and a reason label separated by a second character.
                        string[] reasons = reason.Split(new char[] { 'и' });

                        // The loop stops one short of the split result, so the piece after the
                        // last separator is never read; an empty StepReasons splits into one piece
                        // and yields false.
                        for(int i = 0 ; i < reasons.Length - 1 ; i++)
                        {
                            string str = reasons[i];
                            string[] step_reason = str.Split(new char[] { 'ж' });
                            // The first part of each entry read must be an integer, or
                            // Convert.ToInt32 throws.
                            if(Convert.ToInt32(step_reason[0]) == auditingStep)
                            {                              
                                // Only two labels are recognised, one for InOutCheck and one for
                                // OverBackArea; any other label for the step is passed over and
                                // later entries are still examined.
                                if (step_reason[1].Trim() == "出入库校验" && reasonEnum == AuditingReasonEnum.InOutCheck)
                                {
                                    return true;
                                }
                                if (step_reason[1].Trim() == "超过退换货范围" && reasonEnum == AuditingReasonEnum.OverBackArea)
                                {
                                    return true;
                                }
                            }

                        }
                        
                    }
                  
            }
            return false;
        }
        /// <summary>
        /// Returns the bill's first auditing row with the BillType of its flow added; the left join
        /// keeps the row even when no flow setting matches, leaving BillType null.
        /// </summary>
        public static IHashObject Select(int billNumberId, int billIndexType)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT ab.*,af.BillType FROM dbo.AuditingBill AS ab " +
"LEFT JOIN dbo.AuditingFlowSet AS af ON af.AuditingID=ab.AuditingID " +
"WHERE ab.VchCode=" + billNumberId.ToString() + " AND ab.BillIndexType=" + billIndexType.ToString();
                
                return helper.SelectFirstRow(sql);
            }
        }

        /// <summary>
        /// Does nothing when gridData is null. Otherwise every call below shares one transaction,
        /// and any exception rolls all of them back and is rethrown.
        /// </summary>
        public static void ReDoBillData(HashObject paramObject,IList gridData)
        {
             using ( DbHelper helper = AppUtils.CreateDbHelper() )
             {
                 try
                 {
                     if(gridData != null)
                     {
                         helper.BeginTransaction();

                         // FZModifyVirtualGoods is called with type 0 before the rebuild and with
                         // type 1 after it, both for the same vchcode, so the rebuild runs between
                         // the two calls.
                         helper.AddParameter("cmode", "bakdly");
                         helper.AddParameter("vchtypeList ", "");
                         helper.AddParameter("vchcode ", paramObject.GetValue<Int32>("vchcode", 0));
                         helper.AddParameter("type", 0);
                         helper.AddParameter("branchid", "");
                         helper.ExecuteNonQueryProcedure("FZModifyVirtualGoods");


                         // Makes one ReDoBillData3 call per grid row, passing the row's checknum
                         // as Qty and 0 or "" for missing fields.
                         foreach (IHashObject O in gridData)
                         {
                             helper.AddParameter("Vchcode", paramObject.GetValue<Int32>("vchcode", 0));
                             helper.AddParameter("Ptypeid", O.GetValue<string>("ptypeid", ""));
                             helper.AddParameter("Colorid", O.GetValue<Int32>("colorid", 0));
                             helper.AddParameter("Sizeid", O.GetValue<Int32>("sizeid", 0));
                             helper.AddParameter("Qty", O.GetValue<Double>("checknum", 0));

                             helper.ExecuteNonQueryProcedure("ReDoBillData3");
                         }
                         helper.AddParameter("Vchcode", paramObject.GetValue<Int32>("vchcode", 0));
                         // ReDoBillData1and2 runs once, after all rows are written.
                         helper.ExecuteNonQueryProcedure("ReDoBillData1and2");

                         helper.AddParameter("cmode", "bakdly");
                         helper.AddParameter("vchtypeList ", "");
                         helper.AddParameter("vchcode ", paramObject.GetValue<Int32>("vchcode", 0));
                         helper.AddParameter("type", 1);
                         helper.AddParameter("branchid", "");
                         helper.ExecuteNonQueryProcedure("FZModifyVirtualGoods");

                         helper.CommitTransaction();
                     }
                 }
                 catch
                 {
                     helper.RollbackTransaction();
                     throw;
                 }
             }
           

        }
    }
}
