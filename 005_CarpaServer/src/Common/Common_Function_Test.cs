/*
 * Manual tests for shared lookup procedures. One builds a filter hash for the general search
 * procedure. The other three build paged selector queries for employee, business-unit and stock
 * lists, which go through ExecuteProcedureAndOutputParameter so that output values are collected
 * as well.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Common
{
    public class Common_Function_Test
    {
        #region Method
        /// <summary>
        /// 获取通用信息 测试函数
        /// </summary>
        public void SearchMoreInfoService_Test()
        {
            IHashObject Params;
            DataTable dtInfos;
            Params = new HashObject();
            
            Params["OperatorId"] = "00001";/*前端请求传入*/
            Params["bType"] = "P";/*前端请求传入*/
            Params["TypeId"] = "00000";/*前端请求传入*/
            Params["Filter"] = "";/*前端请求传入*/
            Params["BTypeLx"] = "3";/*前端请求传入*/
            Params["nType"] = "0";/*前端请求传入*/
            // ptypeallot and isallktype are integers, while the other filter keys are strings,
            // many of them empty to test blank filter input.
            Params["ptypeallot"] = 0;/*前端请求传入*/
            Params["usercode"] = "";/*前端请求传入*/
            Params["fullname"] = "";/*前端请求传入*/
            Params["entrycode"] = "";/*前端请求传入*/
            Params["dwgno"] = "";/*前端请求传入*/
            Params["area"] = "";/*前端请求传入*/
            Params["type"] = "";/*前端请求传入*/
            // generaltype and generaldwgno carry no front-end marker, but they are still sent,
            // each as an empty string.
            Params["generaltype"] = "";
            Params["generaldwgno"] = "";
            Params["isallktype"] = 2;/*前端请求传入 如果是2 则判断全部库*/
            dtInfos = AppUtilsFunction.ExecuteProcedure("Web_QuerySearchMoreInfo", Params);
        }

        /// <summary>
        /// 获取员工信息,通用
        /// </summary>
        public void EtypeSelectorService_Test()
        {
            IHashObject QueryParams;
            QueryParams = new HashObject();

            QueryParams["parid"] = "";/*前端请求传入*/
            QueryParams["filter"] = "";/*前端请求传入*/
            QueryParams["Mode"] = "";/*前端请求传入*/
            // The paging inputs ask for page 1 with 14 rows per page.
            QueryParams["intPageNo"] = 1;
            QueryParams["intPageSize"] = 14;
            QueryParams["OperatorID"] = "00001";
            // intRowCount is given as an input value. Whatever the procedure returns as output
            // parameters is read back through OutParams.
            QueryParams["intRowCount"] = 44;

            IHashObject OutParams;
            // OutParams is an out argument, so the helper has to assign it before it returns.
            AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneE", QueryParams, out OutParams);
        }

        /// <summary>
        /// 获取基础表中往来单位的数据,通用
        /// </summary>
        public void BtypeSelectorService_Test()
        {
            IHashObject QueryParams;
            QueryParams = new HashObject();

            QueryParams["parid"] = "";/*前端请求传入*/
            // chrBTypeLx is sent as a string code, the same key that GetBaseBInfoAll fills through
            // BtypeClass.
            QueryParams["chrBTypeLx"] = "1";/*前端请求传入*/
            QueryParams["filter"] = "";/*前端请求传入*/
            QueryParams["Mode"] = "";/*前端请求传入*/
            QueryParams["intPageNo"] = 1;
            QueryParams["intPageSize"] = 14;
            QueryParams["OperatorID"] = "00001";
            QueryParams["intRowCount"] = 67;

            IHashObject OutParams;
            AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneB", QueryParams, out OutParams);
        }

        /// <summary>
        /// 获取仓库元数据集合
        /// </summary>
        public void KtypeSelectorService_Test()
        {
            IHashObject QueryParams;
            QueryParams = new HashObject();

            QueryParams["parid"] = "";/*前端请求传入*/
            QueryParams["filter"] = "";/*前端请求传入*/
            QueryParams["Mode"] = "";/*前端请求传入*/
            // The stock selector test differs from the employee one only in BillType and in its
            // intRowCount value.
            QueryParams["BillType"] = "11";/*前端请求传入*/
            QueryParams["intPageNo"] = 1;
            QueryParams["intPageSize"] = 14;
            QueryParams["OperatorID"] = "00001";
            QueryParams["intRowCount"] = 58;

            IHashObject OutParams;
            AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneK", QueryParams, out OutParams);
        }
        #endregion
    }
}
