/*
 * Prepares the sales analysis chart page. Initialize puts the chosen assistant types, a one-row
 * probe of ptypeattribute, a new USaleAnalyseCharDataSource built from the page parameters, the
 * parameters themselves and the print permission into Context for the view. Each lookup opens and
 * disposes its own DbHelper.
 */
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem 
{
    /// <summary>
    /// USaleAnalyseCharService 的摘要说明
    /// </summary>
    public class USaleAnalyseCharService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["xmsource"] = GetAssistType();
            Context["ptypeattribute"] = GetPtypeUsingAssistType();
            Context["USaleAnalyseCharDataSource"] = new USaleAnalyseCharDataSource(this.PageParams);
            Context["Params"] = this.PageParams;
            Context["printEnable"] = UserLimit.XSZKB_DY;
        }

        //获取辅助类型
        private IHashObjectList GetAssistType()
        {
            // Only rows with choose=1 are returned, ordered by TypeOrder, with that column renamed
            // typeid.
            string sqlText = @"select TypeOrder as 'typeid',TypeName from dbo.AssistType where choose=1 Order by TypeOrder";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList datasource = dbHelper.Select(sqlText);
                return datasource;
            }
        }

        /// <summary>
        /// 获取商品启用的辅助类型 为了显示查询条件
        /// </summary>
        /// <returns></returns>
        private IHashObjectList GetPtypeUsingAssistType()
        {
            // Reads at most one row, so the result only shows whether any ptypeattribute row
            // exists.
            string sqlText = @"select top 1 ptypeid from ptypeattribute ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList datasource = dbHelper.Select(sqlText);
                return datasource;
            }
        }
    }
}
