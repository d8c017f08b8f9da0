/*
 * Drives a dialog that enters or changes a member card's stored-value password. `Initialize` reads
 * the card data from `PageParams` `vipPwdAlterObj`. `InitForm` then shows the card number and
 * holder and sets the title and fields for `VipPwdAlterMode.New` or for a change. `DoConfirmClick`
 * checks the new password, sends the card id with the old and new passwords to `ChangePassword`,
 * and passes the returned code to `ShowAlertMessage`. That method shows the matching message and
 * clears the password boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Other;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Other;
using CarpaServer.Other.Proxy;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.Other
{
    public class VipPasswordAlterAction : PageAction<VipPasswordAlterForm, VipPasswordAlterServiceProxy>
    {
        /// <summary>
        /// This default object is replaced in `Initialize` by the one passed in `PageParams`.
        /// </summary>
        private IHashObject vipPwdAlterObj = new global::Carpa.Collections.HashObject();

        public VipPasswordAlterAction(VipPasswordAlterForm form) : base(form)
        {
        }

        public VipPasswordAlterAction()
        {
        }

        protected override VipPasswordAlterForm CreateForm()
        {
            return GamlReader.LoadForm<VipPasswordAlterForm>("Other/VipPasswordAlter.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            vipPwdAlterObj = PageParams.GetValue<IHashObject>("vipPwdAlterObj");
            InitForm();
        }
        
        /// <summary>
        /// `vipPwdAlterObj` must already hold the card data, so this runs after it is loaded in
        /// `Initialize`.
        /// </summary>
        public void InitForm()
        {
            this.Form.CardNo.Text = vipPwdAlterObj.GetValue<string>("szVipNo");
            // For the holder value "PLFK" the holder label and name are hidden.
            if (vipPwdAlterObj.GetValue<string>("szHoder") == "PLFK")
            {
                this.Form.HolderLab.IsVisible = false;
                this.Form.HolderName.IsVisible = false;
            }
            this.Form.HolderName.Text = vipPwdAlterObj.GetValue<string>("szHolder");
            // In New mode the old-password box is hidden, which leaves nothing to verify against.
            if (vipPwdAlterObj.GetValue<VipPwdAlterMode>("cMode") == VipPwdAlterMode.New)
            {
                this.ChangeTitle("录入储值密码", false);
                this.Form.OldPassword.IsVisible = false;
            }
            else
            {
                this.ChangeTitle("修改储值密码", true);
            }
            // Visibility is settled before focus, so the first visible password box gets the
            // cursor.
            if (this.Form.OldPassword.IsVisible)
            {
                this.Form.OldPassword.Focus(true);
            }
            else
            {
                this.Form.NewPassword.Focus(true);
            }
        }
        
        public void ChangeTitle(string titelName, bool Visible)
        {
            this.Form.Title = titelName;
            this.Form.Head.Text = this.Form.Title;
            this.Form.OldPassword.IsVisible = Visible;
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // A password made only of spaces is rejected, while an empty one passes this check.
            Galbenia.Windows.Common.UIUtils.CheckError(((this.Form.NewPassword.Text.Length > 0) && (this.Form.NewPassword.Text.Trim() == "")), "空格不能做为密码，请重新录入");
            // The comparison ignores case, matching the upper-casing applied before the passwords
            // are sent.
            if (this.Form.NewPassword.Text.ToUpper() != this.Form.ConfirmPassword.Text.ToUpper())
            {
                // On a mismatch, both new-password boxes are cleared and the user types again.
                CarpaClient.GraspMessageBox.Show("新密码录入不一致，请重新录入", delegate() {
                    this.Form.ConfirmPassword.Text = "";
                    this.Form.NewPassword.Text = "";
                    this.Form.NewPassword.Focus(true);
                });
            }
            else
            {
                // The passwords are sent trimmed and in upper case, so " abc" and "ABC" produce
                // the same value.
                IHashObject obj2 = new global::Carpa.Collections.HashObject();
                obj2["cardId"] = vipPwdAlterObj.GetValue<int>("cardid");
                obj2["oldPwd"] = this.Form.OldPassword.Text.Trim().ToUpper();
                obj2["Pwd"] = this.Form.NewPassword.Text.Trim().ToUpper();
                if (vipPwdAlterObj.GetValue<VipPwdAlterMode>("cMode") == VipPwdAlterMode.New)
                {
                    base.Form.DoOk();
                }
                // Any code other than -3 confirms the form after the message; -3, the
                // wrong-old-password case, keeps the dialog open.
                base.Service.ChangePassword(obj2, delegate(int lReturn) {
                    this.ShowAlertMessage(lReturn);
                    if (lReturn != -3)
                    {
                        base.Form.DoOk();
                    }
                });
            }
        }
        
        /// <summary>
        /// All three password boxes are emptied and focus goes back to the old-password box.
        /// </summary>
        private void ClearForm()
        {
            this.Form.OldPassword.Text = "";
            this.Form.NewPassword.Text = "";
            this.Form.ConfirmPassword.Text = "";
            this.Form.OldPassword.Focus(true);
        }
        
        public void ShowAlertMessage(int lReturn)
        {
            IDictionary<int, string> messageDictionary = GetMessageDictionary();
            global::Galbenia.Windows.Common.MessageBox.Show(messageDictionary[lReturn], delegate() {
                this.ClearForm();
            });
        }
        
        /// <summary>
        /// Maps the codes returned by `ChangePassword` to their texts: 0 for success, -1 for a
        /// deleted card, -2 for a non-stored-value card and -3 for a wrong old password.
        /// </summary>
        private IDictionary<int, string> GetMessageDictionary()
        {
            IDictionary<int, string> dictionary = new Dictionary<int, string>();
            dictionary.Add(0, "密码修改成功！");
            dictionary.Add(-1, "操作失败，该卡可能已经被删除！");
            dictionary.Add(-2, "非储值卡，不能修改储值密码！");
            dictionary.Add(-3, "所录入的原密码错误，请重新录入！");
            return dictionary;
        }

        /// <summary>
        /// Only the new-password box is cleared here; the confirmation box keeps its text.
        /// </summary>
        internal void DoClick(object sender, EventArgs e)
        {
            this.Form.NewPassword.Text = "";
        }
    }
}
