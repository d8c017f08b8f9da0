/*
 * Runs the two bill-auditing query procedures through AppUtilsFunction.ExecuteProcedure. Each
 * method builds a fixed parameter hash and gets back a DataTable, which it never inspects or
 * checks. Both methods fill the same filter keys, and the detail variant adds SortField and
 * SortType.
 */
using System.Data;
using CarpaServer;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    public class Auditing_Function_Test
    {
        /// <summary>
        /// 审核列表功能测试
        /// </summary>
        public void AuditingBillCxService_Test()
        {
            IHashObject param = new Galbenia.Web.Script.HashObject();
            param["OperatorID"] = "00001";
            param["StartDate"] = "2010-12-28";
            param["EndDate"] = "2011-01-11";
            // Empty strings go to the ETypeID, bill-code, bill-type, comment, BTypeID and KTypeID
            // filters. Only OperatorID, the date range and STypeId carry values, and IfAudit is
            // passed as the integer 0 rather than as a string.
            param["ETypeID"] = "";
            param["BillCode"] = "";
            param["BillType"] = "";
            param["Comment"] = "";
            param["IfAudit"] = 0;
            param["BTypeID"] = "";
            param["KTypeID"] = "";
            param["STypeId"] = "00001";
            DataTable dt = CarpaServer.AppUtilsFunction.ExecuteProcedure("Gp_BillAuditingQuery", param);

        }

        /// <summary>
        /// 审核列表明细功能测试
        /// </summary>
        public void AuditingBillCxDetailService_Test()
        {
            IHashObject param = new Galbenia.Web.Script.HashObject();
            param["OperatorID"] = "00001";
            param["StartDate"] = "2010-12-28";
            param["EndDate"] = "2011-01-11";
            param["ETypeID"] = "";
            param["BillCode"] = "";
            param["BillType"] = "";
            param["Comment"] = "";
            param["IfAudit"] = 0;
            param["BTypeID"] = "";
            param["KTypeID"] = "";
            // Only the detail query sends a sort column and direction; the summary query gets no
            // sort keys.
            param["SortField"] = "billdate";
            param["SortType"] = "1";
            param["STypeId"] = "00001";
            DataTable dt = CarpaServer.AppUtilsFunction.ExecuteProcedure("Gp_BillAuditingQueryDetail", param);
        }
    }
}
