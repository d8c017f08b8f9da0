/*
 * Prepares the texts for a filter-range dialog. The dbname page parameter picks which kind of
 * record is being filtered, and Initialize stores a prompt plus labels for the code and name
 * fields in Context. Eight values are recognised: ptype, btype, stock, employee, checke,
 * department, areatype and parid. Each gives its own wording, and parid uses a generic query
 * prompt.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;
using System.Web.Services;
using CarpaServer.Common;

namespace CarpaServer.Common
{
    public class BaseFilterRangePtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Initialize();

            // If dbname is null, ToString throws before any text is chosen.
            string param_dbname = PageParams["dbname"].ToString();
            string reportname = "";
            string usercode = "";
            string fullname = "";
            // An unrecognised dbname matches no case, so all three texts stay empty strings.
            switch (param_dbname)
            {
                case "ptype":
                    reportname = "请输入商品的筛选范围";
                    usercode = "商品编号：";
                    fullname = "商品名称：";
                    break;
                case "btype":
                    reportname = "请输入单位的筛选范围";
                    usercode = "单位编号：";
                    fullname = "单位名称：";
                    break;
                case "stock":
                    reportname = "请输入仓库的筛选范围";
                    usercode = "仓库编号：";
                    fullname = "仓库名称：";
                    break;
                case "employee":
                    reportname = "请输入职员的筛选范围";
                    usercode = "职员编号：";
                    fullname = "职员名称：";
                    break;
                case "checke":
                    reportname = "请输入制单人的筛选范围";
                    usercode = "制单人编号：";
                    fullname = "制单人名称：";
                    break;
                case "department":
                    reportname = "请输入部门的筛选范围";
                    usercode = "部门编号：";
                    fullname = "部门名称：";
                    break;
                case "areatype":
                    reportname = "请输入地区的筛选范围";
                    usercode = "地区编号：";
                    fullname = "地区名称：";
                    break;
                case "parid":
                    reportname = "请输入查询条件";
                    usercode = "筛选编号：";
                    fullname = "筛选名称：";
                    break;

            }

            // These three Context keys are always set, even when they are empty.
            Context["reportname"] = reportname;
            Context["usercode"] = usercode;
            Context["fullname"] = fullname;
        }
    }
}
