/*
 * A paged purchase or sales summary-detail report. Its titles, captions, masking and permissions
 * all depend on the inputType page parameter: "G" or "J" gives purchase, and any other value gives
 * sales. Initialize runs InitData to set up the grid from page parameters, permissions and
 * ServerContext flags, then creates the Stat helper that doBillType uses. Before each data bind,
 * rows with an empty bname1 receive running row numbers that start after the page offset, and
 * doGetGridRowNo displays them. Other handlers open the selected bill, filter by a type derived
 * from inputType, sort, and toggle red-reversal bills by refreshing the pager.
 */
namespace CarpaClient.Stat
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Stat.Proxy;
    public class StatTypeGatherDetailBaseAction : ReportBasePager<StatTypeGatherDetailBaseForm, StatTypeGatherDetailBaseServiceProxy>
	{
		/// <summary>
		/// Assigned only in Initialize, so doBillType depends on Initialize having run.
		/// </summary>
		private Stat statClient;
		#region 方法


		public override void Initialize()
		{
			base.Initialize();
			InitData();
			statClient = new Stat();
		}

		//初始化数据
		private void InitData()
		{
			string inputType = this.PageParams.GetValue<string>("inputType", "");
			this.Form.inputType.Value = inputType;
			this.Form.grid.Columns["StypeID"].IsVisible = SysData.IfSType;
			// A missing inputType defaults to an empty string, so it gets the sales title and
			// captions.
			this.Form.Title = checkInputGj(inputType) ? "采购汇总明细表" : "销售汇总明细表";
			this.Form.lblReport.Text = checkInputGj(inputType) ? "采购汇总明细表" : "销售汇总明细表";
			this.Form.tReport.ReportName = checkInputGj(inputType) ? "采购汇总明细表" : "销售汇总明细表";
			this.Form.grid.Columns["pqty"].Caption = checkInputGj(inputType) ? "获得价保数量" : "价保数量";
		    this.Form.grid.Columns["pricetotal"].Caption = checkInputGj(inputType) ? "获得价保金额" : "价保金额";
		    this.Form.grid.Columns["aqty"].Caption = checkInputGj(inputType) ? "获利数量" : "返利数量";
		    this.Form.grid.Columns["antantotal"].Caption = checkInputGj(inputType) ? "获利金额" : "返利金额";
			// chkPe defaults to "1", so the pre-discount margin captions appear unless the opener
			// passes some other value.
			this.Form.grid.Columns["maoli"].Caption = this.PageParams.GetValue<string>("chkPe", "1") == "1" ? "优惠前毛利" : "销售毛利";
			this.Form.grid.Columns["maolilu"].Caption = this.PageParams.GetValue<string>("chkPe", "1") == "1" ? "优惠前毛利率(%)" : "毛利率(%)";
		    // These price and amount columns are masked only for purchase reports viewed without
		    // cost permission; inputType "P" leaves them visible even without permission.
		    this.Form.grid.Columns["price"].ReplaceText = checkInputGjAndLimitReplaceText(inputType);
		    this.Form.grid.Columns["taxprice"].ReplaceText = checkInputGjAndLimitReplaceText(inputType);
		    this.Form.grid.Columns["total"].ReplaceText = checkInputGjAndLimitReplaceText(inputType);
		    this.Form.grid.Columns["taxtotal"].ReplaceText = checkInputGjAndLimitReplaceText(inputType);
		    this.Form.grid.Columns["taxge"].ReplaceText = checkInputGjAndLimitReplaceText(inputType);
		    this.Form.grid.Columns["totalinmoney"].ReplaceText = checkInputGjAndLimitReplaceText(inputType);
			// Cost and margin columns are masked whenever cost permission is missing, whatever the
			// inputType.
			this.Form.grid.Columns["costprice"].ReplaceText = checkLimitCostPrice();
			this.Form.grid.Columns["sumcosttotal"].ReplaceText = checkLimitCostPrice();
			this.Form.grid.Columns["maoli"].ReplaceText = checkLimitCostPrice();
			this.Form.grid.Columns["maolilu"].ReplaceText = checkLimitCostPrice();
			// Only chkRed "0" gives the "show red-reversal bills" label; any other value,
			// including a missing one, gives the "hide" label. This matches the toggle in doRed.
			this.Form.btnRed.Text = this.PageParams.GetValue<string>("chkRed", "") == "0" ? "显示红冲单据" : "不显示红冲单据";
			this.Form.lblData.Text = "(" + this.PageParams.GetValue<string>("startDate") + "至" + this.PageParams.GetValue<string>("endDate") + ")";
			// pqty needs chkPf "1" and a product name in "V3,A8"; pricetotal also needs the
			// ServerContext flag to be the text "True"; aqty needs only chkPf; antantotal needs
			// chkPf and its own ServerContext flag.
			this.Form.grid.Columns["pqty"].IsVisible = this.PageParams.GetValue<string>("chkPf") == "1" && AppUtilsClient.ListContains("V3,A8", AppUtilsClient.produceName);
		    this.Form.grid.Columns["pricetotal"].IsVisible = this.PageParams.GetValue<string>("chkPf") == "1" && AppUtilsClient.ListContains("V3,A8", AppUtilsClient.produceName) &&this.ServerContext["pricetotalVisible"].ToString()== "True";
		    this.Form.grid.Columns["aqty"].IsVisible = this.PageParams.GetValue<string>("chkPf") == "1";
		    this.Form.grid.Columns["antantotal"].IsVisible = this.PageParams.GetValue<string>("chkPf") == "1" && this.ServerContext["advantagetotalVisible"].ToString() == "True";
            // This tests the billType parameter, not inputType: "G" or "J" picks the first fixed
            // list of bill-type codes, and anything else picks the second.
            this.Form.billType.Value = this.PageParams.GetValue<string>("billType", "") == "G" || this.PageParams.GetValue<string>("billType", "") == "J" ? "34,6,145,161" : "11,141,45,305,160";
        }
        private bool checkInputGj(string inputType)
        {
            return inputType == "G" || inputType == "J";
        }

        private string checkLimitCostPrice()
        {
            return (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****";
        }
        /// <summary>
        /// Returns "****" only when both conditions hold: a purchase input type and no cost
        /// permission. In every other case it returns an empty string.
        /// </summary>
        private string checkInputGjAndLimitReplaceText(string inputType)
        {
            string replace = "";
            if ((inputType == "G" || inputType == "J") && !Limit.LIMIT_CHECKCOSTPRICE)
            {
                replace = "****";
            }
            return replace;
        }



        /// <summary>
        /// Export and print choose between the buy and sale permissions with the same G/J test as
        /// the captions.
        /// </summary>
        public override bool ExportLimit()
        {
            string inputType = this.PageParams.GetValue<string>("inputType", "");
            return (inputType == "G" || inputType == "J") ? Limit.LIMIT_GOODS_BUY_STAT_EXPORT : Limit.LIMIT_GOODS_SALE_STAT_EXPORT;
        }

        public override bool PrintLimit()
        {
            string inputType = this.PageParams.GetValue<string>("inputType", "");
            return (inputType == "G" || inputType == "J") ? Limit.LIMIT_GOODS_BUY_STAT_PRINT : Limit.LIMIT_GOODS_SALE_STAT_PRINT;
        }

		#endregion

		#region ActionEvent

		public void doCellRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
		}

		public void doShowBill(object sender, EventArgs e)
		{
			IHashObject objData = this.Form.grid.SelectedRowData;
			if (objData == null) return;

			// Rows whose billtype is 0 do not open a bill; the user is asked to pick a specific
			// bill.
			if (objData.GetValue<int>("billtype") != 0)
				new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
			else
				Galbenia.Windows.Common.MessageBox.Show("请选择具体单据!");
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			AppUtils.SetGatherTip(sender, e);
		}

		public void doGetGridRowNo(object sender, DataGridGetRowNoEventArgs e)
		{
			IHashObject Obj = (IHashObject)e.RowData;
			// Reads the newRowNo value that doGridBeforeDataBind stored, so row numbers come only
			// from rows already prepared by that handler.
			e.RowNo = (string)Obj["newRowNo"];
		}

		public void doGridBeforeDataBind(object sender, EventArgs e)
		{
			Galbenia.Windows.Controls.DataGrid grid = (Galbenia.Windows.Controls.DataGrid)sender;
			// Numbering continues from the page offset: with PageItemIndex 20, the first numbered
			// row is 21. Rows with bname1 values empty, "X", empty are given "21", "" and "22".
			int no = grid.Pager.PageItemIndex + 1;
			IList list = grid.DataSource;
			foreach (IHashObject hash in list)
			{
				string sRowNo;
				// A bname1 that is null, not a string, empty or the literal text "null" all count
				// as unnamed, and such a row gets a number.
				bool isNull = string.IsNullOrEmpty(hash["bname1"] as string);
				string hashBname1;
				if (isNull)
				{
					hashBname1 = "null";
				}
				else
				{
					hashBname1 = (string)hash["bname1"];
				}
				if (hashBname1 == "null")
				{
					sRowNo = no.ToString();
					no++;
				}
				else
				{
					sRowNo = string.Empty;
				}
				hash["newRowNo"] = sRowNo;
			}
		}

		public void doBillType(object sender, EventArgs e)
		{
			statClient.doBillType(this.Form);
		}

		public void doFilter(object sender, EventArgs e)
		{
			IHashObject pageParams = this.Form.PageParams;
			// The code is upper-cased before the switch; any value not listed keeps the default
			// "ptype", the same filter used for "P" and "G".
			string inputType = pageParams.GetValue<string>("inputType").ToUpper();
			string v = "ptype";
			switch (inputType)
			{
				case "P":
					v = "ptype";
					break;
				case "B":
					v = "btype";
					break;
				case "E":
					v = "employee";
					break;
				case "K":
					v = "stock";
					break; 
				case "J": 
					v = "gtype"; 
					break;
				case "G" :
					v = "ptype";
					break;
				case "A" :
					v = "AreaType";
					break;
			}
			new FilterTraveler(v).FilterGather(this.Form.grid);
		}

		public void doOrder(object sender, EventArgs e)
		{
			// The four comma lists line up by position: the nth label goes with the nth ascending
			// field, the nth descending field and the nth state.
			string orderBy = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
			string fldsA = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
			string fldsD = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
			string states = "0,1,2,3";
			string hint = "选中即按升序排列";
			string notSelected = "1";
			string other = "";
			string description = "1";
			new SortMoreTraveler(orderBy, fldsA, fldsD, states, hint, notSelected, other, description).Sort(this.Form.grid);
		}

		public void doRed(object sender, EventArgs e)
		{
			int flag = 0;
			IHashObject iqueryParam = this.Form.grid.Pager.QueryParams;
			IHashObject oqueryParam = new HashObject();
			// The current state is read from the pager's query parameters. A value of 1 switches
			// to 0, and anything else switches to 1. The new map passed to Refresh holds only
			// chkRed.
			flag = iqueryParam.GetValue<int>("chkRed");
			if (flag == 1)
			{
				this.Form.btnRed.Text = "显示红冲单据";
				oqueryParam["chkRed"] = 0;
				this.Form.grid.Pager.Refresh(oqueryParam);
			}
			else
			{
				this.Form.btnRed.Text = "不显示红冲单据";
				oqueryParam["chkRed"] = 1;
				this.Form.grid.Pager.Refresh(oqueryParam);
			}
		}

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
        }

		#endregion

		#region 构造函数

		/// <summary>
		/// 
		/// 构造函数
		/// 
		/// </summary>
		/// <param name="form"></param>
		public StatTypeGatherDetailBaseAction(StatTypeGatherDetailBaseForm form) : base(form) {
		}

		/// <summary>
		/// 
		/// 构造函数
		/// 
		/// </summary>
		public StatTypeGatherDetailBaseAction() : base() {
		}

		#endregion

		#region IPageAction 成员

		protected override StatTypeGatherDetailBaseForm CreateForm()
		{
			StatTypeGatherDetailBaseForm form = GamlReader.LoadForm<StatTypeGatherDetailBaseForm>("Stat/StatTypeGatherDetailBase.gaml");
			return form;
		}


		/// <summary>
		/// Does the same as doCellRendering: both hand the row to ShowRowRenderingTraveler.
		/// </summary>
		public void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            new CarpaClient.ShowRowRenderingTraveler().ShowRowRendering(sender, e);
		
        }

		#endregion
	}

}
