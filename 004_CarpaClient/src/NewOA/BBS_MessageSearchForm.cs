using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.NewOA
{
    public class BBS_MessageSearchForm : Form
    {
        protected override void InitializeAction()
        {
            this.msgtype = base.GetControl<DropDownEdit>("msgtype");
            this.sendtype = base.GetControl<DropDownEdit>("sendtype");
            this.msgperson = base.GetControl<DropDownEdit>("msgperson");
            //
            // BBS_MessageSearchForm
            //
            Button button1 = base.GetControl<Button>("__button1");
            BBS_MessageSearchAction action = (BBS_MessageSearchAction)this.Action;
            // doLoaded is attached before doChange so the load handler is in place before any
            // later Change on msgtype; the order of these hookups matches the order the handlers
            // are expected to run in.
            this.Loaded += new EventHandler(action.doLoaded);

            // Changing msgtype calls doChange, which can update the dependent sendtype and
            // msgperson drop-downs.
            this.msgtype.Change += new EventHandler(action.doChange);
            button1.Click += new EventHandler(action.doConfirm);
        }
        internal DropDownEdit msgtype;
        internal DropDownEdit sendtype;
        internal DropDownEdit msgperson;
    }
}
