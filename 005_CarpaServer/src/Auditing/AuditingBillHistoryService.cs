/*
 * Supports the audit history page. OperatorSelectorDataSource lists employees (etypeID, fullname,
 * usercode) that FN_GetPowerRangeEList gives the current operator for a branch and that have a
 * non-POS LoginUser row. AuditingBillHistoryService loads one audit record for a bill and vchtype,
 * adds the bill name, the audit type and a result text, and parses the packed BillDetail string
 * into one row per audit step. Each row gets the reasons from StepReasons that match its step.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using CarpaServer;
using CarpaServer.vch;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Auditing {

    [Serializable]
    public class OperatorSelectorDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource {
        public OperatorSelectorDataSource(Galbenia.Web.Script.IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper) {
            OperatorSelectorDataSourceHelper helper = new OperatorSelectorDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }

    public class OperatorSelectorDataSourceHelper {

        private Galbenia.Web.Script.DbHelper dbHelper;

        public OperatorSelectorDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams) {


            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);

            string sql;            
            string strAppend = "";

            // branchid needs at least five characters. Any id starting with "00001" is queried as
            // branch "00001" itself.
            if (queryParams["branchid"].ToString().Substring(0,5)=="00001")
            {
                dbHelper.AddParameter("@branchid", "00001");
            }
            else
            {
                dbHelper.AddParameter("@branchid", queryParams["branchid"].ToString());

                // For other branches, billtype "223", "234" or "232" also unions in the "00001"
                // employees that FN_GetPowerRangeEList returns for operator "00000".
                if (queryParams["billtype"].ToString() .Equals("223")|| queryParams["billtype"].ToString().Equals("234") || queryParams["billtype"].ToString().Equals("232"))
                    strAppend = @" UNION Select * from FN_GetPowerRangeEList('00000','') WHERE branchid='00001' and typeid<>'00000' and [stop] = 0 ";  
            }
            // {0} is either empty or the UNION clause above. The operator and branch are passed as
            // parameters.
            sql = string.Format( @"SELECT A.TypeId AS etypeID,A.fullname,A.usercode FROM 
                        (
                            Select * from FN_GetPowerRangeEList(@OperatorId,'') WHERE branchid=@branchid and typeid<>'00000' and [stop] = 0
                            {0}
                        )A
                        inner join LoginUser B
                        ON A.typeid =B.Etypeid AND ispos=0",strAppend);

            // Returns the query result directly, without further filtering.
            return dbHelper.ExecuteSQL(sql);
        }

    }


    public class AuditingBillHistoryService : Galbenia.Web.Ajax.PageService {

        public override void Initialize() {
            base.Initialize();

            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // vchcode and vchtype must be boxed ints in PageParams.
                int billnumberid = (int)PageParams["vchcode"];
                int vchtype = (int)PageParams["vchtype"];

                // Takes one audit record matching the bill and bill type, joined to its flow
                // settings and the employee.
                string sqlbilldata = @"SELECT TOP 1 a.BillDate,a.BillCode,a.IfAudit,a.BillDetail,a.StepReasons,b.BillType,b.AuditingType,e.FullName FROM AuditingBill a,AuditingFlowSet b,Employee e
                    WHERE a.AuditingID=b.AuditingID AND a.ETypeID=e.TypeID  AND a.VchCode=@billnumberid AND b.BillType=@billtype";

                dbHelper.AddParameter("@billnumberid", billnumberid);
                dbHelper.AddParameter("@billtype",vchtype);

                Galbenia.Web.Script.IHashObject pds = dbHelper.SelectFirstRow(sqlbilldata);
                // When no record matches, every context key is set to null or true and the method
                // returns before any other query.
                if (pds == null) {
                    Context["pds"] = null;
                    Context["nodata"] = true;
                    Context["gps"] = null;
                    Context["noaudit"] = true;
                    return;
                }

                Context["noaudit"] = false;

                // The date is replaced by its string form through AppUtils.DateToStr.
                pds["billdate"] = AppUtils.DateToStr(pds["billdate"]);

                dbHelper.AddParameter("@vchtype", vchtype);
                string billname = (string)dbHelper.ExecuteScalerSQL("SELECT [Name] FROM VchType WHERE VchType=@vchtype");
                pds["billname"] = billname;

                // auditingtype must be an int; it is replaced by the text from CheckAuditType.
                pds["auditingtype"] = AuditingUtils.CheckAuditType((int)pds["auditingtype"]);

                string auditingresult = string.Empty;
                // ifaudit is read as a string and trimmed. "1" and "0" have their own markers, and
                // any other value gets the failure mark.
                switch (((string)pds["ifaudit"]).Trim()) {
                    case "1":
                        auditingresult = "√";
                        break;
                    case "0":
                        auditingresult = "待审核";
                        break;
                    default:
                        auditingresult = "×";
                        break;
                }

                auditingresult += "[本人：";

                // The operator's own status is appended in brackets. Codes 1, 2 and 3 have their
                // own texts, and any other code is shown as not passed.
                switch (AuditingUtils.CheckBillIsCheckedForOperatorCx(billnumberid, vchtype)) {
                    case 1:
                        auditingresult += "审核通过";
                        break;
                    case 2:
                        auditingresult += "未审核";
                        break;
                    case 3:
                        auditingresult += "非审核人或制单人";
                        break;
                    default:
                        auditingresult += "审核未通过";
                        break;
                }

                auditingresult += "]";

                pds["auditingresult"] = auditingresult;

                Galbenia.Web.Script.IHashObjectList details = new Galbenia.Web.Script.HashObjectList();

                string billdetail = pds["billdetail"] as string;
                if (!string.IsNullOrEmpty(billdetail)) {
                    // Records are separated by 'и', and the loop skips the last element. For
                    // example, "AиBи" splits into A, B and "", so A and B are processed. Each
                    // record is split on 'ж' and needs at least six fields.
                    string[] billdetails = billdetail.Split('и');
                    for (int i = 0; i < billdetails.Length - 1; i++) {
                        string strd = billdetails[i];
                        string[] data2 = strd.Split('ж');

                        IHashObject detail = new HashObject();
                        detail["auditdate"] = data2[0];
                        detail["stepname"] = data2[1];
                        detail["checker"] = data2[2];
                        detail["resulttext"] = data2[3] == "1" ? "通过" : "不通过";
                        detail["auditexplain"] = data2[4];
                        // An audit type of "0" gets fixed text. Any other value must parse as an
                        // int for CheckAuditType.
                        detail["audittype"] = data2[5] == "0" ? "更改审核" : AuditingUtils.CheckAuditType(Convert.ToInt32(data2[5]));
                        detail["result"] = (data2[3] == "1" ? true : false);

                        // Only records with exactly eight fields receive reasons, matched by field
                        // 6 against the first field of each StepReasons entry.
                        if (data2.Length == 8) {
                            string stepreasons = pds["stepreasons"] as string;
                            if (!string.IsNullOrEmpty(stepreasons)) {
                                string[] reasondetails = stepreasons.Split('и');
                                int count = 1;
                                detail["reason"] = null;
                                detail["reasonall"] = null;

                                // Matching reasons are numbered in order. For example, two matches
                                // x and y give "(1)x\n(2)y\n" in reasonall, and reason becomes
                                // "…".
                                for (int j = 0; j < reasondetails.Length - 1; j++) {
                                    string strrd = reasondetails[j];
                                    string[] reasonItem = strrd.Split('ж');
                                    if (reasonItem[0] == data2[6]) {
                                        detail["reason"] = "…";
                                        string reason = reasonItem[1];
                                        detail["reasonall"] += string.Format("({0}){1}\n", count, reason);
                                        count++;
                                    }
                                }
                            }

                        }
                        // When a reason was attached, reasonall gets a header line in front of the
                        // numbered list.
                        if (!string.IsNullOrEmpty((string)detail["reason"])) {
                            detail["reasonall"] = "该级的审核原因是：\n" + detail["reasonall"];
                        }

                        details.Add(detail);
                    }
                }

                Context["pds"] = pds;
                // nodata is true when the bill exists but its BillDetail yields no rows.
                Context["nodata"] = details.Count == 0;
                Context["gps"] = details;
            }




        }
    }
}
