/*
 * Sets up and runs the conversion of business bills into cost vouchers. Initialize fills the
 * allowed bill types and fetches a default date range for the chosen stock type; doConfirm packs
 * the user's choices into one hash, optionally asks for a voucher date first, and hands the hash
 * to CreateVoucher. CreateVoucher either creates vouchers directly or checks templates on the
 * server first, routing stock types without templates through a template selection dialog. Each
 * successful batch closes this form and shows the returned list in a report dialog.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Carpa.Net;
using Carpa.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Utils;
using CarpaClient.AC;

namespace CarpaClient 
{
    /// <summary>
    /// 业务转成本凭证
    /// </summary>
    public class TransferCostInputAction : ReportBasePager<TransferCostInputForm, TransferCostInputServiceProxy>
    {

        /// <summary>
        /// 一切自定义逻辑从此开始，this.Form.OwnerForm已绑定并初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Default bill type codes as a comma list; when invoices are in use three more codes
            // are appended, and this string is also what doConfirm sends when all types are
            // chosen.
            string billtype = "305,215,11,45,160,139,140,142,141,12,46";
            if (SysData.IsInvoice)
            {
                billtype += ",402,403,405";
            }
            Form.billTypeName.Params = billtype;

            //基于存货档案选择了存货
            string stypeID = this.Form.stypeFullName.Value as string ?? "";
            // The server supplies fbegin and fend for the stock type; they fill the date fields
            // only if either field is still blank, so dates already present are kept.
            Service.GetDate(stypeID, result =>
            {
                if (Form.tstartdate.Text == "" || Form.tenddate.Text == "")
                {
                    Form.tstartdate.Value = result["fbegin"];
                    Form.tenddate.Value = result["fend"];
                }
            });
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if(UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            IHashObject saveData = this.Form.SaveData(false, true);
            string type = saveData.GetValue<string>("billtype");
            // A billtype of -1, which doFormLoaded sets for all bill types, or an empty one is
            // replaced by the full code list from the selector's Params; otherwise the single
            // chosen type is sent.
            string billtype = type.Equals("-1") || type.Equals("")? Form.billTypeName.Params.ToString() :type;
            IHashObject atidObject = new HashObject();
            atidObject["startdate"] = saveData["startdate"];
            atidObject["enddate"] = saveData["enddate"];
            atidObject["stypeid"] = saveData["stypeid"];
            atidObject["billtype"] = billtype;
            // transfertype1 takes precedence: checked transfertype1 gives 2, else checked
            // transfertype0 gives 1, else 0.
            atidObject["transfertype"] = this.Form.transfertype1.IsChecked ? 2 : (this.Form.transfertype0.IsChecked ? 1 : 0);
            // The vouchertype0 option maps to 0; any other choice maps to 2.
            atidObject["vouchertype"] = saveData.GetValue<bool>("vouchertype0") ? 0 : 2;
            // With voucher date type 3 the voucher date is asked for in a modal dialog first; on
            // its OK its saved values are merged into atidObject, overwriting matching keys,
            // before vouchers are created.
            if (SysData.voucherdatetype == 3)
            {
                var action = ObjectFactory.Create<VoucherDateInputAction>(typeof(VoucherDateInputAction));
                action.Form.Ok += (sender1, e1) =>
                {
                    action.saveData.CopyTo(atidObject);
                    CreateVoucher(atidObject);
                };
                action.ExecuteModal();
            }
            else
            {
                CreateVoucher(atidObject);
            }
        }

        private void CreateVoucher(IHashObject atidObject)
        {
            // With template mode 1, templates are checked synchronously before anything is
            // created, and the mgs value of the first returned item decides the path.
            if (SysData.template == 1)
            {
                IHashObject hash = new HashObject();
                hash["billids"] = "";
                hash["billindextype"] = 0;
                hash["billtype"] = atidObject["billtype"];
                hash["startdate"] = atidObject["startdate"];
                hash["enddate"] = atidObject["enddate"];
                hash["stypeid"] = atidObject["stypeid"];
                IList list = Service.AutoFinishTemplate(hash);
                IHashObject hashObj = list[0] as IHashObject;
                // An mgs of 1 on the first item creates the batch with 0 as the first argument.
                if (hashObj.GetValue<string>("mgs", "") == "1")
                {
                    Service.BatchCreateVoucher(0, atidObject, resultList => 
                    {
                        Form.DoOk();
                        var action1 = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                        action1.PageParams["list"] = resultList;
                        action1.PageParams["createtype"] = 2;
                        action1.PageParams["title"] = "结账成本凭证生成报告";
                        action1.ExecuteModal();
                    });
                }
                else if (hashObj.GetValue<string>("mgs", "") == "-2")
                {
                    // An mgs of -2 asks the server for the stock type IDs and passes them to
                    // GetSTypeTemplate for template selection.
                    Service.GetStypeID(atidObject.GetValue<string>("stypeid"), verifyIds => GetSTypeTemplate(verifyIds, atidObject.GetValue<string>("billtype"), atidObject));
                }
                else
                {
                    // Any other result joins the mgs text of every returned item, one per line,
                    // into the missing-template message.
                    string message = string.Empty;
                    foreach (IHashObject item in list)
                    {
                        message += item.GetValue<string>("mgs", "") + "\n";
                    }
                    Galbenia.Windows.Common.MessageBox.Show(string.Format("检测到：\n{0} 没有相应的凭证模板，请为其添加模板！",message));
                }
            }
            else
            {
                // Without template mode 1, the batch is created at once with no template check.
                Service.BatchCreateVoucher(0, atidObject, list => 
                {
                    Form.DoOk();
                    var action1 = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    action1.PageParams["list"] = list;
                    action1.PageParams["createtype"] = 2;
                    action1.PageParams["title"] = "结账成本凭证生成报告";
                    action1.ExecuteModal();
                });
            }
        }

        private void GetSTypeTemplate(string stypeList, string billtype, IHashObject atidObject)
        {
            // Opens template selection limited to the verify IDs and the date range, with billids
            // and stypeid left empty.
            var templateAction = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));
            templateAction.PageParams["billids"] = "";
            templateAction.PageParams["stypeid"] = "";
            templateAction.PageParams["verifyids"] = stypeList;
            templateAction.PageParams["billtype"] = billtype;
            templateAction.PageParams["commission"] = 3;
            templateAction.PageParams["sdate"] = atidObject["startdate"];
            templateAction.PageParams["edate"] = atidObject["enddate"];
            templateAction.ExecuteModal();
            // The batch is created only after the template dialog reports OK, with -1 as the first
            // argument and a financial voucher report title.
            templateAction.Form.Ok += (sender1,e1)=> 
            {
                Service.BatchCreateVoucher(-1, atidObject, list => 
                {
                    Form.DoOk();
                    var action1 = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    action1.PageParams["list"] = list;
                    action1.PageParams["createtype"] = 2;
                    action1.PageParams["title"] = "财务凭证生成报告";
                    action1.ExecuteModal();
                });
            };
        }

        /// <summary>
        /// 窗体加载了
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            //初始化查询条件为“所有单据类型”
            Form.DataController.SetValue(this.Form.billTypeName.DataField, "-1");
            // Both DataField and DisplayField are set so the selector shows all bill types under
            // the -1 value that doConfirm expands into the full code list.
            Form.DataController.SetValue(this.Form.billTypeName.DisplayField, "所有单据类型");
            Form.billTypeName.Value = "-1";
        }

        /// <summary>
        /// 采购结算成本选中
        /// </summary>
        internal void doTransferTypeChange(object sender, EventArgs e)
        {
            // Keeps the two transfer types mutually exclusive: checking transfertype1 disables and
            // clears transfertype0, checking transfertype0 disables and clears transfertype1, and
            // with neither checked both stay enabled.
            this.Form.transfertype0.IsEnabled = !this.Form.transfertype1.IsChecked;
            if (!this.Form.transfertype0.IsEnabled)
                this.Form.transfertype0.IsChecked = false;
            this.Form.transfertype1.IsEnabled = !this.Form.transfertype0.IsChecked;
            if (!this.Form.transfertype1.IsEnabled)
                this.Form.transfertype1.IsChecked = false;
        }

        /// <summary>
        /// 选择结转类型控制时间段
        /// </summary>
        internal void doTransferTypeDateBind(object sender, EventArgs e)
        {
            // Applies the same mutual-exclusion rule between the two transfer type options when
            // the date binding event fires.
            this.Form.transfertype0.IsEnabled = !this.Form.transfertype1.IsChecked;
            if (!this.Form.transfertype0.IsEnabled)
                this.Form.transfertype0.IsChecked = false;
            this.Form.transfertype1.IsEnabled = !this.Form.transfertype0.IsChecked;
            if (!this.Form.transfertype1.IsEnabled)
                this.Form.transfertype1.IsChecked = false;
        }

        /// <summary>
        /// 存货选择关闭或者点击按钮
        /// </summary>
        internal void doStypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            //基于存货档案选择了存货
            string stypeID = this.Form.stypeFullName.Value as string ?? "";
            // Unlike Initialize, the returned fbegin and fend replace the current dates every time
            // a stock type is chosen.
            Service.GetDate(stypeID, result =>
            {
                Form.tstartdate.Value = result["fbegin"];
                Form.tenddate.Value = result["fend"];
            });
        }


        /// <summary>
        /// 构造函数,创建时会加载默认GAML窗口。
        /// </summary>
        public TransferCostInputAction(TransferCostInputForm form) : base(form) { }


        /// <summary>
        /// 这是为了当前Action的继承类调用时，允许不创建窗体，调用Action.LoadOwnerForm创建
        /// </summary>
        public TransferCostInputAction() { }
        protected override TransferCostInputForm CreateForm()
        {
            return GamlReader.LoadForm<TransferCostInputForm>("TransferCostInput.gaml");
        }
    }
}
