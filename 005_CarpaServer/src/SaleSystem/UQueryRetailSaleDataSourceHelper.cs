/*
 * Runs the stored procedure FZQueryRetailSale_BS with filters taken from the page parameters and
 * returns its result table. DoQuery fills in the sale-trait name and turns the ifstop flag into
 * "1" or "0". It then binds every parameter on the DbHelper passed in by the caller and executes.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
	public class UQueryRetailSaleDataSourceHelper
	{
		private DbHelper dbHelper;

		public UQueryRetailSaleDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}


		public DataTable DoQuery(IHashObject queryParams)
		{

            // A missing, null or empty ochildfullname is replaced with the label 全部. The
            // replacement is written into queryParams itself, so the caller's parameter object
            // keeps it.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }

            string ifstop;

            // ifstop must hold a boxed Boolean; a null or non-Boolean value makes this cast throw
            // before any parameter is bound.
            Boolean b_ifstop = (Boolean)queryParams["ifstop"];
            if (b_ifstop)
            {
                ifstop = "1";
            }
            else 
            {
                ifstop = "0";
            }
         
            // The remaining values are passed as stored, nulls included; no defaults are applied
            // here apart from the sale-trait name.
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szKtypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@ifstop", ifstop);
            dbHelper.AddParameter("@SaleTraitName", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid ", queryParams["ctypeid"]);
            // The operator id comes from the logged-in user, not from the page parameters.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            dbHelper.AddParameter("@ifxiaopiao", queryParams["ifxiaopiao"]);
            dbHelper.AddParameter("@ifdraft", queryParams["ifdraft"]);

            DataTable table = dbHelper.ExecuteProcedure("FZQueryRetailSale_BS");//实销
			return table;    
		}
	}
}
