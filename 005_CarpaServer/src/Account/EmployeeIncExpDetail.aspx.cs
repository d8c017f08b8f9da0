/*
 * Page service for the income/expense detail screen. It reads the dates, the type and the grouping
 * table from the page parameters, then publishes titles, dates and a detail data source to the
 * page context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmployeeIncExpDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
           
            string startdate = AppUtils.DateToStr(PageParams["startdate"]);
            string enddate = AppUtils.DateToStr(PageParams["enddate"]);
            string type = PageParams["type"].ToString();
            string dbName = PageParams["dbname"].ToString();
            string atypeTitle = string.Empty;
            // Maps the grouping table to its column title. Any other dbname leaves the title
            // empty.
            switch (dbName)
            { 
                case "department":
                    atypeTitle = "部门";
                    break;
                case "employee":
                    atypeTitle = "职员";
                    break;
                case "btype":
                    atypeTitle = "单位";
                    break;
                case "areatype":
                    atypeTitle = "地区";
                    break;
            }
            Context["atypeTitle"] = atypeTitle;
            // The data source receives the whole page parameter set and picks its stored procedure
            // from dbname and type when it queries.
            Context["saleDisDataSource"] = new QueryPTypeSaleDetailDataSource(PageParams);
            Context["startdate"] = startdate;
            Context["enddate"] = enddate;
            Context["type"] = type;
            Context["title"] = PageParams["type"].ToString() == "income" ? "收入" : "费用支出";
            // True only for the QP product when grouping by employee.
            Context["QPVisible"] = AppUtils.productName == "QP" && dbName == "employee";
        }
    }
}
