/*
 * Adjusts the controls of a goods bill form: which detail-grid columns, header selectors, buttons
 * and currency editors are shown, read-only or enabled. It decides from page parameters (such as
 * isini, ShowAudit, ModifyAuditBill and from), server-context flags, user configuration,
 * permission limits and the bill type. During form setup, InitFieldProperty, InitEventHandlers,
 * InitPageData and InitControlsProperty prepare the form, and InitControlsProperty runs the head,
 * grid and tail steps before the audit and save-button logic. Later grid events undo the header
 * locks once every detail row is deleted, and can strip rows whose quantity is zero.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Controls;

using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Vch.Extensions;

using CarpaServer.Common.Proxy;
using CarpaServer.Utils.Proxy;
using CarpaServer.Vch.Proxy;

using CommonProxy = CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService>
    {
        /// <summary>
        /// 隐藏或显示接件相关列
        /// </summary>
        public virtual void doHiddenColumn(bool isVisible)
        {
            // The argument is inverted, so doHiddenColumn(true) hides the columns and
            // doHiddenColumn(false) shows them. On the bill settings page (isini "1") they stay
            // hidden whatever is passed.
            bool visible = !isVisible;
            if (PageParams.GetValue<string>("isini") == "1")
                visible = false;
            DataGrid grid = Pack.Grid;
            // The serial column also depends on the ifuseserial setting, which defaults to true.
            // When that setting is off, the column stays hidden even if the other columns become
            // visible.
            if (!Pack.UserConfigHash.GetValue<bool>("ifuseserial", true))
                grid.FindColumn("jiejianserial").IsVisible = false;
            else
                grid.FindColumn("jiejianserial").IsVisible = visible;
            // These seven columns always take the same visibility, so they are switched together
            // in one loop.
            string[] columnNames = new string[] { "jiejianusercode", "jiejianfullname", "jiejianbuydate", "jiejianerrdes", "jiejianrepairmode", "jiejianstate", "jiejiancode" };
            foreach (string columnName in columnNames)
            {
                grid.FindColumn(columnName).IsVisible = visible;
            }
        }

        public virtual void _doRefresh()
        {
        }

        public virtual void _refreshUI()
        {
        }

        private void Grid_AfterDataBind(object sender, EventArgs e)
        {
            // BeginInvoke queues the refresh on the UI dispatcher. It runs after the current
            // data-bind handling returns, not inside it.
            Form.Dispatcher.BeginInvoke(new Action(RefreshAfterDataBind));
        }

        public bool GetBillIsAudit(int billtype, string billNumberId)
        {
            return Service.GetBillIsAudit(billtype, billNumberId);
        }

        /// <summary>
        /// 明细全部删除后，恢复表头控件的可编辑状态
        /// </summary>
        public void Grid_RowDeleted(object sender, EventArgs e)
        {
            // Uses the first grid that exists, checked in the order Grid, GridOut, GridIn. Fee
            // allocation bills use their own fee grid instead.
            DataGrid grid = Pack.Grid ?? Pack.GridOut ?? Pack.GridIn;
            if (Pack.BillType == BillType.费用分摊单)
                grid = Pack.GridFy;
            IList rows = grid.SaveData();
            // The header is unlocked only when the last detail row is gone. If any row remains,
            // nothing changes.
            if (rows != null && rows.Count != 0)
                return;

            IHashObject data = Form.SaveData();
            // cid defaults to 1 when absent. The exchange-rate editor is only touched when cid is
            // something other than 1.
            int cid = data.GetValue<int>("cid", 1);
            data["isfromorder"] = false;
            Pack.chkLendToSale.IsEnabled = true;
            Pack.chkBorrowToBuy.IsEnabled = true;

            var subsite = Form.FindControl<XWSelectorEdit>("Subsite");
            if (subsite != null)
                subsite.IsReadOnly = false;
            var btype = Form.FindControl<XWSelectorEdit>("Btype");
            if (btype != null)
                btype.IsReadOnly = false;
            var denominated = Form.FindControl<XWSelectorEdit>("Denominated");
            if (denominated != null)
                denominated.IsReadOnly = false;

            var exchangeRate = Pack.Form.FindControl<TextEditBase>("ExchangeRate");
            if (exchangeRate != null && cid != 1)
            {
                // With foreign currency enabled, the rate becomes editable. Otherwise it is left
                // read-only and disabled.
                exchangeRate.IsReadOnly = !SysData.IsForeignCurrency;
                exchangeRate.IsEnabled = SysData.IsForeignCurrency;
            }

            if (Pack.BillType == BillType.批发单 || Pack.BillType == BillType.批发退货单)
            {
                // The employee selector is re-enabled only for a super administrator, or when the
                // BillEditEmployee setting is off.
                if (UserInfo.IsSuperAdmin || !UserConfig.BillEditEmployee)
                    ((XWSelectorEdit)Form.FindControl("Employee")).IsEnabled = true;
                ((XWSelectorEdit)Form.FindControl("Subsite")).IsEnabled = true;
                ((XWSelectorEdit)Form.FindControl("Department")).IsEnabled = true;
                ((XWSelectorEdit)Form.FindControl("StockOut")).IsEnabled = true;
                ((XWSelectorEdit)Form.FindControl("StockIn")).IsEnabled = true;
                if (Form.FindControl("IsUseCarGo") != null)
                    ((CheckBox)Form.FindControl("IsUseCarGo")).IsEnabled = true;
            }

            var couponNote = Pack.Form.FindControl<TextLabel>("CouponNote");
            // The currency refresh is skipped while the coupon note label shows text.
            if (couponNote == null || string.IsNullOrEmpty(couponNote.Text))
                GridClearFreshCurrencyEnabled();

            if (Pack.BillType == BillType.批发单 || Pack.BillType == BillType.批发退货单)
                InvokeAllotApplyBillControlReadOnly(false);
        }

        /// <summary>
        /// 明细清空后刷新币种控件的可用状态
        /// </summary>
        protected virtual void GridClearFreshCurrencyEnabled()
        {
            // If the form has no Currency control, a detached DropDownEdit takes the settings.
            // This lets the code below run without null checks.
            DropDownEdit currency = Pack.Form.FindControl<DropDownEdit>("Currency") ?? new DropDownEdit();
            List<BillType> excludeTypes = new List<BillType>()
            {
                BillType.其他收入单, BillType.费用单, BillType.预付款单, BillType.预收款单, BillType.提货券回收单,
                BillType.提货券销售单, BillType.礼券回收单, BillType.礼券销售单, BillType.储值卡退款单, BillType.储值卡充值单,
                BillType.会员积分调整单, BillType.会员积分兑换单, BillType.会员换卡单, BillType.会员退卡单, BillType.会员充值单,
                BillType.配货单, BillType.批发单, BillType.批发退货单, BillType.内部调拨单, BillType.内部调拨退货单,
                BillType.会员积分调整单, BillType.资金调拨单, BillType.外币兑换单, BillType.委托发货单, BillType.委托退货单,
                BillType.借出单, BillType.借入单, BillType.报损单, BillType.报溢单, BillType.加盟配货单,
                BillType.加盟退货单, BillType.成本调价单
            };
            // For every bill type in this list the currency editor is left as it is.
            if (excludeTypes.Contains(Pack.BillType))
                return;
            var data = Pack.Form.DataSource as IHashObject;
            bool isPayType = false;
            if (data != null)
                isPayType = data.GetValue<string>("paytype", "0") == "1";
            // A paytype of "1" locks the currency even when foreign currency is enabled. For
            // example, with foreign currency on and paytype "1", IsReadOnly is true and IsEnabled
            // is false.
            currency.IsReadOnly = !SysData.IsForeignCurrency || isPayType;
            currency.IsEnabled = SysData.IsForeignCurrency && !isPayType;
        }

        public bool IsAudit(string billNumberId, string billCode)
        {
            return Service.IsAudit(billNumberId, billCode);
        }

        public bool IsCheck(string billNumberId)
        {
            return Service.IsShowShgc(billNumberId);
        }

        /// <summary>
        /// 获取修改单据的全部过账状态
        /// </summary>
        private void GetModifyBillAllState()
        {
            // Reads the bill snapshot from the server context. Without a bill or without detail
            // rows there is nothing to merge.
            HashObject bill = (HashObject)Pack.Form.ServerContext["bill"];
            if (bill == null || bill.Count == 0)
                return;
            IList details = bill.GetValue<IList>("details");
            if (details == null || details.Count == 0)
                return;
            // Each map key names a field that holds 1 when the matching posting state applies.
            Dictionary<string, EPublicBillState> stateMap = this.GetBillStateMap();
            foreach (KeyValuePair<string, EPublicBillState> state in stateMap)
            {
                // States are ORed into PostedBillState and are never cleared here. For example,
                // head key A equal to 1 plus one detail with key B equal to 1 leaves both the A
                // and B flags set.
                if (bill.GetValue<int>(state.Key, 0) == 1)
                    PostedBillState |= state.Value;
            }
            foreach (IHashObject detail in details)
            {
                if (detail == null || detail.Count == 0)
                    continue;
                foreach (KeyValuePair<string, EPublicBillState> state in stateMap)
                {
                    if (detail.GetValue<int>(state.Key, 0) == 1)
                        PostedBillState |= state.Value;
                }
            }
        }

        #region Ini

        /// <summary>
        /// 检查单据导入限制
        /// </summary>
        private bool CheckBillImprotlimit()
        {
            // A true canimport flag allows import outright. Otherwise the importBillEx option
            // decides, and it counts as false when that variable is absent.
            if (ServerContext.VariableExists("canimport") && (bool)this.ServerContext["canimport"])
            {
                return true;
            }
            //单据导入选项（默认为关闭）
            return ServerContext.VariableExists("importBillEx") ? (bool)this.ServerContext["importBillEx"] : false;
        }

        public virtual void DoDeleteIsQtyZero(object sender, EventArgs e)
        {
            // Grid and GridFy are handled as alternatives, with GridFy used only when Grid is
            // null. GridIn and GridOut are each checked on their own.
            if (pack.Grid != null)
            {
                DeleteQtyZeroRow(pack.Grid);
            }
            else if (pack.GridFy != null)
            {
                DeleteQtyZeroRow(pack.GridFy);
            }
            if (pack.GridIn != null)
            {
                DeleteQtyZeroRow(pack.GridIn);
            }
            if (pack.GridOut != null)
            {
                DeleteQtyZeroRow(pack.GridOut);
            }
        }

        /// <summary>
        ///删除数量为零的行
        /// </summary>
        protected void DeleteQtyZeroRow(DataGrid grid, Action<int> beforeDeleted = null)
        {
            // The index moves forward only when a row is kept, because deleting a row shifts the
            // following rows down into position i. For example, qty values [0, 0, 5]: row 0 is
            // deleted twice, then the 5 is kept at index 0 and the loop ends with one row.
            for (int i = 0; i < grid.RecordCount; )
            {
                var row = grid.FindRowData(i);
                // Null rows, empty rows and rows whose qty is missing or 0 are all deleted.
                if (row == null || row.Count == 0 || row.GetValue<decimal>("qty", 0M) == 0M)
                {
                    // The callback gets the index the row has before it is deleted.
                    if (beforeDeleted != null)
                        beforeDeleted(i);
                    grid.DeleteRow(i);
                }
                else
                {
                    i++;
                }
            }
        }

        private void InitFieldProperty()
        {
            // The refresh after data binding is hooked only for continuous printing and only when
            // the bill type can be printed. Assembly and split bills bind their inbound grid; all
            // other types bind the main grid.
            if (!ContinuousPrintUtils.IsCanNotPrint(((int)Pack.BillType).ToString()) && this.PageParams.ContainsKey("isContinuousPrint"))
            {
                if (Pack.BillType == BillType.组装单 || Pack.BillType == BillType.拆分单)
                    Pack.GridIn.AfterDataBind += Grid_AfterDataBind;
                else
                Pack.Grid.AfterDataBind += Grid_AfterDataBind;
            }
            // A missing IfUseMulKtype variable counts as false. InitSelectors later passes this
            // flag on to warehouse selectors.
            isMulKtype = this.ServerContext["IfUseMulKtype"] != null && (bool)this.ServerContext["IfUseMulKtype"];
            RunnerFactory();
            // A bill counts as print-limited when either the print limit or the report limit
            // applies to its type.
            this.hasPrintLimit = BillPrintLimitUtils.GetPrintLimit(Pack.BillType) || BillPrintLimitUtils.GetReportLimit(Pack.BillType);

            //以前总数
            this.nCompleteTotal = pack.NCompleteTotal.Value;
            //发票金额
            this.nInvoiceTotal = pack.NInvoiceMoney.Value;
        }

        private void InitEventHandlers()
        {
            Form.SaveFormConfigSuccessed += Form_SaveFormConfigSuccessed;
            (Pack.acReport ?? ObjFty.NewT<ReportAction>()).InitReportStyle += DoInitReportStyle;
            if (Pack.BillDate != null)
                Pack.BillDate.Change += (obj, args) => DoBillDateChanged();

            //清红字时，把单据日期强制更新为当前日期
            this.Form.Loaded += (sender, e) =>
            {
                // The bill date is refreshed on load only when this action's page parameters give
                // a from other than 2 while the form's page parameters give 2.
                if (PageParams.GetValue<int>("from", 0) != 2 && Convert.ToInt32(Form.PageParams["from"]) == 2)
                {
                    DoBillDateChanged();
                }
            };
        }

        private void InitPageData()
        {
            AppBillUtils.GetIniInfo(this.Pack, this.ServerContext); //获得基本参数设置信息
            // The account quantities are computed on the bound data before the rebind below, so
            // the rebind shows them.
            this.doAccountQty((IHashObject)Pack.Form.DataSource);

            //强制刷新一次，用于数据绑定时，没有界面
            Pack.Form.DataSource = Pack.Form.DataSource;
        }

        protected virtual void InitControlsProperty()
        {
            // Head, grid and tail are set up first. The steps after that read or override the
            // visibility those three set.
            InitHeadControlProperty();
            InitGridControlProperty();
            InitTailControlProperty();

            DoAddControlerAttribute();
            AppBillUtils.setAuditValue(Pack, PageParams);//从综合查询进来只能修改审核(PageParams["ifaudit"];0不审核，2只审核审核)
            this._refreshUI();
            this.GetMultAtype();
            this._refreshVisible(this.Form);

            // Runs before ShowSaveButtun. The audit-button logic there can still hide buttons
            // after the edit-mode setup.
            EditAduitBill();
            // 是审核状态(PageParams如果单据已审核慎重修改单据)
            ShowSaveButtun();

            CheckAllDiscountShow();

            this.SetPriceSelectSeleted();

            this.InitExternalControlProperty();
        }

        private void InitHeadControlProperty()
        {
            AppBillUtils.doEmployeeLock(Pack, ServerContext);//雇员限制权限
            // Null entries are allowed; InitSelectors skips them.
            InitSelectors(new[] { Pack.Employee, Pack.Department, Pack.stockEdit, Pack.stockInEdit, Pack.stockOutEdit, Pack.Btype, Pack.Atype, Pack.Denominated }, Pack.BillType);//初始化单据选择器属性

            Pack.FixedPageHeaderControlWith();
            SetCurrencyByUnit();

            SetControlLableColor();
            if (Pack.Atypeid1CanSelect != null)
                Pack.Atypeid1CanSelect.IsVisible = SysData.isuseacsystem;
            if (pack.Atypeid2CanSelect != null)
                pack.Atypeid2CanSelect.IsVisible = SysData.isuseacsystem;

            SetStockInReadOnly((IHashObject)pack.Form.DataSource);//判断是否转出库
            IsBillHeadVisible();

            // The lock below needs all of these: the bill type value is one of the listed codes, a
            // subsite is chosen, the type loads drafts, the server forbids changing the supplier
            // type, and this is not the settings page.
            if (AppUtils.CheckExists((Pack.BillTypeEdit.Value).ToString(), "34,146,145,142,141"))
            {
                if (!string.IsNullOrEmpty(Convert.ToString(Pack.Subsite.Value)) && Pack.BillType.isLoadBillDraft())
                {
                    // The IfStypeCanModify variable is cast directly, so it has to be present for
                    // these bill types.
                    if ((!(bool)this.ServerContext["IfStypeCanModify"] && PageParams.GetValue<string>("isini") != "1"))
                    {
                        Pack.Btype.IsReadOnly = true;
                        Pack.Denominated.IsReadOnly = true;
                    }
                }
            }

            if (Pack.Explain != null)
                Pack.Explain.ShowHint = true;
            if (Pack.Comment != null)
                Pack.Comment.ShowHint = true;

            this.InitlizeDigitPrecision();
        }

        private void InitGridControlProperty()
        {
            // When virtual stock is turned off in the user configuration, that column is hidden if
            // the grid has it.
            if (!UserConfig.PtypeVirtualStock)
            {
                var grid = GetXWGrid();
                var column = grid.FindColumn("virtualstockqty");
                if (column != null)
                    column.IsVisible = false;
            }
            this.FilterChars();
            doSetRelaceText((IHashObject)Form.DataSource);
            InitlizeDataGrid(Pack.Grid, Pack.GridIn, Pack.GridOut, Pack.GridCombination);

            //初始化各种业务配置
            AppBillUtils.IsVisableReadOnly(Pack, this.ServerContext, PageParams);
            AppBillUtils.IsShowCustomassistantunit(Pack, this.ServerContext, PageParams);

            //批次单位数量
            this.SetUnitAccountQtyVisible();
        }

        private void InitTailControlProperty()
        {
            if (Pack.QueryPtype != null)
                Pack.QueryPtype.Text = "选商品";

            var btnWxPayInfo = Form.FindControl<Button>("WxGathering");
            var btnAlipayInfo = Form.FindControl<Button>("AlipayGathering");
            var formfrom = this.PageParams.GetValue<int>("from", 0);//进入单据时，判断是否为重新开单
            var isModifyPosBill = Pack.IsModifyPosBill();
            // A missing IsDraftBill variable counts as false, and GridReadOnly counts only when
            // its text is "1".
            var isDraftBill = this.Form.ServerContext.VariableExists("IsDraftBill") ? Convert.ToBoolean(this.Form.ServerContext["IsDraftBill"]) : false;
            var isGridReadOnly = this.Form.ServerContext.VariableExists("GridReadOnly") ? this.Form.ServerContext["GridReadOnly"].ToString() == "1" : false;
            if (null != btnWxPayInfo)
            {
                bool visible = Service.GetPayInfoVisible(2);
                // The WeChat button needs the service to allow pay type 2. The bill must also be
                // new (id "-1"), reopened (from 2) or a draft, must not be an edited POS bill, and
                // must not have a read-only grid.
                btnWxPayInfo.IsVisible = visible
                                         &&
                                         ((Pack.BillNumberId.Value.ToString() == "-1"
                                          || formfrom == 2 || isDraftBill)
                                          && !isModifyPosBill
                                         && !isGridReadOnly);//不是新单据且非重新开单进不可见
            }
            if (null != btnAlipayInfo)
            {
                // Same rule as the WeChat button, but for pay type 1.
                bool visible = Service.GetPayInfoVisible(1);
                btnAlipayInfo.IsVisible = visible
                                          &&
                                          ((Pack.BillNumberId.Value.ToString() == "-1"
                                           || formfrom == 2 || isDraftBill)
                                          && !isModifyPosBill
                                         && !isGridReadOnly);//不是新单据且非重新开单进不可见
            }
        }

        private void CheckAllDiscountShow()
        {
            // Each early return keeps the whole-bill discount control as the layout defined it.
            if (this.Pack.Grid == null || this.Pack.AllDiscount == null)
                return;
            if (this.Pack.hdnGridReadOnly == null)
                return;
            if (this.PageParams.GetValue<string>("isini") == "1")//单据设置页面,不检查
                return;
            if (this.Pack.hdnGridReadOnly.Value.ToString().Length == 0)//单据设置页面,不检查
                return;
             Column column = this.Pack.Grid.FindColumn("curmsaleprice");
             if (column == null)
                 return;
            // Visible only when hdnGridReadOnly is not 1 and the whole-bill discount permission is
            // held. The sale price column must also be editable, unless the bill is a catering
            // retail or on-site promotion bill.
            this.Pack.AllDiscount.IsVisible = Convert.ToInt16(this.Pack.hdnGridReadOnly.Value.ToString()) != 1 && Limit.LIMIT_AllBILL_DISCOUNT && ((!column.IsReadOnly || this.Pack.BillType == BillType.餐饮零售) || this.Pack.BillType == BillType.现场促销);
            // The nodiscount server flag is cast directly. It enables the control only while the
            // bill uses no exchange coupon.
            if ((bool)this.ServerContext["nodiscount"] && !this.Pack.IsUseExchangeCoupon())
            {
                this.Pack.AllDiscount.IsEnabled = true;
            }
            else
            {
                this.Pack.AllDiscount.IsEnabled = false;
            }
        }

        /// <summary>
        /// 为控件添加属性设置参数
        /// </summary>
        protected virtual void DoAddControlerAttribute()
        {
            AppBillUtils.DoAddControlerAttribute(Pack);
        }

        /// <summary>
        /// 检查单据保存控制参数
        /// </summary>
        public virtual void ShowSaveButtun()
        {
            // In audit view every detail grid is disabled. The validate-save button appears only
            // with the server flag and the pass permission.
            if (PageParams.GetValue<string>("ShowAudit") == "1")
            {
                SetAuditingFlag(PageParams);
                doSetGridEnabled(Pack.Grid, false);
                doSetGridEnabled(Pack.GridOut, false);
                doSetGridEnabled(Pack.GridIn, false);
                Pack.VaildataSave.IsVisible = ServerContext.VariableExists("VaildataSave") && (bool)this.ServerContext["VaildataSave"] && Limit.LIMIT_PASS;
                Pack.VaildataSave.IsEnabled = ServerContext.VariableExists("VaildataSave") && (bool)this.ServerContext["VaildataSave"] && Limit.LIMIT_PASS;
                // When both print-order settings are 1, the per-bill print limit is applied, grid
                // export is turned off and the serial print button is hidden.
                if (Pack.UserConfigObj.printorder == 1 && Pack.UserConfigObj.printdraft == 1)//按单打印控制
                {
                    BillPrintLimitUtils.SetBillPrintLimit(Pack);
                    if (Pack.Grid != null)
                        ((XWGrid)Pack.Grid).AllowExport = false;

                    var serialPrint = Form.FindControl<XWPrintButton>("SerialPrint");
                    if (serialPrint != null)
                        serialPrint.IsVisible = false;
                }
                if (Pack.BillType == BillType.领料单)
                    (Pack.Grid.FindColumn("sharefee") ?? new Column()).IsVisible = false;
            }
            // With ischeck "0", ifaudit "1" shows the audit-process button and ifaudit "0" shows
            // the plain audit button. With ischeck "1", only the audit-process button can appear.
            if (PageParams.GetValue<string>("ischeck", "0") == "0")
            {
                if (PageParams.GetValue<string>("ifaudit") == "1")
                {
                    Pack.AuditBillProcess.IsVisible = true;
                }
                else if (PageParams.GetValue<string>("ifaudit") == "0")
                {
                    Pack.AuditBill.IsVisible = true;
                }
            }
            else if (PageParams.GetValue<string>("ischeck", "0") == "1")
            {
                if (PageParams.GetValue<string>("ifaudit") == "1")
                {
                    Pack.AuditBillProcess.IsVisible = true;
                }
            }
            // When the bill was opened from the auditing-bill plate, both audit buttons are hidden
            // again, overriding the steps above.
            if (this.PageParams.ContainsKey("billdetail") && this.PageParams.GetValue<BillDetailModel>("billdetail", BillDetailModel.None) == BillDetailModel.AuditingBillPlate)
            {
                //修改查询进入
                if (Pack.AuditBill.IsVisible == true)
                {
                    Pack.AuditBill.IsVisible = false;
                }
                if (Pack.AuditBillProcess.IsVisible == true)
                {
                    Pack.AuditBillProcess.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// 控制参数的单据编辑处理（默认包含单据审核的编辑处理
        /// </summary>
        public virtual void EditAduitBill()
        {
            //判断是否是审核单据编辑
            if (PageParams.GetValue<string>("ModifyAuditBill") == "1" && PageParams.GetValue<int>("isallchange", 0) != 1)
            {
                if (Pack.Subsite != null)
                    Pack.Subsite.IsReadOnly = true;//盘点门店不能改
                if (Pack.btnClose != null)
                    Pack.btnClose.IsEnabled = true;
                if (Pack.Form.FindControl<Button>("btnQueryAtype") != null)
                    Pack.Form.FindControl<Button>("btnQueryAtype").IsVisible = false;

                //按单次打印权限判断
                var editPrintFunc = Form.FindControl<XWPrintButton>("SerialPrint");
                if (editPrintFunc != null && UserConfig.BillPrintOrder(Pack.BillType))
                {
                    editPrintFunc.IsEnabled = false;
                }
                if (Pack.BillType == BillType.收款单 || Pack.BillType == BillType.付款单)
                {
                    Pack.btnBalance.IsVisible = true;
                }
                if (Pack.BillType == BillType.配货单)
                    Pack.ChkAllStock.IsVisible = false;

                if (Pack.BillType == BillType.收据)
                    Pack.Grid.FindColumn("state").IsVisible = false;
                if (Pack.Grid != null && Pack.Grid.FindColumn("accountqty") != null)
                    Pack.Grid.FindColumn("accountqty").IsVisible = true;

                if (Pack.BillType == BillType.内部调拨单)
                    Pack.Form.FindControl<Button>("CaclPrice").IsVisible = true;
                if (Pack.BillType == BillType.会员扣款单 || Pack.BillType == BillType.会员扣费单)
                    Pack.Form.FindControl<Button>("LoadPriceProtect").IsVisible = true;
                if (Pack.BillType == BillType.会员充扣单)
                    Pack.Form.FindControl<Button>("btnInputMoney").IsVisible = true;
                // The money-input button shows on requisition bills only when the grid type
                // setting is 2.
                if (Pack.BillType == BillType.领料单 && UserConfig.Gridtype == 2)
                    Pack.Form.FindControl<Button>("btnInputMoney").IsVisible = true;
                // CaclPriceVisible is cast directly, so wholesale bills need it in the server
                // context.
                if (Pack.BillType == BillType.批发单 && (bool)ServerContext["CaclPriceVisible"])
                    Pack.Form.FindControl<Button>("CaclPrice").IsVisible = true;
            }
            else if (PageParams.GetValue<string>("ModifyAuditBill", string.Empty) == "1")
            {
                if (Pack.Grid != null && Pack.Grid.FindColumn("accountqty") != null)
                    Pack.Grid.FindColumn("accountqty").IsVisible = true;
            }
        }

        /// <summary>
        /// 初始单据选择控件的属性
        /// </summary>
        /// <param name="selectors">单据选择器集合</param>
        /// <param name="billtype">单据类别</param>
        protected virtual void InitSelectors(XWSelectorEdit[] selectors, BillType billtype)
        {
            // Each non-null selector gets the numeric bill type, so its lookups can depend on the
            // bill.
            foreach (XWSelectorEdit selector in selectors)
            {
                if (null != selector)
                {
                    ((BaseTypeSelector)selector.Selector).BillType = Convert.ToInt32(billtype);
                    if (selector.Selector is KTypeSelector)
                    {
                        (selector.Selector as KTypeSelector)._IfUseMulKtype = isMulKtype;
                    }
                    else if (selector.Selector is BTypeSelector && selector.Selector.OwningEdit.Name.ToLower() == "denominated")
                    {
                        (selector.Selector as BTypeSelector).captionType = BtypeTypeEnum.None;
                    }
                    else if (selector.Selector is BKTypeSelector && selector.Selector.OwningEdit.Name.ToLower() == "denominated")
                    {
                        (selector.Selector as BKTypeSelector).captionType = BtypeTypeEnum.None;
                    }
                    else if (selector.Selector is BGTypeSelector && selector.Selector.OwningEdit.Name.ToLower() == "denominated")
                    {
                        (selector.Selector as BGTypeSelector).captionType = BtypeTypeEnum.None;
                    }
                }
            }
        }

        public virtual void DoRefreshStockQty(string ktypeid)
        {
        }

        /// <summary>
        /// 设置是否为年结单据
        /// </summary>
        public virtual void SetIfYearBill()
        {
            // Bill assistant is hidden only when ifyearbill is exactly "1".
            if (PageParams.GetValue<string>("ifyearbill") == "1")//年结单据不支持单据辅助
            {
                pack.BillAssistant.IsVisible = false;
            }
        }

        /// <summary>
        /// 处理币种改变时的单据客制化逻辑
        /// </summary>
        protected virtual void CurrencyChangeCustom(object sender, EventArgs e)
        { }

        /// <summary>
        /// 根据业务类型确定行币币种是否可用
        /// </summary>
        private void SetCurrencyByUnit()
        {
            // A form without a currency control is left alone. Otherwise the control is enabled
            // exactly when foreign currency is in use.
            if (this.Pack.Currency != null)
            {
                this.Pack.Currency.IsEnabled = SysData.IsForeignCurrency;
            }
        }
        #endregion
    }
}
