/*
 * Builds a receivable/payable detail page for the counterparty in PageParams["typeid"]. Initialize
 * first gets opening balances from Gp_GetBeforeAROrAP through GetPreArApTotal. It puts them
 * formatted into Context and raw into PageParams, then creates ArApCx_DetailDataSource over the
 * same PageParams object. That order matters: the helper's DoQuery reads queryParams["pretotal"]
 * and ["npretotal"] as the starting point of each row's running balance. When form is "account",
 * both opening balances stay at zero.
 */
using System;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Account
{
    [NeedLogin]
    public class ArApCx_DetailService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            var obj = GetPreArApTotal(PageParams);
            decimal pretotal = 0;
            decimal npretotal = 0;
            // For the "account" form the procedure result is ignored and the running balances
            // start from 0; the data source also sets ntype to 3 for that form.
            if (PageParams.GetValue<string>("form") != "account")
            {
                pretotal = Convert.ToDecimal(obj.GetValue<string>("PreTotal", string.Empty));
                npretotal = Convert.ToDecimal(obj.GetValue<string>("nPreTotal", string.Empty));
            }
            Context["pretotal"] = AppUtils.FormatNumberZero(pretotal, 2);
            Context["npretotal"] = AppUtils.FormatNumberZero(npretotal, 2);
            // Stored unformatted so that ArApCx_DetailDataSourceHelper.DoQuery can convert them
            // back to decimals as the running-balance seeds.
            PageParams["pretotal"] = pretotal;
            PageParams["npretotal"] = npretotal;
   
            Context["btypename"] = AppUtils.GetBaseFullName("btype", PageParams["typeid"].ToString());
            // Must come after the PageParams writes above, because the data source keeps a
            // reference to this same hash rather than a copy of it.
            Context["ArApCx_DetailDataSource"] = new ArApCx_DetailDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;

        }



        [WebMethod]
        public IHashObject GetPreArApTotal(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject data1 = new HashObject();
                // This rebinds data1 to the caller's hash, so every key set below is written into
                // the object that was passed in, which is PageParams when called from Initialize.
                data1 = data;
                data1["showredword"] = "0";
                data1["OperatorID"]  = UserInfo.UserID;
                data1["btypeid"] = data1["typeid"];
                data1["Orderby"] = "BillDate,billtype,billcode";
                data1["stypeid"] = data1.ContainsKey("stypeid") ? data1["stypeid"] : "";
                // Zero placeholders for the procedure's balance outputs; Initialize reads the
                // results back from the returned hash as PreTotal and nPreTotal.
                data1["pretotal"] = 0m;
                data1["npretotal"] = 0m;
                IHashObject scope = AppUtilsFunction.ExecuteOutputParameterProcedure("Gp_GetBeforeAROrAP", data1);
               
                return scope; 
                
            }
        }
    }


    [Serializable]
    public class ArApCx_DetailDataSource : XWDbPagerDataSource
    {
        public ArApCx_DetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            
            // The assignment shares the page's parameter hash, so the overrides below also change
            // PageParams, and the pretotal/npretotal values set by Initialize reach DoQuery.
            queryParams = pageParams;
            queryParams["showredword"] = "0";  
            queryParams["OperatorID"] = UserInfo.UserID;  
            queryParams["szEtypeIDS"] = "";  
            queryParams["btypeid"] = queryParams["typeid"];  
            queryParams["Orderby"] = "BillDate,billtype,billcode";
            if (queryParams.GetValue<string>("form") == "account")
                queryParams["ntype"] = 3;
            queryParams["etypeid"] = queryParams.ContainsKey("etypeid") ? queryParams["etypeid"] : "";
            queryParams["stypeid"] = queryParams.ContainsKey("stypeid") ? queryParams["stypeid"] : "";
            queryParams.CheckSetValue("etypeid", "");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ArApCx_DetailDataSourceHelper helper = new ArApCx_DetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("addtotal");            
            items.Add("rectotal");
            // The n-prefixed sums are added when a cid is given or when the system is not in
            // foreign-currency mode.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("naddtotal");              
                items.Add("nrectotal");
            }
        }
    }
    public class ArApCx_DetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public ArApCx_DetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The procedure's rows come back in BillDate, billtype, billcode order, which is the
            // order the running balance accumulates in.
            return GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_Wldz323", queryParams), Convert.ToDecimal(queryParams["pretotal"]), Convert.ToDecimal(queryParams["npretotal"]));
        }

        /// <summary>
        /// Appends running balances. For example, pretotal 100, then row 1 with addtotal 50 and
        /// rectotal 20 gives ystotal 130, and row 2 with addtotal 0 and rectotal 40 gives 90;
        /// nystotal is built the same way from the n-columns. The four amount columns must hold
        /// decimal values, because the unboxing casts reject DBNull.
        /// </summary>
        public DataTable GetResultTable(DataTable dt, decimal pretotal, decimal npretotal)
        {
            decimal totalys = 0;
            decimal ntotalys = 0;
            dt.Columns.Add("ystotal", typeof(decimal));
            dt.Columns.Add("nystotal", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                totalys = totalys + (decimal)dr["addtotal"] - (decimal)dr["rectotal"];
                dr["ystotal"] = pretotal + totalys;    
                ntotalys = ntotalys + (decimal)dr["naddtotal"] - (decimal)dr["nrectotal"];
                dr["nystotal"] = npretotal + ntotalys;
            }
            return dt;
        }



    }

    



}
