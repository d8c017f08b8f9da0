/*
 * Fills defaults into a query hash, then passes its values as parameters to the stored procedure
 * FN_FZBSGetVipPtypeSale and returns the resulting DataTable. The constructor stores a DbHelper,
 * and DoQuery adds every parameter to it before calling ExecuteProcedure, so those AddParameter
 * calls must come first.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Vip {
    public class ZalbenixQryFocusClientForDetailDataSourceHelper {
        private DbHelper dbHelper;
        public ZalbenixQryFocusClientForDetailDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams) {
            // A missing xizhi key and, below, an empty xizhi value both get the same default
            // string.
            if (!queryParams.ContainsKey("xizhi"))
                queryParams["xizhi"] = "全部";
            if (queryParams["xizhi"].ToString()== "")
                queryParams["xizhi"] = "全部";
            // Color and size filters default to empty strings so that @Colorid and @Sizeid are
            // never read from absent keys.
            if(!queryParams.ContainsKey("pcrec"))
                queryParams["pcrec"] = "";
            if (!queryParams.ContainsKey("psrec"))
                queryParams["psrec"] = "";
           
            // These parameters are always sent as fixed values, whatever the caller passes.
            dbHelper.AddParameter("@inputno", "");
            dbHelper.AddParameter("@HandOutDept", "");
            dbHelper.AddParameter("@CustType", "");
            dbHelper.AddParameter("@vchType", "");
            dbHelper.AddParameter("@isCount", "");
            dbHelper.AddParameter("@isRed", "");
            dbHelper.AddParameter("@Distype", 2);
            // Card number is optional and falls back to an empty string; the other keys are read
            // directly.
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            dbHelper.AddParameter("@CardTypeid", queryParams["CardType"]);
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@SaleTrait", queryParams["ochildtypeid"]);
            dbHelper.AddParameter("@Etypeid",queryParams["etypeid"]);
            // The operator is the current user, not a value from queryParams.
            dbHelper.AddParameter("@Operateid", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@Colorid", queryParams["pcrec"]);
            dbHelper.AddParameter("@Sizeid", queryParams["psrec"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
         
            return dbHelper.ExecuteProcedure("FN_FZBSGetVipPtypeSale");
        }
    }
}
