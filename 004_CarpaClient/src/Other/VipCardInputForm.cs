#pragma warning disable 108

namespace CarpaClient.Other
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 会员卡录入.
    /// </summary>
    public class VipCardInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// limit and limittype are hidden fields with no handler in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        /// <summary>
        /// head is a label that is looked up and stored only.
        /// </summary>
        internal Galbenia.Windows.Controls.Label head;
        internal GraspControls.GraspTextEdit CardNumber;
        /// <summary>
        /// A GraspDropDownEdit, cast to EditBase to reach Change, which goes to DoCardTypeChange.
        /// </summary>
        internal GraspControls.GraspDropDownEdit VipCardType;
        internal GraspControls.GraspTextEdit Holder;
        internal GraspControls.GraspTextEdit CertificateNumber;
        /// <summary>
        /// Its Change event goes to DoBirthdayChanged.
        /// </summary>
        internal GraspControls.GraspDateEdit Birthday;
        internal GraspControls.GraspTextEdit Telephone;
        /// <summary>
        /// Its Click is subscribed directly, without a ButtonBase cast, and goes to OnImageClick;
        /// SelPhoto and DelPhoto below have separate handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.Image ImagePhoto;
        internal GraspControls.GraspTextEdit Address;
        internal Galbenia.Windows.Controls.DropDownEdit Stores;
        /// <summary>
        /// VipCardState is a hidden field, while VipCardStateFullname below is a text edit; neither
        /// gets a handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField VipCardState;
        /// <summary>
        /// IssuanceDate and ValidDate each have their own Change handler: DoIssuanceDateChanged and
        /// DoValidDateChanged.
        /// </summary>
        internal GraspControls.GraspDateEdit IssuanceDate;
        internal GraspControls.GraspDateEdit ValidDate;
        /// <summary>
        /// Btype and VipCardDiscount are stored without any handler.
        /// </summary>
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspTextEdit VipCardStateFullname;
        internal GraspControls.GraspNumberEdit VipCardDiscount;
        /// <summary>
        /// Has three subscriptions. Its embedded button, reached through ButtonEditBase, goes to
        /// DoButtonClickSponorCardNo. KeyDown goes to DoKeyDownSponorCardNo with KeyEventArgs, and
        /// LostFocus goes to OnLostFocusSponorCardNoo. Typing in the box and then leaving it can
        /// therefore reach both the key handler and the focus handler.
        /// </summary>
        internal Galbenia.Windows.Controls.ButtonEdit SponorCardNo;
        /// <summary>
        /// A label with no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.Label Sponornumber;
        /// <summary>
        /// The five card kind check boxes from DiscountCard to VipPriceCard have no handler in this
        /// form.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox DiscountCard;
        internal Galbenia.Windows.Controls.CheckBox IntegralCard;
        internal Galbenia.Windows.Controls.CheckBox LimitCard;
        internal Galbenia.Windows.Controls.CheckBox StoredValueCard;
        internal Galbenia.Windows.Controls.CheckBox VipPriceCard;
        /// <summary>
        /// Of the seven number edits from here to RemainMoney, only InitialMoney has a Change
        /// handler (DoInitialMoneyChanged); the rest are stored only.
        /// </summary>
        internal GraspControls.GraspNumberEdit InitialSpentMoney;
        internal GraspControls.GraspNumberEdit InitialIntegral;
        internal GraspControls.GraspNumberEdit TotalPayMoney;
        internal GraspControls.GraspNumberEdit TotalIntegral;
        internal GraspControls.GraspNumberEdit InitialMoney;
        internal GraspControls.GraspNumberEdit TotalMoney;
        internal GraspControls.GraspNumberEdit RemainMoney;
        internal GraspControls.GraspMemoEdit Comment;
        /// <summary>
        /// No handler is attached to XWPrint here. PrintReport is a ReportAction fetched by name
        /// like the controls, and its explicit this. prefix makes no difference to the assignment.
        /// </summary>
        internal GraspControls.GraspXWPrintButton XWPrint;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        /// <summary>
        /// Help routes to DoHelp, SelPhoto to DoSelPhoto and DelPhoto to DoDelPhoto.
        /// </summary>
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspButton SelPhoto;
        internal GraspControls.GraspButton DelPhoto;
        /// <summary>
        /// Its Click goes to ConfirmClick.
        /// </summary>
        internal GraspControls.GraspButton Confirm;
        /// <summary>
        /// A GraspCancelButton with no Click subscription in this form, unlike Confirm.
        /// </summary>
        internal GraspControls.GraspCancelButton Close;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // limit
            limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            // limittype
            limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            // head
            head = this.GetControl<Galbenia.Windows.Controls.Label>("head");
            // CardNumber
            CardNumber = this.GetControl<GraspControls.GraspTextEdit>("CardNumber");
            // VipCardType
            VipCardType = this.GetControl<GraspControls.GraspDropDownEdit>("VipCardType");
            // Holder
            Holder = this.GetControl<GraspControls.GraspTextEdit>("Holder");
            // CertificateNumber
            CertificateNumber = this.GetControl<GraspControls.GraspTextEdit>("CertificateNumber");
            // Birthday
            Birthday = this.GetControl<GraspControls.GraspDateEdit>("Birthday");
            // Telephone
            Telephone = this.GetControl<GraspControls.GraspTextEdit>("Telephone");
            // ImagePhoto
            ImagePhoto = this.GetControl<Galbenia.Windows.Controls.Image>("ImagePhoto");
            // Address
            Address = this.GetControl<GraspControls.GraspTextEdit>("Address");
            // Stores
            Stores = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Stores");
            // VipCardState
            VipCardState = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardState");
            // IssuanceDate
            IssuanceDate = this.GetControl<GraspControls.GraspDateEdit>("IssuanceDate");
            // ValidDate
            ValidDate = this.GetControl<GraspControls.GraspDateEdit>("ValidDate");
            // Btype
            Btype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            // VipCardStateFullname
            VipCardStateFullname = this.GetControl<GraspControls.GraspTextEdit>("VipCardStateFullname");
            // VipCardDiscount
            VipCardDiscount = this.GetControl<GraspControls.GraspNumberEdit>("VipCardDiscount");
            // SponorCardNo
            SponorCardNo = this.GetControl<Galbenia.Windows.Controls.ButtonEdit>("SponorCardNo");
            // Sponornumber
            Sponornumber = this.GetControl<Galbenia.Windows.Controls.Label>("Sponornumber");
            // DiscountCard
            DiscountCard = this.GetControl<Galbenia.Windows.Controls.CheckBox>("DiscountCard");
            // IntegralCard
            IntegralCard = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IntegralCard");
            // LimitCard
            LimitCard = this.GetControl<Galbenia.Windows.Controls.CheckBox>("LimitCard");
            // StoredValueCard
            StoredValueCard = this.GetControl<Galbenia.Windows.Controls.CheckBox>("StoredValueCard");
            // VipPriceCard
            VipPriceCard = this.GetControl<Galbenia.Windows.Controls.CheckBox>("VipPriceCard");
            // InitialSpentMoney
            InitialSpentMoney = this.GetControl<GraspControls.GraspNumberEdit>("InitialSpentMoney");
            // InitialIntegral
            InitialIntegral = this.GetControl<GraspControls.GraspNumberEdit>("InitialIntegral");
            // TotalPayMoney
            TotalPayMoney = this.GetControl<GraspControls.GraspNumberEdit>("TotalPayMoney");
            // TotalIntegral
            TotalIntegral = this.GetControl<GraspControls.GraspNumberEdit>("TotalIntegral");
            // InitialMoney
            InitialMoney = this.GetControl<GraspControls.GraspNumberEdit>("InitialMoney");
            // TotalMoney
            TotalMoney = this.GetControl<GraspControls.GraspNumberEdit>("TotalMoney");
            // RemainMoney
            RemainMoney = this.GetControl<GraspControls.GraspNumberEdit>("RemainMoney");
            // Comment
            Comment = this.GetControl<GraspControls.GraspMemoEdit>("Comment");
            // XWPrint
            XWPrint = this.GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            // PrintReport
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            // Help
            Help = this.GetControl<GraspControls.GraspButton>("Help");
            // SelPhoto
            SelPhoto = this.GetControl<GraspControls.GraspButton>("SelPhoto");
            // DelPhoto
            DelPhoto = this.GetControl<GraspControls.GraspButton>("DelPhoto");
            // Confirm
            Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // Close
            Close = this.GetControl<GraspControls.GraspCancelButton>("Close");

            // Action must already be a VipCardInputAction; any other type makes this cast throw,
            // and then no handler below is attached.
            VipCardInputAction action = (VipCardInputAction)this.Action;
            ((Galbenia.Windows.Controls.EditBase)this.VipCardType).Change += new EventHandler(action.DoCardTypeChange);
            ((Galbenia.Windows.Controls.EditBase)this.Birthday).Change += new EventHandler(action.DoBirthdayChanged);
            // Image exposes Click directly, so it needs no cast, unlike the buttons and edits.
            this.ImagePhoto.Click += new EventHandler(action.OnImageClick);
            ((Galbenia.Windows.Controls.EditBase)this.IssuanceDate).Change += new EventHandler(action.DoIssuanceDateChanged);
            ((Galbenia.Windows.Controls.EditBase)this.ValidDate).Change += new EventHandler(action.DoValidDateChanged);
            ((Galbenia.Windows.Controls.Primitives.ButtonEditBase)this.SponorCardNo).ButtonClick += new EventHandler(action.DoButtonClickSponorCardNo);
            ((Galbenia.Windows.Controls.Control)this.SponorCardNo).KeyDown += new EventHandler<KeyEventArgs>(action.DoKeyDownSponorCardNo);
            ((Galbenia.Windows.Controls.Control)this.SponorCardNo).LostFocus += new EventHandler(action.OnLostFocusSponorCardNoo);
            ((Galbenia.Windows.Controls.EditBase)this.InitialMoney).Change += new EventHandler(action.DoInitialMoneyChanged);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Help).Click += new EventHandler(action.DoHelp);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.SelPhoto).Click += new EventHandler(action.DoSelPhoto);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.DelPhoto).Click += new EventHandler(action.DoDelPhoto);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Confirm).Click += new EventHandler(action.ConfirmClick);
        }
        #endregion
    }
}
