// written after PreSettlePayBillAction, which it cannot derive from (its form is another class): only what its form wires that MoneyBillAction<,> lacks and the values it differs in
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

        /*因为此功能是期初预付单和期初预收单共有的方法，所以要重写*/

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
