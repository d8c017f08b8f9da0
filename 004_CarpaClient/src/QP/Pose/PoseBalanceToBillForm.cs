/*
 * Fetches a form's hidden fields, text and number editors, two radio buttons and a memo, and wires
 * just two events to a PoseBalanceToBillAction: ___button1's click to doConfirm and the close
 * button's click to doClosed. Every other control is kept in an internal field with no handler
 * here, so any reading or filling of them goes through those fields.
 */
namespace CarpaClient.QP.Pose
{
    using System;
    using Galbenia.Windows.Controls;

    #region PoseBalanceToBillForm
    public class PoseBalanceToBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The hidden fields, the text editors and the Tax number editor are only fetched; no event
        /// on them is subscribed in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField StypeName;

        internal Galbenia.Windows.Controls.HiddenField CashAtype;

        internal Galbenia.Windows.Controls.HiddenField BankAtype;

        internal Galbenia.Windows.Controls.HiddenField YsAtype;

        internal Galbenia.Windows.Controls.HiddenField StoreCardAtype;

        internal Galbenia.Windows.Controls.HiddenField Vchid;

        internal Galbenia.Windows.Controls.TextEdit Cash;

        internal Galbenia.Windows.Controls.TextEdit Bank;

        internal Galbenia.Windows.Controls.TextEdit YS;

        internal Galbenia.Windows.Controls.TextEdit StoreCard;

        internal Galbenia.Windows.Controls.NumberEdit Tax;

        /// <summary>
        /// RbIsPassCheck and RbIsticketcount are separate fields with no change handlers here, so
        /// their state has to be read from the fields.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton RbIsPassCheck;

        internal Galbenia.Windows.Controls.RadioButton RbIsticketcount;

        internal Galbenia.Windows.Controls.MemoEdit Result;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.StypeName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("StypeName");
            this.CashAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CashAtype");
            this.BankAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BankAtype");
            this.YsAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("YsAtype");
            this.StoreCardAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("StoreCardAtype");
            this.Vchid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Vchid");
            this.Cash = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Cash");
            this.Bank = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Bank");
            this.YS = this.GetControl<Galbenia.Windows.Controls.TextEdit>("YS");
            this.StoreCard = this.GetControl<Galbenia.Windows.Controls.TextEdit>("StoreCard");
            this.Tax = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Tax");
            this.RbIsPassCheck = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RbIsPassCheck");
            this.RbIsticketcount = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RbIsticketcount");
            this.Result = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("Result");
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The close button is a CloseButton rather than a plain Button, and its Click still
            // reaches doClosed, so the action hears of a close made through this button.
            Galbenia.Windows.Controls.CloseButton ___closeButton1 = this.GetControl<Galbenia.Windows.Controls.CloseButton>("__closeButton1");

            // The explicit cast throws InvalidCastException unless Action is a
            // PoseBalanceToBillAction, so both subscriptions depend on that type.
            CarpaClient.QP.Pose.PoseBalanceToBillAction thisAction = ((CarpaClient.QP.Pose.PoseBalanceToBillAction)(this.Action));
            ___button1.Click += new System.EventHandler(thisAction.doConfirm);
            ___closeButton1.Click += new System.EventHandler(thisAction.doClosed);
        }

        public PoseBalanceToBillForm()
        {
        }
    }
    #endregion
}
