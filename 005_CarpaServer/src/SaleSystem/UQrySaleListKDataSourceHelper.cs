/*
 * Runs the FN_FZDJTJGetAllVchLbk procedure in mode "K", filtered by the ptypeid, btypeid, etypeid,
 * parid, ctypeid, date and vchtype parameters with the other inputs fixed. It then adds per-row
 * margin and share columns to the result.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
	public class UQrySaleListKDataSourceHelper
	{
		DbHelper dbHelper;

		public UQrySaleListKDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
			DataTable doLbk = new DataTable();
			dbHelper.AddParameter("@cMode", "K");
			dbHelper.AddParameter("@szAtypeId", string.Empty);
			dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
			dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
			dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
			// The @szKtypeId filter comes from the "parid" parameter, not from "ktypeid".
			dbHelper.AddParameter("@szKtypeId", queryParams["parid"]);
			dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
			dbHelper.AddParameter("@szInputno", string.Empty);
			dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
			dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
			dbHelper.AddParameter("@szKtypeIdOut", string.Empty);
			dbHelper.AddParameter("@ifjs", 0);
			dbHelper.AddParameter("@PriceMode", string.Empty);
			dbHelper.AddParameter("@szCategory", 0);
			dbHelper.AddParameter("@szSeason", 0);
			dbHelper.AddParameter("@vchtype", queryParams.GetValue<string>("vchtype",""));
			dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
			doLbk = dbHelper.ExecuteProcedure("FN_FZDJTJGetAllVchLbk");
			return FormatData(doLbk);
		}

		/// <summary>
		/// Works in two passes. The first sums total and CostTotal over all rows. The second sets
		/// mltotal = total − CostTotal, xsbz = the row total as a percent of the grand total, and
		/// mlbz = the row margin as a percent of the grand margin, both rounded to 2 places.
		/// Example: rows (100, 60) and (300, 200) give a grand total of 400 and a margin of 140, so
		/// row one gets mltotal 40, xsbz 25 and mlbz 28.57. A zero denominator gives DBNull instead
		/// of a division. Every row needs numeric total and CostTotal values.
		/// </summary>
		private DataTable FormatData(DataTable table)
		{
			decimal self_mltotal = 0;
			decimal total = 0;
			decimal cost_total = 0;
			// 添加列
			table.Columns.Add("mltotal", typeof(decimal));
			table.Columns.Add("xsbz", typeof(decimal));
			table.Columns.Add("mlbz", typeof(decimal));
			foreach (DataRow item in table.Rows)
			{
				total += Convert.ToDecimal(item["total"]);
				cost_total += Convert.ToDecimal(item["CostTotal"]);
			}
			foreach (DataRow item in table.Rows)
			{
				self_mltotal = Convert.ToDecimal(item["total"]) - Convert.ToDecimal(item["CostTotal"]);
				item["mltotal"] = self_mltotal;
				if (total == 0)
				{
					item["xsbz"] = DBNull.Value;
				}
				else
				{
					item["xsbz"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(item["total"]) / (total) * 100, 2);
				}
				if ((total - cost_total) == 0)
				{
					item["mlbz"] = DBNull.Value;
				}
				else
				{
					item["mlbz"] = Galbenia.Common.NumberUtils.Round(self_mltotal / (total - cost_total) * 100, 2);
				}
			}
			return table;
		}

	}
}
