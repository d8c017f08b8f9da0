/*
 * Serves a paged, searchable list of items for a selector. Initialize puts a MultiItemSelector
 * into the page context as "datagrid". Its DoQuery builds one SQL union of combined items and
 * basic items and filters it by the page's filterstr. The constructor turns filterstr into the
 * fullname and name query parameters, and DoQuery reads them back as SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Data;
using System.Text;


namespace CarpaServer.Common
{
	/// <summary>
    /// 捆绑项目选择器
	/// </summary>
	[NeedLogin]
    public class MultiItemSelectorService : Galbenia.Web.Ajax.PageService
    {
		public override void Initialize()
		{
            base.Initialize();
            // The grid receives the raw page parameters; the constructor handles the filter.
            base.Context["datagrid"] = new MultiItemSelector(PageParams);
        }

        [Serializable]
        public class MultiItemSelector : XWDbPagerDataSource
        {
            public MultiItemSelector(IHashObject PageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = PageParams;
                // A non-empty filterstr is copied into both fullname and name, so one search text
                // can match either column. filterstr itself is removed in every case, so only
                // those two keys feed the query.
                if (!string.IsNullOrEmpty(((IHashObject)PageParams)["filterstr"].ToString()))
                {
                    ((IHashObject)queryParams)["fullname"] = ((IHashObject)PageParams)["filterstr"];
                    ((IHashObject)queryParams)["name"] = ((IHashObject)PageParams)["filterstr"];
                }
                ((IHashObject)queryParams).Remove("filterstr");
            }

            protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
            {
                // Runs on its own helper from AppUtils.CreateDbHelper rather than the dbHelper
                // argument, and disposes it when the using block ends.
                using (DbHelper dbHelper11 = AppUtils.CreateDbHelper())
                {
                    StringBuilder queryStr = new StringBuilder();
                    // itemID prefixes the id so ids from the two tables stay distinct: combined id
                    // 12 becomes 'C_12', basic id 12 becomes 'B_12'.
                    queryStr.Append(" SELECT CASE WHEN IsCombined =1 THEN 'C_'+CAST(T.id AS VARCHAR(10)) ELSE 'B_'+CAST(T.id AS VARCHAR(10)) END  AS itemID,(CASE WHEN t.IsCombined=1 THEN '组合项' ELSE '基本项' END) AS itemTypeName,t.NAME,t.iscombined,t.fullname,t.id ");
                    queryStr.Append(" FROM ");
                    // Full names of combined items have the character 'я' replaced with '/'.
                    queryStr.Append(" (	 SELECT 1 as IsCombined,c2.fullname AS NAME, REPLACE(c1.FullName,'я','/') AS FullName,c1.id from CustomReferenceValue c1 INNER join customPtypeItems c2 ON c1.itemsid=c2.id ");
                    queryStr.Append("    union all ");
                    queryStr.Append("    select 0 as IsCombined, s2.NAME AS NAME, s1.FullName,s1._Id as id from xw_SelfData s1  INNER JOIN  xw_SelfDataType s2 ON  s1.datatypeid=s2._id WHERE ParTypeId<>'root' ");
                    queryStr.Append(" ) t ");
                    // The WHERE is added whenever queryParams has any key. With a filter of "abc",
                    // a row matches if its FullName or its NAME contains "abc".
                    if (queryParams.Count > 0)
                    {
                        queryStr.Append("  WHERE t.FullName LIKE  '%' + @fullname + '%' OR t.NAME LIKE  '%' + @name + '%'  ");
                    }
                    SelectQuery selectQuery = new SelectQuery(queryStr.ToString());
                    if (queryParams.Count > 0)
                    {
                        selectQuery["fullname"] = Convert.ToString(queryParams["fullname"]);
                        selectQuery["name"] = Convert.ToString(queryParams["name"]);
                    }
                    return dbHelper11.ExecuteSQL(selectQuery);
                }

            }
        }
    } 
}
