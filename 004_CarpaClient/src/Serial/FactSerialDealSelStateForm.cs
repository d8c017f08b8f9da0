using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Serial
{
    /// <summary>
    /// 序列号状态选择（FactSerialDealSelStateAction）：两个状态复选框 c1、c2，全选与确定；
    /// 选中的状态经 state、hint、tag 交回。与 SelneFen.Serial.SerialDealSelStateForm 同式。
    /// </summary>
    public class FactSerialDealSelStateForm : Form
    {
        internal HiddenField hstate;
        internal HiddenField state;
        internal HiddenField hint;
        internal HiddenField tag;
        internal CheckBox c1;
        internal CheckBox c2;
        internal Button btnConfirm;

        protected override void InitializeAction()
        {
            hstate = GetControl<HiddenField>("hstate");
            state = GetControl<HiddenField>("state");
            hint = GetControl<HiddenField>("hint");
            tag = GetControl<HiddenField>("tag");
            c1 = GetControl<CheckBox>("c1");
            c2 = GetControl<CheckBox>("c2");
            Button selectAllButton = GetControl<Button>("__button1");
            btnConfirm = GetControl<Button>("btnConfirm");
            FactSerialDealSelStateAction action = (FactSerialDealSelStateAction)Action;
            selectAllButton.Click += action.doSelAll;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
