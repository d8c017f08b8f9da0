/*
 * Holds hand-run calls that build fixed parameter sets and execute report procedures through
 * AppUtilsFunction, discarding the results. The first two methods send the same
 * Gp_QueryBillIndexDay parameters except chrFlag. They read the results through ExecuteProcedure
 * and ProcedureSelect respectively. The last two send identical parameters to
 * Gp_QueryAllBillExList and Gp_QueryAllBillExLine. Nothing checks the output, so a run only shows
 * whether each procedure executes without throwing.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Vch
{
    public class Vch_Function_Test
    {
        //单据进度表
        public void BillIndexDayReportCxQueryService_Test()
        {
            // Keys go to AppUtilsFunction by name, so renaming a key changes what the procedure
            // receives.
            IHashObject param = new HashObject();
            param["chvStartDate"] = "2010-12-28";
            param["chvEndDate"] = "2011-01-06";
            param["chvPTypeID"] = "";
            param["chvBTypeID"] = "";
            param["chvETypeID"] = "";
            param["chvKTypeID"] = "";
            param["STypeId"] = "00001";
            param["chvOrderBy"] = "";
            param["chvCheckeCode"] = "";
            param["chvCheckeName"] = "";
            param["intPageNo"] = 1;
            param["intPageSize"] = 14;
            param["chvOperatorID"] = "00001";
            param["chvDX"] = "0";
            // chrFlag is 1 here and 3 in the next method; no other parameter differs between the
            // two calls.
            param["chrFlag"] = 1;

            // The table is kept only in a local; an exception from the call is the only visible
            // outcome.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Gp_QueryBillIndexDay", param);
        }
        //单据分类汇总表
        public void BillIndexDayReportCxSumService_Test()
        {
            IHashObject param = new HashObject();
            param["chvStartDate"] = "2010-12-28";
            param["chvEndDate"] = "2011-01-06";
            param["chvPTypeID"] = "";
            param["chvBTypeID"] = "";
            param["chvETypeID"] = "";
            param["chvKTypeID"] = "";
            param["STypeId"] = "00001";
            param["chvOrderBy"] = "";
            param["chvCheckeCode"] = "";
            param["chvCheckeName"] = "";
            param["intPageNo"] = 1;
            param["intPageSize"] = 14;
            param["chvOperatorID"] = "00001";
            param["chvDX"] = "0";
            param["chrFlag"] = 3;
            // Same procedure as above, but read as a hash-object list instead of a DataTable.
            IHashObjectList list = AppUtilsFunction.ProcedureSelect("Gp_QueryBillIndexDay", param);
        }
        //订单执行情况分析表
        public void BillIndexStatReportListService_Test()
        {
            IHashObject param = new HashObject();
            param["chvOperatorID"] = "00001";
            // The VchType and Parid values here are repeated unchanged in the next method.
            param["VchType"] = 34;
            param["BeginDate"] = "2010-12-28";
            param["EndDate"] = "2011-01-06";
            param["Parid"] = "00000";
            param["chvBtypeName"] = "";
            param["chvEtypeName"] = "";
            param["chvKtypeName"] = "";
            param["IFCheck"] = "t";
            param["BillCode"] = "";
            param["Comment"] = "";
            param["chvKtypeName2"] = "";
            param["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Gp_QueryAllBillExList", param);
        }

        //订单执行情况汇总表
        public void BillIndexStatReportLineService_Test()
        {
            IHashObject param = new HashObject();
            param["chvOperatorID"] = "00001";
            param["VchType"] = 34;
            param["BeginDate"] = "2010-12-28";
            param["EndDate"] = "2011-01-06";
            param["Parid"] = "00000";
            param["chvBtypeName"] = "";
            param["chvEtypeName"] = "";
            param["chvKtypeName"] = "";
            param["IFCheck"] = "t";
            param["BillCode"] = "";
            param["Comment"] = "";
            param["chvKtypeName2"] = "";
            param["STypeId"] = "00001";
            // Only the procedure name differs from the previous method's call.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Gp_QueryAllBillExLine", param);
        }
    }

}
