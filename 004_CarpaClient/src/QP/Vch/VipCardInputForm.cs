using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 会员卡密码 (QP/Vch/VipCardInput.gaml, VipCardInputAction): the card's password (Pword) is held
    /// hidden and compared with the one typed; Enter in the password box or __button1 confirms,
    /// and closing without a valid card reports it.
    /// </summary>
    public class VipCardInputForm : Form
    {
        internal HiddenField Pword;
        internal PasswordEdit VipCardPassWord;

        protected override void InitializeAction()
        {
            Pword = GetControl<HiddenField>("Pword");
            VipCardPassWord = GetControl<PasswordEdit>("VipCardPassWord");
            Button confirmButton = GetControl<Button>("__button1");
            VipCardInputAction action = (VipCardInputAction)Action;
            VipCardPassWord.EnterPress += action.doCheckPassWord;
            confirmButton.Click += action.doConfirm;
            Closing += action.doClosing;
        }
    }
}
