/*
 * Restores the database either from a backup on the server or from a local file. Server backups
 * are listed in CommissionGrid, and a double-click copies a name into backupName. DoDelete removes
 * a server backup and reloads the list. DoServerRestor checks the input and asks for confirmation.
 * It then sends the local file's bytes from Deserialize, the server/local flag and the backup name
 * in one service call. It maps the numeric result to a message, or to closing the form. DoRbChange
 * switches which controls the two modes show.
 */
using System;
using System.IO;
using System.Windows;
using CarpaServer.Base.Proxy;
using CarpaServer.Base;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Column = Galbenia.Windows.Controls.Column;

namespace CarpaClient.Base
{
    public class HHRestorDataBaseAction : PageAction<HHRestorDataBaseForm, HHRestorDataBaseServiceProxy>
    {
        public HHRestorDataBaseAction(HHRestorDataBaseForm form) : base(form) { }
        public HHRestorDataBaseAction() { }
        protected override HHRestorDataBaseForm CreateForm()
        {
            return GamlReader.LoadForm<HHRestorDataBaseForm>("Base/HHRestorDataBase.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            Form.ConfigID = 505;
        }
        //双击事件
        internal void DoDataGridDoubleClick(object sender, EventArgs e)
        {
            // An empty grid has no selected row to read from.
            if (Form.CommissionGrid.RowCount < 1) return;
            Form.backupName.Text = Form.CommissionGrid.SelectedRowData.GetValue<String>(
                "backupname");
        }
        //删除备份
        internal void DoDelete(object sender, EventArgs e)
        {
            // Skips when no row is selected or the row's backup name is empty.
            if (Form.CommissionGrid.SelectedRowIndex < 0) return;
            string dbname = Form.CommissionGrid.SelectedRowData.GetValue<String>("backupname");
            if (dbname == string.Empty) return;
            GraspMessageBox.Confirm("删除后将不能恢复，请确定是否要删除这个备份?",OnOk =>
            {
                if (!OnOk) return;
                // The grid is reloaded from the server only when the delete call returns true.
                Service.FileDelete(dbname.Trim(),result =>
                {
                    if (result == false) return;
                    Service.ReadBackupDataBaseInfo(list =>
                    {
		                Form.CommissionGrid.Refresh(list);
                    });
                });
            });
        }
        //服务器恢复
        internal void DoServerRestor(object sender, EventArgs e)
        {
            //检测
            UIUtils.CheckError(Form.rbService.IsChecked && Form.backupName.Text == string.Empty || !Form.rbService.IsChecked && Form.localPath.Text == string.Empty, "请选择或者输入需要还原文件名！");
            // The check above requires backupName in server mode and localPath in local mode; &&
            // binds tighter than ||, so each mode is tested on its own.
            GraspMessageBox.Confirm("在做恢复时间之前，会终止所有连接，请先确认全部用户都已退出，并且已经关闭“企业管理器”或“查询分析器”，确定是否要恢复数据？", OnOk => {
                // Deserialize runs in both modes; in server mode with an empty localPath it sends
                // a one-byte array.
                if (!OnOk) return;
                //恢复数据
                Service.RestorDataBaseInfo(Deserialize(), Form.rbService.IsChecked, Form.backupName.Text.Trim(),
                    result =>
                    {
                        // Known failure codes are -1, -2, -3, -99 and -100, each with its own
                        // message. 0 means success, and any other value shows nothing.
                        UIUtils.CheckError(result == -1, "备份文件不存在，请选择正确的文件！");
                        UIUtils.CheckError(result == -2, "错误的文件类型！");
                        UIUtils.CheckError(result == -3, "您选择的备份文件错误，请重新选择！");
                        UIUtils.CheckError(result == -99, "本地数据恢复失败！");
                        UIUtils.CheckError(result == -100, "数据库操作失败，请稍候在试！");
                        if (result == 0)
                        {
                            // The form closes only after the user acknowledges the success
                            // message.
                            GraspMessageBox.Show("数据恢复成功，请确定退出！", () => Form.Close());
                        }
                    });
            });
        }
        //反序列化
        public byte[] Deserialize()
        {
            // With no local path selected, a single zero byte is returned instead of a file's
            // contents.
            if (Form.localPath.Text == string.Empty) return new byte[1];
            FileInfo file = Form.localPath.File;
            Stream stream = file.OpenRead();
            stream.Position = 0;
            byte[] uploadbyte = new byte[stream.Length];
            int read = 0;
            // Read may return fewer bytes than requested, so the loop continues until the buffer
            // is full. It stops early if Read returns 0.
            while (read < uploadbyte.Length)
            {
                int n = stream.Read(uploadbyte, read, uploadbyte.Length - read);
                if (n <= 0) break;
                read += n;
            }
            stream.Dispose();
            return uploadbyte;
        }
        //radiob转换
        internal void DoRbChange(object sender, EventArgs e)
        {
            // Both radio buttons are read: server mode shows the backup grid and enables delete,
            // and local mode shows the local file panel.
            Form.ServerBackup.Text = Form.rbService.IsChecked ? "服务器恢复" : "本地恢复";
            Form.ServerVB.IsVisible = Form.rbService.IsChecked;
            Form.CommissionGrid.IsVisible = Form.rbService.IsChecked;
            Form.LocalData.IsVisible = Form.rbLocal.IsChecked;
            Form.DeleteBack.IsEnabled = Form.rbService.IsChecked;
        }
        //浏览后的处理
        internal void DoBrowse(object sender, EventArgs e)
        {
        }
    }
}
