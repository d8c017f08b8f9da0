/*
 * Binds a settings form, built on a page control with two tab pages, to VipParameterSetAction.
 * InitializeAction resolves the page control, both tab pages and every input by name into internal
 * fields. The two unnamed buttons are kept as locals. It then subscribes change handlers to some
 * of the check boxes and drop-downs, plus click handlers to the card reader check button and the
 * two unnamed buttons.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Nvip
{
    public class VipParameterSetForm : Form
    {
        internal PageControl VipParametersSet;
        internal TabPage VipBaseInfoSet;
        internal NumberEdit MinCanUseCent;
        internal CheckBox VipCardDoNotInput;
        internal CheckBox VipCardBlurSearch;
        internal CheckBox VipJfTip;
        internal NumberEdit VipJfChangeNumber;
        internal CheckBox VipLowerTip;
        internal NumberEdit VipLowerNumber;
        internal CheckBox VipChangeSend;
        internal CheckBox UpgradePoint;
        internal CheckBox UpgradePointToVip;
        internal RadioButtonList RepairItemsDiscountType;
        internal TabPage VipCardReaderSet;
        internal DropDownEdit CardReaderSelector;
        internal DropDownEdit CardCOM;
        internal DropDownEdit CardBaud;
        internal Button CardReaderCheck;
        internal CheckBox UseCardReaderEquipment;

        protected override void InitializeAction()
        {
            VipParametersSet = GetControl<PageControl>("VipParametersSet");
            VipBaseInfoSet = GetControl<TabPage>("VipBaseInfoSet");
            MinCanUseCent = GetControl<NumberEdit>("MinCanUseCent");
            VipCardDoNotInput = GetControl<CheckBox>("VipCardDoNotInput");
            VipCardBlurSearch = GetControl<CheckBox>("VipCardBlurSearch");
            VipJfTip = GetControl<CheckBox>("VipJfTip");
            VipJfChangeNumber = GetControl<NumberEdit>("VipJfChangeNumber");
            VipLowerTip = GetControl<CheckBox>("VipLowerTip");
            VipLowerNumber = GetControl<NumberEdit>("VipLowerNumber");
            VipChangeSend = GetControl<CheckBox>("VipChangeSend");
            UpgradePoint = GetControl<CheckBox>("UpgradePoint");
            UpgradePointToVip = GetControl<CheckBox>("UpgradePointToVip");
            RepairItemsDiscountType = GetControl<RadioButtonList>("RepairItemsDiscountType");
            VipCardReaderSet = GetControl<TabPage>("VipCardReaderSet");
            CardReaderSelector = GetControl<DropDownEdit>("CardReaderSelector");
            CardCOM = GetControl<DropDownEdit>("CardCOM");
            CardBaud = GetControl<DropDownEdit>("CardBaud");
            CardReaderCheck = GetControl<Button>("CardReaderCheck");
            UseCardReaderEquipment = GetControl<CheckBox>("UseCardReaderEquipment");
            Button __button1 = GetControl<Button>("__button1");
            Button __button2 = GetControl<Button>("__button2");
            VipParameterSetAction action = (VipParameterSetAction)Action;
            // Only some inputs are subscribed. MinCanUseCent, VipCardBlurSearch,
            // VipJfChangeNumber, VipLowerNumber, UpgradePointToVip, RepairItemsDiscountType,
            // CardCOM and CardBaud get no handler in this method, and the action reaches them
            // through their fields.
            VipCardDoNotInput.Change += new EventHandler(action.doVipCardDoNotInputCheckChange);
            VipJfTip.Change += new EventHandler(action.docheckJFChange);
            // VipLowerTip goes to the generically named docheckbox handler, while the other check
            // boxes each use a handler named after themselves.
            VipLowerTip.Change += new EventHandler(action.docheckbox);
            VipChangeSend.Change += new EventHandler(action.doVipChangeSendcheck);
            UpgradePoint.Change += new EventHandler(action.doUpgradePointcheck);
            // A change in CardReaderSelector goes to doCardTypeSelectedChange. The port and baud
            // drop-downs next to it get no change handler here.
            CardReaderSelector.Change += new EventHandler(action.doCardTypeSelectedChange);
            CardReaderCheck.Click += new EventHandler(action.doCardReaderCheck);
            UseCardReaderEquipment.Change += new EventHandler(action.doCardReaderEquipmentChange);
            // The first unnamed button runs doConfirm and the second runs doDelete. Both are
            // referenced only through these locals.
            __button1.Click += new EventHandler(action.doConfirm);
            __button2.Click += new EventHandler(action.doDelete);
        }
    }
}
