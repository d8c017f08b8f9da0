/*
 * Checks a POS password-change form and, if the input is valid, asks the service to confirm the
 * old password and then save the new one. doOk reads the form once through SaveData. It runs local
 * checks in a fixed order and stops at the first one that fails. The two service calls are nested
 * callbacks, so the update is sent only after the old-password check has answered. CreateForm
 * loads the form from the PosEditPwd.gaml layout.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Pos.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Pos
{
    public class PosEditPwdAction:PageAction<PosEditPwdForm,PosEditPwdServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Handles the OK action. The new password's length is counted in characters: "abcde" (5)
        /// is rejected, "abcdef" (6) and any 10-character value pass, and 11 characters are
        /// rejected.
        /// </summary>
        internal void doOk(Object sender, EventArgs e) {
            var objData = Form.SaveData();
            if (objData["posid"].ToString() == "") {
                MessageBox.Show("参数错误");
                Form.Close();
                return;
            }
            // When the user ID is "00000", the old-password checks are skipped, both here and in
            // the Select callback.
            if(AppUtils.UserID!="00000")
            {
                UIUtils.CheckError(objData["oldpwd"].ToString() == "", "请输入原始密码");
            }
            if (objData["newpwd"].ToString() == "")
            {
                MessageBox.Show("请输入新密码");
                Form.posNewPwd.Focus();
                return;
            }
            if (objData["newpwd"].ToString().Length < 6 || objData["newpwd"].ToString().Length > 10)
            {
                MessageBox.Show("密码长度为6-10位");
                Form.posNewPwd.Focus();
                return;
            }
            // On a mismatch, both new-password fields are cleared so the user types the pair
            // again.
            if (objData["newpwd"].ToString() != objData["checkpwd"].ToString()) {
                MessageBox.Show("新密码与确认密码不相符");
                Form.posNewPwd.Text = "";
                Form.posCheckPwd.Text = "";
                Form.posNewPwd.Focus();
                return;
            }
            // Select is called for every user, but its result is only used when the user ID is not
            // "00000".
            Service.Select(objData["posid"].ToString(), objData["oldpwd"].ToString(), (oldPwdOk) =>
            {
                if (AppUtils.UserID != "00000")
                {
                    if (!oldPwdOk)
                    {
                        MessageBox.Show("原始密码输入错误");
                        Form.posOldPwd.Text = "";
                        Form.posNewPwd.Text = "";
                        Form.posCheckPwd.Text = "";
                        Form.posOldPwd.Focus();
                        return;
                    }
                }
                // This runs inside the Select callback, after the old password has been accepted.
                // The form closes only when the update reports success; otherwise it stays open
                // with the user's input.
                Service.UpdatePwd(objData["newpwd"].ToString(), objData["posid"].ToString(), objData["oldpwd"].ToString(), (updateBool) =>
                {
                    if (updateBool)
                    {
                        MessageBox.Show("密码修改成功");
                        Form.Close();
                    }
                    else
                    {
                        MessageBox.Show("密码修改失败");
                    }
                   
                });
                
            });
            
        }

        public PosEditPwdAction(PosEditPwdForm form)
            : base(form)
		{
		}

		public PosEditPwdAction()
		{
		}

		protected override PosEditPwdForm CreateForm()
		{
			return GamlReader.LoadForm<PosEditPwdForm>("Pos/PosEditPwd.gaml");
		}
    }
}
