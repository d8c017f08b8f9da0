/*
 * Creates accounting vouchers in bulk from bills within a date range and reports the result.
 * doConfirm copies the chosen fields into a request and may first wait for a voucher date dialog.
 * CreateVoucher adds the deficit-check mode before handing off to CreateVoucherNew.
 * CreateVoucherNew expands the all-types choice into a full code list, may filter some codes out
 * and record their names as a hint, and, when templates are in use, first asks the server whether
 * each bill type has a voucher template. CallServiceVoucherCreate runs the creation and, after an
 * optional question about vouchers that cause a deficit, opens the report dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    public class BatchCreateVoucherAction : ReportBasePager<BatchCreateVoucherForm, BatchCreateVoucherServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.tstartdate.Text = SysData.MonthProcDate;
            Form.tenddate.Text = Form.tstartdate.Text = SysData.CruDate;


            // Base list of bill type codes offered by the billTypeName selector; settings below
            // append more. For example, with Assets not "0" and IfSType true, the list ends
            // ",212,213,214,187,188".
            String retStr = "147,11,45,160,305,139,140,142,141,34,6,161,126,144,146,145,21,201,202,9,14,16,116,115,128,129,4,189,66,190,148,150,149,151,36,84,85,78,158,77,93,5,10,57,205,181,183,166,167,168,170,172,159,173,174,215,312,414,423,424,426";
            if (SysData.Assets != "0")
                retStr += ",212,213,214";
            if (SysData.IfSType)
                retStr += ",187,188";
            if (SysData.isuseacsystem && SysData.IfSType)
                retStr += ",310";
            if (SysData.IsInvoice)
            {
                retStr += ",400,401,402,403";
            }
            if (SysData.CombinAtionProduct)
            {
                retStr += ",12,46";
            }
            Form.billTypeName.Params = retStr;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // Only the range, stype and bill type fields go into a fresh request object.
            // vouchertype becomes 0 when vouchertype0 is checked, otherwise 2.
            IHashObject billTypes = Form.SaveData(false, true);
            IHashObject atidObject = new HashObject();
            atidObject["startdate"] = billTypes["startdate"];
            atidObject["enddate"] = billTypes["enddate"];
            atidObject["stypeid"] = billTypes["stypeid"];
            atidObject["billtype"] = billTypes["billtype"];

            atidObject["vouchertype"] = billTypes.GetValue<bool>("vouchertype0") ? 0 : 2;
            // With voucherdatetype 3 the user must first pick a voucher date. The dialog's saved
            // values are merged into the request, and creation starts only on its Ok, so
            // cancelling creates nothing.
            if (CarpaClient.SysData.voucherdatetype == 3)
            {
                VoucherDateInputAction action = CarpaClient.Plug.ObjectFactory.Create<VoucherDateInputAction>(typeof(VoucherDateInputAction));
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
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
            // checkdeficit is 2 when FinanceIsRed and FinanceIsRedSaveType are both 1, 1 when only
            // FinanceIsRed is 1, and 0 otherwise. Only the value 1 makes the result handler look
            // for deficit vouchers.
            atidObject["checkdeficit"] = SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1 ? 2 : SysData.FinanceIsRed == 1 ? 1 : 0;
            CreateVoucherNew(atidObject);
        }

        private void CreateVoucherNew(IHashObject atidObject)
        {
            string str = atidObject.GetValue<string>("billtype", "");
            // A billtype of -1 (the all-types value set in doFormLoaded) or an empty one is
            // replaced by a fixed full list, which includes the codes Initialize adds only under
            // conditions.
            str = str.Equals("-1") || str.Equals("") ? "147,11,45,160,305,139,140,142,141,34,6,161,126,144,146,145,21,187,188,201,202,9,14,16,116,115,128,129,4,189,66,190,148,150,149,151,36,84,85,78,158,77,93,5,10,57,205,181,183,166,167,168,170,172,159,173,174,212,213,214,215,400,401,402,403,12,46,414,312,423,424,426" : str;
            atidObject["billtype"] = str;
            string cuang = "";
            // Codes that CheckExists finds in the first list add their name to the cuang hint. Of
            // those, 139, 140, 142, 402 and 403 are also removed from billtype, while the rest
            // stay. For example, "11,139,4" gives billtype "11,4" and, after trimming, the hint
            // "销售出库单、赠送单".
            if (UserConfig.IndependentOutPrice)
            {
                String neBillType = "";
                String[] size = str.Split(',');
                for (int i = 0; i < size.Length; i++)
                {
                    String m_neBillType = size[i];
                    if (m_neBillType.CheckExists("305,215,11,45,160,139,140,142,141,402,403,405"))
                    {
                        switch (m_neBillType)
                        {
                            case "305":
                                {
                                    cuang += "零售单、";
                                    break;
                                }
                            case "215":
                                {
                                    cuang += "零售退货单、";
                                    break;
                                }
                            case "11":
                                {
                                    cuang += "销售出库单、";
                                    break;
                                }
                            case "45":
                                {
                                    cuang += "销售退货单、";
                                    break;
                                }
                            case "160":
                                {
                                    cuang += "销售换货单、";
                                    break;
                                }
                            case "139":
                                {
                                    cuang += "赠送单、";
                                    break;
                                }
                            case "140":
                                {
                                    cuang += "委托代销发货单、";
                                    break;
                                }
                            case "142":
                                {
                                    cuang += "委托代销退货单、";
                                    break;
                                }
                            case "141":
                                {
                                    cuang += "委托代销结算单、";
                                    break;
                                }
                            case "402":
                                {
                                    cuang += "发出商品出库单、";
                                    break;
                                }
                            case "403":
                                {
                                    cuang += "发出商品退货单、";
                                    break;
                                }
                            case "405":
                                {
                                    cuang += "销售发货开票、";
                                    break;
                                }
                        }
                        if (m_neBillType.CheckExists("139,140,142,402,403"))
                            continue;
                    }
                    neBillType += size[i] + ",";
                }
                atidObject["billtype"] = neBillType.TrimEnd(',');
                cuang = cuang.TrimEnd('、');
            }
            // Always set; it is empty when IndependentOutPrice is off, and
            // CallServiceVoucherCreate passes it on to the report dialog.
            atidObject["transfercosthint"] = cuang;
            if (SysData.template == 1)
            {
                IHashObject billTypes = new HashObject();
                billTypes["billids"] = "";
                billTypes["billindextype"] = 0;
                billTypes["billtype"] = atidObject["billtype"];
                billTypes["stypeid"] = atidObject["stypeid"];
                billTypes["startdate"] = atidObject["startdate"];
                billTypes["enddate"] = atidObject["enddate"];


                // Blocking call. The first row's mgs picks the path: "1" creates at once, and "-2"
                // leads to choosing templates. Any other value makes every row's mgs part of one
                // message about missing templates.
                IList list = Service.AutoFinishTemplate(billTypes);
                IHashObject result = list[0] as IHashObject;
                if (result.GetValue<string>("mgs", "") == "1")
                {
                    CallServiceVoucherCreate(0, atidObject);
                }
                else if (result.GetValue<string>("mgs", "") == "-2")
                {
                    // The stype ids returned here go to the template selection dialog. Creation
                    // then runs with flag -1 instead of 0.
                    Service.GetStypeID(atidObject.GetValue<string>("stypeid"), delegate(String verifyIds)
                    {
                        GetSTypeTemplate(verifyIds, atidObject.GetValue<String>("billtype"), atidObject);
                    });
                }
                else
                {
                    String id = string.Empty;
                    foreach (IHashObject tt in list)
                    {
                        id += tt.GetValue<string>("mgs", "") + "\n";
                    }
                    MessageBox.Show(string.Format("检测到：\n{0} 没有相应的凭证模板，请为其添加模板！", id));
                }
            }
            else
            {
                CallServiceVoucherCreate(0, atidObject);
            }
        }
        /// <summary>
        /// createFlag is 0 for a direct run and -1 after template selection. On reply the input
        /// form is confirmed with DoOk before the report dialog is prepared from the returned rows.
        /// </summary>
        private void CallServiceVoucherCreate(int createFlag, IHashObject atidObject)
        {
            Service.BatchCreateVoucher(createFlag, atidObject, delegate(IList list)
            {
                Form.DoOk();

                bool deficit = false;
                string deficitvoucherid = string.Empty;
                // Only when checkdeficit is 1. Rows with returnvalue -14 set deficit, and those
                // rows, like rows flagged deficitvoucher, add their voucherid to a
                // comma-terminated list such as "12,15,".
                if (atidObject.GetValue<int>("checkdeficit", 0) == 1)
                    foreach (IHashObject ho in list)
                    {
                        if (ho.GetValue<int>("returnvalue", 0) == -14)
                        {
                            deficit = true;
                            deficitvoucherid += ho.GetValue<string>("voucherid", "0") + ",";
                        }
                        else if (ho.GetValue<int>("deficitvoucher", 0) == 1)
                            deficitvoucherid += ho.GetValue<string>("voucherid", "0") + ",";
                    }

                PageAction action2 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                action2.PageParams["list"] = list;
                action2.PageParams["createtype"] = 1;
                action2.PageParams["title"] = "财务凭证生成报告";
                action2.PageParams["transfercosthint"] = atidObject["transfercosthint"];
                // If the answer is 1 or -1, the collected vouchers are deleted on the server and
                // rows flagged deficitvoucher are dropped from the report. Any other answer keeps
                // every row, and the report opens in both cases. Without a -14 row, the report
                // opens directly.
                if (deficit)
                {
                    MessageBox.Ask("存在导致科目赤字的凭证，是否保存这些凭证？", new string[] { "是", "否" }, true, delegate(int result1)
                    {
                        if (result1 == 1 || result1 == -1)
                        {
                            Service.doDeletedVoucher(deficitvoucherid);
                            IList list2 = new List<HashObject>();
                            foreach (IHashObject ho in list)
                            {
                                if (ho.GetValue<int>("deficitvoucher", 0) == 1)
                                    continue;
                                list2.Add(ho);
                            }
                            action2.PageParams["list"] = list2;
                        }
                        action2.ExecuteModal();
                    });
                }
                else
                    action2.ExecuteModal();
            });
        }

        /// <summary>
        /// Opens template selection for the given stype ids, bill type and date range, with billids
        /// and stypeid passed empty. The dialog's Ok starts creation with flag -1.
        /// </summary>
        private void GetSTypeTemplate(string stypeList, string billtype, IHashObject atidObject)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));
            action.PageParams["billids"] = "";
            action.PageParams["stypeid"] = "";
            action.PageParams["verifyids"] = stypeList;
            action.PageParams["billtype"] = billtype;
            action.PageParams["sdate"] = atidObject["startdate"];
            action.PageParams["edate"] = atidObject["enddate"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                CallServiceVoucherCreate(-1, atidObject);
            };
        }


        /// <summary>
        /// Starts the selector on -1 with the all-types label, which CreateVoucherNew later expands
        /// into the full code list.
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            Form.DataController.SetValue(Form.billTypeName.DataField, "-1");
            Form.DataController.SetValue(Form.billTypeName.DisplayField, "所有单据类型");
            Form.billTypeName.Value = "-1";
        }
        public BatchCreateVoucherAction(BatchCreateVoucherForm form)
            : base(form)
        {
        }

        public BatchCreateVoucherAction()
        {
        }

        protected override BatchCreateVoucherForm CreateForm()
        {
            return GamlReader.LoadForm<BatchCreateVoucherForm>("AC/BatchCreateVoucher.gaml");
        }

    }
}
