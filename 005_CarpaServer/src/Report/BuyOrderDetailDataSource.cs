/*
 * Builds the purchase order detail report. DoQuery resolves the query parameters and picks the
 * grouping dimension from querymethod. It then registers the plain, total and quantity fields to
 * show, runs BuyOrderDetailDataSourceHelper and caches the table. Each query starts by calling the
 * clear methods, so field setup is rebuilt from the current parameters every time. ReportPowerList
 * exposes the print permission for the report template.
 */
using CarpaServer.DbPage;
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Report
{
    /// <summary>
    /// 商品明细表数据源
    /// </summary>    
        [Serializable]
	[DelayQuery]
	public class BuyOrderDetailDataSource : DrpDbPagerDataSource, SysUtils.IReportTemplate
	{
		public BuyOrderDetailDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
		{
		}

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject param = this.QueryParams(queryParams);

            string FIELD_PTYPEID = "ptypeid";
            string FIELD_BTYPEID = "btypeid";
            string FIELD_ETYPEID = "etypeid";

            ClearDimensionField();
            ClearOtherFields();
            // querymethod is compared in lower case, so "PtypeID" selects the product branch. A
            // value that matches none of the three sets no dimension, sort or subtotal field, but
            // the common fields below are still added.
            if (param.GetValue<string>("querymethod").ToLower().Equals(FIELD_PTYPEID))
            {
                // The chosen ID becomes the dimension and master sort key, and the other two ID
                // fields are kept as plain fields. The other branches mirror this layout.
                AddDimensionField(FIELD_PTYPEID);  //添加一个维度字段

                AddOtherField(FIELD_BTYPEID);
                AddOtherField(FIELD_ETYPEID);

                AddMasterSortField(FIELD_PTYPEID);

                // Each branch defaults subtotals to its own dimension's usercode column, for
                // example ptypeid_pusercode here.
                SetDefaultSubTotalField("ptypeid_pusercode");
            }
            else if (param.GetValue<string>("querymethod").ToLower().Equals(FIELD_BTYPEID))
            {
                AddDimensionField(FIELD_BTYPEID);

                AddOtherField(FIELD_PTYPEID);
                AddOtherField(FIELD_ETYPEID);

                AddMasterSortField(FIELD_BTYPEID);

                SetDefaultSubTotalField("btypeid_busercode");

            }
            else if (param.GetValue<string>("querymethod").ToLower().Equals(FIELD_ETYPEID))
            {
                AddDimensionField(FIELD_ETYPEID);

                AddOtherField(FIELD_PTYPEID);
                AddOtherField(FIELD_BTYPEID);                

                AddMasterSortField(FIELD_ETYPEID);

                SetDefaultSubTotalField("etypeid_eusercode");
            }

            // These document fields are added whatever querymethod is.
            AddOtherField("date");
            AddOtherField("number");
            AddOtherField("todate");
            AddOtherField("opername");
            AddOtherField("ifaudit");
            AddOtherField("summary");
            
            ClearQtyFields();
            ClearTotalFields();

            //设置合计类型和数量类型字段
            string ddistdetailfield = param.GetValue<string>("ddistdetailfield", "");
            // Only names in these two whitelists become total or quantity fields, and anything
            // else in ddistdetailfield is ignored here. The helper still passes the full list to
            // the procedure as ShowFields.
            string[] colSplit = { "dhtotal", "dhreftotal", "dhtaxtotal", "dhtax_total", "dhdiscounttotal", "tpreftotal", "tptax_total", "endreftotal", "endtax_total", "notreftotal", "nottax_total" };
            string[] qtySplit = { "dhqty", "tpqty", "endqty", "notqty" };
            string[] selectField = ddistdetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // For example, "DHQty,dhtotal,abc" adds quantity field dhqty and total field dhtotal,
            // in the lower-case whitelist spelling, and skips abc. Empty entries from doubled
            // commas are dropped by RemoveEmptyEntries.
            foreach (string s in selectField)
            {
                foreach (string s1 in colSplit)
                    if (s.ToLower().Equals(s1)) { AddTotalField(s1); break; }

                foreach (string s1 in qtySplit)
                    if (s.ToLower().Equals(s1)) { AddQtyField(s1); break; }
            }

            //最后查询数据源
            BuyOrderDetailDataSourceHelper helper = new BuyOrderDetailDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(param);            
            CacheDataTable(dt);

            return dt;
        }
        
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
		/// 报表权限
		/// </summary>
		public IHashObject ReportPowerList
		{
			get
			{
                // A new object is built on every read, so the print flag reflects UserLimit at
                // that moment.
                IHashObject list = new HashObject();
                list.Add("ReportPrintEnable", UserLimit.CGDDMXFX_DY);
                return list;
			}
		}
    }
}
