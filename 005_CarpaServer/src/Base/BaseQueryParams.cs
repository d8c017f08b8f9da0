/*
 * Holds the search criteria for base-record lookups and feeds them to paged queries. The pager
 * data source copies its constructor arguments into the inherited queryParams. It then overwrites
 * parid with a fixed parent id chosen by search type. DoQuery asks BaseUtils.SearchBase for one
 * page in normal mode, or SearchBasePrint for every row when reporting. DoSum runs the same
 * unpaged query only to count the rows.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    [Serializable]
    public class BaseQueryParams
    {
        public BaseTypeOfSearch type;
        /// <summary>
        /// Starts as null and is usually replaced in the constructor. The caller's value survives
        /// only for a search type with no case in the switch.
        /// </summary>
        public string parid = null;
        public bool showStopped = false;
        public string userCode = null;
        public string fullName = null;
        public string entryCode = null;
        public string startDate = "";
        public string endDate = "";
    }

    [Serializable]
    class BaseQueryResultPagerDataSource : SpPagerDataSource<BaseQueryParams>
    {
        public BaseQueryResultPagerDataSource(string connectionString, BaseTypeOfSearch type, string parid, string userCode, string fullName, string entryCode, string startDate, string endDate)
            : base(connectionString)
        {
            queryParams.userCode = userCode;
            queryParams.fullName = fullName;
            queryParams.parid = parid;
            queryParams.type = type;
            queryParams.entryCode = entryCode;
            queryParams.startDate = startDate;
            queryParams.endDate = endDate;


            // There is no default case. Each listed type overwrites the caller's parid with a
            // fixed id, and a type not listed keeps the argument as given.
            switch (queryParams.type)
            {
                case BaseTypeOfSearch.Btype1: //供应商
                    queryParams.parid = "00001";
                    break;
                case BaseTypeOfSearch.Btype2: //客户
                    queryParams.parid = "00002";
                    break;
                case BaseTypeOfSearch.Etype: //职员
                    queryParams.parid = "00001";
                    break;
                case BaseTypeOfSearch.Ktype: //仓库
                    queryParams.parid = "00000";
                    break;
                case BaseTypeOfSearch.Ptype: //商品
                    queryParams.parid = "00000";
                    break;
                case BaseTypeOfSearch.DeptType: //部门
                    queryParams.parid = "00000";
                    break;
                case BaseTypeOfSearch.AreaType: //区域
                    queryParams.parid = "00000";
                    break;
                case BaseTypeOfSearch.Atype1://开票类型
                    queryParams.parid = "0000100004";
                    break;
                case BaseTypeOfSearch.Atype2://商品调价方式
                    queryParams.parid = "0000300003";
                    break;
                case BaseTypeOfSearch.Atype3://价格方案 
                    queryParams.parid = "0000400003";
                    break;
                case BaseTypeOfSearch.Atype4: //商品保修期单位
                    queryParams.parid = "0000100002";
                    break;
                case BaseTypeOfSearch.Atype5: //其他
                    queryParams.parid = "00000";
                    break;
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper, Int32 first, Int32 count)
        {
            if (!this.IsReporting)
            {
                // Turns the zero-based row offset into a 1-based page number. For example, first
                // 40 and count 20 give 41 / 20 = 2.05, which rounds up to page 3 (rows 40 to 59).
                int page = (int)Math.Ceiling((double)(first + 1) / (double)count);
                // The page size taken from the database setting is passed alongside the count
                // requested by the pager.
                return CarpaServer.Base.BaseUtils.SearchBase(dbHelper, CarpaServer.Base.CurrUser.GetCode(), queryParams.type, queryParams.userCode, queryParams.fullName, page, count, "", queryParams.entryCode, "00000", queryParams.parid, CurrUser.PagerPageSize);//添加仓库权限功能 "00000"
            }
            else
            {
                // Reporting passes page 1 and count 0 with no page size, the same arguments DoSum
                // uses.
                return CarpaServer.Base.BaseUtils.SearchBasePrint(dbHelper, CarpaServer.Base.CurrUser.GetCode(), queryParams.type, queryParams.userCode, queryParams.fullName, 1, 0, "", queryParams.entryCode, "00000", queryParams.parid);//添加仓库权限功能 "00000"
            }
        }

        protected override Galbenia.Web.Script.IHashObject DoSum(Galbenia.Web.Script.DbHelper dbHelper, out int itemCount)
        {
            // The item count reported here is the real row total, taken from the unpaged query, and
            // no sum object is returned.
            DataTable all = CarpaServer.Base.BaseUtils.SearchBasePrint(dbHelper, CarpaServer.Base.CurrUser.GetCode(), queryParams.type, queryParams.userCode, queryParams.fullName, 1, 0, "", queryParams.entryCode, "00000", queryParams.parid);//添加仓库权限功能 "00000"
            // A null table counts as zero rows.
            int count = all == null ? 0 : all.Rows.Count;
            itemCount = count;
            return null;

        }

    }

}
