using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
namespace CarpaServer.PriceSet
{
    public class UBtypeInfoService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The data source clears btypeid itself, so the list always starts unfiltered.
            Context["UBtypeInfoDataSource"]= new UBtypeInfoDataSource(PageParams);
            // These print, batch-adjust and edit flags are always true here rather than read from
            // user permissions.
            Context["DWWLXXGLDY"] = true;
            Context["DWWLXXGLTYDZ"] = true;
            Context["DWWLXXGLXG"] = true;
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
            // The caller's btypeid is overwritten with empty. Because queryParams is the same
            // object as PageParams, PageParams changes too.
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
        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            // Positional arguments, so their order must match the parameter order of FZWJGLBtypeR.
            return dbHelper.ExecuteProcedure("FZWJGLBtypeR",
                                             new object[]{
                                                queryParams["btypeid"],
                                                string.Empty

                                             });
        }
    }
}
