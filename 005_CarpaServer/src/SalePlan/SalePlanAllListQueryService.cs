/*
 * Gives the sales plan summary page all plans as one string of id=fullname pairs, separated by
 * commas and ordered newest id first. The IfSType setting decides whether the plans are read from
 * StypeSaleAllPlan or DtypeSaleAllPlan.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;


namespace CarpaServer.SalePlan
{
    [NeedLogin]
    /// <summary>
    /// 销售计划汇总界面。
    /// </summary>
    public class SalePlanAllListQueryService : PageService
    {
        /// <summary>
        /// 初始化销售计划汇总界面数据。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["planlist"] = getplanlist();
           
        }
        private string getplanlist()
        {
            IHashObjectList dt = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                 if (SysData.IfSType)
                dt = dbHelper.Select("SELECT id,fullname,totalid FROM StypeSaleAllPlan  ORDER BY ID DESC");
            else
                dt = dbHelper.Select("SELECT id,fullname,totalid FROM DtypeSaleAllPlan  ORDER BY ID DESC");
            string strvalue = string.Empty;
            foreach (IHashObject row in dt)
            {
                // Missing id or fullname values become empty strings. For example, rows (5,"A")
                // and (3,"B") build "5=A,3=B,".
                strvalue += row.GetValue<string>("id", "") + "=" + row.GetValue<string>("fullname", "") + ",";
            }
            // The trailing comma is trimmed, so the example becomes "5=A,3=B". With no rows the
            // result is an empty string.
            if (strvalue.Length > 0) strvalue = strvalue.TrimEnd(new char[] { ',' });
            return strvalue;
            }
        }
       
    }
}
