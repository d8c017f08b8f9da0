/*
 * Maintains barcode type records for a paged page. Initialize places a data source and a user
 * permission flag in the page context; the data source lists all ptypebartype rows ordered by
 * BarTypeID. Del deletes one type and then its multibarlist rows in one transaction.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;


namespace CarpaServer.Base
{
    /// <summary>
    ///商品-编码类别设置
    /// </summary>
    public class USetBarTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["USetBarType"] = new USetBarTypeSource(PageParams);
            Context["DTMSZBC"] = UserLimit.DTMSZ_BC;
        }

        [WebMethod]
        public int Del(string bartypeid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                string strsql;
                int re = 0;

                // Convert.ToInt32 throws on a non-numeric id before any delete runs, so the caller
                // gets an exception rather than -1.
                strsql = "delete ptypebartype where BarTypeID  =" + System.Convert.ToInt32(bartypeid);
                re = dbHelper.ExecuteNonQuerySQL(strsql);
                // Any result other than exactly one deleted row, whether none or several, rolls
                // back and returns -1. This means multibarlist rows are removed only after the
                // type row itself is gone.
                if (re != 1)
                {
                    dbHelper.RollbackTransaction();
                    dbHelper.RollbackTransaction();
                    return -1;
                }

                strsql = "delete  multibarlist where BarTypeID  =" + System.Convert.ToInt32(bartypeid);
                // The count from this delete is not checked, so zero linked rows still commits and
                // returns 0.
                re = dbHelper.ExecuteNonQuerySQL(strsql);

                dbHelper.CommitTransaction();
                return 0;

            }
        }
    }

    [Serializable]
    public class USetBarTypeSource : DbPagerDataSource
    {
        public USetBarTypeSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteSQL("select * from ptypebartype order by BarTypeID");
        }
    }
}
