/*
 * Runs the issue-report stored procedures one per method: each method fills a fresh HashObject
 * with filter keys and passes it to AppUtilsFunction.ExecuteProcedure under the procedure's name.
 * The procedures come in List, Line and Detail sets for the BType, BTypeGiveMe, EType, PType and
 * PTypeGiveMe reports, plus two GP_QueryGiveFromSaleOrBuy queries. Every method builds its own
 * parameters and shares no state with the others, so they can run singly and in any order. No
 * method catches anything, so an exception from ExecuteProcedure reaches the caller.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.GiveBill
{
    public class GiveBill_Function_Test
    {
        #region "批发类单据表头"
        /// <summary>
        /// 批发类单据表头 测试
        /// </summary>
        public void BTypeGiveListService_Test()
        {
            // List methods send the base set: OperatorId, the PTypeId, ETypeId, BTypeId, KTypeId
            // and STypeId ids, and a StartDate/EndDate range as yyyy-MM-dd strings.
            IHashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            // Only the procedure name tells this call apart from the other List methods; their
            // keys and values are identical.
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveList", hashObject);
        }
        #endregion

        #region "批发类单据表体"
        /// <summary>
        /// 批发类单据表体 测试
        /// </summary>
        public void BTypeGiveLineService_Test()
        {
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            // Line methods add showZero, SortField and SortType to the base set; SortType is the
            // string "0" and SortField carries the qualified column p.usercode as plain text.
            hashObject["showZero"] = "0";
            hashObject["SortField"] = "p.usercode";
            hashObject["SortType"] = "0";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveLine", hashObject);
        }
        #endregion

        #region "批发类单据明细"
        /// <summary>
        /// 批发类单据明细 测试
        /// </summary>
        public void BTypeGiveDetailService_Test()
        {
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            // Detail methods differ from their List counterpart in one id: here BTypeId grows from
            // the five-character "00000" to the ten-character "0000100001".
            hashObject["BTypeId"] = "0000100001";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveDetail", hashObject);
        }
        #endregion

        #region "批发类单据表头"
        /// <summary>
        /// 批发类单据表头 测试
        /// </summary>
        public void BTypeGiveMeListService_Test()
        {
            // Same parameters as BTypeGiveListService_Test, sent to the GiveMe variant of the list
            // procedure.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveMeList", hashObject);
        }
        #endregion

        #region "批发类单据表体"
        /// <summary>
        /// 批发类单据表体 测试
        /// </summary>
        public void BTypeGiveMeLineService_Test()
        {
            // Mirrors BTypeGiveLineService_Test, including the sort and showZero keys, against
            // Web_QueryBTypeGiveMeLine.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["showZero"] = "0";
            hashObject["SortField"] = "p.usercode";
            hashObject["SortType"] = "0";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveMeLine", hashObject);
        }
        #endregion

        #region "批发类单据明细"
        /// <summary>
        /// 批发类单据明细 测试
        /// </summary>
        public void BTypeGiveMeDetailService_Test()
        {
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            // As in the BType detail method, BTypeId takes the ten-character value while every
            // other id keeps its List value.
            hashObject["BTypeId"] = "0000100001";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveMeDetail", hashObject);
        }
        #endregion

        /// <summary>
        /// 零售类单据表头 测试
        /// </summary>
        public void ETypeGiveListService_Test()
        {
            // Retail List call; its keys and values match the wholesale List methods exactly.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryETypeGiveList", hashObject);
        }
        #region "零售类单据表体"
        /// <summary>
        /// 零售类单据表体 测试
        /// </summary>
        public void ETypeGiveLineService_Test()
        {
            // Retail Line call with the same extra showZero and sort keys as the wholesale Line
            // methods.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["showZero"] = "0";
            hashObject["SortField"] = "p.usercode";
            hashObject["SortType"] = "0";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryETypeGiveLine", hashObject);
        }
        #endregion

        #region "零售类单据明细"
        /// <summary>
        /// 零售类单据明细 测试
        /// </summary>
        public void ETypeGiveDetailService_Test()
        {
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            // In the retail detail the ten-character value moves to ETypeId, while BTypeId stays
            // at its List value.
            hashObject["ETypeId"] = "0000100001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryETypeGiveDetail", hashObject);
        }
        #endregion

        /// <summary>
        /// 会员卡发放情况 测试
        /// </summary>
        public void PTypeGiveListService_Test()
        {
            // Card issue List call with the shared base values.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveList", hashObject);
        }
        #region "会员发放汇总"
        /// <summary>
        /// 会员发放汇总 测试
        /// </summary>
        public void PTypeGiveLineService_Test()
        {
            // Card issue Line call; same extra sort and showZero keys as the other Line methods.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["showZero"] = "0";
            hashObject["SortField"] = "p.usercode";
            hashObject["SortType"] = "0";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveLine", hashObject);
        }
        #endregion

        #region "发放明细情况"
        /// <summary>
        /// 发放明细情况 测试
        /// </summary>
        public void PTypeGiveDetailService_Test()
        {
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            // Card detail methods narrow PTypeId instead, but only to "00001", still five
            // characters long, rather than to a ten-character value.
            hashObject["PTypeId"] = "00001";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveDetail", hashObject);
        }
        #endregion

        /// <summary>
        /// 会员卡退卡情况 测试
        /// </summary>
        public void PTypeGiveMeListService_Test()
        {
            // Card return List call with the shared base values.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveMeList", hashObject);
        }
        #region "退卡汇总"
        /// <summary>
        /// 退卡汇总 测试
        /// </summary>
        public void PTypeGiveMeLineService_Test()
        {
            // Card return Line call with the Line method's extra keys.
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            hashObject["PTypeId"] = "00000";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["showZero"] = "0";
            hashObject["SortField"] = "p.usercode";
            hashObject["SortType"] = "0";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveMeLine", hashObject);
        }
        #endregion

        #region "退卡明细情况"
        /// <summary>
        /// 退卡明细情况 测试
        /// </summary>
        public void PTypeGiveMeDetailService_Test()
        {
            HashObject hashObject = new HashObject();
            hashObject["OperatorId"] = "00001";
            // Like the card issue detail, PTypeId is "00001" and every other id keeps its List
            // value.
            hashObject["PTypeId"] = "00001";
            hashObject["ETypeId"] = "00001";
            hashObject["BTypeId"] = "00000";
            hashObject["KTypeId"] = "00000";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveMeDetail", hashObject);
        }
        #endregion

        /// <summary>
        /// 购销发放情况 测试
        /// </summary>
        public void GiveBillGlCxService_Test()
        {
            // The sale-or-buy queries use a different key set: OperatorID with a capital D, no
            // PTypeId, ETypeId, BTypeId or KTypeId, just the date range and STypeId, which keeps
            // the lowercase d used everywhere else.
            IHashObject hashObject = new HashObject();
            hashObject["OperatorID"] = "00001";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("GP_QueryGiveFromSaleOrBuy", hashObject);
        }

        #region "1.销售单发放情况明细"
        /// <summary>
        /// 1.销售单发放情况明细 测试
        /// </summary>
        public void GiveBillGlCxDetailService_Test()
        {
            IHashObject hashObject = new HashObject();
            hashObject["OperatorID"] = "00001";
            hashObject["StartDate"] = "2010-12-28";
            hashObject["EndDate"] = "2011-01-11";
            hashObject["BTypeID"] = "00001";
            // The detail query adds BTypeID, JTypeID, ETypeID and KTypeID with capital-D
            // spellings, while BillType, BillCode and Comment are left blank.
            hashObject["JTypeID"] = "00002";
            hashObject["ETypeID"] = "00001";
            hashObject["KTypeID"] = "00000";
            hashObject["BillType"] = "";
            hashObject["BillCode"] = "";
            hashObject["Comment"] = "";
            // Unlike the Line methods' numeric-string SortType, this query takes the direction as
            // "asc" and sorts on a.billdate.
            hashObject["SortField"] = "a.billdate";
            hashObject["SortType"] = "asc";
            hashObject["QueryType"] = "CX";
            hashObject["xjkBillNumberID"] = "";
            hashObject["STypeId"] = "00001";
            DataTable table = AppUtilsFunction.ExecuteProcedure("GP_QueryGiveFromSaleOrBuyDetail", hashObject);
        }
        #endregion

    }
}
