/*
 * Runs period closing and reopening for this page. A confirmation leads to monthProc, which saves
 * the form, sets flag 1 and sends the data to Service.monthProc; reopening goes the same way
 * through convertMonthProc with flag 0. An empty result list means success. Returned rows are
 * either a depreciation notice, which opens a check dialog, or messages that createText joins into
 * a report dialog. The ignoreDep field is the only state shared between calls: it starts at 0, and
 * once the check dialog is confirmed it becomes 1 and the close is retried.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.AC.Proxy;
using System.ComponentModel;
using System.Windows.Controls;

namespace CarpaClient.AC
{
    public class AssetsMonthProcAction :
        PageAction<AssetsMonthProcForm, AssetsMonthProcServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Asks the service for the period of the type held in stypeFullName and shows the reply's
        /// passperiod value in stypeState when it arrives.
        /// </summary>
        internal void DoStypeChange(object sender, EventArgs e)
        {
            Service.GetCurrentPeroidDate(((string)this.Form.stypeFullName.Value), delegate(IHashObject data)
            {
                this.Form.stypeState.Text = data.GetValue<String>("passperiod");
            });
        }

        /// <summary>
        /// Stays 0 until the depreciation check dialog is confirmed and is never reset, so later
        /// closes from this same page also send 1.
        /// </summary>
        int ignoreDep = 0;

        internal void doMonthProc(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("您确认要进行财务结账吗？", new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate
            {
                monthProc();
            }));
        }

        private void monthProc()
        {
            IHashObject data = this.Form.SaveData(false, true);
            data["flag"] = 1;
            data["ignore"] = 1;
            data["ignore1"] = 1;
            data["ignoreDep"] = ignoreDep;
            // Read before the call so the success callback can decide whether a new accounting
            // period must be set up afterwards.
            int periodValue = data.GetValue<int>("periodValue");
            Service.ShowWaiting(Form, "请稍候...");
            Service.monthProc(data,
                delegate(IList list)
                {
                    // On success with periodValue 0, the new-period page opens with the saved
                    // fyear, and this page closes only when that page closes; any other
                    // periodValue closes this page at once.
                    if (list.Count == 0)
                        MessageBox.Show("结账成功！", new MessageBoxShowClosedHandler(delegate
                        {
                            if (periodValue == 0)
                            {
                                PageAction action = ObjectFactory.Create<PageAction>(typeof(SetNewAcPeriodAction));
                                action.PageParams["fyear"] = data["fyear"];
                                action.Form.Closed += delegate(object sender1, EventArgs e1)
                                {
                                    this.Form.Close();
                                };
                                action.ExecuteModal();
                            }
                            else
                                Form.Close();
                        }));
                    else
                    {
                        // Only the first row is tested for nodep. In that case the depreciation
                        // check dialog opens, and its Ok re-runs the close through Form_Ok.
                        if (((HashObject)list[0])["content"].Equals("nodep"))
                        {
                            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedAssetsMonthProcCheckAction));
                            action.PageParams["stypeid"] = data["stypeid"];
                            action.Form.Ok += new EventHandler<CancelEventArgs>(Form_Ok);
                            action.ExecuteModal();
                        }
                        else
                        {
                            // Any other rows are failure reasons, shown as one text with one line
                            // per row's content.
                            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                            action.PageParams["txt"] = createText(list);
                            action.PageParams["list"] = list;
                            action.PageParams["title"] = "期末结账检查结果";
                            action.ExecuteModal();
                        }
                    }
                });
        }

        /// <summary>
        /// Sets ignoreDep before re-running, so the retried request carries ignoreDep 1 instead of
        /// the 0 that produced nodep.
        /// </summary>
        private void Form_Ok(object sender, CancelEventArgs e)
        {
            this.ignoreDep = 1;
            monthProc();
        }

        private void convertMonthProc()
        {
            IHashObject data = this.Form.SaveData(false, true);
            data["flag"] = 0;
            data["ignore"] = 1;
            data["ignore1"] = 1;
            // Reopening always skips the depreciation check. An empty result means success; any
            // rows describe why the reopen was refused.
            data["ignoreDep"] = 1;
            Service.ShowWaiting(Form, "请稍候...");
            Service.monthProc(data,
                delegate(IList list)
                {
                    if (list.Count == 0)
                        MessageBox.Show("反结账成功！", new MessageBoxShowClosedHandler(delegate
                        {
                            Form.Close();
                        }));
                    else
                    {
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                        action.PageParams["txt"] = createText(list);
                        action.PageParams["list"] = list;
                        action.PageParams["title"] = "期末结账检查结果";
                        action.ExecuteModal();
                    }
                });
        }

        internal void doConvertMonthProc(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("您确认要进行固定资产反结账吗？", convertMonthProc);
        }
        /// <summary>
        /// Joins each row's content value into one string, one line per row; an empty list gives an
        /// empty string.
        /// </summary>
        private String createText(IList list)
        {
            StringBuilder sBuilder = new StringBuilder();

            foreach (HashObject rowHO in list)
            {
                sBuilder.AppendLine(Convert.ToString(rowHO["content"]));
            }
            return sBuilder.ToString();
        }

        public AssetsMonthProcAction(AssetsMonthProcForm form)
            : base(form)
        {
        }
        
        public AssetsMonthProcAction()
        {
        }
        
        protected override AssetsMonthProcForm CreateForm()
        {
            return GamlReader.LoadForm<AssetsMonthProcForm>("AC/AssetsMonthProc.gaml");
        }
    }
}
