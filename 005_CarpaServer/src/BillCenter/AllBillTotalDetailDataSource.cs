/*
 * Pager data source for a bill total-detail report whose columns depend on the vchtype query
 * parameter. The constructor maps the product, color, size and quantity field names. Per vchtype
 * it also chooses which columns get subtotals and which quantity columns are expanded.
 * AddSummaryItems repeats the same per-type column lists for the summary row, so the two switches
 * must change together. DoQuery runs FZAllBillTotalDetail only when the parameters contain "_stat"
 * and otherwise returns an empty table.
 */
namespace CarpaServer.BillCenter {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using Galbenia.Web;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;
	using CarpaServer;

	[Serializable]
	[DelayQuery]
	public class AllBillTotalDetailDataSource:DressDbPagerDataSource {
		public AllBillTotalDetailDataSource(IHashObject pageParams) : base(AppUtils.ConnectionString) {
			queryParams = pageParams;

			// These mappings apply to every type. The switch below overrides only QtyField, and
			// only for types whose rows carry qtyin and qtyout.
			FieldSettings.PtypeIdField = "ptypeid";
			FieldSettings.ColorIdField = "pctypeid";
			FieldSettings.SizeIdField = "pstypeid";
			FieldSettings.QtyField = "qty";

			// Cases 24, 16, 212 and 218 take identical settings. Case 21 also uses qtyin but
			// subtotals no qtyout and expands no column. Case 150 keeps QtyField "qty".
			switch (queryParams["vchtype"].ToString()) {
				case "24":
					FieldSettings.QtyField = "qtyin";
					NeedSubtotalFields.Add("qtyin");
					NeedSubtotalFields.Add("Totalin");
					NeedSubtotalFields.Add("qtyout");
					NeedSubtotalFields.Add("Totalout");
					// Each in or out quantity column gets its own expand column: qtyin gets
					// qtyExpand and qtyout gets qty2Expand.
					AddQtyField("qtyin", "qtyExpand");
					AddQtyField("qtyout", "qty2Expand");
					break;
				case "21":
					FieldSettings.QtyField = "qtyin";
					NeedSubtotalFields.Add("qtyin");
					NeedSubtotalFields.Add("Totalin");
					NeedSubtotalFields.Add("Totalout");
					break;
				case "150":
					NeedSubtotalFields.Add("qty");
					break;
				case "16":
					FieldSettings.QtyField = "qtyin";
					NeedSubtotalFields.Add("qtyin");
					NeedSubtotalFields.Add("Totalin");
					NeedSubtotalFields.Add("qtyout");
					NeedSubtotalFields.Add("Totalout");
					AddQtyField("qtyin", "qtyExpand");
					AddQtyField("qtyout", "qty2Expand");
					break;
				// This type subtotals amounts and "qty", matching its summary list.
				case "57":
					NeedSubtotalFields.Add("Totalin");
					NeedSubtotalFields.Add("Totalout");
					NeedSubtotalFields.Add("Total_C");
					NeedSubtotalFields.Add("qty");
					break;
				case "212":
				case "218":
					FieldSettings.QtyField = "qtyin";
					NeedSubtotalFields.Add("qtyin");
					NeedSubtotalFields.Add("Totalin");
					NeedSubtotalFields.Add("qtyout");
					NeedSubtotalFields.Add("Totalout");
					AddQtyField("qtyin", "qtyExpand");
					AddQtyField("qtyout", "qty2Expand");
					break;
				case "222":
				case "224":
					NeedSubtotalFields.Add("qty");
					NeedSubtotalFields.Add("Total");
					NeedSubtotalFields.Add("ReferenceTotal");
					break;
				// Any vchtype not listed above subtotals qty and Total.
				default:
					NeedSubtotalFields.Add("qty");
					NeedSubtotalFields.Add("Total");
					break;
			}
		}

		/// <summary>
		/// This must list the same columns as the constructor's NeedSubtotalFields for each
		/// vchtype. For example, for 21 both give qtyin, Totalin and Totalout.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items) {
			switch (queryParams["vchtype"].ToString()) {
				case "24":
					items.Add("qtyin");
					items.Add("Totalin");
					items.Add("qtyout");
					items.Add("Totalout");
					break;
				case "21":
					items.Add("qtyin");
					items.Add("Totalin");
					items.Add("Totalout");
					break;
				case "150":
					items.Add("qty");
					break;
				case "16":
					items.Add("qtyin");
					items.Add("Totalin");
					items.Add("qtyout");
					items.Add("Totalout");
					break;
				case "57":
					items.Add("Totalin");
					items.Add("Totalout");
					items.Add("Total_C");
					items.Add("qty");
					break;
				case "212":
				case "218":
					items.Add("qtyin");
					items.Add("Totalin");
					items.Add("qtyout");
					items.Add("Totalout");
					break;
				case "222":
				case "224":
					items.Add("qty");
					items.Add("Total");
					items.Add("ReferenceTotal");
					break;
				default:
					items.Add("qty");
					items.Add("Total");
					break;
			}
		}

		protected override DataTable DoQuery(DbHelper dbHelper) {
			// Without the "_stat" key no procedure runs and an empty table is returned.
			if (queryParams.ContainsKey("_stat")) {
				DataTable dt;
				string vchType = queryParams["vchtype"].ToString();
				string branchid = "";
				string branchid2 = "";
				branchid2 = queryParams.GetValue<string>("ctypeid2", "");
				branchid = queryParams.GetValue<string>("ctypeid1", "");
				string ktypeId = queryParams.GetValue<string>("ktypeid1", "");
				string ktypeIdOut = queryParams.GetValue<string>("ktypeid2", "");
				// For 224 and 222, a JM operator queries as 234 or 232. Only vchType carries the
				// mapped value to the procedure, while the checks below still test the original
				// vchtype.
				if (queryParams["vchtype"].ToString() == "224") vchType = AppUtils.UserInfo.IsJmOperator ? "234" : queryParams["vchtype"].ToString();
				if (queryParams["vchtype"].ToString() == "222") vchType = AppUtils.UserInfo.IsJmOperator ? "232" : queryParams["vchtype"].ToString();
				// For these four types the branch values are swapped. With ctypeid1 "A" and
				// ctypeid2 "B", @branchid gets "B" and @branchid2 gets "A".
				if (queryParams["vchtype"].ToString() == "224" ||
					queryParams["vchtype"].ToString() == "222" ||
					 queryParams["vchtype"].ToString() == "212" ||
					 queryParams["vchtype"].ToString() == "218") {
					branchid2 = queryParams.GetValue<string>("ctypeid1", "");
					branchid = queryParams.GetValue<string>("ctypeid2", "");
				}
				dbHelper.AddParameter("@Vchtype", vchType);
				dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
				dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
				dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
				dbHelper.AddParameter("@szKtypeId", ktypeId);
				dbHelper.AddParameter("@szKtypeIdOut", ktypeIdOut);
				dbHelper.AddParameter("@szBeginDate", queryParams["StartDate"]);
				dbHelper.AddParameter("@szEndDate", queryParams["Enddate"]);
				dbHelper.AddParameter("@szCategory", queryParams["Category"]);
				dbHelper.AddParameter("@szSeason", queryParams["Season"]);
				dbHelper.AddParameter("@Colorid", queryParams["pcrec"]);
				dbHelper.AddParameter("@Sizeid", queryParams["psrec"]);
				dbHelper.AddParameter("@branchid", branchid);
				dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
				dbHelper.AddParameter("@branchid2", branchid2);
				// @PHID is added only for 212 and 218, and @priceid only for 212, 218, 222 and
				// 224, so other types call the procedure without them.
				if (queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218") {
					dbHelper.AddParameter("@PHID", queryParams["phid"]);
				}
				if (queryParams["vchtype"].ToString() == "212" ||
					queryParams["vchtype"].ToString() == "218" ||
					 queryParams["vchtype"].ToString() == "222" ||
					 queryParams["vchtype"].ToString() == "224") {
					dbHelper.AddParameter("@priceid", queryParams["priceid"]);
				}
				// Every parameter has already been added to dbHelper, so the procedure is called
				// by name alone.
				dt = dbHelper.ExecuteProcedure("FZAllBillTotalDetail");
				return dt;
			} else {
				return new DataTable();
			}
		}
	}
}
