/*
 * Lists sale price types for a picker, filtered by a name fragment and, for users other than one
 * fixed id, by the user's price permissions. Initialize runs the same query as the
 * GetPriceTypeList web method with the liketype page parameter and puts the table in the context.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    public class SelectSalePriceTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing liketype becomes an empty string and a non-string value becomes null,
            // which string.Format writes as nothing; either way the pattern is '%%' and matches
            // every name.
            string liketype = (PageParams["liketype"] ?? "") as string;
            DataTable priceTypeInfo = GetPriceTypeList(liketype);
            Context["typelsit"] = priceTypeInfo;
        }

        /// <summary>
        /// 获取价格类型列表
        /// </summary>
        /// <param name="liketype"></param>
        [WebMethod]
        public DataTable GetPriceTypeList(string liketype)
        {
            DataTable dt = null;
            string strWhere = "";
            // Doubling single quotes keeps the fragment inside the SQL string literal: O'Neil
            // becomes O''Neil.
            string safeLiketype = liketype == null ? null : liketype.Replace("'", "''");
            string strSQL = string.Format("SELECT pricetypeid,displayname,[SortLevel] FROM  PriceType WHERE  [type] IN('s','r') AND [PriceName] LIKE '%{0}%' ORDER BY [SortLevel] ASC", safeLiketype);

            //若非管理员则 只取有价格权限的
            if (!AppUtils.UserInfo.UserID.Equals("00000"))
            {
                // Other users get a join on employeepower limited to one module id and their own
                // etypeid; DISTINCT drops duplicates when several permission rows point at the
                // same price type.
                strWhere = string.Format(" AND e.etypeid = '{0}'", AppUtils.UserInfo.UserID);
                strSQL = string.Format(@"SELECT DISTINCT  p.pricetypeid,p.displayname,p.[SortLevel] FROM [PriceType] p 
                                        INNER JOIN employeepower e ON e.actionid=p.pricetypeid 
                                        WHERE p.type IN('s','r') AND p.[PriceName] LIKE '%{0}%' AND E.moduleid = '1201' {1} 
                                        ORDER BY p.[SortLevel] ASC", safeLiketype,strWhere);
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dt = dbHelper.ExecuteSQL(strSQL);
            }
            //增加一列：不打印单价，格式值：""
            dt.Rows.Add(new object[] { "", "不打印单价", "0" });
            return dt;
        }

    }
}
