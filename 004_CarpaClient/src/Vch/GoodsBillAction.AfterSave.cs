/*
 * Runs after a goods bill has been saved and prepares the form for the next bill.
 * AfterSaveRunner_Ok stores the bill number id the server assigned and unlocks controls for some
 * bill types. It then either prints the bill or skips printing and closes or reloads the form.
 * Printing goes straight to the printer for audited retail bills when direct printing is
 * configured, and otherwise only after the user confirms. Reload asks Service.Refresh for fresh
 * data, binds it as the form's data source and resets many controls, flags and page parameters.
 * GetGridPriceAndTotal and ReportClick merge server-side cost rows into the grid before printing,
 * and DoGathering saves the bill before a scan-to-pay collection.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Base;
using CarpaClient.Controls;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaServer.Stock.Proxy;
using CarpaServer.Vip.Proxy;
using CarpaClient.Vch;
using CarpaClient.Account;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Galbenia.Windows.Controls.Form where TService : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// Save-success callback: data is the saved bill, data_ is the hash later handed to Reload,
        /// and result_ carries the new billnumberid and the relategivebill flag.
        /// </summary>
        protected virtual void AfterSaveRunner_Ok(Bill data, IHashObject data_, SaveResult result_)
        {
            // The price-adjust menu item is optional on the form, so it is only shown when found.
            var priceAdjustItem = Pack.Form.FindControl<MenuItem>("PriceAdjust");
            if (priceAdjustItem != null)
            {
                priceAdjustItem.IsVisible = true;
            }

            _modified = false;
            // GetGridPriceAndTotal reads this id back later, and treats an empty value or "-1" as
            // an unsaved bill.
            Pack.BillNumberId.Value = result_.billnumberid;

            if (data.flag == 1) //审核通过单据，默认隐藏套打控件(工具条上)
            {
                // This writes into the dictionary returned by the form's SaveData, not into a
                // control.
                Pack.Form.SaveData()["ifcheck"] = "t";
            }
            // Each FindControl result is cast and dereferenced directly, so the named control must
            // exist with that type or this throws.
            if (pack.BillType == BillType.RetailPickBill || pack.BillType == BillType.RetailReturnPickBill)
            {
                pack.Subsite.IsEnabled = true;
                var stock = (XWSelectorEdit)Pack.Form.FindControl("Stock");
                stock.IsEnabled = true;
            }
            // After saving, the header editors and grid columns are unlocked again. ExchangeRate
            // stays disabled and assistantunit stays read-only. Every control and column named
            // here must exist.
            if (pack.BillType == BillType.PoAskdocumentid)//采购询价单
            {
                var BillDate = (DateEdit)Pack.Form.FindControl("BillDate");
                BillDate.IsEnabled = true;
                var BillCode = (TextEdit)Pack.Form.FindControl("BillCode");
                BillCode.IsEnabled = true;
                var Subsite = (XWSelectorEdit)Pack.Form.FindControl("Subsite");
                Subsite.IsEnabled = true;
                var Btype = (XWSelectorEdit)Pack.Form.FindControl("Btype");
                Btype.IsEnabled = true;
                var Employee = (XWSelectorEdit)Pack.Form.FindControl("Employee");
                Employee.IsEnabled = true;
                var Department = (XWSelectorEdit)Pack.Form.FindControl("Department");
                Department.IsEnabled = true;
                var Stock = (XWSelectorEdit)Pack.Form.FindControl("Stock");
                Stock.IsEnabled = true;
                var Currency = (DropDownEdit)Pack.Form.FindControl("Currency");
                Currency.IsEnabled = true;
                var ExchangeRate = (NumberEdit)Pack.Form.FindControl("ExchangeRate");
                ExchangeRate.IsEnabled = false;
                var entryCode = (TextEdit)Pack.Form.FindControl("entryCode");
                entryCode.IsEnabled = true;
                var Discount = (NumberEdit)Pack.Form.FindControl("Discount");
                Discount.IsEnabled = true;
                var PriceType = (DropDownEdit)Pack.Form.FindControl("PriceType");
                PriceType.IsEnabled = true;
                var QueryFilter = (TextEdit)Pack.Form.FindControl("QueryFilter");
                QueryFilter.IsEnabled = true;
                var QueryPtype = (Button)Pack.Form.FindControl("QueryPtype");
                QueryPtype.IsEnabled = true;
                var VipInput = (Button)Pack.Form.FindControl("VipInput");
                VipInput.IsEnabled = true;
                FXGrid Grid = (FXGrid)Pack.Form.FindControl("Grid");
                Grid.FindColumn("serialsel").IsReadOnly = false;
                Grid.FindColumn("cargoid").IsReadOnly = false;
                Grid.FindColumn("usercode").IsReadOnly = false;
                Grid.FindColumn("customercode").IsReadOnly = false;
                Grid.FindColumn("fullname").IsReadOnly = false;
                Grid.FindColumn("itemid").IsReadOnly = false;
                Grid.FindColumn("producedate").IsReadOnly = false;
                Grid.FindColumn("validdate").IsReadOnly = false;
                Grid.FindColumn("goodsnumber").IsReadOnly = false;
                Grid.FindColumn("curmsaleprice").IsReadOnly = false;
                Grid.FindColumn("nsaletotal").IsReadOnly = false;
                Grid.FindColumn("assistantunit").IsReadOnly = true;
                Grid.FindColumn("nsaleprice").IsReadOnly = false;
                Grid.FindColumn("unitrate").IsReadOnly = false;
                Grid.FindColumn("nunit").IsReadOnly = false;
                Grid.FindColumn("discount").IsReadOnly = false;
                Grid.FindColumn("curmdiscountprice").IsReadOnly = false;
                Grid.FindColumn("ntotal").IsReadOnly = false;
                Grid.FindColumn("total").IsReadOnly = false;
                Grid.FindColumn("discounttotal").IsReadOnly = false;
                Grid.FindColumn("base").IsReadOnly = false;
                Grid.FindColumn("mqty").IsReadOnly = false;
                Grid.FindColumn("qty").IsReadOnly = false;
                Grid.FindColumn("deletecolumn").IsVisible = true;

                // The grid is fetched again and the delete column is configured so rows can be
                // appended or inserted from its header and the column cannot be hidden.
                var del = (RowDeleteColumn)((FXGrid)Pack.Form.FindControl("Grid")).FindColumn("deletecolumn");
                del.AllowAppendRowByClickHeader = true;
                del.AllowInsertRowByClickHeader = true;
                del.AllowAddColumn = true;
                del.AllowHide = false;
            }
            // When the "isini" page parameter is absent it defaults to "0", so the print branch
            // can run. Only the value "1" skips it.
            if (IsPrintTipRequired(data) && base.PageParams.GetValue<string>("isini", "0") != "1")//期初单据跳过打印逻辑
            {//零售单，当重新打印为：直接打印无需进行确认
                // Direct printing needs all three conditions: a retail bill, the direct-print user
                // setting, and audited flag 1. Any other combination falls through to the confirm
                // prompt.
                if (pack.BillType == BillType.RetailBill && UserConfig.RetailbillDirectPrint && (data.flag == 1))
                {
                    (Pack.btnPrint as Button).Tag = data;

                    HiddenField hidField = null;
                    // Any earlier hidden field with this name is removed before a new one is
                    // created, so only one exists and its Tag holds this save's result.
                    if (pack.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill") != null)
                    {
                        pack.btnPrint.Form.RemoveControl(pack.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill"));
                    }
                    hidField = pack.btnPrint.Form.CreateControl<HiddenField>();
                    hidField.Name = "hidRelategivebill";
                    hidField.Tag = result_;

                    Button btnReload = null;
                    // The collapsed reload button is recreated in the same way on each save. Its
                    // Click runs doReload with data_ in its Tag.
                    if (pack.btnPrint.Form.FindControl<Button>("btnReload") != null)
                    {
                        pack.btnPrint.Form.RemoveControl(pack.btnPrint.Form.FindControl<Button>("btnReload"));
                    }
                    btnReload = pack.btnPrint.Form.CreateControl<Button>();
                    btnReload.Name = "btnReload";
                    btnReload.Click += new EventHandler(doReload);
                    btnReload.Tag = data_;
                    btnReload.Text = "1";
                    btnReload.Visibility = System.Windows.Visibility.Collapsed;
                    //仅零售单据有效
                    PosPrint ppos = Form.FindControl<PosPrint>("posPrint");
                    // When posPrint exists, the btnPosPrint menu item must also exist, because its
                    // IsVisible is read without a null check.
                    if (ppos != null && Form.FindControl<MenuItem>("btnPosPrint").IsVisible == true)
                    {
                        //弹出钱箱
                        ppos.OpenCashBox();
                        ppos.ScreenOut(2, Convert.ToString(Form.FindControl<NumberEdit>("TotalMoney").Value));
                    }
                    // Export and print permissions for this bill type are applied before printing.
                    // The print button is disabled while PrintDirectly runs and re-enabled after
                    // it returns.
                    var reportaction = (Pack.btnPrint.Action as ReportAction);
                    reportaction.AllowExport = BillPrintLimitUtils.GetReportLimit(Pack.BillType);
                    reportaction.AllowPrint = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);

                    Pack.btnPrint.IsEnabled = false;
                    //零售单据直接打印
                    var reportBtn = pack.acReport;
                    reportBtn.PrintDirectly();

                    Pack.btnPrint.IsEnabled = true;

                }
                else
                {
                    // The user's answer is passed to AfterSaveRunner_Confirm. This branch does not
                    // reload the form.
                    MessageBox.Confirm("是否打印该张单据？", this.AfterSaveRunner_Confirm);
                }
            }
            else//不打印则直接重新加载
            {
                // data_ must contain "billtype", since Equals is called on the value directly. For
                // bill type "306", lacking either of the two add-new limits closes the form
                // instead of reloading it.
                if ((data_.GetValue<string>("billtype").Equals("306")) && !Limit.LIMIT_FIXED_INVENTORYBILL_ADDBILL)
                {
                    Pack.Form.Close();
                }
                else if ((data_.GetValue<string>("billtype").Equals("306")) && !Limit.LIMIT_STOCKCHECK_ADDNEW)
                {
                    Pack.Form.Close();
                }
                else if ((data.flag == 1) && result_.relategivebill && !AppUtilsClient.IsV1Version() && base.PageParams.GetValue<int>("ModifyAuditBill", 0) == 1)
                {
                    this.Reload(data_);
                    GiveBillRuuner.Relate(data, result_);
                }
                else
                {
                    this.Reload(data_);
                }
            }
        }


        /// <summary>
        /// 根据打印权限设置打印功能权限
        /// </summary>
        protected void SetPrintAllow()
        {
            var reportaction = (Pack.btnPrint.Action as ReportAction);
            reportaction.AllowExport = BillPrintLimitUtils.GetReportLimit(Pack.BillType);
            reportaction.AllowPrint = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
            // The print button is left disabled. Unlike ReportClick, nothing here enables it
            // again.
            Pack.btnPrint.IsEnabled = false;
        }
        /// <summary>
        /// Cost details are fetched only for inner stock pierce or Deal bills that have a real id
        /// and costSaleCheck ticked. For example, an unsaved bill with a null BillNumberId becomes
        /// "" and goes straight to fun().
        /// </summary>
        protected void GetGridPriceAndTotal(Bill data, Printfunction fun)
        {
            string billnumberid = (Pack.BillNumberId.Value ?? string.Empty).ToString();
            if (Pack.BillType == BillType.InnerStockPierceBill && !string.IsNullOrEmpty(billnumberid) && !billnumberid.Equals("-1") && Pack.costSaleCheck.IsChecked == true)
            {
                // Form.Service is cast directly to the proxy for this bill type, so a different
                // service type throws InvalidCastException.
                var it = (InnerStockTranServiceProxy)Pack.Form.Service;
                it.GetGridDetails(billnumberid, delegate(IList result)
                {
                    ReportClick(result);
                });
            }
            else if (Pack.BillType == BillType.Deal && !string.IsNullOrEmpty(billnumberid) && !billnumberid.Equals("-1") && Pack.costSaleCheck.IsChecked == true)
            {
                var it = (SaleBillServiceProxy)Pack.Form.Service;
                it.GetGridDetails(billnumberid, delegate(IList result)
                {
                    // Only the first returned row is read for afterpreference, so the result must
                    // hold at least one row here.
                    Pack.AfterPreference.Value = (result[0] as IHashObject).GetValue<string>("afterpreference");
                    if (!Limit.LIMIT_CHECKCOSTPRICE && Pack.BillType == BillType.Deal)
                    {
                        //无成本查看权限时隐藏相应金额
                        Pack.TotalInmoney.ReplaceText = "****";
                        Pack.AfterPreference.ReplaceText = "****";
                    }
                    ReportClick(result);
                });
            }
            else
            {
                fun();
            }
        }

        /// <summary>
        /// 打印前加载成本信息
        /// </summary>
        /// <param name="result"></param>
        private void ReportClick(IList result)
        {

            // Returned rows are matched to grid rows by position. Row i of the result is merged
            // into row i of the grid's SaveData, so the result must be in grid order and no longer
            // than the saved rows.
            for (int i = 0; i < result.Count; i++)
            {
                IHashObject dic_result = Pack.Grid.SaveData()[i] as IHashObject;
                IHashObject grid_reuslt = result[i] as IHashObject;
                //无成本查看权限时隐藏相应金额
                if (!Limit.LIMIT_CHECKCOSTPRICE && Pack.BillType == BillType.Deal)
                {
                    grid_reuslt["curmsaleprice"] = "****";//销售单价
                    grid_reuslt["nsaletotal"] = "****";
                    grid_reuslt["nsaleprice"] = "****";
                    grid_reuslt["curmdiscountprice"] = "****";//折后单价
                    grid_reuslt["total"] = "****";//含税金额
                    grid_reuslt["ntotal"] = "****";//无税金额
                    grid_reuslt["curmtaxprice"] = "****";//含税单价
                    grid_reuslt["ntaxtotal"] = "****";
                    grid_reuslt["ntaxmoney"] = "****";//税额
                    grid_reuslt["discounttotal"] = "****";
                    grid_reuslt["taxmoney"] = "****";
                    grid_reuslt["taxtotal"] = "****";
                }
                // The copy goes from the returned row into the grid's row, not the other way
                // round.
                grid_reuslt.CopyTo(dic_result);
            }
            // Print and export are allowed only for this one click. After DoClick returns, both
            // are switched off again and the button is re-enabled.
            var reportaction = (Pack.btnPrint.Action as ReportAction);
            reportaction.AllowExport = BillPrintLimitUtils.GetReportLimit(Pack.BillType);
            reportaction.AllowPrint = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);

            Pack.btnPrint.IsEnabled = false;
            Pack.btnPrint.DoClick();

            reportaction.AllowExport = false;
            reportaction.AllowPrint = false;
            Pack.btnPrint.IsEnabled = true;
        }
        /// <summary>
        /// 显示扫码收款二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="tag">tag=1支付宝支付，=2微信支付</param>
        public void DoGathering(object sender, EventArgs e, int tag)
        {
            String confirmInfo = string.Empty;
            // Tag 1 and tag 2 pick the confirmation text. Any other tag returns without prompting
            // or saving.
            if (tag == 2)
            {
                confirmInfo = "进行微信扫码收款前系统会自动保存单据，确认是否继续？";
            }
            else if (tag == 1)
            {
                confirmInfo = "进行支付宝扫码收款前系统会自动保存单据，确认是否继续？";
            }   
            else 
            {
                //兼容tag=0的情况 不做任何处理
                return;
            }
            MessageBox.Confirm(string.Format(confirmInfo,"确定"), delegate(bool e1)
            {
                if (!e1)
                {
                    return;
                }
                // The bill is saved only after the user confirms. Afterwards refresh is enabled
                // and the cash-gathering button is disabled.
                this.SaveData(pack.btnSave, EventArgs.Empty, "['WinQrCodeMsgs']");
                pack.btnRefresh.IsEnabled = true;
                pack.btnCashGathering.IsEnabled = false;
            }
        );
        }

        /// <summary>
        /// The pay type is passed straight to the service and its hash is returned unchanged.
        /// </summary>
        public IHashObject GetPayInfo(int payType)
        {
            var service = this.Service;
            var payInfo = service.GetPayInfo(payType);
            return payInfo;
        }
        /// <summary>
        /// 重新加载(新增单据以及刷新时都调用的方法)
        /// </summary>
        /// <param name="data"></param>
        protected virtual void Reload(IHashObject data)
        {
            #region 微信加载后跳转
            // A missing billtype defaults to 0, so only bill types 11, 12 and 305 that carry a
            // PayTag key skip the whole reload and leave the form as it is.
            if ((data.GetValue<int>("billtype", 0) == 11 ||//在销售方面修改数据还原二维码返回值
            data.GetValue<int>("billtype", 0) == 12 ||
            data.GetValue<int>("billtype", 0) == 305)
            && data.ContainsKey("PayTag"))
            {
                return;
            }
            #endregion
            // The form is enabled and the bill list refreshed before Service.Refresh fetches the
            // new data. Everything after the DataSource assignment overrides the freshly bound
            // values.
            Pack.Form.IsEnabled = true;
            _refreshBillList();
            IHashObject result = Service.Refresh(data);

            //根据控件值确定是否加载客户往来账
            ReLoadTakeWithResult(data, result);

            base.Form.DataSource = result;
            if (base.PageParams.GetValue<string>("isini") == "1")
            {
                // On opening-balance pages, the selectable account is filled from the refreshed
                // data's atypeid1 value and name.
                Pack.Atypeid1CanSelect.Value = result.GetValue<string>("atypeid1");
                Pack.Atypeid1CanSelect.Text = result.GetValue<string>("atypeid1name");
            }
            Pack.BillProperty.SelectedIndex = 0;
            ClearGridSortFlag(Pack);
            // AuditValue becomes 2 whenever the hidden read-only field has a value. Its "1" is
            // reset to "0", and the audit flag is cleared, only when that flag was set.
            if (Pack.hdnGridReadOnly != null && Pack.hdnGridReadOnly.Value != null)
            {
                Pack.AuditValue = 2;
                if (Pack._auditFlag && ((Pack.hdnGridReadOnly.Value).ToString() == "1"))
                {
                    Pack.hdnGridReadOnly.Value = "0";
                    Pack._auditFlag = false;
                }
                this._refreshUI();
                new AppBillUtils(pack).BindExtendMenu(pack);

                RefreshAuditBill();
            }
            this._doRefresh();
            if (Pack.BillType == BillType.Deal || Pack.BillType == BillType.RetailBill)
            {
                // Promotion controls are made read-only for Deal and retail bills.
                ClientBillUtils.SetPromoControlReadOnly(Pack.Form, true, Pack.Form.ServerContext);
            }
            CostomFieldUtils.ClearXWBaseInfoLabel(pack.Form);
            if (UserConfig.BillRemStockAndEmployee)
                CostomFieldUtils.UpdataDisplayData(pack.Form);
            CostomFieldUtils.SetBillCustomIsDelete(pack.Form, Form.FindControl<VPanel>("pnlList"), Convert.ToString(Pack.BillTypeEdit.Value));
            if (Pack.SetVisible != null)
            {
                // SetVisible's value is converted with Convert.ToBoolean, so it must hold a
                // boolean or a "True"/"False" text.
                doHiddenColumn(Convert.ToBoolean(Pack.SetVisible.Value));
            }
            // Focus, print limits, popups, print counts, the form guid and the price selection are
            // reset for the new bill, in this order.
            DoSetFocus();
            BillPrintLimitUtils.SetBillPrintLimit(Pack, UserConfig.BillPrintNew(pack.BillType));
            FloatingControlImplement.ClearAllPopup(Pack.Form);
            ClientBillUtils.ClearPrintCountControl(Pack);
            Pack.RefreshFormGuid();
            SetPriceSelectSeleted();
            //期初单据设置单据日期为期初建账日期
            if (base.PageParams.GetValue<string>("isini","0") == "1") 
            {
                // Appending "" turns a missing inibilldate into empty text instead of failing.
                pack.BillDate.Text = this.Form.ServerContext["inibilldate"] + "";
            }
            CheckAllDiscountShow();
            SetCurrencyByUnit();
            if (Pack.BillType == BillType.BillOut || Pack.BillType == BillType.BillIn)
            {
                // Rows are enabled up to the grid's DefaultRowCount, not up to the rows actually
                // filled.
                SetAllRowEnable(Pack);
            }
            if (Pack.BillType == BillType.Regime)
            {
                // For Regime bills, the currency and partner editors are disabled. The adpricetype
                // hidden field must exist and is reset to "0".
                Pack.Denominated.IsEnabled = false;
                //禁用往来单位
                Pack.Btype.IsEnabled = false;
                HiddenField hidestatus = (HiddenField)Pack.Form.FindControl("adpricetype");
                hidestatus.Value = "0";
            }

            // showsourcebill = 1 closes the form once the reload has finished.
            if (Pack.Form.PageParams.GetValue<int>("showsourcebill") == 1)//判断是新增还是显示源单据
            {
                Pack.Form.Close();
            }


            // For bill types in this list, the BtypeIsReadonly setting disables the Denominated
            // editor when it is present.
            if (true == AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "12,46,313,6,185,301,34,161,126,144,146,147,145,190,66,300,11,45,160,139,140,142,143,141,4,189,201,202,148,150,93,36,165,166,167,168,169,170,171,172,173,174,175,162,163，400,401,402,403,183"))
            {
                //根据用户配置允许或禁止修改往来单位对应商品价格
                if (UserConfig.BtypeIsReadonly)
                {
                    if (Pack.Denominated != null)
                    {
                        Pack.Denominated.IsEnabled = false;
                    }
                }
            }
            //若为修改单则默认为非修改申请单
            Pack.Form.PageParams["ModifyAuditBill"] = 0;
            //批量修改默认为0
            Pack.Form.PageParams["isallchange"] = 0;
            //刷新单据后界面自定义信息不再显示
            if (this.CustomUtil != null)
            {
                this.CustomUtil.ClearCustomShow();
            }

            //清除调拨预警单货位
            if (Pack.BillType == BillType.AllotWarn || Pack.BillType == BillType.NewAllotWarn)
            {
                InvokeAllotApplyBillControlReadOnly(false);
            }

            //清除融资租赁的资产类型
            var service = this.Service;
            // The account is cleared only when its non-empty value converts to the id returned for
            // "2191". Convert.ToInt32 requires that value to be numeric.
            var nid = service.GetAcItemNid("2191", 1);
            if (Pack.Atype != null && Pack.Atype.Text != "" && Pack.Atype.Value != "" && Convert.ToInt32(Pack.Atype.Value) == nid)
            {
                Pack.Atype.Value = null;
                Pack.Atype.Text = null;
            }
            var billTypearray = new List<int>() { 12, 11, 305 };
            // The bill type is compared as an int against 12, 11 and 305. For these types the
            // account editor is enabled when useLanvatoType is off.
            if (billTypearray.Contains((int)Pack.BillType) && !SysData.useLanvatoType)
            {
                Pack.Atype.IsEnabled = true;
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.RetailBill)
                {
                    // Retail bills clear the account unless the remember-account setting is on.
                    if (!UserConfig.RemberAtypeinfo)
                    {
                        Pack.Atype.Value = null;
                        Pack.Atype.Text = null;
                    }
                }
                else if (Pack.Atype.Text != "【多账户】" && Pack.Atype.Value != null && !UserConfig.RemberAtypeinfo)
                {
                    var val = Pack.Atype.Value.ToString();
                    //销售发票可以使用赊销现款现结账户类型；
                    if (val == "39" || val == "2" || val == "1")
                    {
                        Pack.Atype.Value = null;
                    }
                }

                // The received amount and preference are cleared for all three bill types.
                Pack.TotalInmoney.Value = null;
                Pack.Preference.Value = null;
            }
            //商品领用退货单，往来单位可编辑
            if (Pack.BillType == BillType.RequiretReturn)
            {
                // Return-type bills make their partner selector editable again. The named control
                // must exist.
                var importname = (XWSelectorEdit)Pack.Form.FindControl("ImportName");
                importname.IsReadOnly = false;
            }
            if (Pack.BillType == BillType.ReturnReceive)
            {
                var exportname = (XWSelectorEdit)Pack.Form.FindControl("ExportName");
                exportname.IsReadOnly = false;
            }
            // When the setting is on, the current user becomes the employee, except user "00001".
            // The display field in the DataController is set too, so the bound data shows the same
            // name.
            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001" && Pack.Employee != null)
            {
                Pack.Employee.Value = UserInfo.UserID;
                Pack.Employee.Text = UserInfo.UserName;
                Pack.Form.DataController.SetValue(Pack.Employee.DisplayField, UserInfo.UserName);
            }
        }

        private void SetAllRowEnable(GoodsBillUI pack)
        {
            var grid = pack.Form.FindControl<FXGrid>("Grid");
            var count = grid.DefaultRowCount;
            for (int i = 0; i < count; i++)
            {
                grid.SetRowEnabled(i, true);
            }
        }

        private void DoSetFocus()
        {
            // Nothing is focused while the form is inactive.
            if (!Pack.Form.IsActive)
                return;
            //商品列表获取焦点，序列号选择后焦点回到条码输入框
            if (Pack.BillType == BillType.RetailBill)
            {
                Pack.Grid.Focus();
                // Retail bills focus serialsel when that column exists and is visible, and
                // usercode otherwise.
                if (Pack.Grid.FindColumn("serialsel") != null && Pack.Grid.FindColumn("serialsel").IsVisible)
                {
                    Pack.Grid.FindColumn("serialsel").Focus();
                }
                else
                {
                    Pack.Grid.FindColumn("usercode").Focus();
                }
            }
            else
            {
                Pack.Form.FocusActiveControl();
            }
        }
    }
}
