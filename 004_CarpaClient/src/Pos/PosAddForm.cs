/*
 * Binds PosAddForm's controls: a hidden id, four selectors, two text boxes, two password boxes,
 * two check boxes, two radio buttons and a remark box. Of all these controls, only the OK button
 * gets a handler, PosAddAction.doOk. No change or validation events are attached, so no check on
 * these inputs is triggered by this form's own wiring.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.Pos
{
    public class PosAddForm : Form
    {
        /// <summary>
        /// The form never reads or writes hdPosID here; it is only looked up and stored.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdPosID;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit employeeAdministrator;
        internal Galbenia.Windows.Controls.TextEdit posNumber;
        internal Galbenia.Windows.Controls.TextEdit posName;
        /// <summary>
        /// posPwd and posPwdCheck are separate PasswordEdit controls, and nothing in this form
        /// compares their contents.
        /// </summary>
        internal Galbenia.Windows.Controls.PasswordEdit posPwd;
        internal Galbenia.Windows.Controls.PasswordEdit posPwdCheck;
        internal Galbenia.Windows.Controls.CheckBox posVipKeyIn;
        internal Galbenia.Windows.Controls.CheckBox posLookOther;
        /// <summary>
        /// The two radio buttons are stored as separate fields; nothing in this method links them
        /// or reads which one is chosen.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton posSaveType1;
        internal Galbenia.Windows.Controls.RadioButton posSaveType2;
        internal Galbenia.Windows.Controls.TextEdit posRemark;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            hdPosID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdPosID");
            Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            employeeAdministrator = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("employeeAdministrator");
            posNumber = this.GetControl<Galbenia.Windows.Controls.TextEdit>("posNumber");
            posName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("posName");
            posPwd = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("posPwd");
            posPwdCheck = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("posPwdCheck");
            posVipKeyIn = this.GetControl<Galbenia.Windows.Controls.CheckBox>("posVipKeyIn");
            posLookOther = this.GetControl<Galbenia.Windows.Controls.CheckBox>("posLookOther");
            posSaveType1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("posSaveType1");
            posSaveType2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("posSaveType2");
            posRemark = this.GetControl<Galbenia.Windows.Controls.TextEdit>("posRemark");
            btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException when Action is of any other type, so this form
            // must be paired with a PosAddAction.
            PosAddAction action = (PosAddAction)this.Action;
            // doOk is the form's only event handler, so every action the user takes on the entered
            // values passes through this single subscription.
            btnOk.Click += action.doOk;
        }

        public PosAddForm()
        {
        }
    }
}
