/*
 * Smoke tests for the invoice report procedures. Each method builds a HashObject of named
 * parameters with operator 00001 and one fixed date range, then runs one stored procedure through
 * AppUtilsFunction.ExecuteProcedure. No method inspects the returned DataTable, so a run fails
 * only when the call throws. Parameter keys and values are passed exactly as written, including
 * their spelling and whether each value is a string or an integer.
 */
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Invoice
{
    public class Invoice_Function_Test
    {
        /// <summary>
        /// 测试开票清单
        /// InVoiceXsQuery.htm/InVoiceXsQueryBase.js/InVoiceXsQueryBaseService.cs
        /// </summary>
        public void InVoiceXsQueryBaseService_Test()
        {
            // Passes empty BillCode, DTypeId, ETypeId, BTypeId and Comment values for branch
            // 00001. Fplx goes in as the integer 0 and Flag as the string 162.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorID"] = "00001";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Fplx"] = 0;
            requestParam["BillCode"] = "";
            requestParam["DTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "";
            requestParam["Comment"] = "";
            requestParam["Flag"] = "162";
            requestParam["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QuerySaleOrBuyInVoiceBill", requestParam);
        }
        /// <summary>
        /// 测试开票统计
        /// InVoiceKpTjQueryBase.htm/InVoiceKpTjQueryBase.js/InVoiceKpTjQueryBaseSaleService.cs
        /// </summary>
        public void InVoiceKpTjQueryBaseSaleService_Test()
        {
            // Summary for branch 00001 with every type filter empty. BillType is a single
            // comma-separated string of bill type numbers, and nType is sale.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["PTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "11,45,160,141,305";
            requestParam["nType"] = "sale";
            requestParam["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQuery", requestParam);
        }

        /// <summary>
        /// 测试开票统计
        /// InVoiceKpTjQueryBase.htm/InVoiceKpTjQueryBase.js/InVoiceKpTjQueryBaseBuyService.cs
        /// </summary>
        public void InVoiceKpTjQueryBaseBuyService_Test()
        {
            // Sends exactly the same parameters as the sale summary test, including nType sale and
            // the same BillType list.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["PTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "11,45,160,141,305";
            requestParam["nType"] = "sale";
            requestParam["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQuery", requestParam);
        }

        /// <summary>
        /// 测试开票统计明细
        /// InVoiceKpTjQueryDetailBase.htm/InVoiceKpTjQueryDetailBase.js/InVoiceKpTjQueryDetailBaseSaleService.cs
        /// </summary>
        public void InVoiceKpTjQueryDetailBaseSaleService_Test()
        {
            // Detail query for BTypeId 0000200001 with nType buy and a four-type BillType list.
            // Unlike the summary tests, it sets no STypeId key.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["PTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "0000200001";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "34,6,161,145";
            requestParam["nType"] = "buy";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQueryDetail", requestParam);
        }

        /// <summary>
        /// 测试开票统计明细
        /// InVoiceKpTjQueryDetailBase.htm/InVoiceKpTjQueryDetailBase.js/InVoiceKpTjQueryDetailBaseBuyService.cs
        /// </summary>
        public void InVoiceKpTjQueryDetailBaseBuyService_Test()
        {
            // Same parameters as the preceding detail test, sent to Web_XsCgFpTjQueryDetail again.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["PTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "0000200001";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "34,6,161,145";
            requestParam["nType"] = "buy";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQueryDetail", requestParam);
        }

        /// <summary>
        /// 测试开票统计明细--明细单据
        /// InVoiceKpTjQueryMx.htm/InVoiceKpTjQueryMx.js/InVoiceKpTjMxQueryBaseService.cs
        /// </summary>
        public void InVoiceKpTjMxQueryBaseService_Test()
        {
            // Bill-level detail uses different keys from the other tests: the operator goes under
            // chvOperator, BillNumberId is the integer 2, and PTypeId is 00002.
            IHashObject requestParam = new HashObject();
            requestParam["chvOperator"] = "00001";
            requestParam["PTypeId"] = "00002";
            requestParam["BillNumberId"] = 2;
            requestParam["KTypeId"] = "";
	        requestParam["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQueryMxBill", requestParam);
        }

        /// <summary>
        /// 测试往来结算单汇总
        /// InVoiceHkList.htm/InVoiceHkList.js InVoiceHkListBase.js/InVoiceHkListBaseService.cs
        /// </summary>
        public void InVoiceHkListBaseService_Test()
        {
            // Settlement list with nType buy and an empty BTypeId. Its BillType list adds 66 to
            // the four types used by the detail tests.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["DTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "34,6,161,145,66";
            requestParam["nType"] = "buy";
            requestParam["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryInVoiceHkList", requestParam);
        }

        /// <summary>
        /// 测试往来结算单科目汇总
        /// InVoiceHkLine.htm/InVoiceHkLine.js InVoiceHkLineBase.js/InVoiceHkLineBaseService.cs
        /// </summary>
        public void InVoiceHkLineBaseService_Test()
        {
            // Same filters as the settlement list except BTypeId 00000, sent to
            // Web_QueryInVoiceHkLine.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["DTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "00000";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "34,6,161,145,66";
            requestParam["nType"] = "buy";
            requestParam["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryInVoiceHkLine", requestParam);
        }

        /// <summary>
        /// 测试往来结算单科目汇总--往来单位汇总/单据
        /// InVoiceHkDetail.htm/InVoiceHkDetail.js InVoiceHkDetailBase.js/InVoiceHkDetailBaseService.cs
        /// </summary>
        public void InVoiceHkDetailBaseService_Test()
        {
            // Same filters again with BTypeId 0000200001 for Web_QueryInVoiceHkDetail; the branch
            // key here is spelled STypeID.
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["DTypeId"] = "";
            requestParam["ETypeId"] = "";
            requestParam["BTypeId"] = "0000200001";
            requestParam["KTypeId"] = "";
            requestParam["StartDate"] = "2010-12-28";
            requestParam["EndDate"] = "2011-01-10";
            requestParam["Comment"] = "";
            requestParam["BillType"] = "34,6,161,145,66";
            requestParam["nType"] = "buy";
            requestParam["STypeID"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryInVoiceHkDetail", requestParam);
        }
    }
}
