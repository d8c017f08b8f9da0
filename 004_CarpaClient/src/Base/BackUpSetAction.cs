/*
 * Backup settings page: Initialize reads one comma-separated string from SysData key "backupset"
 * and splits it across the form, and DoConfirmClick rebuilds a string in the same six-field order
 * and hands it to Service.SaveBackupMore. Field order is the shared contract: cloud flag, user
 * name, password, auto-delete flag, days to keep, folder. FormInit must run before getBase,
 * because FormInit sets serverPath and getBase copies it into the read-only folder box. Ticking
 * the cloud box does not stick by itself; it is cleared and only the statement dialog's Ok handler
 * sets it again.
 */
using System;
using System.Text;
using System.ComponentModel;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Proxy;
using CarpaClient;
using CarpaServer.Base.Proxy;
using SelneFen.Base;
using CarpaClient.Tray;

namespace CarpaClient.Base
{
    public class BackUpSetAction : PageAction<BackUpSetForm, BackUpSetServiceProxy>
    {
        public BackUpSetAction(BackUpSetForm form)
            : base(form)
        {

        }
        public BackUpSetAction()
        {

        }

        protected override BackUpSetForm CreateForm()
        {
            return GamlReader.LoadForm<BackUpSetForm>("Base/BackUpSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //赋值界面
            object setString = SysData.GetSysData("backupset");
            string fullTime = setString == null ? "" : setString.ToString();
            FormInit(fullTime);
            getBase();
            Form.UseCloud.Change += new EventHandler(UseCloud_Change);
            // The folder box cannot be typed into, so DoBrowseForServerFolder is how it changes.
            Form.edFolder.IsReadOnly = true;
            Form.DeleteDays.NumberType = NumberType.Int;
        }
        /// <summary>
        /// 判断是否启动云端备份和备份删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UseCloud_Change(object sender, EventArgs e)
        {
            if (Form.UseCloud.IsChecked)
            {
                // The box is cleared first, so leaving the statement dialog without Ok leaves
                // cloud backup off.
                Form.UseCloud.IsChecked = false;
                //弹出声明界面
                BackupStatementAction IACAction = new BackupStatementAction();
                IACAction.ExecuteModal();
                IACAction.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
                {
                    //点取消则不勾选
                    Form.UseCloud.IsChecked = true;
                });
            }
        }
        //给界面赋值
        public void FormInit(string setString)
        {
            if (string.IsNullOrEmpty(setString))
            {
                return;
            }
            // Indexes 0 to 5 are read, so a stored string needs at least six fields; e.g.
            // "1,u,p,0,30," fills the controls and, with an empty sixth field, takes the folder
            // from ServerContext["serverpath"].
            string[] setArray = setString.Split(',');
            this.Form.UseCloud.IsChecked = setArray[0] == "1" ? true : false;
            this.Form.UserName.Text = setArray[1];
            this.Form.PassWord.Text = setArray[2];
            this.Form.AutoDelete.IsChecked = setArray[3] == "1" ? true : false;
            this.Form.DeleteDays.Text = setArray[4];
            serverPath = string.IsNullOrEmpty(setArray[5]) ? ServerContext["serverpath"].ToString() : setArray[5];//处理默认备份地址
        }
        //保存备份信息
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            if (Form.UseCloud.IsChecked)
            {
                // User name and password are required only when cloud backup is on; the comma
                // checks below run in every case.
                if (string.IsNullOrEmpty(Form.UserName.Text.Trim()) || string.IsNullOrEmpty(Form.PassWord.Text.Trim()))
                {
                    string message = "用户名和密码不能为空！";
                    MessageBox.Show(message, () => Form.UserName.Focus(true));
                    return;
                }
            }
            //用户名和密码不能含有非法字符','
            if (Form.UserName.Text.Trim().Contains(","))
            {
                string message = "用户名不能含有','字符";
                MessageBox.Show(message, () => Form.UserName.Focus(true));
                return;
            }
            if (Form.PassWord.Text.Trim().Contains(","))
            {
                string message = "密码不能含有','字符";
                MessageBox.Show(message, () => Form.PassWord.Focus(true));
                return;
            }
            //备份路径不能含有非法字符','
            if (Form.edFolder.Text.Trim().Contains(","))
            {
                string message = "备份文件路径不能含有','字符";
                MessageBox.Show(message, () => Form.edFolder.Focus(true));
                return;
            }
            // Built in the exact order FormInit reads back, e.g. "1,name,pw,1,30,D:\\Backup"; days
            // come from DeleteDays.Value, which Initialize limits to integers.
            var str = new StringBuilder();
            str.Append(Form.UseCloud.IsChecked ? "1" : "0");
            str.Append(",");
            str.Append(Form.UserName.Text.Trim());
            str.Append(",");
            str.Append(Form.PassWord.Text.Trim());
            str.Append(",");
            str.Append(this.Form.AutoDelete.IsChecked ? "1" : "0");
            str.Append(",");
            str.Append(this.Form.DeleteDays.Value);
            str.Append(",");
            str.Append(this.Form.edFolder.Text.Trim());
            Service.SaveBackupMore(str.ToString());
            Form.Close();
        }
        internal void DoClose(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Written by FormInit and read only by getBase; it stays empty when no settings were
        /// stored.
        /// </summary>
        private string serverPath = string.Empty;//服务器路径
        //获取备份地址
        void getBase()
        {
            if (serverPath == string.Empty)
            {
                Form.edFolder.Text = "D:\\";
                return;
            }
            Form.edFolder.Text = serverPath;
        }
        //浏览备份目录
        internal void DoBrowseForServerFolder(object sender, EventArgs e)
        {
            string selectedFolder = Form.edFolder.Text;
            // When the current path lacks a trailing backslash, it is reduced through
            // TrayAppUtilsClient.Getdirectory and given one, so the browser opens on a folder
            // path.
            if (selectedFolder.Length > 0
                && selectedFolder.Substring(selectedFolder.Length - 1, 1) != "\\")
                selectedFolder = TrayAppUtilsClient.Getdirectory(selectedFolder) + "\\";
            AdminUtils.BrowseForServerFolder("请选择备份目录", selectedFolder,
                    result =>
                    {
                        // An empty result leaves the current folder unchanged.
                        if (string.IsNullOrEmpty(result))
                            return;
                        Form.edFolder.Text = result;
                    });
        }
    }
}
