/*
 * Wires a card-number entry dialog to InputVipAction. Editing the number, loading, querying,
 * confirming and clearing each call a separate handler. The password editor and the close button
 * take no events here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch
{
    public class InputVipForm : Form
    {
        internal TextEdit VipCardNo;

        internal Button btnLoad;

        internal Button btnQueryVip;

        internal PasswordEdit InputVipPassword;

        internal Button btnOk;

        internal Button btnClear;

        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // GetControl finds each control by the string it is given, which here equals the field
            // name. A renamed control needs its string changed here too.
            this.VipCardNo = base.GetControl<TextEdit>("VipCardNo");
            this.btnLoad = base.GetControl<Button>("btnLoad");
            this.btnQueryVip = base.GetControl<Button>("btnQueryVip");
            this.InputVipPassword = base.GetControl<PasswordEdit>("InputVipPassword");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.btnClear = base.GetControl<Button>("btnClear");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            InputVipAction action = (InputVipAction)base.Action;
            // VipCardNoOnChange runs on Change, so it fires on every edit of the card number, not
            // only on confirmation.
            this.VipCardNo.Change += new EventHandler(action.VipCardNoOnChange);
            this.btnLoad.Click += new EventHandler(action.btnLoadClick);
            this.btnQueryVip.Click += new EventHandler(action.OnQueryVip);
            this.btnOk.Click += new EventHandler(action.OnOk);
            this.btnClear.Click += new EventHandler(action.OnClear);
        }
    }
}
