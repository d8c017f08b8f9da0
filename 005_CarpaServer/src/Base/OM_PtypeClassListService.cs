/*
 * Page service for the OM_PtypeClass list. Initialize puts a paging data source into the page
 * context under list. Delete tags the posted hash with DbName, sends it to a stored procedure and
 * returns the procedure's return value. The nested data source uses the same page parameters to
 * select rows whose ParID equals @parid.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class OM_PtypeClassListService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["list"] = new OM_PtypeClassListPagerSource(this.PageParams);
        }

        /// <summary>
        /// 删除功能
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int Delete(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // DbName is written into the caller's own hash, so the procedure receives the
                // table name along with every key the client sent.
                obj["DbName"] = "OM_PtypeClass";
                return dbHelper.ExecuteReturnValueProcedure("GP_InsertOm_PytpeClass", obj);
            }

            
        }

        /// <summary>
        /// 数据源
        /// </summary>
        [NeedLogin]
        [Serializable]
        class OM_PtypeClassListPagerSource : XWDbPagerDataSource
        {
            public OM_PtypeClassListPagerSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                // The page-parameter object is changed in place rather than copied, so DbName also
                // appears in PageParams.
                queryParams["DbName"] = "OM_PtypeClass";
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                return dbHelper.ExecuteSQL("SELECT * FROM dbo.OM_PtypeClass " +" WHERE ParID=@parid", queryParams);

            }
        }
    }
}
