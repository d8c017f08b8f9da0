/*
 * Serves a login-protected page listing add and reduce amounts for one unit, with running
 * balances. Initialize first calls GetPreArApTotal for the opening totals in base and foreign
 * currency and stores them in PageParams. Only then does it build the data source from those same
 * PageParams, so that order matters. The data source picks one of two procedures by ntype, and its
 * helper post-processes each returned row in order. It formats amounts, accumulates running
 * balances from the opening totals, subtotals and alternately colours adjacent rows sharing a team
 * number, masks prices and blanks repeated dates. AddTeamNo and DelTeamNo set or clear a row's
 * team number through Web_UpdateBillTeamNo.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
	[NeedLogin]
	public class ArApCx_DetailQhService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Must run before the data source is built. GetPreArApTotal writes its keys (btypeid,
			// OperatorID, Orderby and so on) into PageParams itself, and the helper later reads
			// pretotal and npretotal from there.
			IHashObject result = GetPreArApTotal(PageParams);
			// Outputs are read as strings. A missing key yields string.Empty, which
			// Convert.ToDecimal cannot parse, so both output values must come back from the
			// procedure.
			decimal preTotal = Convert.ToDecimal(result.GetValue<string>("PreTotal", string.Empty));
			decimal npreTotal = Convert.ToDecimal(result.GetValue<string>("nPreTotal", string.Empty));
			PageParams["pretotal"] = preTotal;
			PageParams["npretotal"] = npreTotal;
            Context["pretotal"] = AppUtils.FormatNumberZero(preTotal, 2);
			Context["npretotal"] = AppUtils.FormatNumberZero(npreTotal, 2);
			// PageParams must contain typeid; the same value becomes btypeid in GetPreArApTotal.
			Context["btypename"] = AppUtils.GetBaseFullName("btype", PageParams["typeid"].ToString());
			// Travels inside PageParams, which the data source later passes whole to the query
			// procedure.
			PageParams["expensetoar"] = SysData.expensetoar;
            Context["ArapCx_DetailQhDataSource"] = new ArapCx_DetailQhDataSource(PageParams);
			Context["billTypes"] = AppUtils.GetBillTypeList();
			Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
		}

		[WebMethod]
		public IHashObject GetPreArApTotal(IHashObject data)
		{
			IHashObject searchobj = new HashObject();
			// searchobj becomes the caller's own object, so every key set below is also written
			// into data.
			searchobj = data;
			searchobj["showredword"] = data.GetValue<string>("showredword", "0");
			searchobj["OperatorID"] = UserInfo.UserID;
			searchobj["Orderby"] = "BillDate,billnumberid,id";
			// The procedure takes btypeid, copied from typeid, which must be present.
			searchobj["btypeid"] = searchobj["typeid"];
			// An absent stypeid becomes an empty string rather than staying missing.
			searchobj["stypeid"] = searchobj.ContainsKey("stypeid") ? searchobj["stypeid"] : "";
			// pretotal starts as a decimal 0 before the call; Initialize reads PreTotal and
			// nPreTotal from the returned result.
			searchobj["pretotal"] = 0m;
			IHashObject result = AppUtilsFunction.ExecuteOutputParameterProcedure("Gp_GetBeforeAROrAP", searchobj);
			return result;
		}

        /// <summary>
        /// Clears a row's team number by calling Web_UpdateBillTeamNo with Operate 2 and TeamNo
        /// "0", and returns the procedure's return value. Any error from the call is replaced by a
        /// new exception with a fixed message.
        /// </summary>
        [WebMethod]
        public int DelTeamNo(string billtype, string billnumberid, string id, string flag)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillType", billtype);
                dbHelper.AddParameter("@BillnumberID", billnumberid);
                dbHelper.AddParameter("@ID", id);
                dbHelper.AddParameter("@TeamNo", "0");
                dbHelper.AddParameter("@Flag", flag);
                dbHelper.AddParameter("@Operate", 2);
                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("Web_UpdateBillTeamNo", ref result);
                }
                catch (Exception)
                {
                    throw new Exception("执行修改算法出错！");
                }
            }
            return result;
        }

        /// <summary>
        /// Same procedure as DelTeamNo, but with Operate 1 and the caller's teamno, which assigns
        /// the row to that team.
        /// </summary>
        [WebMethod]
        public int AddTeamNo(string billtype, string billnumberid, string id, string flag, string teamno)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillType", billtype);
                dbHelper.AddParameter("@BillnumberID", billnumberid);
                dbHelper.AddParameter("@ID", id);
                dbHelper.AddParameter("@TeamNo", teamno);
                dbHelper.AddParameter("@Flag", flag);
                dbHelper.AddParameter("@Operate", 1);
                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("Web_UpdateBillTeamNo", ref result);
                }
                catch (Exception)
                {
                    throw new Exception("执行修改算法出错！");
                }
            }
            return result;
        }
	}

	[Serializable]
	public class ArapCx_DetailQhDataSource : XWDbPagerDataSource
	{
		public ArapCx_DetailQhDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
			// ntype must be present. "1" selects Web_QueryArApWldz_Gsqh_YH_TY; any other value
			// keeps the _GYS_YH_TY procedure.
			string ntype = pageParams["ntype"].ToString();
			string procname = "";
            procname = "Web_QueryArApWldz_Gsqh_GYS_YH_TY";
            if (ntype == "1")
            {
                procname = "Web_QueryArApWldz_Gsqh_YH_TY";
            }
			// The helper reads procname back from queryParams to decide which procedure to run.
			queryParams["procname"] = procname;
			queryParams["sortfield"] = "billdate,billtype,billcode,id";
			queryParams["showredword"] = pageParams.GetValue<string>("showredword", "0");
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			ArapCx_DetailQhDataSourceHelper helper = new ArapCx_DetailQhDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("aradd");
			items.Add("arreduce");
			// Foreign-currency sums are included when a currency id is chosen or foreign currency
			// is off. For example, cid 0 with foreign currency on omits naradd and narreduce.
			if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
			{
				items.Add("naradd");
				items.Add("narreduce");
			}   
			items.Add("qty");
		}
	 }

	public class ArapCx_DetailQhDataSourceHelper
	{
		private DbHelper dbHelper;
		public ArapCx_DetailQhDataSourceHelper(DbHelper dbHelper)
		{
			dbHelper.CommandTimeout = 2000;
			this.dbHelper = dbHelper;

		}

		public DataTable DoQuery(IHashObject queryParams)
		{
			// queryParams must carry pretotal and npretotal, which Initialize puts into PageParams
			// before this data source is created.
			return GetResultDataTable(AppUtilsFunction.ExecuteProcedure(queryParams["procname"].ToString(), queryParams), Convert.ToDecimal(queryParams["pretotal"]), Convert.ToDecimal(queryParams["npretotal"]));
			
		}
		/// <summary>
		/// Adds display columns, then walks the rows once in the order returned. Running state
		/// passes between rows through ref variables: ystotal and nystotal for balances,
		/// intTempTeamNo, zlye, nzlye and bgColor for team groups, and stempbillcode for repeated
		/// bill codes. Every running figure therefore depends on the procedure's row order.
		/// </summary>
		public DataTable GetResultDataTable(DataTable dt, decimal pretotal, decimal npretotal)
		{
			decimal ystotal = 0;
			decimal nystotal = 0;
			string intTempTeamNo = "";
			string stempbillcode = "";
			decimal zlye = 0;
            decimal nzlye = 0;
			string bgColor = "";
			decimal i = 0;
			// Procedures that return apadd-style columns lack aradd, so string columns are added
			// to receive the mapped values. naradd is added alongside aradd, which assumes the
			// result has neither.
			if(!dt.Columns.Contains("aradd"))
            {
                dt.Columns.Add("aradd", typeof(string));
                dt.Columns.Add("naradd", typeof(string));
            }
            if (!dt.Columns.Contains("arreduce"))
            {
                dt.Columns.Add("arreduce" ,typeof(string));
                dt.Columns.Add("narreduce" ,typeof(string));
            }
            // None of these may already exist in the procedure result, since adding a duplicate
            // column name throws.
            dt.Columns.Add("ystotal" , typeof(decimal));
			dt.Columns.Add("nystotal", typeof(decimal));
            dt.Columns.Add("nzy", typeof(string));
            dt.Columns.Add("zlye" ,typeof(string));
			dt.Columns.Add("nzlye", typeof(string));
			dt.Columns.Add("bgColor", typeof(string));
			dt.Columns.Add("nbilldate", typeof(string));
			dt.Columns.Add("ncomment", typeof(string));
			dt.Columns.Add("taxpricestr", typeof(string));
            dt.Columns.Add("ntaxpricestr", typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                // Prices are copied into string columns so masking can show "***" without touching
                // the numeric price.
                row["taxpricestr"] = row["taxprice"];
                row["ntaxpricestr"] = row["ntaxprice"];
                rowZy(row);
				HandArApTotal(dt, row, pretotal, npretotal, ref ystotal, ref nystotal);
				HandTeamNo(row, ref intTempTeamNo, ref zlye, ref nzlye, ref bgColor);
				HandBillDate(i, row, ref stempbillcode);
                // i is the index over all rows, not within a bill code; HandBillDate uses it for
                // its every-N check.
                i = i + 1;
            }
            return dt;
		}

         //处理贷款，收款是否需要隔行显示,i跟userde同时进行,红冲的同样的单号进行一次操作
		 private static void HandBillDate(decimal i, DataRow row, ref string stempbillcode)
		{
			// Shows date and comment when the row is red-word (redword not "0") or starts a new
			// bill code. Further rows of the same bill code show them only when the overall row
			// index is a multiple of UserDeRowCount, which must be non-zero. Example with count 5
			// and rows 0 to 6 of one bill: row 0 is shown as a new code, rows 1 to 4 are blank,
			// row 5 is shown and row 6 is blank.
			decimal userde = (decimal)UserInfo.UserDeRowCount;
			string sbillcode = row["billcode"].ToString();
			if (row["redword"].ToString() != "0" || stempbillcode != sbillcode)
			{
				//非隔行显示
				row["nbilldate"] = AppUtils.DateToStr(row["billdate"]);
				row["ncomment"] = row["comment"];
				// Red-word rows also update the remembered bill code, so a following normal row
				// with the same code counts as a repeat.
				stempbillcode = sbillcode;
			}
			else if (row["redword"].ToString() == "0" && stempbillcode == sbillcode) //普通收款，贷款，开启隔行
			{
				if (i % userde == 0)
				{
					row["nbilldate"] = AppUtils.DateToStr(row["billdate"]);
					row["ncomment"] = row["comment"];
				}
				else
				{
					row["nbilldate"] = "";
					row["ncomment"] = "";
				}
			}
		}
        //原单位隐藏价格
		private void rowZy(DataRow row)
		{
			IHashObject colobj = new HashObject();
			string billtype = row["billtype"].ToString();
			// nzy is copied for every row, before the permission check can return early.
			row["nzy"] = row["zy"];
            // Users with LIMIT_CHECKCOSTPRICE see real prices. For everyone else, non-empty prices
            // on bill types 34, 6, 145 and 161 are shown as "***".
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                return;
            }
            if (AppUtils.ListContains("34,6,145,161", billtype) && !string.IsNullOrEmpty(row["taxprice"].ToString()))
            {
                row["taxpricestr"] = "***";
            }
            if (AppUtils.ListContains("34,6,145,161", billtype) && !string.IsNullOrEmpty(row["ntaxprice"].ToString()))
            {
                row["ntaxpricestr"] = "***";
            }
		}

        /// <summary>
        /// Formats amounts as two-decimal strings, then folds the row into the running totals. When
        /// the result has apadd or napadd columns, their values overwrite aradd, arreduce, naradd
        /// and narreduce. Code after this point therefore reads only the ar names.
        /// </summary>
        private void HandArApTotal(DataTable dt, DataRow row, decimal pretotal, decimal npretotal, ref decimal ystotal, ref decimal nystotal)
        {
            string arTemptotal = "0";
            string rpTemptotal = "0";
            string narTemptotal = "0";
            string nrpTemptotal = "0";

            if(dt.Columns.Contains("aradd"))
            {
                row["aradd"] = (string.IsNullOrEmpty(row["aradd"].ToString()) ? "" : AppUtils.FormatNumberZero(row["aradd"], 2));
                row["arreduce"] = (string.IsNullOrEmpty(row["arreduce"].ToString()) ? "" : AppUtils.FormatNumberZero(row["arreduce"], 2));
            }
            if (dt.Columns.Contains("naradd"))
            {
                row["naradd"] = (string.IsNullOrEmpty(row["naradd"].ToString()) ? "" : AppUtils.FormatNumberZero(row["naradd"], 2));
                row["narreduce"] = (string.IsNullOrEmpty(row["narreduce"].ToString())
                    ? ""
                    : AppUtils.FormatNumberZero(row["narreduce"], 2));
            }
            if (dt.Columns.Contains("apadd"))
            {
                row["aradd"] = (string.IsNullOrEmpty(row["apadd"].ToString()) ? "" : AppUtils.FormatNumberZero(row["apadd"], 2));
                row["arreduce"] = (string.IsNullOrEmpty(row["apreduce"].ToString()) ? "" : AppUtils.FormatNumberZero(row["apreduce"], 2));
            }
            if (dt.Columns.Contains("napadd"))
            {
                row["naradd"] = (string.IsNullOrEmpty(row["napadd"].ToString()) ? "" : AppUtils.FormatNumberZero(row["napadd"], 2));
                row["narreduce"] = (string.IsNullOrEmpty(row["napreduce"].ToString()) ? "" : AppUtils.FormatNumberZero(row["napreduce"], 2));
            }

            //应收总额，应收总额为前期应收加上和减去应收款
            arTemptotal = row["aradd"].ToString() == "" ? "0" : row["aradd"].ToString();
            rpTemptotal = row["arreduce"].ToString() == "" ? "0" : row["arreduce"].ToString();
            // Each row adds (add − reduce) to the running sum. For example, rows (50, 0) then (0,
            // 30) give sums of 50 and then 20.
            ystotal = ystotal + Convert.ToDecimal(arTemptotal) - Convert.ToDecimal(rpTemptotal);
            narTemptotal = row["naradd"].ToString() == "" ? "0" : row["naradd"].ToString();
            nrpTemptotal = row["narreduce"].ToString() == "" ? "0" : row["narreduce"].ToString();
            nystotal = nystotal + Convert.ToDecimal(narTemptotal) - Convert.ToDecimal(nrpTemptotal);
            // The opening total is added only when writing, not into ystotal, so it counts once.
            // With pretotal 100, the rows above show 150 and 120.
            row["ystotal"] = ystotal + pretotal;
            row["nystotal"] = nystotal + npretotal;
        }

		/// <summary>
		/// Adjacent rows with the same non-empty team number form a group. zlye and nzlye
		/// accumulate (add − reduce) within the group, and bgColor toggles between two colours at
		/// each new group. An empty team number clears the row's fields and resets intTempTeamNo,
		/// but not bgColor. Example: teams A, A, B with nets 10, 5, -3 give zlye 10, 15, -3 and
		/// colours #CFD4D9, #CFD4D9, #FEF7E2.
		/// </summary>
		private void HandTeamNo(DataRow row, ref string intTempTeamNo, ref decimal zlye, ref decimal nzlye, ref string bgColor)
        {
            string teamno =  "";
            decimal arTemptotal =  0;//本次编号收款金额
            decimal narTemptotal =  0;//本次编号外币收款金额
            teamno = row["teamno"].ToString();

            if (teamno == "")
            {
                intTempTeamNo = teamno;
                row["zlye"] = string.Empty;
                row["nzlye"] = string.Empty;
                row["bgColor"] = string.Empty;
            }
            else
            {
                //应收款总余额（不包括前期应收）和外币本次总余额
                
                string arTemp = "0";
                string rpTemp = "0";
                string narTemp = "0";
                string nrpTemp = "0";
                // Relies on HandArApTotal having already run for this row, so these columns hold
                // its formatted values, including any mapped from ap columns.
                arTemp = string.IsNullOrEmpty(row["aradd"].ToString()) ? "0" : row["aradd"].ToString();
                rpTemp = string.IsNullOrEmpty(row["arreduce"].ToString()) ? "0" : row["arreduce"].ToString();
                narTemp = string.IsNullOrEmpty(row["naradd"].ToString()) ? "0" : row["naradd"].ToString();
                nrpTemp = string.IsNullOrEmpty(row["narreduce"].ToString()) ? "0" : row["narreduce"].ToString();
                arTemptotal = Convert.ToDecimal(arTemp) - Convert.ToDecimal(rpTemp);
                narTemptotal = Convert.ToDecimal(narTemp) - Convert.ToDecimal(nrpTemp);
                if (teamno == intTempTeamNo)
                {
                    zlye = zlye + arTemptotal;
                    nzlye = nzlye + narTemptotal;
                }
                else
                {   
                    zlye = arTemptotal;
                    nzlye = narTemptotal;
                    if (bgColor == "#CFD4D9")
                        bgColor = "#FEF7E2";
                    else
                        bgColor = "#CFD4D9";
                }
                row["zlye"] = AppUtils.FormatNumberZero(zlye, 2);
                row["nzlye"] = AppUtils.FormatNumberZero(nzlye, 2);
                row["bgColor"] = bgColor;
                intTempTeamNo = teamno;
            }
        }
	}
}
