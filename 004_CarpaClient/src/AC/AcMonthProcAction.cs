/*
 * Runs the accounting month-end closing dialog and its reverse (un-closing) command. doMonthProc
 * asks for confirmation, checks the server context, then calls monthProc. monthProc sends the form
 * data to the server with flag 1 and the three ignore fields. An empty result list means the month
 * was closed. Otherwise the content of the first item picks a follow-up dialog, and confirming it
 * sets an ignore field and calls monthProc again, so the fields keep their values across retries
 * for the life of this action.
 */
using System;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using System.Windows.Controls;
using CarpaClient.Service;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Collections;
using System.Text;
using CarpaClient.Vch;

namespace CarpaClient.AC
{
    /// <summary>
    /// Page action for the month-end closing form, with its server calls going through
    /// AcMonthProcServiceProxy.
    /// </summary>
    public class AcMonthProcAction : PageAction<AcMonthProcForm, AcMonthProcServiceProxy>
    {
        public AcMonthProcAction(AcMonthProcForm form)
            : base(form)
        {
        }

        public AcMonthProcAction()
        {
        }

        protected override AcMonthProcForm CreateForm()
        {
            // Builds the form from the AC/AcMonthProc.gaml layout.
            return GamlReader.LoadForm<AcMonthProcForm>("AC/AcMonthProc.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The branch selector is shown only when SysData.IfSType is set.
            Form.stypeFullName.IsVisible = SysData.IfSType;
            // The checkbox starts checked, so the date panel and the check button start enabled;
            // DoChange keeps them in step later.
            Form.checkbill.IsChecked = true;
            Form.datePanel.IsEnabled = Form.checkbill.IsChecked;
            Form.checkBtn.IsEnabled = Form.checkbill.IsChecked;
        }

        /// <summary>
        /// Sent as "ignore", "ignore1" and "ignoreDep". All three start at 0 and are set to 1 only
        /// by the follow-up dialogs below, so a retry sends 1 for a check that was already
        /// confirmed.
        /// </summary>
        private int ignoreFlag = 0;
        private int ignoreFlag1 = 0;
        private int ignoreDep = 0;
        /// <summary>
        /// 会计月反结账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConvertMonthProc(object sender, EventArgs e)
        {
            // Reverse closing sends flag 0 with all three ignore values at 1. Its result list is
            // never inspected, and any reply closes the form after the success message.
            MessageBoxConfirm.ConfirmOk("您确认要进行财务反结账吗？", delegate
            {
                IHashObject data = Form.SaveData(false, true);
                data["flag"] = 0;
                data["ignore"] = 1;
                data["ignore1"] = 1;
                data["ignoreDep"] = 1;
                Service.ShowWaiting(Form, "请稍候...");
                Service.monthProc(data, list =>
                {
                    MessageBox.Show("反结账成功！", () =>
                    {
                        Form.Close();
                    });
                });
            });
        }

        public void doMonthProc(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("您确认要进行财务结账吗？", delegate
            {
                // If the server context marks the data as invalid ("0"), the request is dropped
                // silently after the user confirms.
                if (ServerContext["isValidData"].ToString() == "0")
                {
                    return;
                }
                monthProc();
            });
        }

        private void monthProc()
        {
            IHashObject data = Form.SaveData(false, true);
            data["ignore"] = ignoreFlag;
            data["ignore1"] = ignoreFlag1;
            data["flag"] = 1;
            data["ignoreDep"] = ignoreDep;
            // Read before the asynchronous call, so the success callback uses the values that were
            // actually sent.
            int periodValue = data.GetValue<int>("periodValue");
            int needAdd = data.GetValue<int>("needadd");
            Service.ShowWaiting(Form, "请稍候...");
            Service.monthProc(data, delegate(IList list)
            {
                // No items returned means closing succeeded.
                if (list.Count == 0)
                {
                    MessageBox.Show("结账成功！", () =>
                    {
                        PageAction action;

                        // Example: periodValue 0 and needadd 1 open SetNewAcPeriodAction for the
                        // same fyear, and this form closes only when that dialog closes. Any other
                        // pair of values closes this form straight away.
                        if (periodValue == 0 && needAdd == 1)
                        {
                            action = ObjectFactory.Create<PageAction>(typeof(SetNewAcPeriodAction));
                            action.PageParams["fyear"] = data["fyear"];
                            action.Form.Closed += delegate
                            {
                                Form.Close();
                            };
                            action.ExecuteModal();
                        }
                        else
                        {
                            Form.Close();
                        }
                    });
                }

                else if (((HashObject)list[0])["content"].Equals("fixedassetsflag"))
                {
                    // Only list[0] is checked to choose a branch; further items are ignored here.
                    // "fixedassetsflag" opens fixed-asset verification for the same branch.
                    IHashObject fixParams = new HashObject();
                    fixParams["stypeid"] = data["stypeid"];
                    fixParams["flag"] = 3;

                    PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitVerifyDataAction));
                    action.PageParams = fixParams;
                    // Confirming that dialog sets only ignoreFlag1 and retries through Form_Ok1.
                    action.Form.Ok += Form_Ok1;
                    action.ExecuteModal();
                }
                else if (((HashObject)list[0])["content"].Equals("noequal"))
                {
                    // "noequal" opens the reconciliation list for the same branch and year,
                    // limited to one period, because fbegin and fend are both fperiod.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(FinancialBussinesReconciliationListAction));

                    IHashObject param = new HashObject();
                    param["stypeid"] = data["stypeid"];
                    param["stypefullname"] = data["sfullname"];
                    param["atypeid"] = "";
                    param["fyear"] = data["fyear"];
                    param["fbegin"] = data["fperiod"];
                    param["fend"] = data["fperiod"];
                    param["startdate"] = data["startdate"];
                    param["enddate"] = data["enddate"];
                    param["isselected"] = 0; //是否选中 待核实清单
                    param["monthproc"] = 1;         // 进入月结调用
                    param["dataisallzero"] = 1;     // 待核实清单检查数据是否全部达到平衡
                    param["d_totaliszero"] = 1;     // 待核实清单检查核销金额是否全部为0
                    action.PageParams = param;

                    action.Form.Height = 400;
                    // Confirming the list sets ignoreFlag and ignoreFlag1 and retries.
                    action.Form.Ok += Form_Ok;
                    // Closing the list sets ignoreFlag1 back to 0.
                    action.Form.Closed += (sender1, e1) =>
                    {
                        ignoreFlag1 = 0;
                    };
                    action.ExecuteModal();
                }
                else if (((HashObject)list[0])["content"].Equals("nodep"))
                {
                    // "nodep" opens the fixed-asset closing check, and its Ok sets ignoreDep
                    // before retrying.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedAssetsMonthProcCheckAction));
                    action.PageParams["stypeid"] = data["stypeid"];
                    action.Form.Ok += (sender1, e1) =>
                        {
                            ignoreDep = 1;
                            monthProc();
                        };
                    action.ExecuteModal();
                }
                else
                {
                    // Any other content shows every item's text as the check result. Nothing is
                    // retried and no flag changes.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    action.PageParams["txt"] = createText(list);
                    action.PageParams["list"] = list;
                    action.PageParams["title"] = "期末结账检查结果";
                    action.ExecuteModal();
                }
            });
        }

        void Form_Ok(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ignoreFlag = 1;
            ignoreFlag1 = 1;
            monthProc();
        }

        /// <summary>
        /// Unlike Form_Ok, this leaves ignoreFlag at its previous value.
        /// </summary>
        void Form_Ok1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ignoreFlag1 = 1;
            monthProc();
        }

        public void DoChange(object sender, EventArgs e)
        {
            Form.datePanel.IsEnabled = Form.checkbill.IsChecked;
            Form.checkBtn.IsEnabled = Form.checkbill.IsChecked;
        }

        /// <summary>
        /// Loads the current period for the selected branch name. When ishasperiod is 1 it fills
        /// the status, dates, period value, year and period fields. Otherwise it clears only the
        /// date texts, keeps the other field values, and shows the server's msg.
        /// </summary>
        public void DoStypeChange(object sender, EventArgs e)
        {
            Service.GetCurrentPeroidDate((string)Form.stypeFullName.Value, delegate(IHashObject data)
            {
                if (data.GetValue<int>("ishasperiod") == 1)
                {
                    Form.stypeState.Text = data.GetValue<string>("passperiod");
                    Form.startDate.Text = data.GetValue<string>("startdate");
                    Form.startDate.Value = data["startdate"];
                    Form.endDate.Text = data.GetValue<string>("enddate");
                    Form.endDate.Value = data["enddate"];
                    Form.periodvalue.Value = data["periodValue"];
                    Form.fyear.Value = data["fyear"];
                    Form.fperiod.Value = data["fperiod"];
                }
                else
                {
                    Form.startDate.Text = "";
                    Form.endDate.Text = "";
                    MessageBox.Show(data.GetValue<string>("msg"));
                }
            });
           }


        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCheck(object sender, EventArgs e)
        {
            // Sends the form data for the business-document voucher check and shows each returned
            // content line in a text dialog.
            IHashObject data = Form.SaveData(false, true);
            Service.CheckBillVoucher(data, list =>
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                action.PageParams["txt"] = createText(list);
                action.PageParams["list"] = list;
                action.PageParams["title"] = "业务单据生成凭证检查结果";
                action.ExecuteModal();
            });
        }

        /// <summary>
        /// Joins each item's "content" into one line of text. Every item must be a HashObject, or
        /// the foreach cast fails.
        /// </summary>
        private string createText(IList list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (HashObject data in list)
            {
                sb.AppendLine(Convert.ToString(data["content"]));
            }
            return sb.ToString();
        }
    }
}
