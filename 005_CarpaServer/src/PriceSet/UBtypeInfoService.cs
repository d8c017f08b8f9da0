/*
 * Initialize puts a delayed-query data source for btype info and three permission flags into the
 * page context, then calls AppUtils.GetDigits with that context. The data source clears btypeid
 * when it is built. Its helper then calls the stored procedure FZWJGLBtypeR, passing btypeid and
 * an empty string as positional arguments.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
namespace CarpaServer.PriceSet
{
    public class UBtypeInfoService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UBtypeInfoDataSource"]= new UBtypeInfoDataSource(PageParams);
            // Print, batch-adjust and edit follow the user's rights.
            Context["DWWLXXGLDY"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_DWWLXXGL_LIMIT_041401, ActionList.ACTION_DY_LIMIT_005);
            Context["DWWLXXGLTYDZ"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_DWWLXXGL_LIMIT_041401, ActionList.ACTION_TYDZ_LIMIT_046);
            Context["DWWLXXGLXG"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_DWWLXXGL_LIMIT_041401, ActionList.ACTION_XG_LIMIT_003);
            AppUtils.GetDigits(Context);

        }

    }

    [Serializable]
    [DelayQuery]
    public class UBtypeInfoDataSource : XWDbPagerDataSource
    {
        public UBtypeInfoDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The page parameter object itself is changed here, so any btypeid it carried is
            // replaced by "" and the query runs with an empty btypeid.
            queryParams["btypeid"] = "";
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            UBtypeInfoDataSourceHelper h = new UBtypeInfoDataSourceHelper(dbHelper);
            return h.DoQuery(queryParams);
        }
    }

    public class UBtypeInfoDataSourceHelper
    {
        private DbHelper dbHelper;
        public UBtypeInfoDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// The arguments are positional: btypeid first and an empty string second, so their order
        /// must match the procedure's parameter order.
        /// </summary>
        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            return dbHelper.ExecuteProcedure("FZWJGLBtypeR",
                                             new object[]{
                                                queryParams["btypeid"],
                                                string.Empty

                                             });
        }
    }
}
