/*
 * Turns the bill-statistics page parameters into parameters on a caller-supplied DbHelper, then
 * runs the FZAllBillTotalList procedure and returns its table. The vchtype string decides three
 * things. For franchise operators, 224 and 222 are remapped to 234 and 232. The four distribution
 * types 212, 218, 222 and 224 read the branch from ctypeid2 and move ctypeid1 into @branchid2.
 * Only some types get @PHID or @priceid.
 */
using Galbenia.Web.Script;

namespace CarpaServer.BillCenter
{
    public class AllBillTotalListDataSourceHelper
    {
        /// <summary>
        /// Owned by the caller: this class adds parameters to it but never disposes it.
        /// </summary>
        DbHelper dbHelper;
        public AllBillTotalListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
            string szVchtype = queryParams["vchtype"].ToString();
            string szBranchId = "";
            string szBranchId2 = "";
            szBranchId = queryParams.GetValue<string>("ctypeid1", "");
            string szKtypeId = queryParams.GetValue<string>("ktypeid1", "");
            string szKtypeIdOut = queryParams.GetValue<string>("ktypeid2", "");

            // The remap only changes @Vchtype, because every later test reads queryParams again.
            // So a franchise operator on 222 sends 232 yet still gets @priceid.
            if (queryParams["vchtype"].ToString() == "224")
                szVchtype = AppUtils.UserInfo.IsJmOperator ? "234" : queryParams["vchtype"].ToString();
            if (queryParams["vchtype"].ToString() == "222")
                szVchtype = AppUtils.UserInfo.IsJmOperator ? "232" : queryParams["vchtype"].ToString();
            // Example: vchtype 218 with ctypeid1=A and ctypeid2=B gives @branchid=B and
            // @branchid2=A. Any other type gives @branchid=ctypeid1 and an empty @branchid2.
            if (queryParams["vchtype"].ToString() == "224" || queryParams["vchtype"].ToString() == "222" || queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218")
            {
                szBranchId2 = queryParams.GetValue<string>("ctypeid1", "");
                szBranchId = queryParams.GetValue<string>("ctypeid2", "");//必选

            }

            dbHelper.AddParameter("@Vchtype", szVchtype);
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);//非必选
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);//非必选
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);//非必选
            dbHelper.AddParameter("@szKtypeId", szKtypeId);
            dbHelper.AddParameter("@szKtypeIdOut", szKtypeIdOut);
            dbHelper.AddParameter("@szBeginDate", queryParams["StartDate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["Enddate"]);
            dbHelper.AddParameter("@szCategory", queryParams["Category"]);
            dbHelper.AddParameter("@szSeason", queryParams["Season"]);

            dbHelper.AddParameter("@branchid", szBranchId);//非必选
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);

            dbHelper.AddParameter("@branchid2", szBranchId2);//必选

            // @PHID is bound only for the two types whose page shows the phid filter
            // (isVisiblePhid).
            if (queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218")
            {
                dbHelper.AddParameter("@PHID", queryParams["phid"]);
            }
            if (queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218" || queryParams["vchtype"].ToString() == "222" || queryParams["vchtype"].ToString() == "224")
            {
                dbHelper.AddParameter("@priceid", queryParams["priceid"]);
            }
            // All parameters must be on dbHelper before this call, since the procedure reads them
            // from it.
            var data = dbHelper.ExecuteProcedure("FZAllBillTotalList");

            return data;
        }
    }
}
