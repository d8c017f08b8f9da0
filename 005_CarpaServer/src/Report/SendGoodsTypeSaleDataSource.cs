/*
 * Runs the sales-by-category report. DoQuery on the data source flattens its stored parameters
 * with QueryParams and hands them to the helper. The helper binds them as parameters of the
 * FZSaleOrderSummary stored procedure and returns the resulting table, which is then cached when
 * the self-cache flag is set. GetShowFieldsA turns the requested list columns into the ShowFieldsA
 * value by collapsing product-attribute columns into ptypeid. ReportPowerList separately exposes
 * the user's print permission for the report.
 */
using System;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    ///  经营状况分析-销售类别统计
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class SendGoodsTypeSaleDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        /// <summary>
        /// Connects with the current user's connection string, so each instance is tied to the user
        /// logged in when it is created.
        /// </summary>
        public SendGoodsTypeSaleDataSource():base(AppUtils.UserInfo.ConnectionString) { }
        
        #region IReportTemplate
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject poweList = new HashObject();
                poweList.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);
                return poweList;
            }
        }
        #endregion

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Reads the nested QueryParams entry and cuts each "|||"-joined value down to its
            // first part before the helper reads it.
            IHashObject pamsList = this.QueryParams(this.queryParams);
            SendGoodsTypeSaleDataSourceHelper helper = new SendGoodsTypeSaleDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(pamsList);
            // Caches only when the parameters set __IsSelfCacheDS__; otherwise the table is just
            // returned.
            this.CacheDataTable(dt);
            return dt;
        }
    }


    public class SendGoodsTypeSaleDataSourceHelper
    {
        /// <summary>
        /// Product-attribute columns that GetShowFieldsA folds into a single ptypeid column.
        /// </summary>
        private string needReplaceFields = "ptypecategory,assist1,assist2,assist3,assist4,assist5,assist6,assist7,assist8";
        private DbHelper dbHelper;
        public SendGoodsTypeSaleDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string ShowFieldsA = GetShowFieldsA(queryParams);//除商品字段
            string ShowFieldsB = queryParams.GetValue<string>("ddistdetailfield", "");//分布字段
            dbHelper.AddParameter("ShowFieldsA", ShowFieldsA);
            dbHelper.AddParameter("ShowFieldsB", ShowFieldsB);
            dbHelper.AddParameter("branchid", queryParams.GetValue<string>("branchid", ""));
            dbHelper.AddParameter("btypeid", queryParams.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("etypeid", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("salepriceid", queryParams.GetValue<string>("salepriceid", ""));

            // The four date bounds are passed as yyyy-MM-dd strings, so any time part is dropped.
            dbHelper.AddParameter("billdate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("billdate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("trandate_s", queryParams.GetValue<DateTime>("trandate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("trandate_e", queryParams.GetValue<DateTime>("trandate_e").ToString("yyyy-MM-dd"));

            dbHelper.AddParameter("opid", queryParams.GetValue<string>("sendtype", ""));

            dbHelper.AddParameter("billstate", queryParams.GetValue<string>("billstate", "999"));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));

            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // Assist1 to Assist8 take their values from keys named "1" to "8". Colorid and Sizeid
            // below come from pcrec and psrec.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));

            dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("pcrec", ""));
            dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("psrec", ""));

            // The operator ID comes from the current session user, not from the query parameters.
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            DataTable dtData = dbHelper.ExecuteProcedure("FZSaleOrderSummary");
            return dtData;
        }

        public static string allQtyField = "dhsl,[dhbj],dhje,[ckdhdj],dhckje,[dhzk],[dhwsdj],[dhhsdj],dhwsje,[dhsl1],dhse,dhhsje,dhzke,fhsl,fhhsje,fhckje,zzsl,zzhsje,zzckje,wfhsl,wfhhsje,wfhckje,[fhl],[wcl]";
        /// <summary>
        /// If ptypeid is already listed, attribute columns are removed; otherwise the first
        /// attribute found is renamed to ptypeid and later ones are removed. For example,
        /// "ptypecategory,assist1,btypeid" becomes ",ptypecategory,assist1,btypeid,". Then
        /// ptypecategory turns into ptypeid, assist1 is dropped because ptypeid is now present, and
        /// trimming the outer commas yields "ptypeid,btypeid".
        /// </summary>
        private string GetShowFieldsA(IHashObject queryParams)
        {
            // Wrapping the list in commas lets every name, including the first and last, be
            // matched as ",name," without hitting longer names that merely contain it.
            string dlistfield = ","+queryParams.GetValue<string>("dlistfield", "")+",";            
            string[] fls=needReplaceFields.Split(',');
            for(int s=0;s<fls.Length;s++)
            {
                if (dlistfield.Contains("," + fls[s] + ",") && dlistfield.Contains(",ptypeid,"))
                    dlistfield = dlistfield.Replace("," + fls[s] + ",", ",");
                else
                    dlistfield = dlistfield.Replace("," + fls[s] + ",", ",ptypeid,");
            }
            if(dlistfield.StartsWith(","))
                dlistfield = dlistfield.Substring(1);
            if(dlistfield.EndsWith(","))
                dlistfield = dlistfield.Substring(0, dlistfield.Length-1);
            return dlistfield;
        }
    }
}
