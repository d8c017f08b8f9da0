/*
 * Sets up a registration screen for a PeriodRegisterAction. It fills fields for two text edits,
 * two radio buttons and five buttons by name, then subscribes handlers. Every button gets its own
 * Click handler, and no two buttons share one. Of the radio buttons only rad2 is subscribed, so
 * clicking rad1 runs nothing from this setup. The two text edits get no handler and are only
 * exposed as internal fields.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Tray
{
    public class PeriodRegisterForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// dogNumber and registerCode are plain text edits with no event handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit dogNumber;
        internal Galbenia.Windows.Controls.TextEdit registerCode;
        /// <summary>
        /// rad1 has no handler here, unlike rad2.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rad1;
        internal Galbenia.Windows.Controls.RadioButton rad2;
        internal Galbenia.Windows.Controls.Button btnRegister;
        internal Galbenia.Windows.Controls.Button btnRegisterStatus;
        internal Galbenia.Windows.Controls.Button btnUpdate;
        internal Galbenia.Windows.Controls.Button btnUnBind;
        internal Galbenia.Windows.Controls.Button btnActivation;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.dogNumber = base.GetControl<Galbenia.Windows.Controls.TextEdit>("dogNumber");
            this.registerCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("registerCode");
            this.rad1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
            this.rad2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad2");
            this.btnRegister = base.GetControl<Galbenia.Windows.Controls.Button>("btnRegister");
            this.btnRegisterStatus = base.GetControl<Galbenia.Windows.Controls.Button>("btnRegisterStatus");
            this.btnUpdate = base.GetControl<Galbenia.Windows.Controls.Button>("btnUpdate");
            this.btnUnBind = base.GetControl<Galbenia.Windows.Controls.Button>("btnUnBind");
            this.btnActivation = base.GetControl<Galbenia.Windows.Controls.Button>("btnActivation");

            // The cast throws InvalidCastException if Action is any other type, and then none of
            // the six handlers below are attached.
            PeriodRegisterAction action = (PeriodRegisterAction)this.Action;
            // Only a click on rad2 reaches the action, through onRad2Click. Choosing rad1 raises
            // no handler from this setup.
            this.rad2.Click += new System.EventHandler(action.onRad2Click);
            this.btnRegister.Click += new System.EventHandler(action.doRegisterDog);
            this.btnRegisterStatus.Click += new System.EventHandler(action.doQueryRegisterStatus);
            this.btnUpdate.Click += new System.EventHandler(action.doUpdateDog);
            this.btnUnBind.Click += new System.EventHandler(action.doUnBindDog);
            // btnActivation's Click is bound to doConfirm, so activation goes through the
            // same-named confirm handler that other forms use for OK.
            this.btnActivation.Click += new System.EventHandler(action.doConfirm);
        }

        public PeriodRegisterForm()
        {
        }
    }
}
