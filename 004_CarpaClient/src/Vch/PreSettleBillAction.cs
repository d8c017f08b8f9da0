using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.QP.Vch;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.ImportOCX;
using CarpaServer.Common.Proxy;
using System.Windows;
using System.Windows.Browser;
using CarpaClient.Vch.Extensions;
using System.Collections;
using System.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 预收款单/期初预收单 (page ~/Vch/PreSettleBill.gaml, bill type 189): the twin of the prepayment
    /// bill (PreSettlePayBillAction), whose form wires the same handlers. It differs where the
    /// server's PreSettleBillService differs: the balances it shows are the receivable ones
    /// (artotal/ystotal, as PreSettleBillHelper.NewBill and MoneyBillExtension read them).
    /// </summary>
    public class PreSettleBillAction : MoneyBillAction<PreSettleBillForm/*窗口类名称*/, PreSettleBillServiceProxy/*服务器类名称*/>
    {
        public PreSettleBillAction(PreSettleBillForm form)
            : base(form)
        {
        }

        public PreSettleBillAction()
        {
        }

        protected override PreSettleBillForm CreateForm()
        {
            return GamlReader.LoadForm<PreSettleBillForm>("Vch/PreSettleBill.gaml");
        }

        /// <summary>
        /// <see cref="PageAction.Initialize"/>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if(UserConfig.BtypeAll)
            {
                (Form.Btype.Selector as BTypeSelector).AfterEnterPress = doBtypeSelectorEnterPress;
                (Form.Denominated.Selector as BTypeSelector).AfterEnterPress = doBtypeSelectorEnterPress;
            }
            else
            {
                (Form.Btype.Selector as BGTypeSelector).AfterEnterPress = doBtypeSelectorEnterPress;
                (Form.Denominated.Selector as BGTypeSelector).AfterEnterPress = doBtypeSelectorEnterPress;
            }
            (Form.Subsite.Selector as BaseTypeSelector).AfterEnterPress = doStypeSelectorEnterPress;
            (Form.Employee.Selector as BaseTypeSelector).AfterEnterPress = doEmployeeSelectorEnterPress;
        }

        /*因为此功能是期初预付单和期初预收单共有的方法，所以要重写*/
        /// <summary>
        /// 初始化期初单（主要将toolbar的按钮显示隐藏）
        /// </summary>
        protected override void InitlizeIniBill()
        {
            base.InitlizeIniBill();

            //各自修改标题
            Form.Title = "期初预收单";
            Pack.lblTitle.Text = "期初预收单";
            Form.araptotal.IsVisible = false;
            Form.ysyftotal.IsVisible = false;
            Form.Import.IsVisible = Form.Import.IsVisible &&
                Limit.LIMIT_INI_BILLS_IMPORT;//全面导入权限开关受控
            Form.LoadOrder.IsVisible=false;
        }

        /// <summary>
        /// 重写基类加载明细后执行的方法。
        /// </summary>
        /// <param name="data"></param>
        protected override void _initDetailData(IHashObject data)
        {
        }

        /// <summary>
        /// 绑定草稿单据成功之后
        /// </summary>
        /// <param name="billInfo"></param>
        protected override void BindDraftBillComplete(Carpa.Collections.IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);

            if (billInfo != null && billInfo.Count > 0 && billInfo.ContainsKey("details"))
            {
                this.SetControlAvailabilityWhenLoadedOrderBill(billInfo["details"] as IList);
            }
        }

        /*因为此功能是期初预付单和期初预收单共有的方法，所以要重写*/
        /// <summary>
        /// 在表格单元格开始编辑时触发的事件的响应方法。
        /// 单据来自订单时，只允许编辑金额字段。
        /// </summary>
        /// <param name="sender">触发该事件的对象。</param>
        /// <param name="e">事件相关参数。</param>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            Carpa.Collections.IHashObject row = e.RowData as Carpa.Collections.IHashObject;
            if (FromOrderBill)
            {
                // On a bill loaded from an order only the "ntotal" cell of a non-empty row may be
                // edited; every other column, and empty rows, are refused.
                if (row == null || row.Count == 0 || e.Column.DataField != "ntotal")
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 该方法用于根据不同单据状态更新界面状态
        /// 注意：此方法是window_loaded事件触发的
        /// </summary>
        public override void _refreshUI()
        {
            var fm = Form;
            var readOnly = fm.hdnGridReadOnly.Value.ToString();
            var fR = readOnly != "1";
            var allCtrls = new IControl[]{
                fm.BillDate, fm.BillCode,fm.Employee,fm.Department,
                fm.Explain, fm.Comment,fm.ShowHeadDetail,
                fm.UserCodeOrFullName,fm.QueryFilter,fm.QueryPtype,
                fm.btnSendMessage, fm.LoadAuditBill, 
                fm.LoadDraft, fm.VaildataDraft, fm.VaildataSave,fm.Subsite,
                //币别 往来单位 币值单位 抓单 是否可用
                fm.Btype,fm.Denominated,fm.Atypeid1CanSelect,fm.Currency
            };
            BatchEnabled(allCtrls, fR);
            fm.btnClose.IsEnabled = !fR;

            fm.Grid.IsReadOnly = !fR;

            fm.auditBill.IsVisible = !fR;
            if (fR) RateVisible();

            Form.UserCodeOrFullName.IsVisible = true;
            Form.QueryFilter.IsVisible = true;
            Form.QueryPtype.IsVisible = true;

            // The flag is reset before the scan so that a reload without order rows clears any
            // earlier order state.
            FromOrderBill = false;
            var billDetailSaveInfo = Form.Grid.SaveData();
            if (billDetailSaveInfo != null)
            {
                if(billDetailSaveInfo.Count==0)
                {
                    this.FromOrderBill = false;
                   
                    Form.UserCodeOrFullName.IsVisible = true;
                    Form.QueryFilter.IsVisible = true;
                    Form.QueryPtype.IsVisible = true;
                    
                }
                foreach (HashObject row in billDetailSaveInfo)
                {
                    // Any positive "frombillnumber" page parameter marks the bill as from an order
                    // even when no row carries a relevance id; a row counts on its own only when
                    // "relevancebillid" is neither 0 nor -1. One matching row is enough, hence the
                    // break.
                    if (PageParams.GetValue<int>("frombillnumber", -1) > 0 ||
                        row.GetValue<int>("relevancebillid", 0) != 0 &&
                        row.GetValue<int>("relevancebillid", -1) != -1)
                    {
                        FromOrderBill = true;
                        Form.UserCodeOrFullName.IsVisible = false;
                        Form.QueryFilter.IsVisible = false;
                        Form.QueryPtype.IsVisible = false;

                        Form.Btype.IsReadOnly = true;
                        Form.Subsite.IsReadOnly = true;
                        break;
                    }
                }
                
            }
            //适配单据中业务员默认为当前操作人的参数设置开关
            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001" && (int)this.Form.BillNumberId.Value == -1)
            {
                Form.Employee.Value = UserInfo.UserID;
                Pack.Employee.Text = UserInfo.UserName;
                Pack.Form.DataController.SetValue(Pack.Employee.DisplayField, UserInfo.UserName);
            }                                               
        }

        private void RateVisible()
        {
            var cy = Form.Currency.SelectedItem as IHashObject;
            if (cy != null)
            {
                // The rate can be edited only with foreign currency enabled and a currency other
                // than cid "1"; with no currency selected the rate state is left unchanged.
                Form.ExchangeRate.IsEnabled = SysData.IsForeignCurrency && cy["cid"].ToString().Trim() != "1";
            }
            if (cy != null)
            {
                // This is not the negation of the line above: when foreign currency is off and the
                // currency is not cid "1", the rate is read-only, but when foreign currency is on
                // it is never forced read-only here.
                Form.ExchangeRate.IsReadOnly = !SysData.IsForeignCurrency && cy["cid"].ToString().Trim() != "1";
            }
        }

        /// <summary>
        /// 刷新其他页面
        /// </summary>
        public override void _doRefresh()
        {
            RateVisible();
        }

        /// <summary>
        /// 窗体加载完成时执行的方法
        /// </summary>
        /// <param name="sender">触发该事件的对象（PreSettleBillForm界面）</param>
        /// <param name="e">不使用</param>
        public void doLoading(object sender, EventArgs e)
        {
            if (UserConfig.BtypeAll)
            {
                Form.Btype.TypeName = "btype";
                Form.Denominated.TypeName = "btype";
            }
        }

        /// <summary>
        /// 期初预收单保存时的检查方法。
        /// <see cref="CarpaClient.Vch.PreSettleBillAction.CheckHeadData"/>
        /// <see cref="CarpaClient.Vch.PreSettleBillAction.CheckDetailsData"/>
        /// </summary>
        /// <param name="data">待存档的单据数据</param>
        /// <returns>
        /// 校验通过true；校验未通过false
        /// </returns>
        protected override bool doSaveCheck(Bill data)
        {
            // Checks run in order and stop at the first failure, so only one alert is shown per
            // save attempt.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }

        /// <summary>
        /// 期初预收单保存时的检查表头数据。
        /// </summary>
        /// <param name="data">待存档的单据数据</param>
        /// <returns>
        /// 校验通过true；校验未通过false
        /// </returns>
        private bool CheckHeadData(Bill data)
        {
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.btypeid), "结算单位不能为空！")) return false;
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！")) return false;
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写单据明细！")) return false;

            // The negative-amount check of the prepayment bill follows its own setting
            // (UserConfig.PrepayCashIsNegative); no file states one for the receipt bill.
            return true;
        }
        /// <summary>
        /// 期初预收单保存时的检查表体数据。
        /// </summary>
        /// <param name="data">待存档的单据数据</param>
        /// <returns>
        /// 校验通过true；校验未通过false
        /// </returns>
        private bool CheckDetailsData(Bill data)
        {
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail detail = data.details[i];
                // Row numbers in the message are one-based, so __rowIndex 0 reports as row 1. Zero
                // counts as empty as well as null.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.total)
                    , string.Format("{0}{1}{2}", "第", detail.__rowIndex + 1, "行没有填写金额！"))
                    ) return false;
            }
            return true;
        }

        /// <summary>
        /// 业务员输入框回车选择后执行的方法
        /// </summary>
        public void doEmployeeSelectorEnterPress(object sender, EnterPressEventArgs e, Carpa.Collections.IHashObject results)
        {
            if (results == null) return;
            if (String.IsNullOrEmpty(results["stypeid"].ToString())) return;
            if (Form.Denominated.Value == null) return;
            var stypeid = Form.Subsite.Value == null ? results["stypeid"].ToString() :
                                Form.Subsite.Value.ToString();
            var result1 = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(),
                                stypeid, Form.Currency.Value.ToString());
            doGetBtypeArApTotal(result1);
        }
        /// <summary>
        /// 业务员输入框选择后执行的方法
        /// </summary>
        public void doEmployeeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            if (Form.Denominated.Value == null || Form.Subsite.Value == null) return;
            var result = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(),
                                Form.Subsite.Value.ToString(), Form.Currency.Value.ToString());
            doGetBtypeArApTotal(result);
        }

        /// <summary>
        /// 机构输入框回车选择后执行的方法
        /// </summary>
        public void doStypeSelectorEnterPress(object sender, EnterPressEventArgs e, Carpa.Collections.IHashObject results)
        {
            if (results == null) return;
            if (Form.Denominated.Value == null || Form.Subsite.Value == null) return;
            var result = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(),
                                Form.Subsite.Value.ToString(), Form.Currency.Value.ToString());
            doGetBtypeArApTotal(result);
        }
        /// <summary>
        /// 机构输入框选择后执行的方法
        /// </summary>
        public void doStypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            if (Form.Denominated.Value == null || Form.Subsite.Value == null) return;
            var result = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(),
                                Form.Subsite.Value.ToString(), Form.Currency.Value.ToString());
            doGetBtypeArApTotal(result);
        }
        /// <summary>
        /// 往来单位输入框回车选择后执行的方法
        /// </summary>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, Carpa.Collections.IHashObject result)
        {
            if (result == null) return;
            if (!result.ContainsKey("stypeid"))
            {
                result["stypeid"] = "";
            }
            // For the settlement selector the lookup key is swapped to "denominatedid" so the
            // balance is fetched for the dealing partner rather than the one just chosen.
            if ((sender as XWSelectorEdit).Name.ToLower() != "denominated")
            {
                result["typeid"] = result["denominatedid"];
            }
            // The selector's own stypeid is always overwritten with the form's branch value, so
            // the default above matters only as a key being present.
            result["stypeid"] = Form.Subsite.Value;
            // The selected row's currency is kept when it has one; otherwise the form's current
            // currency is used.
            result["cid"] = String.IsNullOrEmpty(result.GetValue<string>("cid"))?
                                            Form.Currency.Value:result["cid"];

            result["dealbtypeid"] = Form.Btype.Value;
            var result1 = Service.GetArApFromBType(result);
            doGetBtypeArApTotal(result1);
        }

        /// <summary>
        /// 往来单位输入框选择后执行的方法
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            if (UserConfig.BtypeAll)
            {
                var selectorr = (sender as XWSelectorEdit).Selector as BTypeSelector;
                var result = (IHashObject)selectorr.SelectedData;
                if (!result.ContainsKey("stypeid"))
                {
                    result["stypeid"] = "";
                }
                if ((e.Edit as FrameworkElement).Name.ToLower() != "denominated")
                {
                    result["typeid"] = result["denominatedid"];
                }
                result["stypeid"] = Form.Subsite.Value;
                result["cid"] = String.IsNullOrEmpty(result.GetValue<string>("cid")) ?
                                                Form.Currency.Value:result["cid"];

                result["dealbtypeid"] = Form.Btype.Value;
                var result1 = Service.GetArApFromBType(result);
                doGetBtypeArApTotal(result1);
            }
            else
            {
                var selectorr = (sender as XWSelectorEdit).Selector as BGTypeSelector;
                var result = (IHashObject)selectorr.SelectedData;
                if (!result.ContainsKey("stypeid"))
                {
                    result["stypeid"] = "";
                }
                if ((e.Edit as FrameworkElement).Name.ToLower() != "denominated")
                {
                    result["typeid"] = result["denominatedid"];
                }
                result["stypeid"] = Form.Subsite.Value;
                result["cid"] = String.IsNullOrEmpty(result.GetValue<string>("cid")) ?
                                            Form.Currency.Value:result["cid"];

                result["dealbtypeid"] = Form.Btype.Value;
                var result1 = Service.GetArApFromBType(result);
                doGetBtypeArApTotal(result1);
            }
        }

        /// <summary>
        /// 显示往来单位的应收余额和预收余额
        /// </summary>
        public void doGetBtypeArApTotal(IHashObject result)
        {
            // A missing balance shows as 0 formatted to two decimals, for example null becomes
            // "0.00".
            Form.araptotal.Text = AppUtils.FormatNumberZero(result["artotal"] ?? "0", 2);
            Form.ysyftotal.Text = AppUtils.FormatNumberZero(result["ystotal"] ?? "0", 2);
            
        }

        /// <summary>
        /// bug34587
        /// </summary>
        public void doXxxx(object sender, EventArgs e)
        {
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);
        }

        public void doRedWord1(object sender, EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }

        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e);
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }
        
        /// <summary>
        /// 附单事件。
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            var paramHash = new HashObject();
            paramHash["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            paramHash["billtype"] = Form.BillType.Value;
            paramHash["billindextype"] = 0;
            paramHash["billnumberid"] = Form.BillNumberId.Value;
            paramHash["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(
               typeof(QP_BillUpFileAction));
            paramHash.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // The Ok handler is attached after the modal call; it still runs because the dialog
            // raises Ok later when the user confirms.
            upAction.Form.Ok += (s1, e1) =>
            {
                //销毁由PAGEACTION创建的包含附件上传界面。               
                FloatingControlImplement.ClearInCludeFilePopup(Form);                
                // The balance popup is rebuilt only when at least one attachment was uploaded, and
                // the form is then marked changed so the attachment is saved with the bill.
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.HaveUploadAttachment);
                }
            };
        }

        /* 
         * 币别切换后，期初单重新计算金额，并刷新往来余额
         */
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            var e1 = Form.ExchangeRate.Text;
            // Amounts are recalculated only on an opening bill; the balance refresh afterwards
            // always runs.
            if (PageParams.ContainsKey("isini") &&
                PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
            }
            doStypeSelectorSelected(null, null);
        }


        public void ImportData(object sender, EventArgs e)
        {
            //账套未激活时不允许导入
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");   
            var hs = new HashObject();
            hs.Add("UserID", UserInfo.UserID);
            var guid = ImportUtils.Add(hs);
            ImportUtils.SendConfigData("期初预收款单导入模板.xml", guid);
        }

        /// <summary>
        /// 区域报告单元格格式化直接调用。
        /// </summary>
        /// <param name="sender">触发该事件的对象。</param>
        /// <param name="e">事件相关参数。</param>
        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            foreach (string btypeidFileld in new string[] { })
            {
                if (e.GetStyleIndex(btypeidFileld) > 0) continue;
                if (e.AppendStyle(btypeidFileld) == -1) continue;
                e.SetStyleIndex(btypeidFileld);
            }
        }

        /// <summary>
        /// 窗口加载完成时执行的方法
        /// </summary>
        /// <param name="sender">触发该事件的对象（PreSettleBillForm界面）</param>
        /// <param name="e">不使用</param>
        internal void OnLoaded(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("isini") &&
                PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr"))
            {
                // With the "dr" parameter on an opening bill the import starts as soon as the
                // window loads.
                ImportData(sender, e);
            }
        }

        internal void RateChange(object sender, EventArgs e)
        {
            // A blank rate is stored as 0 so the row recalculation below never parses an empty
            // value.
            if (string.IsNullOrWhiteSpace(Form.ExchangeRate.Text))        
            {
                Form.ExchangeRate.Value = 0;
            }

            var lstBillData = Form.Grid.SaveData();
            for (int i = 0; i < lstBillData.Count; i++)
            {
                var row = lstBillData[i] as HashObject;
                if (row == null)
                {
                    continue;
                }

                // Rows without a total are skipped so empty lines are not given a computed amount.
                if (string.IsNullOrEmpty(row.GetValue<string>("total")))
                {              
                    continue;
                }
                GridCalcRunner.CalcNTotalSPChange(row);
                Form.Grid.ModifyRowData(i, row, true);

            }
            doStypeSelectorSelected(null, null);
        }

        internal void RowDeleted(object sender, EventArgs e)
        {
            // Once every row is gone the bill is no longer tied to an order, so product search is
            // shown again.
            if (Form.Grid.SaveData(true).Count == 0)
            {
                this.FromOrderBill = false;
            
                Form.UserCodeOrFullName.IsVisible = true;
                Form.QueryFilter.IsVisible = true;
                Form.QueryPtype.IsVisible = true;
            }
        }

        internal void LoadOrder(object sender, EventArgs e)
        {

            var data = Form.Grid.SaveData();
            for (int i = 0; i < data.Count; i++)
            {
                HashObject row = data[i] as HashObject;
                // Any hand-entered row, with a usercode but no relevance id, blocks loading an
                // order; CheckError with true always raises.
                if((!string.IsNullOrWhiteSpace(row.GetValue<string>("usercode", string.Empty))||
                    !string.IsNullOrWhiteSpace(row.GetValue<string>("usercode", string.Empty)))&&
                    (row.GetValue<int>("relevancebillid", 0) == 0 ||
                    row.GetValue<int>("relevancebillid", -1) == -1))
                {
                    UIUtils.CheckError(true, "表体不能存在手工选择账户记录，请删除后重试！");
                }
            }
            this.LoadOrderBill(Service);
        }

    }
}
