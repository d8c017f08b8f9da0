/*
 * Prepares and runs the FZSaleAnalyse_BS procedure for the sales analysis report, then
 * post-processes its rows. DoQuery turns missing inputs (the sale trait name, the stop flag and
 * the operation id) into the values the procedure expects. FormatData folds the supply figures
 * into the sale columns and adds two percentage-share columns.
 */
using System.Data;
using System;
using Galbenia.Common;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	public class USaleAnalyseDataSourceHelper
	{
		DbHelper dbHelper;

		public USaleAnalyseDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
            // A missing, null or empty ochildfullname is written back into queryParams as "全部", so
            // the caller's parameter object holds the default too.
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
			// ifstop must be present as a boxed bool. It reaches the procedure as the string "1"
			// or "0".
			bool occupied = (bool)queryParams["ifstop"];
			if (occupied)
			{
				ifstop = "1";
			}
			else
			{
				ifstop = "0";
			}
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szKtypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
			dbHelper.AddParameter("@ifstop", ifstop);
			dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
			dbHelper.AddParameter("@SaleTraitname", queryParams["ochildfullname"]);
			dbHelper.AddParameter("@Dtypeid", queryParams["dtypeid"]);
			dbHelper.AddParameter("@CustType", queryParams["oparenttypeid"]);
			dbHelper.AddParameter("@branchid", queryParams["ctypeid"]); //机构
			dbHelper.AddParameter("@vchtype", queryParams["vchildtypeid"]);

			dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
			// An empty or missing opid is sent as "0".
			dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
			DataTable doLbk = dbHelper.ExecuteProcedure("FZSaleAnalyse_BS");
			return FormatData(doLbk);
		}

		/// <summary>
		/// The first pass adds SupplyQty into qty and SupplyTotal into Total in place, and sums
		/// sqty and Profittotal. The second pass sets XSSLBL to each row's share of sqty and XSJEBL
		/// to its share of Profittotal, as percents rounded to 2 places, or DBNull when the sum is
		/// zero. Example: sqty values of 30 and 10 give 75 and 25.
		/// </summary>
		private DataTable FormatData(DataTable table)
		{
			decimal dSQty = 0;
			decimal dSSumMltotal = 0;
			decimal dSum_SQty = 0;
			decimal dSSum_Mltotal = 0;
			table.Columns.Add("XSSLBL", typeof(decimal));
			table.Columns.Add("XSJEBL", typeof(decimal));
			foreach (DataRow item in table.Rows)
			{
				item["qty"] = Convert.ToDecimal(item["qty"]) + Convert.ToDecimal(item["SupplyQty"]);
				item["Total"] = Convert.ToDecimal(item["Total"]) + Convert.ToDecimal(item["SupplyTotal"]);
				dSum_SQty += Convert.ToDecimal(item["sqty"]);
				dSSum_Mltotal += Convert.ToDecimal(item["Profittotal"]);
			}
			foreach (DataRow item in table.Rows)
			{
				dSQty = Convert.ToDecimal(item["sqty"]);
				dSSumMltotal = Convert.ToDecimal(item["Profittotal"]);
				if (dSum_SQty == 0)
				{
					item["XSSLBL"] = DBNull.Value;
				}
				else
				{
					item["XSSLBL"] = Galbenia.Common.NumberUtils.Round(dSQty / dSum_SQty * 100, 2);
				}
				if (dSSum_Mltotal == 0)
				{
					item["XSJEBL"] = DBNull.Value;
				}
				else
				{
					item["XSJEBL"] = Galbenia.Common.NumberUtils.Round(dSSumMltotal / dSSum_Mltotal * 100, 2);
				}
			}
			return table;
		}

    }
}
