/*
 * Drives the database upgrade form, which is loaded from "UpdateDateBase.gaml". `DoUpdate` opens a
 * modal check dialog and, on its Ok, sends that dialog's data plus this page's database name to
 * `Service.UpdateData`. Result codes 101 to 107 each show an alert and close the form. Any other
 * result goes on to a three-way version comparison that ends in `DoOk`, with `IsUpdate` set to
 * true or false. `DoCloseing` blocks closing while the service is busy, and `DoBackUp` chains the
 * same check dialog into a backup dialog.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using Carpa.Net;
using CarpaServer.Proxy;
using CarpaClient;

namespace SelneFen
{
    public class UpdateDateBaseAction : PageAction<UpdateDateBaseForm, UpdateDateBaseServiceProxy>
    {
        /// <summary>
        /// Set to true only after the version check passes, and to false when it fails. It keeps
        /// its default false when a result code closes the form.
        /// </summary>
        public bool IsUpdate ;
        public UpdateDateBaseAction(UpdateDateBaseForm form)
            : base(form)
        {

        }
        public UpdateDateBaseAction()
        {

        }
        protected override UpdateDateBaseForm CreateForm()
        {
            return GamlReader.LoadForm<UpdateDateBaseForm>("UpdateDateBase.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoUpdate(object sender, EventArgs e)
        {
            // Read before the dialogs open and passed to `UpdateGraspCwzt` on success, or empty
            // when the parameter is absent.
            var tradeName = this.PageParams.GetValue<string>("tradename", string.Empty);
            var action = new UpdateDataBaseCheckAction();
            action.PageParams["database"] = this.PageParams.GetValue<string>("database");
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                var data = action.data;
                // The database key is overwritten from this page's parameters, whatever the check
                // dialog put there.
                data["database"] = this.PageParams.GetValue<string>("database");
                //禁止窗口操作
                this.Form.IsEnabled = false;
                // The form stays disabled from here on. Every branch of the callback ends by
                // closing it through `Close` or `DoOk`.
                this.Service.UpdateData(data, (result) =>
                {
                    // Each code from 101 to 107 shows its own alert and closes the form without
                    // `DoOk`.
                    if (result == 101)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "升级文件不存在!");
                        this.Form.Close(true);
                        return;
                    }
                    if (result == 102)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "该版本暂不支持生产，配送，委外加工，发票管理。升级账套中具有相关信息，不允许升级！");
                        this.Form.Close(true);
                        return;
                    }
                    if (result == 103)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "该版本暂不支持现金流量，不允许升级！");
                        this.Form.Close(true);
                        return;
                    }
                    if (result == 104)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "该版本暂不支持店帐通，不允许升级！");
                        this.Form.Close(true);
                        return;
                    }
                    if (result == 105)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "该版本暂不支持进货系统，不允许升级！");
                        this.Form.Close(true);
                        return;
                    }
                    if (result == 106)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "附加信息类型大于10个，不允许升级！");
                        this.Form.Close(true);
                        return;
                    }
                    if (result == 107)
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "表头自定义字段大于10个，不允许升级！");
                        this.Form.Close(true);
                        return;
                    }

                    // Compares the database's version, the stored version and the client version.
                    var db = data.GetValue<string>("database", "");
                    string version = this.Service.GetDBVersion(db);
                    string oldversion = this.Service.GetVersion(db);
                    string newversion = this.Service.GetClintVersion();
                    
                    // All three strings must match. If the database reports one version while the
                    // client reports another, this branch sets `IsUpdate` false and still finishes
                    // through `DoOk`.
                    if (version != newversion || version != oldversion || newversion != oldversion)
                    {
                        CarpaClient.GraspMessageBox.Show("升级数据库失败！", 1, () => 
                        {
                            this.IsUpdate = false;
                            this.Form.DoOk();
                        });
                       
                    return;
                    }
                    // The upgrade is recorded with the shared version and trade name before the
                    // success message. `DoOk` runs only after the user dismisses that message.
                    this.Service.UpdateGraspCwzt(db, version,tradeName);
                        CarpaClient.GraspMessageBox.Show("升级成功！", 2,()=>
                        {
                            this.IsUpdate = true;
                            this.Form.DoOk();
                        });
                });
            };

        }
        internal void DoClose(object sender, EventArgs e)
        {
            this.Form.Close();
        }
        internal void DoCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels any close attempt while a service call is still running, so the form cannot
            // be shut mid-upgrade.
            if (this.Service.IsBusy)
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// 备份数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBackUp(object sender, EventArgs e)
        {
            // The backup dialog opens only after the check dialog's Ok, and it receives this
            // page's database name.
            var action = new UpdateDataBaseCheckAction();
            action.PageParams["database"] = this.PageParams.GetValue<string>("database");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.data;
                data["database"] = this.PageParams.GetValue<string>("database"); 
                var backupAction = new CarpaClient.Base.BackUpDataAction();
                backupAction.PageParams["database"] =this.PageParams.GetValue<string>("database");
                backupAction.ExecuteModal();
            };

        }
    }
}
