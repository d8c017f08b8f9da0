/*
 * Builds the retail bill detail report. On each query it rebuilds the grid's field layout from the
 * search options, hands the same parameters to RetailBillDetailDataSourceHelper to run the stored
 * procedure, and caches the returned table. The searchtype value picks the grouping dimension and
 * the master sort column. The helper's field lists decide which remaining columns count as
 * quantity fields and which as plain ones.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using CarpaServer.DbPage;
using CarpaClient.SysUtils;

using CarpaServer.SysUtils;
using Galbenia.Web.Script;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class RetailBillDetailDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public RetailBillDetailDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }
        public override object GetQueryParams()
        {
            return base.GetQueryParams();            
        }

        /// <summary>
        /// Print permission is returned to the client under the key ReportPrintEnable.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject json = new HashObject();
                json.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);
                return json;
            }
        }     

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The layout is rebuilt from the same parameters on every query, so a changed
            // searchtype applies before rows are fetched.
            IHashObject param = QueryParams(queryParams);
            InitField(param);
            
            RetailBillDetailDataSourceHelper helper = new RetailBillDetailDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(param);
            CacheDataTable(dt);            
            return dt;
        }
        private void InitField(IHashObject queryData)
        {
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearDimensionField();
            ClearMasterSortField();
            String fieldlists = "";
            if (String.IsNullOrEmpty(fieldlists))
            {
                // searchtype 0, 1 and 2 pick branchid, etypeid and ptypeid as both the dimension
                // and the master sort column; any other value leaves the name empty.
                if (queryData.GetValue<string>("searchtype", "").Equals("0")) fieldlists = "branchid";
                else if (queryData.GetValue<string>("searchtype", "").Equals("1")) fieldlists = "etypeid";
                else if (queryData.GetValue<string>("searchtype", "").Equals("2")) fieldlists = "ptypeid";
                AddDimensionField(fieldlists);
                AddMasterSortField(fieldlists);
            }
            
            // Both helper lists are joined and split with empty entries dropped. For example,
            // searchtype 0 plus "djqty,memo" gives branchid, date, number, vchtypeid, etypeid,
            // ptypeid, djqty, memo.
            String[] fields = (RetailBillDetailDataSourceHelper.GetShowFieldsA(queryData) + "," + RetailBillDetailDataSourceHelper.GetShowFieldsB(queryData)).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
         
            foreach (String field in fields)
            {
                // Commas on both sides make this a whole-name match against the quantity list, so
                // "djqty" matches but "djqtyx" does not; the dimension column is not added again
                // as an other field.
                if (("," + RetailBillDetailDataSourceHelper.allQtyField+",").Contains("," + field + ","))
                    AddQtyField(field);
                else if (!field.Equals(fieldlists)) 
                    AddOtherField(field);
            }
            // The default subtotal column is date for every searchtype.
            SetDefaultSubTotalField("date");           
        }            
    }
    
}
