/*
 * Shared page behaviour for goods bills: it follows up a product selection by filling the grid row
 * and fetching stock quantities from the service, guards row deletion, handles print counts,
 * button visibility and imports, and opens the price-rule list. Most helpers hand the lazily built
 * GoodsBillUI in Pack to AppBillUtils, so Pack is the state they share. Pack reads "IfUseMulKtype"
 * and "billstate" from ServerContext the first time it is read. ServerContext must therefore be
 * filled before anything touches Pack or currentGrid.
 */
using CarpaClient;
using CarpaClient.ImportOCX;
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using SelneFen.ImportOCX;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Vch;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 为所有符合 1
    /// 怕啦0105:1 明细核算 2 有合计行,可汇总 3 无仓库 4 有关联仓库或店铺 5 一般能打印 6 主要用于库存分析,成本流转,收入账 的单据设计的基类基本页面。
    /// 处理了表头通用行为,方便派生。
    /// 表头参照数据来源要选择符合1的，表体参照要选择符合1,2的。
    /// </summary>
    /// <typeparam name="TForm"></typeparam>
    /// <typeparam name="TService"></typeparam>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 有可能是固定数值．
        /// </summary>
        private string[] _kInfo;
        protected bool isLoadDraft;
        private string currentStockId;

        /// <summary>
        /// 只有表体可修改.
        /// </summary>
        protected bool OnlyGridCanModify;
        /// <summary>
        /// 拉单后的界面抽象．
        /// </summary>
        private GoodsBillUI pack;
        /// <summary>
        /// 拉单后的商品业务过程抽象,用这个查各过程的参数
        /// </summary>
        private EventForBaseBill _exGoodsBill;
        public EventHandler Finish;
        /// <summary>
        /// 参与会员卡类型折扣标记
        /// </summary>
        private bool isVipTrigger;

        public GridCalcRunnerNew GridCalcRunner { get; set; }

        public CombinationPtypePriceCalRunner CombinationCalcRunner { get; set; }

        /// <summary>
        /// 按钮点击处理
        /// </summary>
        protected ButtonClickRunner ButtonClickRunner { get; set; }

        protected PrintRunner PrintRunner { get; set; }

        /// <summary>
        /// 串码解析处理
        /// </summary>
        protected SerialRunner SerialRunner { get; set; }

        protected HotKeyRunner HotKeyRunner { get; set; }

        protected GiveBillRunner GiveBillRuuner { get; set; }

        protected BaseEntryCodeRunner EntryCodeRunner { get; set; }
        protected SerialPanelRunner SerialPanelRunner { get; set; }
        /// <summary>
        /// 得到明细表的唯一界面抽象
        /// </summary>
        protected DataGrid currentGrid
        {
            // Reading goes through Pack, so the first read of currentGrid also builds the
            // GoodsBillUI.
            get
            {
                if (Pack != null)
                {
                    return Pack.CurrentGrid;
                }
                return null;
            }
            // The grid is stored on Pack, so later code that reads Pack.CurrentGrid works on the
            // grid the user is editing. AfterCargoSelector sets it before it fills a row.
            set
            {
                if (Pack == null)
                {
                    throw new NullReferenceException("Pack未实例化！");
                }
                Pack.CurrentGrid = value;
            }
        }
        public PriceHandler PriceHandler { get; protected set; }
        /// <summary>
        /// 是否限制打印记录
        /// </summary>
        private bool hasPrintLimit = true;

        /// <summary>
        /// 是否显示品名列规格列尺码颜色列
        /// </summary>
        protected bool canDeleteColumn = true;
        protected EventForBaseBill ExGoodsBill
        {
            // The object is created through ObjectFactory on the first read and cached in
            // _exGoodsBill, so every later read returns the same instance.
            get { return _exGoodsBill ?? (_exGoodsBill = ObjectFactory.Create<EventForBaseBill>(typeof(EventForBaseBill))); }
        }

        protected int selectGridIndex = -1;

        protected object nCompleteTotal = string.Empty;

        protected object nInvoiceTotal = string.Empty;

        private int firstrowindex = -1;

        /// <summary>
        /// 打印带出的值．
        /// </summary>
        public IHashObject PrintData = new HashObject();

        private bool isEnd = false;

        /// <summary>
        /// 当基本信息从不允许变成允许时用来做变化标识
        /// </summary>
        public bool changeFromBtype = false;

        /// <summary>
        /// 是否允许开单时默认生成往来账
        /// </summary>
        protected bool isGetAccount = false;

        /// <summary>
        /// 是否修改
        /// </summary>
        private bool isChanged = false;

        /// <summary>
        /// 表示是否第二次修改
        /// </summary>
        private bool isTwoChanged = false;

        /// <summary>
        /// The UI object is built once and cached in pack. A missing "IfUseMulKtype" entry counts
        /// as false. "billstate" has to be present, because the unboxing cast to BillState does not
        /// accept null.
        /// </summary>
        public override GoodsBillUI Pack
        {
            get
            {
                if (pack != null)
                {
                    return pack;
                }
                pack = new GoodsBillUI(Form, this, TriggerCurrency)
                {
                    _IfUseMulKtype = Convert.ToBoolean(ServerContext["IfUseMulKtype"] ?? false),
                    _auditFlag = (BillState)ServerContext["billstate"] == BillState.已复核
                };
                // AuditValue mirrors the audit flag as a number. For example, billstate 已复核 gives
                // _auditFlag true and AuditValue 1, and any other state gives 0.
                pack.AuditValue = pack._auditFlag ? 1 : 0;
                return pack;

            }
        }

        protected GoodsBillAction()
        {
        }

        /// <summary>
        /// The form goes to BillBaseAction. Pack is not built here but on its first read.
        /// </summary>
        protected GoodsBillAction(TForm form)
            : base(form)
        {
        }

        protected void _refreshBillList()
        {
            // Nothing happens unless FormParams holds ifClose as true, and a missing key counts as
            // false.
            bool ifClose = Form.FormParams.GetValue("ifClose", false);
            if (!ifClose)
            {
            }
            else
            {
                // needrefresh is set only for pages opened with allowPass "1" or with any
                // ShowAudit value. An existing entry is overwritten and a missing one is added.
                if (Form.PageParams.GetValue("allowPass", "0") == "1" ||
                    Form.PageParams.GetValue("ShowAudit") != null)
                {
                    if (Form.FormParams.ContainsKey("needrefresh"))
                    {
                        Form.FormParams["needrefresh"] = "1";
                    }
                    else
                    {
                        Form.FormParams.Add("needrefresh", "1");
                    }
                }
                // needrefresh is written before Close and DoOk run, so it is already in FormParams
                // when they execute.
                Form.Close(true);
                Form.DoOk();
            }
        }
        /// <summary>
        /// 修正网格可编辑状态。
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="enabled"></param>
        protected void doSetGridEnabled(DataGrid grid, bool enabled)
        {
            AppBillUtils.doSetGridEnabled(Pack, grid, enabled);
        }

        public void dobtnPrintRecord(object sender, EventArgs e)
        {
            AppBillUtils.dobtnPrintRecord(Pack);
        }

        /// <summary>
        /// 增加打印次数 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddPrintCount(object sender, EventArgs e)
        {
            // The stock id comes from the hidden bill-number field. The message treats "-1" as a
            // new, unsaved bill, and such a bill cannot have its print count raised.
            string stockid = ((HiddenField) pack.BillNumberId).Value.ToString();
            UIUtils.CheckError(stockid == "-1", "新开单状态下，无需增加打印次数！");
            // The print count can only be raised for bill types that have a configured full-print
            // limit above zero.
            UIUtils.CheckError(UserConfig.BillFullPrintCount(pack.BillType) <= 0, "没有设置打印次数限制，无需增加打印次数！");
            int addcount = 1;
            var billTypeNum = Convert.ToInt32(((HiddenField) pack.BillTypeEdit).Value);
            // Exactly one extra print is requested. The bill type is read from its hidden field as
            // an int and sent as a decimal string, so a non-numeric value makes Convert.ToInt32
            // throw. The result comes back through OnAddPrintCountSucceed.
            Service.AddPrintCount(addcount, stockid, billTypeNum.ToString(),
                                  OnAddPrintCountSucceed);
        }
        public void doBillCustom(object sender, System.EventArgs e)
        {
            CostomFieldUtils.ShowBillCustomDiag(pack.Form);
        }

        

        /// <summary>
        /// 商品选择弹框后执行的操作
        /// </summary>
        /// <param name="e"></param>
        /// <param name="grid">数据表格</param>
        /// <param name="data">选择的商品返回数据</param>
        ///<param name="edit"></param>
        public virtual void AfterCargoSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, XWSelectorEdit edit)
        {
            // With nothing selected, the grid is left untouched. Otherwise only the first selected
            // item, data[0], is used.
            if (data == null)
            {
                return;
            }
            // Pointing currentGrid at this grid makes Pack and the code that follows work on the
            // grid that raised the selector.
            currentGrid = grid;
            var GsRowData = grid.SelectedRowData;
            // When the grid has no selected row, a new HashObject collects the values, and
            // ModifySelectedRowData writes them at the end.
            if (GsRowData == null)
            {
                GsRowData = new HashObject();
            }
            IHashObject grid_editrow = GsRowData;
            var res = (IHashObject)data[0];
            var cargoInfo = new BillCargoInfo();
            // The row is filled from the selection before the stock query is built. The query then
            // reads typeid, ktypeid, goodsnumber and the dates back from the row, so the two steps
            // cannot be swapped.
            cargoInfo.AfterCargoSelectFillK(grid, Pack, edit, grid_editrow, res);
            // Stock is looked up only when the grid shows an accountqty or factqty column.
            if (res != null && (grid.FindColumn("accountqty") != null || grid.FindColumn("factqty") != null))
            {
                // Row values that are missing are sent as empty strings, except ItemID, which
                // defaults to "0".
                var param_in = new HashObject
                {
                    {"PTypeID", grid_editrow.GetValue<string>("typeid", string.Empty)},
                    {"KTypeID", grid_editrow.GetValue<string>("ktypeid", string.Empty)},
                    {"GoodsNumber", grid_editrow.GetValue<string>("goodsnumber", string.Empty)},
                    {"ItemID", grid_editrow.GetValue<string>("itemid", "0")},
                    {"producedate", grid_editrow.GetValue<string>("producedate", string.Empty)},
                    {"validdate", grid_editrow.GetValue<string>("validdate", string.Empty)}
                };
                // For 调拨单, 进出单 and 出库单 the outgoing cargo id is used, or 0 when the row has none.
                // Other bills prefer outcargoid when both the column and the value exist, then
                // cargoid, then 0. For example, a row with cargoid 5 and no outcargoid column
                // sends CargoID 5.
                if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
                {
                    if (Pack.BillType == BillType.调拨单 || Pack.BillType == BillType.进出单 || Pack.BillType == BillType.出库单)
                    {
                        param_in.Add("CargoID", grid_editrow.ContainsKey("outcargoid")
                                                ? grid_editrow["outcargoid"]
                                                : 0);
                    }
                    else
                    {
                        if (grid.FindColumn("outcargoid") != null && grid_editrow.ContainsKey("outcargoid"))
                            param_in.Add("CargoID", grid_editrow["outcargoid"]);
                        else
                            param_in.Add("CargoID", grid_editrow.ContainsKey("cargoid") ? grid_editrow["cargoid"] : 0);
                    }
                }
                // A cost price is sent only when SysData.Costing is 0 or 3 and the bill type is
                // not in the listed codes. goodsnumberprice wins over goodscostprice, and the
                // value is empty when both are empty. For example, goodsnumberprice "" and
                // goodscostprice "12.5" send "12.5".
                if ((SysData.Costing == 3 || SysData.Costing == 0) && !AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "34,144,301"))
                {
                    param_in.Add("goodscostprice",
                                 grid_editrow.GetValue<string>("goodsnumberprice",
                                                               string.Empty) != string.Empty
                                     ? grid_editrow.GetValue<string>("goodsnumberprice")
                                     : grid_editrow.GetValue<string>("goodscostprice",
                                                                     string.Empty) != string.Empty
                                           ? grid_editrow.GetValue<string>("goodscostprice")
                                           : string.Empty);
                }
                // When the form has no IfWx checkbox, a new CheckBox is read in its place.
                var ifWxCheck = pack.Form.FindControl<CheckBox>("IfWx") ?? new CheckBox();
                if ((bool) ifWxCheck.Value)
                {
                    param_in.Add("ifwx", 1);
                    // The indexer overwrites any CargoID chosen above, and it also adds the key
                    // when the cargo columns were absent. As a result, these requests always ask
                    // for cargo 0.
                    param_in["CargoID"] = 0;
                }
                // The commission bill types likewise force CargoID to 0 and add the ifcommission
                // flag.
                if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "145,146,141,142"))
                {
                    param_in.Add("ifcommission", 1);
                    param_in["CargoID"] = 0;
                }
                ClientBillUtils.GetStockQtyUnitIdParam(param_in, grid_editrow);
                // A row without isSelectedGoodsNo sends "0".
                param_in["isSelectedGoodsNo"] = grid_editrow.GetValue<string>("isSelectedGoodsNo", "0");
                // The experience retail bills and 进出单 refresh only factqty from
                // GetFactGoodsStockQty. All other bills refresh accountqty and the three
                // unit-quantity strings from GetGoodsStocksQTY. A null or empty result leaves the
                // row's values unchanged.
                if (Pack.BillType == BillType.零售单_体验 || Pack.BillType == BillType.零售退货单_体验 ||
                    Pack.BillType == BillType.进出单)
                {
                    var resdata = Service.GetFactGoodsStockQty(param_in);
                    if (resdata != null && resdata.Count > 0)
                    {
                        grid_editrow["factqty"] = resdata.GetValue<decimal>("factqty", 0);
                    }
                }
                else
                {
                    var resdata = Service.GetGoodsStocksQTY(param_in);
                    if (resdata != null && resdata.Count > 0)
                    {
                        grid_editrow["accountqty"] = resdata.GetValue<Decimal?>("accountqty");
                        grid_editrow["saleunitqty"] = resdata.GetValue<string>("saleunitqty");
                        grid_editrow["buyunitqty"] = resdata.GetValue<string>("buyunitqty");
                        grid_editrow["stockunitqty"] = resdata.GetValue<string>("stockunitqty");
                    }
                }
            }
            // Picking bills copy the selected item's qty into stockmqty, and 0 is used when the
            // value cannot be read.
            if (Pack.BillType == BillType.拣货单 && res != null && res.ContainsKey("qty"))
                grid_editrow["stockmqty"] = res.GetValue<decimal>("qty", 0);
            // The row is written back once, after every change above. When the grid had no
            // selected row, the new HashObject is passed instead.
            grid.ModifySelectedRowData(grid_editrow);
        }

        /// <summary>
        /// 删除行时是否校验是否可以删除
        /// </summary>
        /// <param name="sender">grid对象 DataGrid</param>
        /// <param name="e">附加的行数据</param>
        protected void Grid_RowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            // Serial POS bills never allow a row to be deleted, and no message is shown.
            if (IsSerialPosBill())
            {
                e.Cancel = true;
                return;
            }

            // The remaining checks run only when PageParams has isallchange 1 and a row is
            // selected. Otherwise the deletion goes ahead. These checks read
            // Pack.Grid.SelectedRowData, while the final coupon check reads e.RowData.
            if (base.PageParams.GetValue<int>("isallchange") != 1 || Pack.Grid.SelectedRowData == null) return;
            IHashObject _gridrowdata = Pack.Grid.SelectedRowData;
            // Only the first matching flag applies. It cancels the deletion and names the process
            // that holds the row: goods settlement, invoices, returns, receipts, shelving or
            // picking. The sale-back and buy-back flags block deletion only on 销售单 and 进货单, and
            // only when UserConfig.QtySaleBack or QtyBuyBack is on.
            if (_gridrowdata.GetValue<int>("balancedforgoods") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除按商品结算的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbybuyinvoice") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除采购发票调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbysaleinvoice") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除销售发票调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbyappraisalbackbill") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除暂估退货调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbysendbackbill") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除发出商品退货单调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbysalereceipt") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除销售发货开票调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbybuyreceipt") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除采购暂估开票调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbysaleback") == 1 && Pack.BillType == BillType.销售单 && UserConfig.QtySaleBack)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除销售退货调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbybuyback") == 1 && Pack.BillType == BillType.进货单 && UserConfig.QtyBuyBack)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除采购退货调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbyshelvesbill") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除上架调用的明细！");
            }
            else if (_gridrowdata.GetValue<int>("calledbypickbill") == 1)
            {
                e.Cancel = true;
                MessageBox.Show("不能删除拣货调用的明细！");
            }
            else if ((e.RowData).GetValue<int>("hascoupon") == 1)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 导入配置文件
        /// </summary>
        /// <param name="xmlConfig"></param>
        public void ImportIniData(String xmlConfig)
        {
            // A null or empty configuration does nothing, and the account-activation check is
            // skipped in that case.
            if (string.IsNullOrEmpty(xmlConfig)) return;
            UIUtils.CheckError(!SysData.IfValidateAccount, "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject serverContextextract = new HashObject();
            // ImportUtils.Add registers a context holding the current user id, and the exchange id
            // it returns links SendConfigData to that context. Add must therefore run first.
            serverContextextract.Add("UserID", UserInfo.UserID);

            var objExchangeId = ImportUtils.Add(serverContextextract);
            ImportUtils.SendConfigData(xmlConfig, objExchangeId);
        }
        #region 仓库 商品列表 数据表格共用方法封装

        #region 主界面按钮与打印方法集

        protected virtual void _refreshVisible(global::Galbenia.Windows.Controls.Form form)
        {
            // These button names go to AppBillUtils.refreshVisible as exceptions. VaildataSave is
            // among them, and its visibility is decided further down.
            String[] exceptBtn ={"VaildataSave", "GetComb", "ResetMoney", "LoadRequestBill",
                          "LoadDiyDraft", "LoadLendBill","btnAllDiscount","btnImport","RefreashAccountQty"};
            AppBillUtils.refreshVisible(Pack, ServerContext, form, exceptBtn);

            //2.2 处理增加打印次数的显示  按打印次数控制
            IControl btnpirntcount = pack.Form.FindControl<IControl>("btnAddPrintCount");
            if (btnpirntcount != null)
            {
                // For user id "00001" the add-print-count button is always hidden. For every other
                // user it is shown only when the bill type's full-print limit is above zero and
                // LIMIT_BILL_ADDPRINTCOUNT holds.
                btnpirntcount.IsVisible = UserInfo.UserID != "00001"
                                             ? UserConfig.BillFullPrintCount(pack.BillType) > 0 && Limit.LIMIT_BILL_ADDPRINTCOUNT
                                             : false;
            }

            // Without the draft query limit for this bill type, the load-draft control is hidden
            // when the form has one.
            if (ClientBillUtils.GetDraftQueryLimit((int)Pack.BillType) == false && Pack.LoadDraft != null)
                Pack.LoadDraft.IsVisible = false;

            //2.2.1 没启用【暂存待审核单据】权限和启用【暂存待审核单据二审】权限,则是否现实暂存审核按钮由主界面的参数决定.开启模块权限放开限制
            if (ClientBillUtils.GetDraftEditLimit((int)Pack.BillType) == false && ClientBillUtils.GetVchPassLimit((int)Pack.BillType) && ((base.PageParams.GetValue<string>("allowPass", "0") == "1")))
            {
                Pack.VaildataSave.IsVisible = true;
                Pack.VaildataSave.IsEnabled = true;
            }

            //2.2.2 启用了【暂存审核】权限
            if (ClientBillUtils.GetVchPassLimit((int)Pack.BillType) && Limit.LIMIT_PASS && ((base.PageParams.GetValue<string>("allowPass", "0") == "1")))
            {
                // Both blocks only show and enable VaildataSave and never hide it, and both
                // require allowPass "1". When neither condition holds, the button keeps the state
                // it already had.
                Pack.VaildataSave.IsVisible = true;
                Pack.VaildataSave.IsEnabled = true;
            }

        }

        /// <summary>
        /// 设置已审核单据可编辑 
        /// </summary>
        protected void SetSpecialAudit()
        {
            AppBillUtils.SetSpecialAudit(Pack, ServerContext);
        }

        #endregion

        /// <summary>
        /// 显示价格策略
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ShowPriceRule(object sender, EventArgs e)
        {
            //No.1276 但不启用高级价格策略时,点击商品行的"价格策略"显示第1行的价格
            UIUtils.CheckError((ServerContext["pricestyle"] as IHashObject).GetValue<string>("istoppolicy") != "1", "没有启用高级价格！");

            IHashObject returndata;
            // When the form has a stock control, the stock, employee and branch must all be
            // filled, and the stock id is sent as ktypeid. Otherwise only the employee and branch
            // are checked, and ktypeid is sent empty.
            if (Pack.stockEdit != null)
            {
                if ((Pack.stockEdit.Value == null) || string.IsNullOrEmpty(Pack.stockEdit.Value.ToString())
                    || (Pack.Employee.Value == null) || string.IsNullOrEmpty(Pack.Employee.Value.ToString())
                    || ((Pack.Subsite.Value == null) || string.IsNullOrEmpty(Pack.Subsite.Value.ToString())))
                {
                    UIUtils.CheckError(true, "表头信息不完整,无法取价！");
                    return;
                }
                // SaveData collects the current form values, which supply the VIP card type, deal
                // partner and partner ids.
                returndata = Form.SaveData();
                IPageAction openutype = ObjectFactory.Create<PriceRuleListShowPageAction>();
                openutype.PageParams["ktypeid"] = Pack.stockEdit.Value;
                // etypeid is the logged-in user's id. The Employee control is only checked for
                // being filled.
                openutype.PageParams["etypeid"] = UserInfo.UserID;
                openutype.PageParams["stypeid"] = Pack.Subsite.Value;
                openutype.PageParams["cid"] = Pack.Currency.Value;
                openutype.PageParams["vipcardtypeid"] = returndata.GetValue<string>("vipcardtypeid");
                openutype.PageParams["dealbtypeid"] = returndata.GetValue<string>("dealbtypeid");
                openutype.PageParams["btypeid"] = returndata.GetValue<string>("btypeid");
                openutype.PageParams["billtype"] = (int)Pack.BillType;

                // A branch id shorter than three characters is rejected before the modal opens.
                // For example, "12" fails this check.
                UIUtils.CheckError((Pack.Subsite.Value == null || Pack.Subsite.Value.ToString().Length < 3), "请选择分支机构！");
                openutype.ExecuteModal();
                return;
            }
            if ((Pack.Employee.Value == null) || string.IsNullOrEmpty(Pack.Employee.Value.ToString())
                 || ((Pack.Subsite.Value == null) || string.IsNullOrEmpty(Pack.Subsite.Value.ToString())))
            {
                UIUtils.CheckError(true, "表头信息不完整,无法取价！");
                return;
            }
            returndata = Form.SaveData();
            {
                IPageAction openutype = ObjectFactory.Create<PriceRuleListShowPageAction>();
                // The parameters match the branch above, except that no stock id is sent.
                openutype.PageParams["ktypeid"] = string.Empty;
                openutype.PageParams["etypeid"] = UserInfo.UserID;
                openutype.PageParams["stypeid"] = Pack.Subsite.Value;
                openutype.PageParams["cid"] = Pack.Currency.Value;
                openutype.PageParams["vipcardtypeid"] = returndata.GetValue<string>("vipcardtypeid");
                openutype.PageParams["dealbtypeid"] = returndata.GetValue<string>("dealbtypeid");
                openutype.PageParams["btypeid"] = returndata.GetValue<string>("btypeid");
                openutype.PageParams["billtype"] = (int)Pack.BillType;

                UIUtils.CheckError((Pack.Subsite.Value == null || Pack.Subsite.Value.ToString().Length < 3), "请选择分支机构！");
                openutype.ExecuteModal();
            }
        }

        /// <summary>
        /// 判断当前单据是否含有业务伙伴
        /// </summary>
        /// <returns></returns>
        protected bool havingBType()
        {
            // The result is true only when the bill type number from BillTypeEdit appears in this
            // comma list. A new bill type that carries a partner has to be added to the list.
            string str = "184,300,11,45,160,139,140,142,143,141,185,301,34,6,161,126,144,146,147,145,87,71,88,72,148,150,149,151,165,166,167,168,169,170,171,172,162,163,201,202,183";
            return AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), str);
        }
        #region 单据修改、反填修改
        /// <summary>
        /// 设置审核状态下的单据允许修改
        /// </summary>
        protected void SetEditAuditBill()
        {
            AppBillUtils.SetEditAuditBill(Pack, new[] { "RedWord", "modifyBill", "btnPerformance" });
        }

        /// <summary>
        /// 设置单据的反填和修改状态，门店管理和USBKEY客户端专用
        /// </summary>
        /// <param name="ifyearbill">批量反填存在上年单据标志</param>
        protected void SetModifyAndRedWord(HiddenField ifyearbill)
        {
            AppBillUtils.SetModifyAndRedWord(Pack, ServerContext, ifyearbill);
        }
        #endregion


        #region 控件效果设定,必填等等 /isVisibled可见性样式
        /// <summary>
        /// 设置标签效果，单据类型变动后会重新设置，会覆盖其他设置
        /// </summary>
        /// <returns>
        /// 0 正常
        /// 1 暂估 (3107)
        /// 2 结算标志，结算方式  (3107,118,346)
        /// 3 优惠方式 (3206)
        /// 4 优惠比例 (3206,1114(discountproper))
        /// 5 优惠金额 (3206,1114(discountmoney))
        /// 6 供应商 (3105)
        /// 7 备注 (3-0)
        /// </returns>
        private void SetControlLableColor()
        {
            // The common label effects run first and the virtual hook runs second, so an override
            // can replace what the common step set.
            SetCommonControlLableColor();           //对一般单据的标签进行效果显示
            SetOtherControlLableColor();            //对特殊单据的标签进行效果显示
        }

        /// <summary>
        /// 对一般单据的标签进行效果显示
        /// </summary>
        private void SetCommonControlLableColor()
        {
            AppBillUtils.SetCommonControlLableColor(Pack);
        }

        /// <summary>
        /// 对特殊单据的标签进行效果显示
        /// </summary>
        public virtual void SetOtherControlLableColor()
        {
        }

        /// <summary>
        /// 控件显示/隐藏
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="isVisibled"></param>
        protected void SetControlVisibled(string[] controlName, bool isVisibled)
        {
            AppBillUtils.SetControlVisibled(Pack, controlName, isVisibled);
        }

        #endregion

        /// <summary>
        /// 隐藏属性列(多规格为品名列、规格列、尺码颜色列)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenColumn(object sender, EventArgs e)
        {
            // The sender must be a CheckBox. Its checked state is passed to the bool overload, and
            // any other sender makes the `as` cast yield null and the property read throw.
            doHiddenColumn((sender as CheckBox).IsChecked);
        }


        #endregion
    }
}
