/*
 * Looks up the selector form's named controls, stores them in typed fields, and sends clicks on
 * the OK button to the action's doOk handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Browser;

namespace CarpaClient.NavUrl
{
    public class A8NavSaleTop5SelectorForm : Form
    {
        /// <summary>
        /// These internal fields stay null until InitializeAction runs, because the constructor is
        /// empty and assigns nothing.
        /// </summary>
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal DropDownEdit Dropsjfw;
        internal DropDownEdit Mode;
        internal DropDownEdit Type;
        internal NumberEdit Top;
        internal Galbenia.Windows.Controls.Button btnOk;

        public A8NavSaleTop5SelectorForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            stypePanel = this.GetControl<HPanel>("stypePanel");
            stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            Dropsjfw = this.GetControl<DropDownEdit>("Dropsjfw");
            Mode = this.GetControl<DropDownEdit>("Mode");
            Type = this.GetControl<DropDownEdit>("Type");
            Top = this.GetControl<NumberEdit>("Top");
            btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            
            

            // The cast throws InvalidCastException if the attached action is not an
            // A8NavSaleTop5SelectorAction.
            A8NavSaleTop5SelectorAction action = (A8NavSaleTop5SelectorAction)this.Action;

            // btnOk is the only control on this form that gets a handler here.
            btnOk.Click += action.doOk;


        }
    }
}
