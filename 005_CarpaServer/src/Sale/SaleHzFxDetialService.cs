/*
 * Serves a sales distribution detail page. Its data source runs Web_Saledistributing once for all
 * rows, adds a sonnum column and counts the area (片区) rows. DoSum reports that count as the item
 * total with no summed fields, so it depends on DoQuery having run first on the same instance.
 */
namespace CarpaServer.Sale
{
    using CarpaServer;
    using CarpaServer.Base;
    using CarpaServer.Common;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Common;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;
    using System.Web;

    [NeedLogin]
    public class SaleHzFxDetialService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["SaleHzFxDetialDataSource"] = new SaleHzFxDetialDataSource(base.PageParams);
        }
    }

    [Serializable]
    public class SaleHzFxDetialDataSource : XWSpPagerDataSource, IPagerDataSourceSupportsShowAll
    {  
        [NonSerialized]
        private DataTable table;
        public int intBillCount = 0;
        private const int cCustomerColumnStartIndex = 4;

        public SaleHzFxDetialDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            base.FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["flag"] = "3";
            // A page size of int.MaxValue on page 1 makes the procedure return every row at once.
            // btypeid is 00001 when the user lacks the all-btype option and 00000 otherwise.
            queryParams["intPageSize"] = int.MaxValue;
            queryParams["mPageNo"] = 1;
            if (!UserConfig.BtypeAll)
                queryParams["btypeid"] = "00001";
            else
                queryParams["btypeid"] = "00000";
        }
        
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            intBillCount = 0;
            table = dbHelper.ExecuteProcedure("Web_Saledistributing", queryParams);
            table.Columns.Add("sonnum", typeof(int));
            foreach (DataRow dr in table.Rows)
            {
                // Rows with an empty area, and the total row (合计), keep a null sonnum and are not
                // counted; for example, five area rows plus a total row give intBillCount 5.
                if (((dr["片区"] != null) && (dr["片区"].ToString() != string.Empty)) && (dr["片区"].ToString() != "合计"))
                {
                    // sonnum is 1 when the btype child lookup for the area returns an empty
                    // string, and 0 otherwise.
                    dr["sonnum"] = (AppUtils.GetBaseSonTypeId("btype", dr["片区"].ToString(), " and 1=1") == "") ? 1 : 0;
                    intBillCount++;
                }
            }
            return table;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject result = new HashObject();
            itemCount = intBillCount;
            return result;
        }
    }

}
