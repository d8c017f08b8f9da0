/*
 * Connects the batch SMS form to SmsVipBatchSendAction. The tempcode selector's button click goes
 * to doTemplateSelect, its SelectorSelected event goes to doTemplateSelected, and btnOk runs
 * doSend.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.TorlenorSms
{
    public class SmsVipBatchSendForm : Form
    {
        /// <summary>
        /// smsid, tempname and content are looked up but have no event handler in this method.
        /// </summary>
        internal HiddenField smsid;
        internal SelectorEdit tempcode;
        internal TextEdit tempname;
        internal MemoEdit content;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            smsid = this.GetControl<HiddenField>("smsid");
            tempcode = this.GetControl<SelectorEdit>("tempcode");
            tempname = this.GetControl<TextEdit>("tempname");
            content = this.GetControl<MemoEdit>("content");
            btnOk = this.GetControl<Button>("btnOk");
            SmsVipBatchSendAction action = (SmsVipBatchSendAction)Action;

            this.tempcode.ButtonClick += action.doTemplateSelect;
            this.tempcode.SelectorSelected += action.doTemplateSelected;
            this.btnOk.Click += action.doSend;

        }
    }

}
