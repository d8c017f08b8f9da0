/*
 * Sets up the product barcode page. Initialize puts an assist-type list, a print permission flag
 * and a delayed-query pager data source into the page context. The data source keeps the page
 * parameters from construction and passes them to UPtypeBarCodeInfoDataSourceHelper when the pager
 * queries. Through IPagerDataColumnExpand it then adds one grid column for each "barcode…" column
 * of the queried table, captioned with a display name read from ptypebartype.
 */
using System;
using System.Data;
using System.Linq;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 商品条码号页面
    /// </summary>
    public class UPtypeBarCodeInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["UPtypeBarCodeInfoDataSource"] = new UPtypeBarCodeInfoDataSource(PageParams);
            Context["SPTMXXBDY"] = UserLimit.TMDZB_DY;//商品条码信息表打印
        }
    }

    /// <summary>
    /// 商品信息
    /// </summary>   
    [Serializable]
    [DelayQuery]
    public class UPtypeBarCodeInfoDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public UPtypeBarCodeInfoDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The page parameters are kept so the delayed DoQuery call can pass them on as filters
            // later.
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {            
            UPtypeBarCodeInfoDataSourceHelper querySourceHelper = new UPtypeBarCodeInfoDataSourceHelper(dbHelper);
            DataTable table = querySourceHelper.DoQuery(queryParams);
            return table;
        }

        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            base.DoAfterJoin(dbHelper, table);
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            IHashObject row = new HashObject();
            IHashObjectList queryResult;
            string sql;
            using (DbHelper dbWebmis = AppUtils.CreateDbHelper())
            {
                // Rows with bartypeid 1 are left out, and the remaining rows are paired with
                // barcode columns by position.
                sql = "select bartypeid,barName,DisPlayBarName from ptypebartype where bartypeid <>1";//获取条码名称
                queryResult = dbWebmis.Select(sql);
            }
            // Reads the table that is already loaded, so this relies on DoQuery having run first.
            DataTable dt = this.QueryData;
            info.Name = "Customer";
            int i = 0;
            // Captions are paired by order. The first column whose name starts with "barcode" gets
            // the first row's displaybarname, the second gets the second row's, and so on. The SQL
            // row order and the table column order therefore have to line up.
            foreach (DataColumn dc in dt.Columns)
            {
                if(dc.ColumnName.StartsWith("barcode"))
                {
                    row = queryResult[i];
                    info.Captions.Add(row["displaybarname"].ToString());
                    i++;
                    info.DataFields.Add(dc.ColumnName);

                }
            }
        }
    }

}
