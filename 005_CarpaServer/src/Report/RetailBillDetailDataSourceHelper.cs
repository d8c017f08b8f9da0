/*
 * Runs the retail bill detail stored procedure FZRetailBillDetail. DoQuery reads the search
 * options from a hash of query parameters, binds them as named parameters on the caller's DbHelper
 * and returns the procedure's table. The two static field-list builders are also called by
 * RetailBillDetailDataSource, so the grid layout and the ShowFieldsA/ShowFieldsB arguments are
 * built from the same values.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    public class RetailBillDetailDataSourceHelper
    {
        /// <summary>
        /// Supplied by the caller; the parameters added here build up on it before the single
        /// procedure call.
        /// </summary>
        private DbHelper dbHelper;

        public RetailBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {         
            String fieldsA = GetShowFieldsA(queryParams);
            String fieldsB = GetShowFieldsB(queryParams);
            String billType = queryParams.GetValue<string>("sendtype", "")
                               + "," + queryParams.GetValue<string>("backtype", "") ;
            if (billType.StartsWith(",")) billType = billType.Substring(1);
            if (billType.EndsWith(",")) billType = billType.Substring(0, billType.Length - 1);
                       
            // The column lists go to the procedure as comma-separated strings, the same strings
            // RetailBillDetailDataSource splits to lay out the grid.
            dbHelper.AddParameter("ShowFieldsA", fieldsA);
            dbHelper.AddParameter("ShowFieldsB", fieldsB);
            dbHelper.AddParameter("branchid", queryParams.GetValue<string>("branchid", ""));
            dbHelper.AddParameter("salepriceid", queryParams.GetValue<string>("salepriceid", ""));

            // Dates are sent as yyyy-MM-dd strings, so any time of day is dropped; these two keys
            // are read with no default value.
            dbHelper.AddParameter("billdate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("billdate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("vchtypeid", queryParams.GetValue<string>("vchtypeid", ""));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));

            // Assist filters are read from the keys "1" to "8" and passed as strings, empty when
            // absent.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            // The operator is taken from the signed-in user in AppUtils.UserInfo, not from the
            // query parameters.
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZRetailBillDetail");
            return dt;
        }

        internal static string GetShowFieldsA(IHashObject queryParams)
        {
            String fields = "";
            // A missing or unknown searchtype returns an empty list. Each known value puts its
            // grouping column first, then date, number, vchtypeid and the two other dimensions.
            switch (queryParams.GetValue<string>("searchtype",""))
            {
                case "0":
                    fields= "branchid,date,number,vchtypeid,etypeid,ptypeid";
                    break;
                case "1":
                    fields= "etypeid,date,number,vchtypeid,branchid,ptypeid";
                    break;
                case "2":
                    fields= "ptypeid,date,number,vchtypeid,branchid,etypeid";
                    break;
            }
            return fields;
        }

        internal static string GetShowFieldsB(IHashObject queryParams)
        {
            // The detail list is passed through unchanged and is empty when the key is missing.
            String fields = queryParams.GetValue<string>("ddistdetailfield", "");
            return fields;
        }

        /// <summary>
        /// Some names are wrapped in square brackets, and callers match whole comma-delimited
        /// names, so a requested field must carry the same brackets to count as a quantity field.
        /// </summary>
        public static String allQtyField = "djqty,[djprice],djtotal,[djdiscount],[discountprice],discounttotal,[vipdiscount],cjtotal,cctotal,[refprice],reftotal";
    }
}
