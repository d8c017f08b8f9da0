/*
 * Gathers the bill header's context into a Params object, checks that the header fields a product
 * pick depends on are filled, and then opens the multi-product selector as a modal dialog.
 * doMultQueryPtype fills warehouse and cargo data first, then partner, settlement unit, branch and
 * price-track data. The price-track switch stores isPriceTrack and trackBtypeFlag on the instance,
 * and IsBtypeRequired, IsStypeRequired and the checks read them afterwards. When the selector is
 * confirmed, its page parameters are copied into every selected row, and the rows go to a callback
 * together with the bill grid chosen by inorout. Run wires that callback to a row converter and
 * LoopGoodsNumberRunner.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
	/// <summary>
	/// 多选器
	/// </summary>
	public class MultPtypeRunner
	{
		/// <summary>
		/// Parameter bag handed to the selector page through FillHash; inorout is 0, 1 or 2 and
		/// picks Grid, GridOut or GridIn respectively.
		/// </summary>
		public class Params : ObjectHashMapper
		{
			public int inorout;
			public object ktypeid;
			public object ktypename;
			public object filterstr;
			public object mode;
			public object btypename;
			public object billtype;
			public object btypeid;
			public object BillType;
			public object etypename;
			public object billdate;
			public object dtypename;
			public object vipcardcode;
			public object pricetype;
			public object stypeid;
			public object sfullname;
			public object cargoktypeid;
			public object cargoid;
            public object denominated;
            public object denominatedname;
            public object cid;
		}

		private GoodsBillUI Pack;
		private DataGrid grid;

		private Form _Form
		{
			get { return Pack.Form; }
		}

		/// <summary>
		/// Set to true only by the price-track switch in doMultQueryPtype and never reset on this
		/// instance; IsBtypeRequired and IsStypeRequired return false until it is set.
		/// </summary>
		private bool isPriceTrack = false;
		/// <summary>
		/// Holds the sale or buy BtypeFlag from PriceTrackConfig; 1 makes the partner act as
		/// settlement unit, and 0 or 1 selects which control is focused when the price-track check
		/// fails.
		/// </summary>
		private int trackBtypeFlag = -1;
        public MultPtypeRunner(GoodsBillUI Pack)
		{
			this.Pack = Pack;
		}

		#region   口令查询
		/// <summary>
		/// 查询商品界面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        public void doMultQueryPtype(object sender, EventArgs e, DAfterMultiSelector aftermulti)
        {
            string trackType = "sale";
            int btypeFlag = -1;
			Params _params = new Params();
            // ParamFillKtype must run before ParamFillCargo because it sets inorout, which
            // ParamFillCargo uses to pick the grid.
            ParamFillKtype(_params);
            ParamFillCargo(_params);
            _params.filterstr = QueryFilter;
			_params.mode = this.Mode;
            _params.btypename = "";
			_params.btypeid = "";
			_params.denominated = "";
			_params.denominatedname = "";
			_params.stypeid = "";
			_params.sfullname = "";
			if (Pack.Btype != null)
			{
				_params.btypeid = Pack.Btype.Value;
				_params.btypename = Pack.Btype.Text;
			}

			if (Pack.BillType == (BillType)305 || Pack.BillType == (BillType)215)
			{
				_params.denominated = _params.btypeid;
				_params.denominatedname = _params.btypename;
			}
			else
			{
				if (Pack.Denominated != null)
				{
					_params.denominated = Pack.Denominated.Value;
					_params.denominatedname = Pack.Denominated.Text;
				}
			}

			if (Pack.Subsite != null)
			{
				_params.stypeid = Pack.Subsite.Value;
				_params.sfullname = Pack.Subsite.Text;
			}

            // Buy-side price-track bills read BuyBtypeFlag and all others read SaleBtypeFlag; both
            // branches record the flag in trackBtypeFlag even when the bill is not a price-track
            // bill.
            if (BillTypeExt.IsPriceTrackBuyBill(Pack.BillType))
            {
                trackType = "buy";
            }
            else
            {
                trackType = "sale";
            }

            switch (trackType)
            {
                case "sale":
                    if (PriceTrackConfig.SaleBtypeFlag == 1)
                    {
                        _params.denominated = _params.btypeid;
                        _params.denominatedname = _params.btypename;
                    }
                    if (PriceTrackConfig.SaleBtypeFlag != -1 && BillTypeExt.IsPriceTrackBill(Pack.BillType))
                    {
                        isPriceTrack = true;
                        btypeFlag = PriceTrackConfig.SaleBtypeFlag;
                    }
                    trackBtypeFlag = PriceTrackConfig.SaleBtypeFlag;
                    break;
                case "buy":
                    btypeFlag = PriceTrackConfig.BuyBtypeFlag;
                    if (PriceTrackConfig.BuyBtypeFlag == 1)
                    {
                        _params.denominated = _params.btypeid;
                        _params.denominatedname = _params.btypename;
                    }

                    if (PriceTrackConfig.BuyBtypeFlag != -1 && BillTypeExt.IsPriceTrackBill(Pack.BillType))
                    {
                        isPriceTrack = true;
                        btypeFlag = PriceTrackConfig.BuyBtypeFlag;
                    }
                    trackBtypeFlag = PriceTrackConfig.BuyBtypeFlag;
                    break;
            }
			// These lines recompute partner and settlement fields after the price-track switch;
			// bill types 305 and 215 and tracking by partner (flag 1) keep the partner as the
			// settlement unit.
			_params.btypename = Pack.Btype == null ? "" : Pack.Btype.Text;
            _params.btypeid = (Pack.Btype == null) ? "" : Pack.Btype.Value;
			// Example: a bill type other than 305 or 215 with trackBtypeFlag 0 and no Denominated
			// control yields an empty settlement id, which IsBtypeRequired then treats as missing.
			_params.denominated = (Pack.BillType == (BillType)305 || Pack.BillType == (BillType)215 || trackBtypeFlag == 1) ? _params.btypeid : (Pack.Denominated == null ? "" : Pack.Denominated.Value);
			_params.denominatedname = (Pack.BillType == (BillType)305 || Pack.BillType == (BillType)215 || trackBtypeFlag == 1) ? _params.btypename : (Pack.Denominated == null ? "" : Pack.Denominated.Text);
            _params.billtype = Pack.BillType;
            _params.etypename = Pack.Employee == null ? "" : Pack.Employee.Text;
            _params.billdate = Pack.BillDate == null ? "" : Pack.BillDate.Value;
            _params.dtypename = Pack.Department == null ? "" : Pack.Department.Text;
            _params.vipcardcode = this.VipcardCode;
            _params.pricetype = this.PriceType;
            _params.cid = Pack.Currency == null ? "" : Pack.Currency.Value;

			// billtype was stored as an object, so it is converted back to an int to recover the
			// enum for the checks below.
			BillType type = (BillType)Convert.ToInt32(_params.billtype);
			// True unless the isini control holds "1"; when it is "1" the price-track checks for
			// settlement unit and branch are skipped.
			bool isCehckInPack = IsCehckIniBill(Pack);

			// All header checks below are bypassed when the user setting allows picking goods
			// without a bill header.
			if (!UserConfig.canselectptypenonebillhead)
			{
			    // Stock bills need a warehouse name unless ClientBillUtils reports that this Pack
			    // is a change-price bill that checks all stock; the cursor is placed on the
			    // matching warehouse edit before the error is raised.
			    if (
			        BillTypeExt.IsNeedStockBill(type)
			        && !ClientBillUtils.IsChangePriceVchTypeCheckAllStock(Pack) 
			        && (_params.ktypename == null || string.IsNullOrEmpty(Convert.ToString(_params.ktypename)))
			        )
				{
					SetKtypeCursor();
					UIUtils.CheckError(true, Msg);
				}

			    if (BillTypeExt.IsCommissionGatherBill(type)
			        && string.IsNullOrEmpty(Convert.ToString(_params.btypeid)))
                {
                    CursorControl.CheckControl(Pack.Btype);
                    UIUtils.CheckError(true, "你还没有填写往来单位，填写商品或选择序列号之前请先填写往来单位！");
                }
				if (isCehckInPack && IsBtypeRequired(_params))
				{
					// Flag 0 points the user at the settlement unit and flag 1 at the partner; any
					// other flag value raises no message here.
					if (trackBtypeFlag == 0)
					{
						CursorControl.CheckControl(Pack.Denominated);
						UIUtils.CheckError(true, "请先选择结算单位，以便价格跟踪！");
					}
					else if (trackBtypeFlag == 1)
					{
						CursorControl.CheckControl(Pack.Btype);
						UIUtils.CheckError(true, "请先选择往来单位，以便价格跟踪！");
					}
				}
				if (isCehckInPack && IsStypeRequired(_params))
				{
					CursorControl.CheckControl(Pack.Subsite);
					UIUtils.CheckError(true, "请先选择分支机构，以便进行价格跟踪！");
				}
			    if (BillTypeExt.IsPriceProtectBill(type)
                    && string.IsNullOrEmpty(Convert.ToString(_params.btypeid)))
                {
                    CursorControl.CheckControl(Pack.Btype);
                    UIUtils.CheckError(true, "请先选择往来单位，以便计算累计价保金额！");
                }
			}
			MultPtypeSelectorAction action = ObjectFactory.Create<MultPtypeSelectorAction>(typeof(MultPtypeSelectorAction), new object[0]);

			// The page receives every Params field, plus isservice as "1" or "0" depending on
			// whether service goods are shown for this bill type.
			_params.FillHash(action.PageParams);
			action.PageParams["isservice"] = (AppBillUtils.isShowServiceGoods(Pack.BillType) ? "1" : "0");
			action.Form.Loaded += delegate(object obj, EventArgs ee)
			{
			    // The selector's qty column stays visible only if it was already visible and the
			    // bill grid's accountqty column is visible too; Grid is preferred and GridOut is
			    // used when Grid is null.
			    Galbenia.Windows.Controls.DataGrid gridSelect = Pack.Grid != null ? Pack.Grid : Pack.GridOut;

			    if (gridSelect != null && gridSelect.FindColumn("accountqty") != null)
			    {
			        action.Form.FindControl<Galbenia.Windows.Controls.XWGrid>("grid").FindColumn("qty").DesignVisible = action.Form.FindControl<Galbenia.Windows.Controls.XWGrid>("grid").FindColumn("qty").IsVisible
			                                                                                && gridSelect.FindColumn("accountqty").IsVisible;
			        action.Form.FindControl<Galbenia.Windows.Controls.XWGrid>("grid").FindColumn("qty").IsVisible = action.Form.FindControl<Galbenia.Windows.Controls.XWGrid>("grid").FindColumn("qty").IsVisible
			                                                                        && gridSelect.FindColumn("accountqty").IsVisible;
			    }
			    //是订货不是取消订货不显示辅助数量
			    if (Pack.BillType == (BillType)403 && Pack.Form.ServerContext.VariableExists("ifDraft") && !(bool)Pack.Form.ServerContext["ifDraft"])
			    {
			        action.Form.FindControl<Galbenia.Windows.Controls.XWGrid>("grid").FindColumn("qty").DesignVisible = false;
			        action.Form.FindControl<Galbenia.Windows.Controls.XWGrid>("grid").FindColumn("qty").IsVisible = false;
			    }
			    
			};

			action.Form.Ok += delegate(object sender_, System.ComponentModel.CancelEventArgs e_)
			                	{
			                		// inorout indexes this array, so 0, 1 and 2 map to Grid,
			                		// GridOut and GridIn, matching the grid ParamFillKtype read
			                		// the warehouse from.
			                		grid = (new DataGrid[] { Pack.Grid, Pack.GridOut, Pack.GridIn })[_params.inorout];
			                	    foreach (IHashObject data in action.selectedData)
			                		{
			                			// Copies the query context (warehouse, partner, price type
			                			// and so on) into each chosen row so the callback receives
			                			// it with the goods data.
			                			action.PageParams.CopyTo(data, false);
			                		}
                                
			                		aftermulti(action.selectedData, grid);
			                	}; 
			action.ExecuteModal();
		}

        #endregion

        #region 一系列关于出错提示的取标签

	    public BillType AsBillType(object billtype)
	    {
	        return (BillType)Convert.ToInt32(billtype);
	    }
		#endregion

        /// <summary>
        /// Focuses the same warehouse edit that Msg names: outgoing when GridSelect is "0",
        /// incoming for other values, otherwise stockEdit, or stockOutEdit if stockEdit is null.
        /// </summary>
        private void SetKtypeCursor()
        {
            if (Pack.GridSelect != null)
            {
                if (Pack.GridSelect.Value.ToString() == "0")
                {
                    CursorControl.CheckControl(Pack.stockOutEdit);
                }
                else
                {
                    CursorControl.CheckControl(Pack.stockInEdit);
                }
            }
            else if (Pack.stockEdit == null)
            {
                CursorControl.CheckControl(Pack.stockOutEdit);
            }
            else
            {
                CursorControl.CheckControl(Pack.stockEdit);
            }
        }


        private static bool IsCehckIniBill(GoodsBillUI pack)
        {
            return pack.isini.Value == null || pack.isini.Value.ToString() != "1";
        }

		private object PriceType
		{
			get
			{
                Galbenia.Windows.Controls.DropDownEdit pricetype = _Form.FindControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
				// Returns 0 when the PriceType drop-down is missing or hidden, so the selector
				// never gets a price type from an invisible control.
				return pricetype != null && pricetype.IsVisible ? pricetype.Value : 0;
			}
		}

		private object VipcardCode
		{
			get
			{
			    HiddenField vipcard = _Form.FindControl<HiddenField>("VipCardNo");
				return vipcard != null && vipcard.Value != null ? vipcard.Value : "";
			}
		}

		/// <summary>
		/// Requires all three: a price-track bill type, an empty settlement id and isPriceTrack
		/// already set by doMultQueryPtype.
		/// </summary>
		private bool IsBtypeRequired(Params _params)
		{
			return BillTypeExt.IsPriceTrackBill(AsBillType(_params.billtype)) && string.IsNullOrEmpty(Convert.ToString(_params.denominated)) && isPriceTrack;
		}

		private bool IsStypeRequired(Params _params)
		{
			return BillTypeExt.IsPriceTrackBill(AsBillType(_params.billtype)) && string.IsNullOrEmpty(Convert.ToString(_params.stypeid)) && isPriceTrack;
		}

		public static void Run(GoodsBillUI Pack, object sender, EventArgs e,RowDataConverter converter)
		{
		    // Each selected row is passed through the converter, and the results are handed to
		    // LoopGoodsNumberRunner for the grid the Ok handler chose; an empty selection does
		    // nothing.
		    new MultPtypeRunner(Pack).doMultQueryPtype(sender, e, delegate(IList multData, DataGrid grid)
            {
                if (multData.Count <= 0) return;

                HashObjectList list = new HashObjectList();
                foreach (IHashObject data in multData)
                {
                    list.Add((IHashObject)converter(data));
                }

                LoopGoodsNumberRunner.Run(grid, list, Pack, null);
            });
		}

		private object QueryFilter
		{
			get { return _Form.FindControl<TextEdit>("QueryFilter").Value; }
		}

		private object queryType
		{
			get { return _Form.FindControl<DropDownEdit>("UserCodeOrFullName").Value; }
		}

		private string Mode
		{
			// A query type of "0" searches by "usercode"; any other value, including a non-zero
			// number, searches by "fullname".
			get { return queryType.ToString() == "0" ? "usercode" : "fullname"; }
		}

		public String Msg
		{
			get
			{
				string tip = "请先选择仓库！";
				if (Pack.GridSelect != null)
				{
					tip = Pack.GridSelect.Value.ToString() == "0" ? "请先选择出库仓库！" : "请先选择入库仓库！";
				}
				else if (Pack.stockEdit == null && Pack.stockOutEdit != null)
				{
					tip = "请先选择出库仓库！";
				}
				return tip;
			}
		}

		private void ParamFillKtype(Params param)
		{
            // Example: no GridSelect gives 0 (Grid); GridSelect "0" gives 1 (GridOut); any other
            // GridSelect value gives 2 (GridIn).
            param.inorout = Pack.GridSelect == null ? 0 : Pack.GridSelect.Value.ToString() == "0" ? 1 : 2;
			DataGrid grid = param.inorout == 0 ? Pack.Grid : (param.inorout == 1 ? Pack.GridOut : Pack.GridIn);
			String[] ktStr = GoodsBillUI._GetCurentKInfo(grid, Pack);
			param.ktypename = "";
			param.ktypeid = "";
			if (ktStr != null)
			{
				param.ktypename = ktStr[0];
				param.ktypeid = ktStr[1];
			}
			// The cargo warehouse is filled before ToHash so that it travels with the warehouse
			// fields through the hash round trip.
			GetSingleCargoKid(param);
			// Params is converted to a hash so SetSpecial_Ktype can adjust ktypeid and ktypename
			// there; FromHash writes the adjusted values back into the fields.
			IHashObject o = param.ToHash();
			Pack.SetSpecial_Ktype(o, "ktypeid", "ktypename");
			param.FromHash(o);
		}

		private void ParamFillCargo(Params param)
		{
            // A CargoId control in the header takes precedence; bill type 174 always sends an
            // empty cargo id even when the control has a value.
            XWSelectorEdit cargoIdCtrl = Pack.Form.FindControl<XWSelectorEdit>("CargoId");
            if(cargoIdCtrl!=null){
                param.cargoid = Pack.BillType == (BillType)174 ? "" : cargoIdCtrl.Value;//表头上设置的货位id
            }else{
                DataGrid grid = param.inorout == 0 ? Pack.Grid : (param.inorout == 1 ? Pack.GridOut : Pack.GridIn);
                IHashObject row = grid.SelectedRowData;
                // Without a selected row, or when none of cargoid, outcargoid or incargoid is
                // designed or shown in the grid, the cargo id is sent empty.
                bool isVisible = row != null 
                            && ((grid.FindColumn("cargoid") != null && (grid.FindColumn("cargoid").DesignVisible || grid.FindColumn("cargoid").IsVisible))
                                || (grid.FindColumn("outcargoid") != null && (grid.FindColumn("outcargoid").DesignVisible || grid.FindColumn("outcargoid").IsVisible))
                                || (grid.FindColumn("incargoid") != null && (grid.FindColumn("incargoid").DesignVisible || grid.FindColumn("incargoid").IsVisible)));
    
                if (!isVisible)
                {
                    param.cargoid = "";
                }
                else if ((BillType)188 == Pack.BillType)
                    param.cargoid = row.GetValue("incargoid", "");
                else
                    param.cargoid = row.GetValue("cargoid", row.GetValue("outcargoid", ""));                
            }
		}

		private void SetParamCargoKtype(Params param)
		{
            // Only bill types 17, 21, 187 and 188 get a cargo warehouse here; all others return
            // with cargoktypeid untouched.
            if ((BillType)17 != Pack.BillType
                && (BillType)21 != Pack.BillType
                && (BillType)187 != Pack.BillType
                && (BillType)188 != Pack.BillType)
                return;

			GetSingleCargoKid(param);

			GetMulCargoKid(param);
		}

        private void GetSingleCargoKid(Params param)
        {
            // Multi-warehouse bills take their cargo warehouse from grid rows in GetMulCargoKid
            // instead of the header edits.
            if (Pack._IfUseMulKtype) return;
            // 退货_库存选货物时取入库仓库 退货_发票选商品时取入库仓库
            if ((BillType)17 == Pack.BillType || (BillType)187 == Pack.BillType)
            {
                param.cargoktypeid = Pack.stockInEdit.Value.ToString();

            }
            else if ((BillType)188 == Pack.BillType)
            {
                param.cargoktypeid = Pack.stockOutEdit.Value.ToString();
            }
        }

		private void GetMulCargoKid(Params param)
		{
			if (!Pack._IfUseMulKtype) return;

			string kidName = string.Empty;

			// 退货_库存选货物时取入库仓库 退货_发票选商品时取入库仓库
			if ((BillType)17 == Pack.BillType || (BillType)187 == Pack.BillType)
			{
				kidName = "ktypeid2";
			}
			// 销售退货出库单取出库仓库
			else if ((BillType)188 == Pack.BillType)
			{
				kidName = "ktypeid";
			}

			string kid = string.Empty;
			// Walks upward from the selected row to row 0 and takes the first non-empty warehouse
			// id; a SelectedRowIndex of -1 skips the loop entirely.
			for (int i = Pack.Grid.SelectedRowIndex; i >= 0; i--)
			{
				IHashObject row = Pack.Grid.FindRowData(i);
				if (row != null)
				{
					kid = row.GetValue<string>(kidName);
					if (!string.IsNullOrEmpty(kid))
					{
						param.cargoktypeid = kid;
						break;
					}
				}
			}

			// If no row has an id, this falls back to GetSingleCargoKid, which returns at once
			// while _IfUseMulKtype is set, so cargoktypeid keeps its previous value.
			if (string.IsNullOrEmpty(kid))
			{
				GetSingleCargoKid(param);
			}
		}
	}
}
