/*
 * Batch entry form for cards whose controls are all bound by name: three hidden fields, a card
 * number range and count, type, dates, party and staff selectors, a sponsor card, option check
 * boxes, amount fields with accounts, total labels and print controls. InitializeAction then casts
 * Action to VipCardPLFKAction and routes focus loss, value changes, sponsor-card button and key
 * events, help, OK and cancel to it. The labels and check boxes get no handler here and are only
 * bound.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using GraspControls;

namespace CarpaClient.Other.VipCard
{
    public class VipCardPLFKForm : Form
    {
        internal HiddenField limit;
        internal HiddenField limittype;
        internal HiddenField CardId;
        internal GraspTextEdit CardBegin;
        internal GraspTextEdit CardEnd;
        internal GraspNumberEdit CardCount;
        internal GraspDropDownEdit VipCardType;
        internal GraspDateEdit HandOutDate;
        internal GraspDateEdit ValidDate;
        internal GraspXWSelectorEdit Btype;
        internal GraspDropDownEdit Men;
        internal ButtonEdit SponorCardNo;
        internal CheckBox ChkDiscountcard;
        internal CheckBox ChkIntegral;
        internal CheckBox ChkExtend;
        internal CheckBox ChkLssave;
        internal CheckBox ChkVipPrice;
        internal GraspNumberEdit IniTotal;
        internal GraspNumberEdit IniintegralQty;
        internal GraspNumberEdit NowTotal;
        internal GraspNumberEdit NowinitegralQty;
        internal GraspNumberEdit IniSave;
        internal GraspNumberEdit PaySave;
        internal GraspNumberEdit RemainSave;
        internal GraspNumberEdit PayTotal;
        internal GraspXWSelectorEdit PayAccount;
        internal GraspNumberEdit YhTotal;
        internal GraspXWSelectorEdit YhAccount;
        internal Label Single;
        internal Label AllPay;
        internal Label ChargeTotal;
        internal Label AllYh;
        internal GraspXWPrintButton XWPrint;
        internal ReportAction PrintReport;
        internal GraspButton Help;
        internal CheckBox CheckWrite;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. Every GetControl call
        /// comes before the subscriptions, since each += reads a field that is null until its
        /// lookup has run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            limit = GetControl<HiddenField>("limit");
            limittype = GetControl<HiddenField>("limittype");
            CardId = GetControl<HiddenField>("CardId");
            CardBegin = GetControl<GraspTextEdit>("CardBegin");
            CardEnd = GetControl<GraspTextEdit>("CardEnd");
            CardCount = GetControl<GraspNumberEdit>("CardCount");
            VipCardType = GetControl<GraspDropDownEdit>("VipCardType");
            HandOutDate = GetControl<GraspDateEdit>("HandOutDate");
            ValidDate = GetControl<GraspDateEdit>("ValidDate");
            Btype = GetControl<GraspXWSelectorEdit>("Btype");
            Men = GetControl<GraspDropDownEdit>("Men");
            SponorCardNo = GetControl<ButtonEdit>("SponorCardNo");
            ChkDiscountcard = GetControl<CheckBox>("ChkDiscountcard");
            ChkIntegral = GetControl<CheckBox>("ChkIntegral");
            ChkExtend = GetControl<CheckBox>("ChkExtend");
            ChkLssave = GetControl<CheckBox>("ChkLssave");
            ChkVipPrice = GetControl<CheckBox>("ChkVipPrice");
            IniTotal = GetControl<GraspNumberEdit>("IniTotal");
            IniintegralQty = GetControl<GraspNumberEdit>("IniintegralQty");
            NowTotal = GetControl<GraspNumberEdit>("NowTotal");
            NowinitegralQty = GetControl<GraspNumberEdit>("NowinitegralQty");
            IniSave = GetControl<GraspNumberEdit>("IniSave");
            PaySave = GetControl<GraspNumberEdit>("PaySave");
            RemainSave = GetControl<GraspNumberEdit>("RemainSave");
            PayTotal = GetControl<GraspNumberEdit>("PayTotal");
            PayAccount = GetControl<GraspXWSelectorEdit>("PayAccount");
            YhTotal = GetControl<GraspNumberEdit>("YhTotal");
            YhAccount = GetControl<GraspXWSelectorEdit>("YhAccount");
            Single = GetControl<Label>("Single");
            AllPay = GetControl<Label>("AllPay");
            ChargeTotal = GetControl<Label>("ChargeTotal");
            AllYh = GetControl<Label>("AllYh");
            XWPrint = GetControl<GraspXWPrintButton>("XWPrint");
            // PrintReport is looked up as a ReportAction control alongside the XWPrint button, and
            // neither gets a handler in this method.
            PrintReport = GetControl<ReportAction>("PrintReport");
            Help = GetControl<GraspButton>("Help");
            CheckWrite = GetControl<CheckBox>("CheckWrite");
            // The OK and cancel buttons are found by generated names and kept only in locals;
            // after this method they are reached only through their Click handlers.
            GraspButton okButton = GetControl<GraspButton>("__graspButton1");
            GraspCancelButton cancelButton = GetControl<GraspCancelButton>("__graspCancelButton1");

            VipCardPLFKAction action = (VipCardPLFKAction)Action;
            // CardBegin and CardCount report on focus loss rather than on each change, so their
            // handlers run once the user leaves the field; CardEnd has no handler here.
            CardBegin.LostFocus += action.OnLostFocusCardBegin;
            CardCount.LostFocus += action.OnLostFocusCardCount;
            VipCardType.Change += action.OnChangeVipCardType;
            // SponorCardNo is wired three ways: its button, its key presses and its focus loss
            // each reach a separate handler.
            SponorCardNo.ButtonClick += action.DoButtonClickSponorCardNo;
            SponorCardNo.KeyDown += action.DoKeyDownSponorCardNo;
            SponorCardNo.LostFocus += action.OnLostFocusSponorCardNoo;
            // IniSave, PayTotal and YhTotal raise Change on each edit, while the paired PayAccount
            // and YhAccount selectors report only when focus leaves them.
            IniSave.Change += action.OnChangeIniSave;
            PayTotal.Change += action.OnChangePayTotal;
            PayAccount.LostFocus += action.OnLostFocusPayAccount;
            YhTotal.Change += action.OnChangeYhTotal;
            YhAccount.LostFocus += action.OnLostFocusYhAccount;
            Help.Click += action.DoHelp;
            okButton.Click += action.DoOK;
            // The cancel button goes to DoCancle, the name under which the action declares that
            // handler.
            cancelButton.Click += action.DoCancle;
        }

        public VipCardPLFKForm()
        {
        }
    }
}
