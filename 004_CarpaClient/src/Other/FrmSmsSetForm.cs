/*
 * Binds the SMS settings window's account name and password boxes, message label and buttons. It
 * routes clicks on a label kept only as a local, and on the UseReg, ModPwd and Sure buttons, to
 * FrmSmsSetAction.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    /// <summary>
    /// FrmSmsSetAction 编辑窗体生成类
    /// </summary>
    public class FrmSmsSetForm : Form
    {
        internal GraspTextEdit Name;
        internal PasswordEdit Pass;
        internal Label LblMessage;
        internal GraspButton UseReg;
        internal GraspButton ModPwd;
        internal GraspButton Sure;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // The clickable label is fetched first and held only in this local, so DoLinkeClick is
            // reachable only through the click subscription below.
            Label linkLabel = GetControl<Label>("__label1");
            Name = GetControl<GraspTextEdit>("Name");
            Pass = GetControl<PasswordEdit>("Pass");
            LblMessage = GetControl<Label>("LblMessage");
            UseReg = GetControl<GraspButton>("UseReg");
            ModPwd = GetControl<GraspButton>("ModPwd");
            Sure = GetControl<GraspButton>("Sure");
            FrmSmsSetAction action = (FrmSmsSetAction)base.Action;
            linkLabel.Click += action.DoLinkeClick;
            UseReg.Click += action.DoUseRegClick;
            ModPwd.Click += action.DoModPwdClick;
            Sure.Click += action.DoSureClick;
        }
    }
}
