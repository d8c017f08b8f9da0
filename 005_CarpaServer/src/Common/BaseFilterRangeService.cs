/*
 * Fills the page context for a range-filter dialog from the "dbname" page parameter. It picks a
 * title and two captions, one for the code field and one for the name field, according to the kind
 * of base data. It also sets an entrycode flag that is true only for "ptype". Everything happens
 * once in Initialize, after the base page setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 筛选下单据编号范围
    /// </summary>
    public class BaseFilterRangeService : PageService
    {
        /// <summary>
        /// 初始下单据范围数据
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // ToString is called directly, so "dbname" must be present; a kind that is not listed
            // below leaves all three captions as empty strings.
            string baseName = PageParams["dbname"].ToString();
            string title = "";
            string usercode = "";
            string fullname = "";
            switch (baseName)
            {
                case "atype"://科目
                    title = "请输入科目的筛选范围";
                    usercode = "科目编号：";
                    fullname = "科目名称：";
                    break;
                case "ptype"://商品
                    title = "请输入商品的筛选范围";
                    usercode = "商品编号：";
                    fullname = "商品名称：";
                    break;
                case "btype"://单位
                    title = "请输入单位的筛选范围";
                    usercode = "单位编号：";
                    fullname = "单位名称：";
                    break;
                case "stock"://仓库
                    title = "请输入仓库的筛选范围";
                    usercode = "仓库编号：";
                    fullname = "仓库名称：";
                    break;
                case "employee"://职员
                    title = "请输入职员的筛选范围";
                    usercode = "职员编号：";
                    fullname = "职员名称：";
                    break;
                // The literal "checke" is matched exactly; any other spelling falls through to the
                // empty captions.
                case "checke"://制单人
                    title = "请输入制单人的筛选范围";
                    usercode = "制单人编号：";
                    fullname = "制单人名称：";
                    break;
                case "department"://部门
                    title = "请输入部门的筛选范围";
                    usercode = "部门编号：";
                    fullname = "部门名称：";
                    break;
                case "areatype"://地区
                    title = "请输入地区的筛选范围";
                    usercode = "地区编号：";
                    fullname = "地区名称：";
                    break;
                case "loginuser"://操作员
                    title = "请输入操作员的筛选范围";
                    usercode = "操作员编号：";
                    fullname = "操作员名称：";
                    break;
            }
            Context["reportname"] = title;
            Context["usercode"] = usercode;
            Context["fullname"] = fullname;
            // Only goods ("ptype") get entrycode true; every other kind, including unrecognised
            // ones, gets false.
            if (baseName == "ptype")
                Context["entrycode"] = true;
            else
                Context["entrycode"] = false;    
        }
    }
}
