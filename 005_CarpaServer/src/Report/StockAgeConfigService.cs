/*
 * Stores and reads each user's stock-age day thresholds, and uses them as the column ranges of a
 * stock-age report. StockAgeConfigService turns the rows in StockAgeConfig for the current user
 * (matched on EtypeID) into "from~to" ranges for an editing page. Its Save method replaces that
 * set inside one transaction. StockAgeAnalyseDataSource builds the same range labels and sets them
 * as DistributingKeys, so qty, total and retailtotal are spread across one column per range. It
 * then pages, counts and summarizes through the report query wrapper, and blanks the average stock
 * age on rows that carry a _type marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using CarpaClient.SysUtils;
using System.Linq;


namespace CarpaServer.Report
{
    public class StockAgeConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The ranges are computed once here, when the page starts, and handed to the page as
            // "dataSource".
            Context["dataSource"] = GetSourceData();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        internal static string EscapeSql(string value)
        {
            // Doubles every single quote, so "a'b" becomes "a''b". The value can then sit between
            // quotes in the SQL built below. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private IHashObjectList GetSourceData()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Each configured row gets a label of the previous row's Days (the next smaller
                // ConID) plus "~" plus its own Days; the row with the smallest ConID starts at 0.
                // For Days 30, 60, 90 the labels are 0~30, 30~60, 60~90. A final ">=90" row is
                // appended with endday 1000000000 so that ordering by endday always puts it last.
                string sql = string.Format(@"DECLARE @MaxID INT = 0 ,@MinID INT = 0,@MaxDay INT = 0
	                            SELECT @MinID = MIN(ConID),@MaxID = MAX(ConID),@MaxDay = MAX([days])
	                            FROM StockAgeConfig
	                            WHERE EtypeID = '{0}'
	
	
	                            SELECT tmp.[Days],tmp.displayfield FROM (
		                            SELECT [Days],
		                               CASE WHEN a.ConID = @MinID THEN '0~' + CAST(a.[Days] AS VARCHAR)
				                            ELSE (SELECT TOP 1 CAST(sc2.[Days] AS VARCHAR) FROM dbo.StockAgeConfig sc2 WHERE sc2.EtypeID = '{0}' AND sc2.ConID < a.ConID ORDER BY sc2.ConID DESC) + '~' + CAST(a.[Days] AS VARCHAR)
				                            END displayfield,
		                               CASE WHEN a.ConID = @MinID THEN 0 
				                            ELSE (SELECT TOP 1 sc1.[Days] FROM dbo.StockAgeConfig sc1 WHERE sc1.EtypeID = '{0}' AND sc1.ConID < a.ConID ORDER BY sc1.ConID DESC)
				                            END startday,
		                               a.[Days] endday
		                            FROM dbo.StockAgeConfig a
		                            WHERE a.EtypeID = '{0}'
		                            UNION ALL 
		                            SELECT 0 [Days],'>='+CAST(@MaxDay AS varchar) displayfield,@MaxDay startday,1000000000 endday) tmp
                                ORDER BY tmp.endday", EscapeSql(AppUtils.UserInfo.UserID));
                var rows = dbHelper.Select(sql);

                // With no configured rows only the appended ">=" row comes back, and @MaxDay is
                // NULL, so its label is NULL too. In that case the client gets two empty rows
                // instead.
                if (rows.Count == 1)
                {
                    rows.Clear();
                    rows.Add(new HashObject());
                    rows.Add(new HashObject());
                }
                return rows;
            }
        }

        [WebMethod]
        public int Save(IList data)
        {
            // Returns 0 on success and 1 when any step fails. After a failure the transaction is
            // rolled back, so the old thresholds stay in place.
            int state = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                try
                {

                    // The user's whole set is deleted and rebuilt from data, so an empty list
                    // clears the configuration. Rows are inserted in list order, and that order
                    // decides ConID and so the range labels.
                    string sql = string.Format("DELETE FROM dbo.StockAgeConfig WHERE EtypeID = '{0}'", EscapeSql(AppUtils.UserInfo.UserID));
                    dbHelper.ExecuteNonQuerySQL(sql);

                    foreach (IHashObject hash in data)
                    {
                        // An entry without "days" is stored as 0.
                        sql = string.Format("INSERT INTO dbo.StockAgeConfig( EtypeID, [Days] )VALUES ('{0}',{1})", EscapeSql(AppUtils.UserInfo.UserID), hash.GetValue<int>("days",0));
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }

                    dbHelper.CommitTransaction();
                }
                catch
                {
                    state = 1;
                    dbHelper.RollbackTransaction();
                }
            }
            return state;
        }
    }

    [Serializable]
    [DelayQuery]
    public class StockAgeAnalyseDataSource : CarpaServer.DbPage.SpDrpDbPagerDataSource,IReportTemplate
    {
        /// <summary>
        /// Sets up the range columns. Each distinct "displayfield" value becomes a column group
        /// under DistributingExpand, holding qty, total and retailtotal. The product id is the row
        /// dimension, and the four total fields are marked for totalling.
        /// </summary>
        public StockAgeAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            ClearChildFields();
            DistributingColumn = "DistributingExpand";
            DistributingField = "displayfield";
            AddChildField("qty");
            AddChildField("total");
            AddChildField("retailtotal");
            AddDimensionField("ptypeid");
            AddAssistantKeyField("retailprice");
            AddAssistantKeyField("price"); //这里主要是将价格放到辅助关联字段，当传入简化行时，需要获取这些简化字段值
            AddQtyField("qty");
            AddTotalField("total");
            AddTotalField("retailtotal");
            AddTotalField("stockageavg");

            ShowDistributingTotal = true;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Runs first so the subtotal field is corrected before the query wrapper is built.
            ReSetSubTotalField();

            IList<string> lstDistributingKeys = new List<string>();
            using (var dbHelper1 = AppUtils.CreateDbHelper())
            {
                // Uses the same labelling rule as the editing page, so the report columns match
                // the configured ranges in endday order.
                string sql = string.Format(@"DECLARE @MaxID INT = 0 ,@MinID INT = 0,@MaxDay INT = 0,@oprid VARCHAR(10) = '{0}'
                                    SELECT @MinID = MIN(ConID),@MaxID = MAX(ConID),@MaxDay = MAX([days])
                                    FROM StockAgeConfig
                                    WHERE EtypeID = @oprid

                                    SELECT 
                                            CASE WHEN a.ConID = @MinID THEN '0~' + CAST(a.[Days] AS VARCHAR)
			                                    ELSE (SELECT TOP 1 CAST(sc2.[Days] AS VARCHAR) FROM dbo.StockAgeConfig sc2 WHERE sc2.EtypeID = @oprid AND sc2.ConID < a.ConID ORDER BY sc2.ConID DESC) + '~' + CAST(a.[Days] AS VARCHAR)
			                                    END displayfield,
                                            a.[Days] endday
                                    FROM dbo.StockAgeConfig a
                                    WHERE a.EtypeID = @oprid
                                    UNION ALL 
                                    SELECT '>='+CAST(@MaxDay AS varchar) displayfield,1000000000 endday
                                    ORDER BY endday", StockAgeConfigService.EscapeSql(AppUtils.UserInfo.UserID));
                IHashObjectList rows = dbHelper1.Select(sql);
                foreach (IHashObject hash in rows)
                {
                    lstDistributingKeys.Add(hash.GetValue<string>("displayfield",""));
                }
                // The keys are assigned before GetReportQueryWrapper is called below.
                DistributingKeys = lstDistributingKeys;

                var query = GetReportQueryWrapper(true);
                // The range is 1-based and inclusive. With first = 0 and count = 20 it asks for
                // records 1 to 20.
                query.AddDataRecodeRange(first + 1, first + count);
                return query.ExecuteDataProc(dbHelper1);
            }
        }

        protected override int GetItemsCount()
        {
            using (var subDbHelper = AppUtils.CreateDbHelper())
            {
                var query = GetReportQueryWrapper(true);
                // Counts with its own helper and the same wrapper settings as DoQuery, so the
                // pager's total matches the paged rows.
                return query.ExecuteDataCountProc(subDbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (var subDbHelper = AppUtils.CreateDbHelper())
            {
                var query = GetReportQueryWrapper(true);

                // Asks for summaries of qty, total and retailtotal, keyed on displayfield, so each
                // range column gets its own sums.
                query.AddSummaryParam("displayfield", new[] { "qty", "total","retailtotal" });

                return query.ExecuteDataSummaryProc(subDbHelper);
            }
        }
 


        /// <summary>
        /// 分区表中，合计行不存统断龄平均值 
        /// 2012-11-14
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        protected override DataTable DoAfterLoad(DataTable table)
        {
            DataTable tmptable = base.DoAfterLoad(table);

            foreach (DataRow row in tmptable.Rows)
            {
                // Rows whose _type is null, DBNull, empty or not a string keep their stockageavg.
                // Every other row gets it cleared.
                if(!string.IsNullOrEmpty(row["_type"] as string))
                    row["stockageavg"] = DBNull.Value ;                
            }
            return tmptable;
        }
        /// <summary>
        /// 重新设置小计字段：这个小计字段，会根据是否修改门店、商品库存报表中的分区的字段而发生变化，
        /// 在报表模板中，需要报表自己刷新小计的字段为商品或门店，并不是只需要给分区字段
        /// 2012-10-29
        /// </summary>
        private void ReSetSubTotalField()
        {
            // The subtotal field is reset only when it names a distributing column (contains
            // "_dtb_"). An empty or null field is left as it is.
            if (!string.IsNullOrEmpty(SubtotalField) && SubtotalField.IndexOf("_dtb_") != -1)
            {
                SetDefaultSubTotalField("ptypeid_pusercode");
            }
        }

        /// <summary>
        /// 获取功能权限列表
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                // Exposes two permission flags to the page under fixed keys: one for printing and
                // one for viewing cost.
                IHashObject hash = new HashObject();
                hash.Add("ReportPrintEnable", UserLimit.KLFX_DY);
                hash.Add("CostView", UserLimit.KLFX_CBCK);
                return hash;
            }
        }


    }
}
