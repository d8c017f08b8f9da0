/*
 * Pager source for gather-detail statistics. The constructor copies page filters into chv-prefixed
 * procedure arguments. DoQuery chooses one of four stored procedures by inputType and redirects
 * the matching type filter to parid, and AddSummaryItems lists the totalled columns. queryParams
 * is the caller's page parameter object, so all these keys are added to it as well.
 */
using CarpaServer;
using System;
using System.Data;

namespace CarpaServer.Stat
{
    [Serializable]
    public class QueryPTypeStatGatherDetailPagerSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public QueryPTypeStatGatherDetailPagerSource(Galbenia.Web.Script.IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Each chv argument mirrors a page filter under the procedure's name for it; for
            // example, startDate is copied to chvStartDate.
            this.queryParams["chvStartDate"] = this.queryParams["startDate"];
            this.queryParams["chvEndDate"] = this.queryParams["endDate"];
            this.queryParams["chvPTypeId"] = this.queryParams["ptypeid"];
            this.queryParams["chvBTypeId"] = this.queryParams["btypeid"];
            this.queryParams["chvETypeId"] = this.queryParams["etypeid"];
            this.queryParams["chvKTypeId"] = this.queryParams["ktypeid"];
            this.queryParams["chvOperatorID"] = UserInfo.UserID;
            this.queryParams["chvComment"] = queryParams.GetValue<string>("comment", "");
            this.queryParams["chvZY"] = queryParams.GetValue<string>("zy", "");
            this.queryParams["chvBilltype"] = this.queryParams["billType"];
            this.queryParams["chvDTypeId"] = this.queryParams["dtypeid"];
            this.queryParams["chvParentID"] = this.queryParams["parid"];
            // The chkPf flag is passed as "1" or "0".
            this.queryParams["chvPF"] = queryParams.GetValue<bool>("chkPf") ? "1" : "0";
            this.queryParams["sortfield"] = "";
            this.queryParams["checkCode"] = "";
            this.queryParams["checkName"] = "";
            this.queryParams.CheckSetValue("dealbtypeid", String.Empty);
            this.queryParams.CheckSetValue("chvstypeid", String.Empty);
            this.queryParams.CheckSetValue("stypeid", "");
            // After stypeid is defaulted to empty, chvstypeid always ends up equal to stypeid.
            this.queryParams["chvstypeid"] = this.queryParams["stypeid"];
        }

        /// <summary>
        /// Only inputType P, B, E or K runs a procedure; any other value returns an empty table
        /// with no columns. For B, parid goes to dealbtypeid instead of chvBTypeId. Example:
        /// inputType "E" with parid "0012" sets chvETypeId to "0012" and runs
        /// Web_ETypeGatherDetailQuery.
        /// </summary>
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            DataTable dataTable = new DataTable();
            string statType = queryParams.GetValue<string>("inputType", "");
            switch (statType)
            {
                case "P":
                    this.queryParams["chvPTypeId"] = this.queryParams["parid"];
                    // billType is copied again at query time, so a value changed after
                    // construction is the one used.
                    this.queryParams["chvBilltype"] = this.queryParams["billType"];
                    dataTable = AppUtilsFunction.ExecuteProcedure("Web_PTypeGatherDetailQuery", this.queryParams);
                    break;
                case "B":
                    this.queryParams["dealbtypeid"] = this.queryParams["parid"];
                    this.queryParams["chvBilltype"] = this.queryParams["billType"];
                    dataTable = AppUtilsFunction.ExecuteProcedure("Web_BTypeGatherDetailQuery", this.queryParams);
                    break;
                case "E":
                    this.queryParams["chvETypeId"] = this.queryParams["parid"];
                    this.queryParams["chvBilltype"] = this.queryParams["billType"];
                    dataTable = AppUtilsFunction.ExecuteProcedure("Web_ETypeGatherDetailQuery", this.queryParams);
                    break;
                case "K":
                    this.queryParams["chvKTypeId"] = this.queryParams["parid"];
                    this.queryParams["chvBilltype"] = this.queryParams["billType"];
                    dataTable = AppUtilsFunction.ExecuteProcedure("Web_KTypeGatherDetailQuery", this.queryParams);
                    break;
            }
            return dataTable;
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            string statType = queryParams.GetValue<string>("inputType", "");
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
            items.Add("taxge");
            items.Add("costtotal");
            items.Add("sharefee");
            items.Add("ntotal");
            items.Add("ntaxtotal");
            items.Add("maoli");
            items.Add("nqty");
            items.Add("mqty");
            items.Add("ntaxge");
            // saletotal and nsaletotal are totalled only for inputType "B".
            if (statType == "B")
            {
                items.Add("saletotal");
                items.Add("nsaletotal");
            }
        }
    }
}
