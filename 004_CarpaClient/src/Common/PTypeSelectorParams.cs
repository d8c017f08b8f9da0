/*
 * Builds the parameter hash that the product selector receives, taking values from a goods bill's
 * header controls and the active detail grid, and can also check the header before the selector
 * opens. Both public Fill methods create an instance through the private constructor and fill its
 * public fields in InitParams: warehouse, cargo warehouse, customer, date, price type, branch,
 * settlement unit and currency. They then return the fields as a hash through the inherited
 * ToHash. FillPTypeParams also sets stock visibility and the price-tracking overrides, and it
 * checks required header fields. For a missing field it moves focus to the control through
 * CursorControl and reports through UIUtils.CheckError. GetSelectorPage chooses the selector page
 * from the filter text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Common;
using CarpaClient.Base;
using CarpaClient.Vch;
using CarpaClient.Utils;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
namespace CarpaClient.Common
{
    /// <summary>
    /// The public fields are the payload. ToHash turns them into the returned hash, and FromHash
    /// reads a hash back into them, which is how changes made by SetSpecial_Ktype reach ktypeid and
    /// ktypename.
    /// </summary>
    public class PTypeSelectorParams : ObjectHashMapper
    {
        #region 属性
        public string filterstr;
        /// <summary>
        /// Set to 1 for the detailsout grid, 2 for detailsin and 0 for any other grid. ErrMsg also
        /// uses it as an index into its three warning texts, so only 0 to 2 are valid.
        /// </summary>
        public int inorout;
        public object ktypeid;
        public string ktypename;
        public object btypeid;
        public string btypename;
        /// <summary>
        /// Holds Pack.BillType as an int. AsBillType casts it back so the BillType checks can be
        /// applied.
        /// </summary>
        public int billtype;
        public string etypename;
        public string dtypename;
        public object billdate;
        public string mode;
        public string vipcardcode;
        public int pricetype;
        //分支机构
        public object stypeid;
        public string sfullname;
        /// <summary>
        /// Written only when the bill is SaleBill, sale_Consignment, DBCk or DBRk; for any other
        /// bill type it stays null.
        /// </summary>
        public string cargoktypeid;
        /// <summary>
        /// InitParams falls back to btypeid when the bill has no Denominated control.
        /// FillPTypeParams overwrites it with btypeid when the active price-tracking flag is 1.
        /// </summary>
        public object denominated;
        public object denominatedname;
        public object cid;
        /// <summary>
        /// Set only by FillPTypeParams, from the visibility of the accountqty column, or from a new
        /// Column when the grid has none.
        /// </summary>
        public object stockvisable;
        /// <summary>
        /// InitParams and ErrMsg dereference this without a null check, so it must be set before
        /// they run.
        /// </summary>
        private GoodsBillUI Pack;
        #endregion
        #region 验证
        /// <summary>
        /// 构造传参对象并验证必填项是否填写
        /// </summary>
        /// <param name="filtertext">过滤条件</param>
        /// <param name="Pack">商品单据框架类</param>
        /// <param name="mode">单据类型英文简写</param>
        /// <param name="grid">表格控件</param>
        /// <returns></returns>
        public static IHashObject FillPTypeParams(string filtertext, GoodsBillUI Pack, string mode, DataGrid grid)
        {
            string pricetrackDept = "sale";
            bool priceTrackFlag = false;
            int priceTrackObject = -1;
            int ifPriceTrackDept = -1;
            PTypeSelectorParams ptype = new PTypeSelectorParams(Pack);
            ptype.filterstr = filtertext;
            ptype.mode = mode;
            // Must be set before InitParams, which branches on inorout being 0.
            ptype.inorout = grid.DataField == "detailsout" ? 1 : (grid.DataField == "detailsin" ? 2 : 0);
            ptype.Pack = Pack;
            ptype.InitParams(grid);
            //是否有进出会计成本管理，调用时库存设为可见
            ptype.stockvisable = (grid.FindColumn("accountqty") ?? new Column()).IsVisible;
            //临时调价单（是否草稿单状态，草稿单需显示库存信息）
            if (Pack.BillType == BillType.ChangePriceV && ((Galbenia.Windows.Controls.GamlContext)Pack.Form.ServerContext).VariableExists("ifDraft") && !((bool)((Galbenia.Windows.Controls.GamlContext)Pack.Form.ServerContext)["ifDraft"]))
            {
                // A ChangePriceV bill whose form context defines ifDraft hides stock when ifDraft
                // is false. When the variable is absent, the value taken from the column stands.
                ptype.stockvisable = false;
            }

            // Price-tracking buy bills use BuyBtypeFlag and every other bill uses SaleBtypeFlag.
            // Each switch branch applies the same substitution and gating to the chosen flag.
            pricetrackDept = ptype.AsBillType().IsPriceTrackBuyBill() ? "buy" : "sale";
            switch (pricetrackDept)
            {
                case "sale":
                    // With a flag of 1 the settlement unit comes from the customer fields. For
                    // example, btypeid 42 makes denominated 42, whatever the Denominated control
                    // held.
                    if (PriceTrackConfig.SaleBtypeFlag == 1)
                    {
                        ptype.denominated = ptype.btypeid;
                        ptype.denominatedname = ptype.btypename;
                    }
                    // A flag of -1 never sets priceTrackFlag. Any other value on a price-tracking
                    // bill sets it, and that gates the settlement-unit and branch checks below.
                    if (PriceTrackConfig.SaleBtypeFlag != -1 && ptype.AsBillType().IsPriceTrackBill())
                    {
                        priceTrackFlag = true;
                        priceTrackObject = PriceTrackConfig.SaleBtypeFlag;
                    }
                    ifPriceTrackDept = PriceTrackConfig.SaleBtypeFlag;
                    break;
                case "buy":
                    priceTrackObject = PriceTrackConfig.BuyBtypeFlag;
                    if (PriceTrackConfig.BuyBtypeFlag == 1)
                    {
                        ptype.denominated = ptype.btypeid;
                        ptype.denominatedname = ptype.btypename;
                    }
                    if (PriceTrackConfig.BuyBtypeFlag != -1 && ptype.AsBillType().IsPriceTrackBill())
                    {
                        priceTrackFlag = true;
                        priceTrackObject = PriceTrackConfig.BuyBtypeFlag;
                    }
                    ifPriceTrackDept = PriceTrackConfig.BuyBtypeFlag;
                    break;
                default: break;
            }
            // ErrMsg also refreshes ktypeid and ktypename, so calling it before the early return
            // keeps those refreshed values in the hash returned there.
            string ErrorKtypeMsg = ptype.ErrMsg(grid);
            // When this user setting is on, every check below is skipped.
            if (UserConfig.canselectptypenonebillhead) return ptype.ToHash();
            // A DBCk bill with DBCKPriceTrack needs stockInEdit filled, and a DBRk bill with
            // DBRKPriceTrack needs stockOutEdit. A null value and empty text are both rejected.
            if (Pack.BillType == BillType.DBCk && PriceTrackConfig.DBCKPriceTrack)
            {
                if (Pack.stockInEdit.Value == null) UIUtils.CheckError(true, "请先选择入库仓库");
                else if (Pack.stockInEdit.Value.ToString() == "") UIUtils.CheckError(true, "请先选择入库仓库");
            }

            if (Pack.BillType == BillType.DBRk && PriceTrackConfig.DBRKPriceTrack)
            {
                if (Pack.stockOutEdit.Value == null) UIUtils.CheckError(true, "请先选择出库仓库");
                else if (Pack.stockOutEdit.Value.ToString() == "") UIUtils.CheckError(true, "请先选择出库仓库");
            }
            // Convert.ToString turns a null ktypeid into an empty string, so null and empty both
            // count as a missing warehouse. BillPrice bills and the change-price case that checks
            // all stock are exempt.
            if (ptype.AsBillType().IsNeedStockBill() && !ClientBillUtils.IsChangePriceVchTypeCheckAllStock(Pack) && Convert.ToString(ptype.ktypeid) == "" && ErrorKtypeMsg != string.Empty
                && Pack.BillType != BillType.BillPrice)
            {
                // Moves focus to the warehouse control that matches the message text. If no text
                // matches, focus is left unchanged.
                XWSelectorEdit edit = GetAlertKtype(ErrorKtypeMsg, Pack);
                if (edit != null)
                {
                    CursorControl.CheckControl(edit);
                }

                UIUtils.CheckError(true, ErrorKtypeMsg);
            }
            // Commission gather bills need a settlement unit regardless of the price-tracking
            // settings.
            if (ptype.AsBillType().IsCommissionGatherBill() && Convert.ToString(ptype.denominated) == "")
            {
                CursorControl.CheckControl(Pack.Denominated);
                UIUtils.CheckError(true, "你还没有填写结算单位，请先填写结算单位！");
            }
            // Initial bills, those with isini "1", are exempt. With flag 1, denominated was copied
            // from btypeid, so an empty value means the customer is missing and Btype gets focus.
            // With flag 0, the Denominated control gets focus.
            if (IsCehckIniBill(Pack) && ptype.AsBillType().IsPriceTrackBill() && Convert.ToString(ptype.denominated) == "" && priceTrackFlag)
            {
                if (ifPriceTrackDept == 0)
                {
                    CursorControl.CheckControl(Pack.Denominated);
                    UIUtils.CheckError(true, "请先选择结算单位，以便价格跟踪！");
                }
                else if (ifPriceTrackDept == 1)
                {
                    CursorControl.CheckControl(Pack.Btype);
                    UIUtils.CheckError(true, "请先选择往来单位，以便价格跟踪！");
                }
            }
            // The branch is required only on price-tracking bills with priceTrackFlag set, and
            // only when SysData.IfSType is true.
            if (ptype.AsBillType().IsPriceTrackBill() && Convert.ToString(ptype.stypeid) == "" && priceTrackFlag != false && SysData.IfSType == true)
            {
                CursorControl.CheckControl(Pack.Subsite);
                UIUtils.CheckError(true, "请先选择分支机构！");
            }
            if (ptype.AsBillType().IsPriceProtectBill() && Convert.ToString(ptype.denominated) == "")
            {
                CursorControl.CheckControl(Pack.Denominated);
                UIUtils.CheckError(true, "请先选择结算单位，以便计算累计价保金额！");
            }

            // The hash includes the overrides made above, such as stockvisable and the substituted
            // settlement unit.
            return ptype.ToHash();
        }
        /// <summary>
        /// 获取仓库edit
        /// </summary>
        /// <param name="ErrorKtypeMsg"></param>
        /// <param name="pack"></param>
        /// <returns></returns>
        private static XWSelectorEdit GetAlertKtype(string ErrorKtypeMsg, GoodsBillUI pack)
        {
            // These texts must stay identical to the ones ErrMsg produces. The DBRk text built by
            // string.Format equals the third entry and maps to stockInEdit. The other formatted
            // text equals the second entry and maps to stockOutEdit.
            string[] ktypeMsg = new string[] { "请先选择仓库！", "请先选择出库仓库！", "请先选择入库仓库！" };
            if (ErrorKtypeMsg == ktypeMsg[0])
            {
                return pack.stockEdit;
            }
            else if (ErrorKtypeMsg == ktypeMsg[1])
            {
                return pack.stockOutEdit;
            }
            else if (ErrorKtypeMsg == ktypeMsg[2])
            {
                return pack.stockInEdit;
            }
            return null;
        }
        /// <summary>
        /// 检查是否非期初单据
        /// </summary>
        /// <param name="pack"></param>
        private static bool IsCehckIniBill(GoodsBillUI pack)
        {
            // A null isini counts as a non-initial bill; only the text "1" marks an initial one.
            if (pack.isini.Value == null) return true;

            return pack.isini.Value.ToString() != "1";
        }
        #endregion
        #region 不验证
        /// <summary>
        /// Uses the same construction as FillPTypeParams but sets no stockvisable, makes no
        /// price-tracking substitution and runs no check, so denominated keeps the value InitParams
        /// gave it.
        /// </summary>
        public static IHashObject FillPTypeParamsNoneValid(string filtertext, GoodsBillUI Pack, string mode, DataGrid grid)
        {
            PTypeSelectorParams ptype = new PTypeSelectorParams(Pack);
            ptype.filterstr = filtertext;
            ptype.mode = mode;
            ptype.inorout = grid.DataField == "detailsout" ? 1 : (grid.DataField == "detailsin" ? 2 : 0);
            ptype.Pack = Pack;
            ptype.InitParams(grid);
            return ptype.ToHash();
        }
        public static string GetSelectorPage(string filtertext, GoodsBillUI Pack)
        {
            // An empty filter opens the single selector page. Any other text, null included, opens
            // the multi-select page.
            if (filtertext == "")
            {
                return "Common/PtypeSelector.gaml";
            }
            return "Common/MultPtypeSelector.gaml";
        }
        #endregion
        #region 私有
        /// <summary>
        /// 标记与枚举转换
        /// </summary>
        /// <returns></returns>
        private BillType AsBillType()
        {
            return (BillType)Convert.ToInt32(billtype);
        }
        /// <summary>
        /// 现仓库种型判断
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private string ErrMsg(DataGrid grid)
        {
            string msg = string.Empty;
            string[] ktypeMsg = new string[] { "请先选择仓库！", "请先选择出库仓库！", "请先选择入库仓库！" };
            // _GetCurentKInfo returns the warehouse name at index 0 and the id at index 1, or
            // null. Unlike in InitParams, a null result here leaves ktypeid and ktypename as they
            // were.
            string[] ktype = GoodsBillUI._GetCurentKInfo(grid, Pack);
            string ktypenames = "";
            if (ktype != null)
            {
                ktypenames = ktype[0];
                ktypename = ktypenames;
                ktypeid = ktype[1];

            }
            // With inorout 0 and no out-warehouse control, the fields pass through a hash so
            // SetSpecial_Ktype can rewrite the ktypeid and ktypename keys. FromHash then copies
            // them back.
            if (inorout == 0 && Pack.stockOutEdit == null)
            {
                IHashObject hash = ToHash();
                Pack.SetSpecial_Ktype(hash, "ktypeid", "ktypename");
                FromHash(hash);
            }
            // Example: a DBRk bill on a grid other than detailsout or detailsin, with no
            // stockEdit, a stockOutEdit and no warehouse name, gets the in-warehouse text.
            // Otherwise inorout picks the text, so detailsin (2) gets the third entry.
            if (inorout == 0 && Pack.stockEdit == null && Pack.stockOutEdit != null && ktypenames == "")
                msg = string.Format("请先选择{0}仓库！", BillType.DBRk == Pack.BillType ? "入库" : "出库");
            else
                msg = ktypeMsg[inorout];


            return msg;
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="Pack"></param>
        private PTypeSelectorParams(GoodsBillUI Pack)
        {
            // The constructor is private, so instances come only from the static Fill methods.
            this.Pack = Pack;


        }
        /// <summary>
        /// 初始化params参数
        /// </summary>
        /// <param name="grid"></param>
        private void InitParams(DataGrid grid)
        {
            SetParamCargoKtype();
            string[] ktype = GoodsBillUI._GetCurentKInfo(grid, this.Pack);
            // With no current warehouse, both fields are cleared to empty strings instead of being
            // left null.
            if (ktype == null)
            {
                this.ktypeid = "";
                this.ktypename = "";
            }
            else
            {
                this.ktypeid = ktype[1];
                this.ktypename = ktype[0];
            }
            if (inorout == 0 && Pack.stockOutEdit == null)
            {
                IHashObject hash = this.ToHash();
                Pack.SetSpecial_Ktype(hash, "ktypeid", "ktypename");
                this.FromHash(hash);
            }


            // Missing header controls give empty strings, so the hash carries "" instead of null
            // for these keys.
            this.btypename = Pack.Btype == null ? "" : Pack.Btype.Text;
            this.btypeid = Pack.Btype == null ? "" : Pack.Btype.Value;
            this.billtype = (int)Pack.BillType;
            this.etypename = Pack.Employee == null ? "" : Pack.Employee.Text;
            this.billdate = Pack.BillDate == null ? "" : Pack.BillDate.Value;
            this.dtypename = Pack.Department == null ? "" : Pack.Department.Text;
            this.vipcardcode = Pack.VipCardNo != null && Pack.VipCardNo.Value != null ? Convert.ToString(Pack.VipCardNo.Value) : "";
            // pricetype is 0 when the price-type control is missing or hidden.
            this.pricetype = Pack.PriceType != null && Pack.PriceType.IsVisible ? Convert.ToInt32(Pack.PriceType.Value) : 0; ;
            this.stypeid = (Pack.Subsite == null ? "" : Pack.Subsite.Value);
            this.sfullname = Pack.Subsite == null ? "" : Pack.Subsite.Text;
            this.denominated = Pack.Denominated != null ? Pack.Denominated.Value : this.btypeid;
            this.denominatedname = Pack.Denominated != null ? Pack.Denominated.Text : this.btypename;
            this.cid = Pack.Currency != null ? Pack.Currency.Value : "";
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        private void SetParamCargoKtype()
        {
            if (Pack != null)
            {
                // Only these four bill types go on to the lookups. The single lookup runs first
                // and the multi lookup second, and each returns early in the other's mode, so only
                // the one matching _IfUseMulKtype does the work.
                if (BillType.SaleBill != Pack.BillType
                    && BillType.sale_Consignment != Pack.BillType
                    && BillType.DBCk != Pack.BillType
                    && BillType.DBRk != Pack.BillType)
                {
                    return;
                }
                GetSingleCargoKid();

            }
            GetMulCargoKid();
            
        }
        /// <summary>
        /// 获取单仓语句
        /// </summary>
        private void GetSingleCargoKid()
        {
            if (Pack._IfUseMulKtype)
                return;
            // SaleBill and DBCk take the value of stockInEdit and DBRk takes stockOutEdit. For
            // sale_Consignment, cargoktypeid is not set here.
            if (BillType.SaleBill == Pack.BillType || BillType.DBCk == Pack.BillType)
            {
                //销售单明细过滤控制
                cargoktypeid = Convert.ToString(Pack.stockInEdit.Value);
            }
            else if (BillType.DBRk == Pack.BillType)
            {
                //销售单明细过滤控制
                cargoktypeid = Convert.ToString(Pack.stockOutEdit.Value);
            }
        }
        /// <summary>
        /// 获取多仓sql过滤条件
        /// </summary>
        private void GetMulCargoKid()
        {
            if (Pack == null || !Pack._IfUseMulKtype)
                return;
            string csmuldeptfilter = string.Empty;
            // The row column holding the warehouse is ktypeid2 for SaleBill and DBCk, and ktypeid
            // for DBRk.
            if (BillType.SaleBill == Pack.BillType || BillType.DBCk == Pack.BillType)
            {
                csmuldeptfilter = "ktypeid2";
            }
            else if (BillType.DBRk == Pack.BillType)
            {
                csmuldeptfilter = "ktypeid";
            }
            string mulptypeids = string.Empty;
            // Scans upward from the selected row to row 0 and takes the first non-empty value. For
            // example, if the selected row is 3, rows 3 and 2 are empty and row 1 is set, row 1 is
            // used. A SelectedRowIndex below 0 skips the loop.
            for (int row = Pack.Grid.SelectedRowIndex; row >= 0; row--)
            {
                IHashObject selectptype = Pack.Grid.FindRowData(row);
                if (selectptype != null)
                {
                    mulptypeids = selectptype.GetValue<string>(csmuldeptfilter);
                    if (!string.IsNullOrEmpty(mulptypeids))
                    {
                        cargoktypeid = mulptypeids;
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(mulptypeids))
            {
                GetSingleCargoKid();
            }
        }
        /// <summary>
        /// 获取仓库控件实例
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private SelectorEdit GetStockEdit(int p)
        {
            // The index order matches the inorout codes: 0 is stockEdit, 1 is stockOutEdit and 2
            // is stockInEdit. A p outside 0 to 2 throws IndexOutOfRangeException.
            SelectorEdit[] edit = new SelectorEdit[] { Pack.stockEdit, Pack.stockOutEdit, Pack.stockInEdit };
            return edit[p];
        }
        #endregion
    }
}
