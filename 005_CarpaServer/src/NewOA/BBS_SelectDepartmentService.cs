/*
 * Lists the child departments of a given parent for a picker page. The page service puts the pager
 * source and a sysCount of 5 in the context. The source defaults parid, the helper selects
 * departments with that parent, and GetResultTable turns an empty result into one placeholder row.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.NewOA
{
    [NeedLogin]
public class BBS_SelectDepartmentService : PageService
    {
         public override void Initialize()
        {
            base.Initialize();
            this.Context["BBS_SelectDepartmentPagerSource"] = new BBS_SelectDepartmentPagerSource(this.PageParams);
            this.Context["sysCount"] = 5;
     } 
    }

    [Serializable]
    public  class BBS_SelectDepartmentPagerSource : XWDbPagerDataSource
    {
        public BBS_SelectDepartmentPagerSource(IHashObject pageParams) : base(AppUtils.ConnectionString) {
        
            this.queryParams = pageParams;
            // Without parid the list starts at parent "00000". Otherwise the given value is
            // written back under the same key.
            if (!pageParams.ContainsKey("parid"))
                this.queryParams["parid"] = "00000";
            else
                this.queryParams["parid"] = pageParams["parid"];
                }
           
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            BBS_SelectDepartmentDataSourceHelper op = new BBS_SelectDepartmentDataSourceHelper(dbHelper);

            return GetResultTable(op.DoQuery(queryParams));
        }

        public DataTable GetResultTable(DataTable dt)
        {
            // An empty result gets one row with sonnum 0 and a text saying there is no lower
            // department, so the list always holds at least one row.
            if (dt.Rows.Count == 0)
            {
                DataRow dr = dt.NewRow();
                dr["sonnum"] = 0;
                dr["fullname"] = "没有下级部门";
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }

    /// <summary>
    /// Runs the department query on the DbHelper owned by the calling pager source.
    /// </summary>
    class BBS_SelectDepartmentDataSourceHelper
    {
        private  DbHelper dbHelper;

        public BBS_SelectDepartmentDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string,object> queryParams)
        {
            // Rows whose parid is 'root' are always excluded. Quotes in parid are doubled before
            // it is placed in the string literal.
            return dbHelper.ExecuteSQL("SELECT * FROM Department WHERE parid <> 'root' AND parid = '" + Convert.ToString(queryParams["parid"]).Replace("'", "''") + "'");
        }
    }
}
