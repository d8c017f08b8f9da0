/*
 * Looks up and changes the audit state of bills through stored procedures and direct queries on
 * the AuditingBill, AuditingFlowSet and AuditingFlowDetail tables. Each public method opens its
 * own DbHelper, except one IsSpecialAuditer overload that uses the caller's. The current operator
 * comes from AppUtils.UserInfo.UserID, and operator "00000" is handled before any per-step lookup
 * in CheckReason, Reason, both CheckBillIsCheckedForOperator variants and IsSpecialAuditer.
 * BillAuditingDeal and ReverseAudit turn negative procedure return codes into user messages
 * through AppUtils.CheckError. CheckReason builds its text by calling Reason once for each audit
 * step the operator holds.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    public class AuditingUtils
    {
        /// <summary>
        /// 查询审核类型
        /// </summary>
        /// <param name="auditType"></param>
        /// <returns></returns>
        public static string CheckAuditType(int auditType)
        {
            // Only codes 1, 2 and 3 have their own text; any other value, such as 0 or 4, falls
            // through to the same text as code 1.
            switch (auditType)
            {
                case 1:
                    return "顺序审核";
                case 2:
                    return "任意审核";
                case 3:
                    return "会签审核";
            }
            return "顺序审核";
        }
        /// <summary>
        /// 单据审核处理
        /// </summary>
        public static IHashObject BillAuditingDeal(HashObject paramObject)
        {
            // The helper is disposed when the using block ends, after the commit or the rollback
            // has run.
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                int nRet = 0;
                string retTxt = "\n\n此次审核失败！";
                // The transaction wraps both the procedure call and the return-code checks, so
                // nothing is committed until every check has passed.
                dbHelper.BeginTransaction();
                try
                {
                    // Parameter names must match those of FN_BillAuditingDeal; the values are
                    // taken from paramObject as they are, with no conversion.
                    dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("@nBillID", paramObject["billnumberid"]);
                    dbHelper.AddParameter("@AudStat", paramObject["ifaudit"]);
                    dbHelper.AddParameter("@AudExplain", paramObject["auditexplain"]);
                    dbHelper.AddParameter("@BillIndexType", paramObject["billindextype"]);
                    // The procedure's return value is the outcome: each negative code listed below
                    // has its own message, and any other value goes on to the commit.
                    nRet = dbHelper.ExecuteReturnValueProcedure("FN_BillAuditingDeal");
                    // The checks run inside the try, so an exception raised by any of them reaches
                    // the catch and rolls back the transaction. retTxt is placed into each message
                    // at its {0}.
                    AppUtils.CheckError(nRet == -10, "此单据已审核通过，无需再审核！{0}", retTxt);
                    AppUtils.CheckError(nRet == -11, "没有审核此类单据的权限！{0}", retTxt);
                    AppUtils.CheckError(nRet == -13, "单据审核不通过，无需再审核！{0}", retTxt);
                    AppUtils.CheckError(nRet == -14, "顺序审批，必须按顺序进行审核（第一审核人还没有审核）！{0}", retTxt);
                    AppUtils.CheckError(nRet == -15, "此单据审核类型为“顺序审批”，必须按顺序进行审核！{0}原因可能如下：\n\n1) 还没有到您审核的级数\n2) 您没有审核此类单据的权限\n3) 此单据不满足您所在级别的审核原因\n4) 本级审核已完成，不可重复审核！", retTxt);
                    AppUtils.CheckError(nRet == -16, "本级审核已完成，不可重复审核！{0}", retTxt);
                    AppUtils.CheckError(nRet == -17, "此单据不满足您所在级别的审核原因！{0}", retTxt);
                    AppUtils.CheckError(nRet == -18, "此单据的审核记录不存在！{0}", retTxt);
                    AppUtils.CheckError(nRet == -19, "操作员没有入库仓库的权限，不能审核！{0}", retTxt);
                    AppUtils.CheckError(nRet == -20, "操作员没有出库仓库的权限，不能审核！{0}", retTxt);
                    AppUtils.CheckError(nRet == -21, "操作员既没有入库仓库的权限，也没有出库仓库的权限，不能审核！{0}", retTxt);
                    // This is reached only when none of the return-code checks above has raised an
                    // error.
                    dbHelper.CommitTransaction();

                    var hashObject = new HashObject();
                    hashObject["type"] = "ok";
                    return hashObject;
                }
                catch
                {
                    // The rollback comes before the rethrow, so the caller gets the original
                    // exception with the transaction already undone.
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }
        /// <summary>
        /// 单据反审核
        /// </summary>
        /// <param name="paramObject"></param>
        /// <returns></returns>
        public static IHashObject ReverseAudit(HashObject paramObject)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // vchcode and vchtype are cast straight to int, so they must already be boxed ints
                // in paramObject.
                int vchcode = (int)paramObject["vchcode"];
                int vchType = (int)paramObject["vchtype"];
                int retValue = 0;
                try
                {
                    dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("@BillNumberId", vchcode);
                    dbHelper.AddParameter("@BillType", vchType);
                    // For bill types 232 and 224 only branchid is sent. For other types branchid2
                    // is preferred and branchid is used when branchid2 is empty; for example,
                    // branchid2 "" and branchid "3" sends "3".
                    if (vchType == 232 || vchType == 224)
                    {
                        dbHelper.AddParameter("@branchid", paramObject["branchid"].ToString());
                    }
                    else
                    {
                        dbHelper.AddParameter("@branchid", string.IsNullOrEmpty(paramObject["branchid2"].ToString()) ? paramObject["branchid"].ToString() : paramObject["branchid2"].ToString());
                    }
                    // No transaction is opened here, unlike BillAuditingDeal.
                    retValue = dbHelper.ExecuteReturnValueProcedure("FN_UnCheckBill");
                }
                catch
                {
                    // Any exception from building the parameters or calling FN_UnCheckBill is
                    // reported only as this generic failure text.
                    AppUtils.CheckError(true, "反审核失败！");
                }

                // A return value of 0 skips every check and gives the "ok" result.
                if (retValue != 0)
                {
                    AppUtils.CheckError(retValue == -1, "审核不通过,无需反审核！");
                    AppUtils.CheckError(retValue == -2, "您不是审核人，不能进行反审核！");
                    AppUtils.CheckError(retValue == -3, "该单据已经过账，不能进行反审核！");
                    AppUtils.CheckError(retValue == -4, "订单已经被调用过，不能进行反审核！");
                    AppUtils.CheckError(retValue == -6, "该种单据没有设置审核，无需进行反审核！");
                    AppUtils.CheckError(retValue == -7, "该单据没有提交审核，没有审核记录，无需进行反审核！");
                    AppUtils.CheckError(retValue == -5, "反审核失败，请确认后重试！");
                    AppUtils.CheckError(retValue == -8, "该单据已经在智能配货中暂存，现在不能进行反审核！");
                    // Any nonzero code not matched above, such as -9, reaches this generic failure
                    // message.
                    AppUtils.CheckError(true, "单据反审核失败，请确认后重试！");

                }
                var hashObject = new HashObject();
                hashObject["type"] = "ok";
                return hashObject;
            }
        }

        /// <summary>
        /// 审核滞留原因
        /// </summary>
        public static string CheckReason(int billNumberId, int billIndexType)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Operator "00000" does not go through the per-step lookup; Reason is called once
                // with step 0.
                if (AppUtils.UserInfo.UserID == "00000") return Reason(billNumberId, billIndexType, 0);
                // Lists every step at which the current operator appears in the audit flow of the
                // bill's AuditingBill row, in ascending order.
                string sqlString = @"SELECT AuditingStep FROM AuditingFlowDetail WHERE ETypeId=@etypeid
                        AND AuditingID IN (SELECT TOP 1 AuditingID FROM AuditingBill WHERE VchCode=@billnumberid AND BillIndexType=@billindextype) ORDER BY AuditingStep";
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@billnumberid", billNumberId);
                dbHelper.AddParameter("@billindextype", billIndexType);
                IHashObjectList objList = dbHelper.Select(sqlString);
                string retStr = string.Empty;
                // Reason is added once for each step. Its fixed texts (no record, passed, not
                // passed) therefore repeat once per step: an operator on two steps of a passed
                // bill gets that line twice.
                if (objList.Count != 0)
                {
                    string resultReason = "";
                    foreach (IHashObject obj in objList)
                    {
                        resultReason += Reason(billNumberId, billIndexType, (int)obj["auditingstep"]);
                    }

                    // An empty result means no step entry in StepReasons matched any of the
                    // operator's steps.
                    if (resultReason == string.Empty)
                    {
                        return "此单据不满足您所在级别的审核原因，不需要您审核！\n";
                    }
                    else
                    {
                        return resultReason;
                    }
                }
                // Reached when the operator holds no step in this bill's flow.
                return "您没有被设置为此类单据的审核人，不需要您审核！\n";
            }
        }

        /// <summary>
        /// Joins the items and ends each one with "\n", including the last; an empty list gives "".
        /// </summary>
        private static string ToLineSeprateStr(List<string> reason1)
        {
            string strReturn = "";

            foreach (string item in reason1)
            {
                strReturn += item + "\n";
            }
            return strReturn;
        }

        /// <summary>
        /// Splits p on "\n" and appends each non-empty line that reason1 does not hold yet. For
        /// example, "a\n\nb\na" into an empty list gives [a, b].
        /// </summary>
        private static void AddToListIfNotExists(string p, List<string> reason1)
        {
            // The check uses List.IndexOf, so it is case-sensitive and runs in linear time for
            // each line.
            string[] p1 = p.Split('\n');
            foreach (var item in p1)
            {
                if (!string.IsNullOrEmpty(item) && reason1.IndexOf(item) == -1)
                {
                    reason1.Add(item);
                }
            }
        }

        /// <summary>
        /// 获取滞留原因
        /// </summary>
        /// <param name="billNumberId">单据ID</param>
        /// <param name="billIndexType">单据类型</param>
        /// <returns>滞留原因</returns>
        public static string Reason(int billNumberId, int billIndexType, int appointStep)
        {
            // ISNULL turns missing StepReasons and BillDetail into '', so the string cast and the
            // comparison with string.Empty below do not meet DBNull.
            string vchSqlString = @"SELECT IfAudit,ISNULL(StepReasons,'') AS StepReasons,ISNULL(BillDetail,'') AS BillDetail FROM AuditingBill WHERE VchCode=@billnumberid AND BillIndexType=@billindextype";
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billNumberId);
                dbHelper.AddParameter("@billindextype", billIndexType);
                IHashObject obj = dbHelper.SelectFirstRow(vchSqlString);
                // SelectFirstRow gives null when the bill has no AuditingBill row.
                if (obj == null) //单据审核记录表中不存在
                {
                    return "此单据的审核记录不存在，不需要您审核！\n";
                }
                else
                {
                    // IfAudit 1 and -1 end the lookup with fixed texts; any other value goes on to
                    // the per-step reasons.
                    int ifAudit = Convert.ToInt32(obj["ifaudit"]);
                    if (ifAudit == 1) //审核通过
                    {
                        return "此单据已审核通过，不需要您审核！\n";
                    }
                    if (ifAudit == -1) //审核不通过
                    {
                        return "此单据审核不通过，不需要您审核！\n";
                    }
                    //审核滞留原因
                    string ruleReason = string.Empty;
                    //取得审核滞留原因
                    string reasonString = (string)obj["stepreasons"];
                    // StepReasons holds entries separated by 'и', and each entry is a step number
                    // and a reason separated by 'ж'.
                    if (reasonString != string.Empty) //审批滞留原因
                    {
                        // The loop stops one short of the last piece, so the stored text is read
                        // as ending with a trailing 'и'. For example, "1жXи2жYи" splits into
                        // "1жX", "2жY" and "", and with appointStep 2 the result is "Y\n".
                        string[] reasonAgo = reasonString.Split('и');
                        for (int i = 0; i < reasonAgo.Length - 1; i++)
                        {
                            string resoString = reasonAgo[i];
                            string[] auditingStep_reason = resoString.Split('ж');
                            // Convert.ToInt32 requires the part before 'ж' to be numeric; one step
                            // may add several lines when more than one entry has that step.
                            if (appointStep == Convert.ToInt32(auditingStep_reason[0])) //判断当前级数和您的级数是否一样
                            {
                                string strReason = auditingStep_reason[1];
                                // For this reason text, the part between "(" and ")" is masked.
                                // Left keeps the first IndexOf("(")+1 characters, Right keeps the
                                // last Length-IndexOf(")") characters, and "成本****" goes between
                                // them.
                                if (strReason.IndexOf("商品售价小于等于成本价审核") != -1)
                                {
                                    strReason = AppUtils.Left(strReason, strReason.IndexOf("(") + 1) + "成本****" + AppUtils.Right(strReason, strReason.Length - strReason.IndexOf(")"));
                                }
                                ruleReason += string.Format("{0}\n", strReason);
                            }
                        }
                    }
                    // Only operator "00000" gets this explanation when nothing matched; other
                    // operators get "", which CheckReason turns into its own message.
                    if (ruleReason == string.Empty && AppUtils.UserInfo.UserID == "00000")
                        ruleReason = "该单据滞留是因为提交审核后，又修改了单据审核条件，导致该单据没有待审核的原因。请选择审核通过，并往下提交\n";
                    return ruleReason;
                }
            }
        }

        /// <summary>
        /// 判断操作员是否设置为单据的审核人，并且规定时间范围内未审核
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <returns>1 没有权限；2 有权限但已审核过；3 有权限但未审核</returns>
        public static int CheckBillIsCheckedForOperator(int billnumberId, int billType)
        {
            // Bill types 7, 8, 211, 221 and 223 are looked up under BillIndexType 0; every other
            // type uses 1.
            int iType;
            //零售价及促销价特殊处理
            if (billType.ToString() == "7" || billType.ToString() == "8"
                || billType.ToString() == "211" || billType.ToString() == "221"
                || billType.ToString() == "223")
            {
                iType = 0;
            }
            else
            {
                iType = 1;
            }

            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Limits the match to flows with IfUse=1 whose AuditingReason does not start with
                // 1, and to rows where the current operator is the step's ETypeID.
                string sqlString = @"SELECT DISTINCT a.AuditingSteps,c.AuditingStep FROM AuditingBill a,AuditingFlowSet b,AuditingFlowDetail c
                WHERE a.AuditingID=b.AuditingID AND b.AuditingID=c.AuditingID AND b.IfUse=1 AND LEFT(b.AuditingReason,1)<>1 AND c.ETypeID=@etypeid
                AND a.VchCode=@billnumberid AND a.BillIndexType=@billindextype";
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@billnumberid", billnumberId);
                dbHelper.AddParameter("billindextype", iType);
                IHashObject obj = dbHelper.SelectFirstRow(sqlString);
                if (obj != null) //存在当前操作员未审核信息
                {
                    // A step of 0 returns 2 without reading AuditingSteps.
                    if ((int)obj["auditingstep"] == 0)
                        return 2;
                    // Reads the character at 1-based position AuditingStep in AuditingSteps: Left
                    // keeps the first AuditingStep characters and Right takes the last of them.
                    // With "131" and step 2 this gives "3", so the result is 3. A "2" returns 2
                    // either way. The character must be a digit for Convert.ToInt32 to succeed.
                    if (AppUtils.Right(AppUtils.Left((string)obj["auditingsteps"], (int)obj["auditingstep"]), 1) != "2")
                        return Convert.ToInt32(AppUtils.Right(AppUtils.Left((string)obj["auditingsteps"], (int)obj["auditingstep"]), 1));
                    else
                        return 2;
                }
                else //如果操作员为管理员，默认为已审核
                {
                    // With no matching row, operator "00000" gets 2 and anyone else gets 3.
                    if (AppUtils.UserInfo.UserID == "00000") return 2;
                    return 3;
                }
            }
        }


        /// <summary>
        /// 判断操作员是否设置为单据的审核人，并且规定时间范围内已审核
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <returns>1 没有权限；2 有权限但已审核过；3 有权限但未审核</returns>
        public static int CheckBillIsCheckedForOperatorCx(int billnumberId, int billType)
        {
            int iType;
            //零售价及促销价特殊处理
            if (billType.ToString() == "7" || billType.ToString() == "8"
                || billType.ToString() == "211" || billType.ToString() == "221"
                || billType.ToString() == "223")
            {
                iType = 0;
            }
            else
            {
                iType = 1;
            }

            // The same lookup as CheckBillIsCheckedForOperator, but TOP 1 with ORDER BY
            // AuditingStep DESC picks the operator's highest step. An operator on steps 1 and 3 is
            // judged by the character at position 3 of AuditingSteps.
            string sqlString = @"SELECT TOP 1 a.AuditingSteps,c.AuditingStep FROM AuditingBill a,AuditingFlowSet b,AuditingFlowDetail c
                WHERE a.AuditingID=b.AuditingID AND b.AuditingID=c.AuditingID AND b.IfUse=1 AND LEFT(b.AuditingReason,1)<>1 AND c.ETypeID=@etypeid
                AND a.VchCode=@billnumberid AND a.BillIndexType=@billindextype ORDER BY c.AuditingStep DESC";
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@billnumberid", billnumberId);
                dbHelper.AddParameter("billindextype", iType);
                IHashObject obj = dbHelper.SelectFirstRow(sqlString);
                if (obj != null) //存在当前操作员审核信息
                {
                    if ((int)obj["auditingstep"] == 0)
                        return 2;
                    if (AppUtils.Right(AppUtils.Left((string)obj["auditingsteps"], (int)obj["auditingstep"]), 1) != "2")
                        return Convert.ToInt32(AppUtils.Right(AppUtils.Left((string)obj["auditingsteps"], (int)obj["auditingstep"]), 1));
                    else
                        return 2;
                }
                else //如果操作员为管理员，默认为已审核
                {
                    if (AppUtils.UserInfo.UserID == "00000") return 2;
                    return 3;
                }
            }
        }

        /// <summary>
        /// 判断是否含有“审核条件特殊审批”权限
        /// </summary>
        /// <returns>true 是，false 否</returns>
        public static bool IsSpecialAuditer(int billtype)
        {
            // Opens and disposes its own helper for a single check; callers that already hold a
            // DbHelper use the other overload.
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                return IsSpecialAuditer(dbHelper, billtype);
            }
        }

        /// <summary>
        /// The same check on the caller's connection (the bill pages ask it while their DbHelper is open).
        /// </summary>
        public static bool IsSpecialAuditer(DbHelper dbHelper, int billtype)
        {
            // Operator "00000" returns true before any parameter is added to the caller's helper.
            if (AppUtils.UserInfo.UserID == "00000") return true;//如果操作员为管理员，直接返回true
            string sqlString = "SELECT count(B.ETypeID) FROM AuditingFlowDetail B,AuditingFlowSet A WHERE A.AuditingID = B.AuditingID \r\n                            AND B.ETypeID = @etypeid AND B.AuditingStep = 0 AND A.BillType = @billtype";
            dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@billtype", billtype);
            // Counts flow rows where the operator holds step 0 for this bill type; any count above
            // zero gives true.
            int cuont = dbHelper.ExecuteIntSQL(sqlString);
            if (cuont == 0) return false;
            else return true;
        }

        /// <summary>
        /// 得到时间戳和时间段：此刻与当天（零点到次日零点）
        /// </summary>
        public static AuditingInfo getClientInfo()
        {
            // DateTime.Now is read once, and both period bounds come from that one value, so the
            // period cannot drift into the next day when called near midnight. For example, 14:30
            // gives that day's 00:00 as PeriodStart and the next day's 00:00 as PeriodEnd.
            AuditingInfo info = new AuditingInfo();
            info.TimeStamp = DateTime.Now;
            info.PeriodStart = info.TimeStamp.Date;
            info.PeriodEnd = info.PeriodStart.AddDays(1);
            return info;
        }
    }
}
