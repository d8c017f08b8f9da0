/*
 * Binds a message-sending panel with a phone-list text box, a memo for the message and a send
 * button, and routes the button's Click to doSendmessage on the form's PhoneMessageAction.
 */
using CarpaClient.PersonalHomePage;
namespace SelneFen.PersonalHomePage
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class PhoneMessageForm : Form
    {
        
        internal VPanel sendMsgPannel;

        internal TextEdit telList;

        internal MemoEdit msgContext;

        internal Button sendMsg;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.sendMsgPannel= this.GetControl<VPanel>("sendMsgPannel");

            this.telList= this.GetControl<TextEdit>("telList");

            this.msgContext= this.GetControl<MemoEdit>("msgContext");

            this.sendMsg= this.GetControl<Button>("sendMsg");
            PhoneMessageAction action = ((PhoneMessageAction)(this.Action));

            // doSendmessage is the only handler attached here. telList and msgContext are kept in
            // fields but have no events subscribed.
            this.sendMsg.Click += new System.EventHandler(action.doSendmessage);
        }
    }
}
