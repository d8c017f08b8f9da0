/*
 * Sets up a message-sending form. The receiver selector's button runs doReceiverSelect, and two
 * buttons run doSend and doReWrite on BBS_PersonalMsgSendAction. The two hidden fields and the
 * memo editor are stored so the action can reach the message type and content.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Common;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalMsgSendForm : Form
    {
        internal HiddenField msgtype;
        internal HiddenField msgcontent;
        internal SelectorEdit ReceiverName;
        internal MemoEdit msgValue;

        public BBS_PersonalMsgSendForm() { }

        protected override void InitializeAction()
        {
            msgtype = GetControl<HiddenField>("msgtype");
            msgcontent = GetControl<HiddenField>("msgcontent");
            ReceiverName = GetControl<SelectorEdit>("ReceiverName");
            msgValue = GetControl<MemoEdit>("msgValue");
            Button button1 = GetControl<Button>("__button1");
            Button button2 = GetControl<Button>("__button2");
            BBS_PersonalMsgSendAction action = (BBS_PersonalMsgSendAction)this.Action;
            // Only the selector's ButtonClick is handled; this form wires no Change handler for
            // the receiver field.
            ReceiverName.ButtonClick += new EventHandler(action.doReceiverSelect);
            button1.Click += new EventHandler(action.doSend);
            button2.Click += new EventHandler(action.doReWrite);
         
        }
    }
}
