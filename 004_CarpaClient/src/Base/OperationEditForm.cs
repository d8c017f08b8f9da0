/*
 * Looks up the form's controls by their string names, stores them in fields, and sends the OK
 * button's clicks to the OperationEditAction's ClickBtnOk. The fields stay null until
 * InitializeAction has run, and btnOk is the only control whose events are handled here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaServer.Stock.Proxy;
namespace CarpaClient.Base
{
    public class OperationEditForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit txtUserCode;
        internal Galbenia.Windows.Controls.TextEdit txtOperName;
        internal Galbenia.Windows.Controls.CheckBox txtIsControl;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.TextEdit txtComment;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            txtUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtUserCode");
            txtOperName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtOperName");
            txtIsControl = this.GetControl<Galbenia.Windows.Controls.CheckBox>("txtIsControl");
            Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            txtComment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtComment");
            btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The explicit cast throws InvalidCastException when Action is of any other type, so
            // this form works only with an OperationEditAction.
            OperationEditAction action = (OperationEditAction)this.Action;
            btnOk.Click += action.ClickBtnOk;
        }

        /// <summary>
        /// The constructor is empty because all control binding and event wiring happens in
        /// InitializeAction.
        /// </summary>
        public OperationEditForm()
        {
        }
    }
}
