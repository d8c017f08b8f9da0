/*
 * Manual test harness for the commission report procedures. Each method fills a fresh HashObject
 * with fixed sample values, marked as ones the front end normally sends, and hands it with a
 * procedure name to AppUtilsFunction.ExecuteProcedure. The B methods and the J methods target
 * separate procedure families and use different keys: the J list and line tests pass date ranges,
 * and the B list and line tests do not. No state is shared between methods, so each can be run
 * alone and in any order.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Commission
{
    public class Commission_Function_Test
    {
        #region Method

        /// <summary>
        /// 测试函数
        /// </summary>
        public void NewB_Js_CommissionListBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();
            
            // The keys go to ExecuteProcedure unchanged, so each one must match what that helper
            // and the procedure expect.
            Params["OperatorID"] = "00001";/*前端请求传入*/
            Params["mType"] = "WB";/*前端请求传入*/
            // PtypeID is sent as an empty string rather than left out, so the empty-value input is
            // what gets tested.
            Params["PtypeID"] = "";/*前端请求传入*/
            Params["BtypeID"] = "00001";/*前端请求传入*/
            Params["stypeid"] = "00001";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_BCommissionListQuery", Params);
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        public void NewB_Js_CommissionLineBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();
            
            Params["OperatorID"] = "00001";/*前端请求传入*/
            Params["mType"] = "WB";/*前端请求传入*/
            Params["PtypeID"] = "";/*前端请求传入*/
            Params["BtypeID"] = "0000100001";/*前端请求传入*/
            Params["sortfield"] = "qty";/*前端请求传入*/
            Params["sortType"] = "Desc";/*前端请求传入*/
            // showZero and BtypeAll are sent as integers, while most other keys here are strings.
            Params["showZero"] = 1;/*前端请求传入*/
            Params["BtypeAll"] = 0;/*前端请求传入*/
            Params["stypeid"] = "00001";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_BCommissionLineQuery", Params);
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        public void NewB_Js_CommissionDetailBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();

           

            Params["OperatorID"] = "00001";/*前端请求传入*/
            // startDate and endDate are date-only strings here, whereas the J list and line tests
            // add a time part.
            Params["startDate"] = "2011-01-06";/*前端请求传入*/
            Params["endDate"] = "2011-01-21";/*前端请求传入*/
            Params["mType"] = "WB";/*前端请求传入*/
            Params["PtypeID"] = "";/*前端请求传入*/
            Params["BtypeID"] = "0000100001";/*前端请求传入*/
            Params["sortfield"] = "qty";/*前端请求传入*/
            Params["sortType"] = "asc";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_BCommissionDetailQuery", Params);
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        public void CommissionGatherDetailBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();

            // This gather test has the largest key set, including paging, so one run covers
            // filter, sort and paging inputs together.
            Params["OperatorID"] = "00001";/*前端请求传入*/
            Params["startDate"] = "2011-01-06";/*前端请求传入*/
            Params["endDate"] = "2011-01-21";/*前端请求传入*/
            Params["qType"] = "W";/*前端请求传入*/
            Params["mType"] = "WB";/*前端请求传入*/
            Params["ChvpTypeId"] = "";/*前端请求传入*/
            Params["ChvbTypeId"] = "00001";/*前端请求传入*/
            Params["ChvkTypeId"] = "";/*前端请求传入*/
            Params["ChveTypeId"] = "";/*前端请求传入*/
            Params["ifLine"] = 0;/*前端请求传入*/
            Params["sortfield"] = "qty";/*前端请求传入*/
            Params["sortType"] = "asc";/*前端请求传入*/
            Params["isSon"] = 1;/*前端请求传入*/
            Params["showZero"] = 1;/*前端请求传入*/
            Params["Jtype"] = 0;/*前端请求传入*/
            // The paging keys carry no front-end marker: page 1 with 14 rows per page is fixed on
            // the calling side.
            Params["intPageNo"] = 1;
            Params["intPageSize"] = 14;
            Params["ChrFlag"] = 3;/*前端请求传入*/
            Params["Stypeid"] = "00001";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_CommissionGatherDetailQuery", Params);
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        public void NewJ_Js_CommissionListBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();
            
            Params["OperatorID"] = "00001";/*前端请求传入*/
            Params["startDate"] = "2011-01-06 00:00:00";/*前端请求传入*/
            Params["endDate"] = "2011-01-21 00:00:00";/*前端请求传入*/
            // The J tests use mType WJ where the B tests use WB, and the rest of the hash is built
            // the same way.
            Params["mType"] = "WJ";/*前端请求传入*/
            Params["PtypeID"] = "00000";/*前端请求传入*/
            Params["BtypeID"] = "00001";/*前端请求传入*/
            Params["Stypeid"] = "00001";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_NewJCommissionListQuery", Params);
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        public void NewJ_Js_CommissionLineBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();
            
            Params["OperatorID"] = "00001";/*前端请求传入*/
            Params["startDate"] = "2011-01-06 00:00:00";/*前端请求传入*/
            Params["endDate"] = "2011-01-21 00:00:00";/*前端请求传入*/
            Params["mType"] = "WJ";/*前端请求传入*/
            Params["PtypeID"] = "00001";/*前端请求传入*/
            Params["BtypeID"] = "00001";/*前端请求传入*/
            Params["sortFild"] = "";/*前端请求传入*/
            Params["sortType"] = "asc";/*前端请求传入*/
            Params["Stypeid"] = "00001";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_NewJCommissionLineQuery", Params);
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        public void NewJ_Js_CommissionDetailBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();

            Params["OperatorID"] = "00001";/*前端请求传入*/
            Params["startDate"] = "2011-01-06";/*前端请求传入*/
            Params["endDate"] = "2011-01-21";/*前端请求传入*/
            Params["mType"] = "WJ";/*前端请求传入*/
            Params["PtypeID"] = "00001";/*前端请求传入*/
            Params["BtypeID"] = "00001";/*前端请求传入*/
            // Jtype is sent as the integer 2, while the gather test sends 0.
            Params["Jtype"] = 2;/*前端请求传入*/
            Params["sortfield"] = "qty";/*前端请求传入*/
            Params["sortType"] = "asc";/*前端请求传入*/
            Params["Stypeid"] = "00001";/*前端请求传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_NewJCommissionDetailQuery", Params);
        }

        /// <summary>
        /// 加载B线数据
        /// </summary>
        public void CommissionBpLineBaseService_Test()
        {
            IHashObject Params;
            Params = new HashObject();

            // This B-line test uses keys with capital letters inside them (OperatorId, PTypeId,
            // SortField) and nType instead of mType, so its key names cannot be copied from the
            // other tests.
            Params["OperatorId"] = "00001";/*前端传入*/
            Params["nType"] = "W";/*前端传入*/
            Params["PTypeId"] = "";/*前端传入*/
            Params["BTypeId"] = "";/*前端传入*/
            Params["StartDate"] = "2011-01-06 00:00:00";/*前端传入*/
            Params["EndDate"] = "2011-01-21 00:00:00";/*前端传入*/
            // SortField carries a table-qualified column, b.usercode, so the value must be given
            // in the procedure's own column terms.
            Params["SortField"] = "b.usercode";/*前端传入*/
            Params["SortType"] = "asc";/*前端传入*/
            Params["Stypeid"] = "00001";/*前端传入*/

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryCommissionBpLine", Params);
        }
        #endregion
    }
}
