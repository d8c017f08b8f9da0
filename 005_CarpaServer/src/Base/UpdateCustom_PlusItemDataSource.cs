/*
 * Lists the user-defined data types for an edit page and marks the ones already chosen. The paged
 * data source keeps the page parameters and passes them to a helper, which runs the SQL on the
 * DbHelper it is given. The helper can also read one customPtypeItems record by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using CarpaServer.Service;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 自定义资料编辑pageservice
    /// </summary>
    [Serializable]
    public class UpdateCustom_PlusItemDataSource : XWDbPagerDataSource
    {

         public UpdateCustom_PlusItemDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            // The page parameters object itself becomes the query parameters, with no copy made.
            this.queryParams = pageParams;

        }

         protected override DataTable DoQuery(DbHelper dbHelper)
         { 
             UpdateCustom_PlusItemDataSourceHelper helper=new UpdateCustom_PlusItemDataSourceHelper(dbHelper);
             return helper.DoQuery(this.queryParams);
         }
      
    }

    /// <summary>
    /// UpdateCustom_PlusItemDataSourceHelper
    /// </summary>
    public class UpdateCustom_PlusItemDataSourceHelper
    {
        private DbHelper dbHelper;

        public UpdateCustom_PlusItemDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        //查询 修改自定义资料列表
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // itemids must be present; a missing or null value throws on ToString.
            dbHelper.AddParameter("@itemids", queryParams["itemids"].ToString());
            // Only rows with Deleted=0 are listed. selected is 1 when _Id appears in the split
            // list, so "3,7" marks ids 3 and 7 and gives 0 to the rest.
            string cmds ="SELECT _Id,Name,case when _Id in(SELECT * FROM dbo.f_split(@itemids,',')) then 1 else 0 end as selected FROM xw_SelfDataType  WHERE Deleted=0 ";          
            DataTable dt = dbHelper.ExecuteSQL(cmds);           
            return dt;

        }

        //查询自定义资料信息
        public IHashObjectList GetCustomPlusInfo(string pid)
        {
            dbHelper.AddParameter("@pid", pid);
            // Returns every column of the rows whose id equals pid, which may be none.
            string cmds = "SELECT *  FROM customPtypeItems WHERE id=@pid";
            IHashObjectList list = dbHelper.Select(cmds);
            return list;
        }

   
    }
}
