/*
 * Prepares a page for setting product prices and saves its rows. Initialize reads the product and
 * the mode from the page parameters. The mode picks which price-type tables and dropdown tables go
 * into the context, while the operator list and the obj header are set regardless of mode. The
 * private helpers build the dropdown tables, each starting with a blank (无公式) row.
 * SavePriceSettings later receives the edited rows and runs a stored procedure once per row,
 * stopping at the first non-zero result.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.PriceSet
{
	/// <summary>
	/// UCreatePriceService 的服务端脚本
	/// </summary>
	public class UCreatePriceService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// obj carries the edit date, product and mode back to the page as its header values.
			var obj = new HashObject() as IHashObject;
			obj["editdate"] = AppUtils.GetCruDate();

			obj["ptypeid"] = PageParams["ptypeid"];
			obj["pfullname"] = PageParams["pfullname"];

			DataTable pt;
			DataTable pdt;

			// A missing ptypeid or mode becomes an empty string. An empty or unknown mode matches
			// no case, which leaves the price and discount context keys unset, but operatorSource
			// and obj are still filled.
			string ptypeid = PageParams.GetValue<string>("ptypeid", "");

			string mode = PageParams.GetValue<string>("mode", "");
			obj["mode"] = mode;
			switch (mode)
			{
				// Mode 1 reads price types of kinds 1 and 2. Its price dropdown is derived from
				// that same table, and its discount dropdown uses type D.
				case "1":
					pt = AppUtils.GetPtypePriceTypes(ptypeid, 1);
					pdt = AppUtils.GetPtypePriceTypes(ptypeid, 2);
					Context["priceDataSource"] = pt;
					Context["discountDataSource"] = pdt;
					Context["priceDroSource"] = this.GetPriceGridDrp(pt);
					Context["discountDroSource"] = this.GetdiscountGridDrp("D");
					Context["saleVisible"] = true;
					Context["buyVisible"] = false;
					Context["EmporiumVisible"] = false;
					break;
				// Mode 2 reads kinds 3 and 4 and builds its price dropdown from its own query. Its
				// discount dropdown uses type K.
				case "2":
					pt = AppUtils.GetPtypePriceTypes(ptypeid, 3);
					pdt = AppUtils.GetPtypePriceTypes(ptypeid, 4);
					Context["priceDataSource"] = pt;
					Context["discountDataSource"] = pdt;
					Context["priceDroSource"] = this.GetPriceBuyGridDrp(ptypeid);
					Context["discountDroSource"] = this.GetdiscountGridDrp("K");
					Context["saleVisible"] = false;
					Context["buyVisible"] = true;
					Context["EmporiumVisible"] = false;
					break;
				case "3":
					// Mode 3 has empty price tables and only kind 5 discounts. It passes M, so the
					// copyprice option gets a different label.
					pdt = AppUtils.GetPtypePriceTypes(ptypeid, 5);
					Context["priceDataSource"] = new DataTable();
					Context["discountDataSource"] = pdt;
					Context["priceDroSource"] = new DataTable();
					Context["discountDroSource"] = this.GetdiscountGridDrp("M");
					Context["saleVisible"] = false;
					Context["buyVisible"] = false;
					Context["EmporiumVisible"] = true;
					break;
			}
			Context["operatorSource"] = this.GetOperatorData();
			Context["obj"] = obj;
			AppUtils.GetDigits(Context);
		}

		#region 设置请求
		//价格设置
		private DataTable GetPriceGrid(DataTable dt)
		{
			// The table passed in gains blank seltypeid and operator columns in place, and the
			// same table is returned.
			dt.Columns.Add("seltypeid", typeof(string));
			dt.Columns.Add("operator", typeof(string));

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				dt.Rows[i]["seltypeid"] = "";
				dt.Rows[i]["operator"] = "";
			}
			return dt;
		}
		//折扣设置
		private DataTable GetdiscountGrid(DataTable dt)
		{
			dt.Columns.Add("seltypeid", typeof(string));
			dt.Columns.Add("operator", typeof(string));

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				dt.Rows[i]["seltypeid"] = "";
				dt.Rows[i]["operator"] = "";
			}
			return dt;
		}
		private DataTable GetPriceGridDrp(DataTable dt)
		{
			// Works on a copy made with DataView.ToTable, so the table already stored as
			// priceDataSource is not changed. A blank row with sortlevel -2 is always added. A
			// recprice row with -1 is added only when the user has SPJGGL_CBCK and is not
			// IsJmOperator. The final sort by sortlevel decides where these rows land.
			DataView dv = new DataView(dt);
			DataTable tt = dv.ToTable();

			DataRow row = tt.NewRow();
			row["pricetypeid"] = "";
			row["displayname"] = "(无公式)";
			row["sortlevel"] = "-2";
			tt.Rows.Add(row);
			if (UserLimit.SPJGGL_CBCK && !AppUtils.UserInfo.IsJmOperator)
			{
				row = tt.NewRow();
				row["pricetypeid"] = "recprice";
				row["displayname"] = "最近进价";
				row["sortlevel"] = "-1";
				tt.Rows.Add(row);
			}
			DataView dvs = new DataView(tt) { Sort = "sortlevel "};
			return dvs.ToTable();
		}
		private DataTable GetPriceBuyGridDrp(string ptypeid)
		{
			DataTable doCrm;
			string sql;

			// Reads price types of type R and B with this product's price from PtypePrice, using 0
			// when there is none. For user "00000" no permission join is added. Other users get R
			// types only where an employeePower row for module 1201 and action LSSJ1 matches, and
			// B types only where module 1202 lists them.
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// The two permission joins are spliced into the SQL text depending on the user ID,
				// while the values themselves still travel as @ptypeid and @userid.
				sql = string.Format(@"SELECT 
         	                R.*,isnull(P.Price,0) as price,isnull(P.Price,0) as hideprice  
                         FROM
                         (
         	                (
                                    SELECT pt.* FROM PriceType as pt
                                    {2}
                                    WHERE Type IN('R')
                                )
                                UNION	
                                SELECT * FROM
                                (
                                        SELECT A.* FROM PriceType A                                                                                       
                                        {3}
                                        WHERE [Type] IN('B')
                                )C
                         )R
                         LEFT JOIN PtypePrice P ON  R.PriceTypeid =  P.PriceTypeid AND P.ptypeid =@ptypeid where R.Type in('B','R')  order by R.type desc,R.sortlevel ",
                        AppUtils.UserInfo.UserID,
                        ptypeid,
                        AppUtils.UserInfo.UserID.Equals("00000") ? "" : "INNER JOIN employeePower as ep ON ep.EtypeId=@userid AND ep.ModuleId ='1201' AND ep.ActionId='LSSJ1' AND ep.ActionId=pt.PriceTypeID ",
                        AppUtils.UserInfo.UserID.Equals("00000") ? "" : "INNER JOIN(SELECT ActionID FROM EmployeePower WHERE Etypeid=@userid AND ModuleID='1202')B ON A.PriceTypeID=B.ActionID");

                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@userid", AppUtils.UserInfo.UserID);
                doCrm = dbHelper.ExecuteSQL(sql);
			}
			// The same blank and recprice rows as in GetPriceGridDrp are appended, and the final
			// sort by sortlevel replaces the ordering from the SQL.
			DataView dv = new DataView(doCrm);
			DataTable tt = dv.ToTable();

			DataRow row = tt.NewRow();
			row["pricetypeid"] = "";
			row["displayname"] = "(无公式)";
			row["sortlevel"] = "-2";
			tt.Rows.Add(row);
			if (UserLimit.SPJGGL_CBCK && !AppUtils.UserInfo.IsJmOperator)
			{
				row = tt.NewRow();
				row["pricetypeid"] = "recprice";
				row["displayname"] = "最近进价";
				row["sortlevel"] = "-1";
				tt.Rows.Add(row);
			}
			DataView dvs = new DataView(tt) { Sort = "sortlevel " };
			return dvs.ToTable();
		}
		private DataTable GetdiscountGridDrp(string type)
		{
			// Builds a two-row dropdown with a blank entry and copyprice. Only type M changes the
			// copyprice label, so D and K share one label.
			DataTable dt = new DataTable();
			dt.Columns.Add("pricetypeid", typeof(string));
			dt.Columns.Add("displayname", typeof(string));
			DataRow dr = dt.NewRow();
			dr["pricetypeid"] = "";
			dr["displayname"] = "(无公式)";
			dt.Rows.Add(dr);
			dr = dt.NewRow();
			dr["pricetypeid"] = "copyprice";
			if (type != "M")
				dr["displayname"] = "原折扣";
			else
				dr["displayname"] = "原抽成率";
			dt.Rows.Add(dr);
			return dt;
		}
		private DataTable GetOperatorData()
		{
			// Builds the operator dropdown with the four arithmetic symbols in this order; the
			// chosen symbol is later saved as @operator.
			DataColumn dc = new DataColumn();
			dc.Caption = "displayname";
			dc.ColumnName = "displayname";
			dc.DataType = System.Type.GetType("System.String");
			DataTable dt = new DataTable();
			dt.Columns.Add(dc);
			DataRow dr = dt.NewRow();
			dr["displayname"] = "+";
			dt.Rows.Add(dr);
			dr = dt.NewRow();
			dr["displayname"] = "-";
			dt.Rows.Add(dr);
			dr = dt.NewRow();
			dr["displayname"] = "*";
			dt.Rows.Add(dr);
			dr = dt.NewRow();
			dr["displayname"] = "/";
			dt.Rows.Add(dr);
			return dt;
		}
		#endregion
		#region AJAX 方法
		/// <summary>
		/// 保存价格
		/// </summary>
		[WebMethod]
		public int SavePriceSettings(IHashObject[] listData)
		{
			// Rows are sent one at a time to FN_FZPtypeRWPrice_build, with the current user as
			// @inputno. An empty array returns 0.
			int Rvalue = 0;
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				for (int i = 0; i < listData.Length; i++)
				{
					dbHelper.AddParameter("@ptypeid", listData[i].GetValue<string>("ptypeid"));
					dbHelper.AddParameter("@date", listData[i].GetValue<string>("editdate"));
					dbHelper.AddParameter("@etypeid", listData[i].GetValue<string>("etypeid"));
					dbHelper.AddParameter("@inputno", AppUtils.UserInfo.UserID);
					dbHelper.AddParameter("@remark", listData[i].GetValue<string>("remark"));
					dbHelper.AddParameter("@priceTypeid", listData[i].GetValue<string>("pricetypeid"));
					dbHelper.AddParameter("@seltypeid", listData[i].GetValue<string>("seltypeid"));
					dbHelper.AddParameter("@operator", listData[i].GetValue<string>("operator"));
					dbHelper.AddParameter("@price", listData[i].GetValue<decimal>("pricevalue"));
					Rvalue = dbHelper.ExecuteReturnValueProcedure("FN_FZPtypeRWPrice_build");

					// The first non-zero return value stops the loop and is returned. Rows already
					// processed are not undone by this method, and later rows are skipped.
					if (Rvalue != 0)
					{
						return Rvalue;
					}
				}
			}
			return Rvalue;
		}
		#endregion
	}
}
