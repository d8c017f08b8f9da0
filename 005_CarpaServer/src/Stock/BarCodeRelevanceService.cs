/*
 * Links bill types to barcode rules. Initialize gives the page a grid of bill types with their
 * current rule, and a dropdown of rules not marked deleted. The dropdown also holds an extra entry
 * with id 9999 for cancelling a link. saveData writes the rule chosen in each grid row back to
 * BarCodeForBilltype in one transaction, and stores 0 where 9999 was chosen.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.Stock
{
	/// <summary>
	/// 条形码关联服务（单据类型与条形码规则的关联）
	/// </summary>
	[NeedLogin]
	public class BarCodeRelevanceService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            Context["gridDataSource"] = new BarCodeRelevance(PageParams);
            Context["drpDataSource"] = getDrpDataSource();
        }
        public IHashObjectList getDrpDataSource()
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = dbHelper.Select("select ID,FullName from BarCode b  where b.Deleted<>1");
                IHashObject item = new HashObject();
                // 9999 marks the cancel entry; saveData turns it back into 0.
                item["id"] = 9999;
                item["fullname"] = "取消关联";
                list.Add(item);
                return list;
            }

        }

        [WebMethod]
        public bool saveData(IHashObject data)
        {
            int i;
            var grid = (System.Collections.IList)data["Grid"];

            // The helper is disposed in finally, so it is released on every return path, including
            // the false return from the inner catch.
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.BeginTransaction();
                try
                {
                    for (i = 0; i < grid.Count; i++)
                    {
                        IHashObject item = (IHashObject)grid[i];
                        // Example: a row with barcodeid 9999 is saved with 0, which clears its
                        // link; other ids are stored unchanged.
                        item["barcodeid"] = Convert.ToInt16(item["barcodeid"]) == 9999 ? 0 : item["barcodeid"];
                        dbHelper.AddParameter("@BillType", item["billtype"]);
                        dbHelper.AddParameter("BarCodeID", item["barcodeid"]);
                        dbHelper.ExecuteNonQuerySQL("update BarCodeForBilltype set BarCodeID=@BarCodeID where BillType=@BillType");
                    }
                }
                catch
                {
                    // A failing update rolls back every row already updated in this call, and the
                    // method returns false.
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    return false;
                }

                dbHelper.CommitTransaction();
            }
            finally
            {
                if (dbHelper != null) dbHelper.Dispose();
            }

            return true;
        }

        [Serializable]
        public class BarCodeRelevance : XWDbPagerDataSource
        {
            public BarCodeRelevance(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                var sql = @"select  t.BillType,n.BillName ,t.BarCodeID  from BarCodeForBilltype t,BillName n where t.BillType=n.Billtype ";
                // When productName is "V3", bill types 187 and 188 are left out of the grid.
                var new188_187sql = AppUtils.productName == "V3" ? @" AND t.BillType NOT IN (188,187) " : "";
                 sql+= new188_187sql;
                return AppUtilsFunction.ExecuteSQL(sql);
            }
        }
      

	}
}
