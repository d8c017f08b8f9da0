/*
 * Runs the repair-module query procedures by hand through AppUtilsFunction.ExecuteProcedure. Each
 * method builds a parameter map with the fixed operator "00001" plus empty or fixed filter values,
 * calls one procedure and drops the resulting table. Nothing is asserted, so a method only shows
 * whether its procedure accepts that parameter set without throwing.
 */
using System.Data;
using System.Web.Services;
using Galbenia.Web.Script;
using System.Web;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    public class Qp_Base_Function_Test
    {
        /// <summary>
        /// Each access fetches the helper tied to the current context through
        /// DbHelper.GetContextDbHelper.
        /// </summary>
        private static DbHelper DbHelper
        {
            get { return DbHelper.GetContextDbHelper(); }
        }

        /// <summary>
        ///  报价种类测试函数
        /// </summary>
        public void RepairItemsListService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";
            info["TypeId"] = "00000";
            // Only the operator and a fixed type id are passed; the returned table is not checked.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairItemsList", info);
        }
        /// <summary>
        ///  RepairItemsLine测试
        /// </summary>
        public void RepairItemsLineService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorID"] = "00001";
            info["TypeId"] = "";
            info["UserCode"] = "";
            info["FullName"] = "";
            // Xmlx is sent as the number 0 while the other filters are empty strings.
            info["Xmlx"] = 0;
            info["Cx"] = "";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryRepairItemsLine", info);
        }
        /// <summary>
        ///   车辆信息 RepairAutoInfoList
        /// </summary>
        public void RepairAutoInfoListService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";
            info["TypeId"] = "00000";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairAutoInfoList", info);
        }
        /// <summary>
        ///    RepairAutoInfoLine
        /// </summary>
        public void RepairAutoInfoLineService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";
            info["TypeId"] = "";
            info["PlateNumber"] = "";
            info["Cx"] = "";
            info["BTypeId"] = "";
            // Empty plate number, model and unit filters, so none of those filters narrow the
            // result.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairAutoInfoLine", info);
        }
        /// <summary>
        ///   RepairAutoTypeList
        /// </summary>
        public void RepairAutoTypeListService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";
            info["TypeId"] = "00000";

            // Same two-key shape as the list tests above, aimed at vehicle types.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryRepairAutoTypeList", info);
        }
        /// <summary>
        /// RepairAutoTypeLine
        /// </summary>
        public void RepairAutoTypeLineService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorID"] = "00001";
            info["TypeId"] = "";
            info["UserCode"] = "";
            info["FullName"] = "";
            // Empty code and name filters, so none of those filters narrow the result.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryRepairAutoTypeLine", info);
        }
        /// <summary>
        /// CargoSpaceList 维修货位
        /// </summary>
        public void CargoSpaceListService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";
            info["PParId"] = "00000";
            info["KtypeId"] = "";
            info["PtypeId"] = "";
            info["Kfullname"] = "";
            info["PUserCode"] = "";
            info["PFullName"] = "";
            // This call gives QP_QueryPtypeCargoSpace the same PParId and IfTree keys that
            // CargoSpaceLineDataSource builds. Here IfTree is 1, while that page starts from
            // querytype 0.
            info["IfTree"] = 1;

            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryPtypeCargoSpace", info);
        }
        /// <summary>
        /// ETypeItems
        /// </summary>
        public void ETypeItemsService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";

            // The operator is the only parameter this procedure is given.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryWorkGroupList", info);
        }
        /// <summary>
        /// 组合
        /// </summary>
        public void RepairCombListService_Test()
        {
            HashObject info = new HashObject();
            info["OperatorId"] = "00001";
            info["TypeId"] = "00000";

            // Same operator and type id pair as the other list tests.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("QP_QueryRepairCombList", info);
        }
    }
}
