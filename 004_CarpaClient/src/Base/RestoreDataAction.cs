/*
 * Lists the database backup files in a server folder and restores the selected one. Initialize
 * checks first whether the web and database servers are separate; if so, the user is told and the
 * form closes. It then reads serverpath from the server context and loads the grid. Every grid
 * load fetches the folder listing again and filters it by file name on the client. DoReStore
 * validates the selection and pauses message polling. After confirmation it runs the restore, then
 * either logs out and leaves the page or shows an error for the result code.
 */
namespace CarpaClient.Base {
    #region using

    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Collections;
    using System.Collections.Generic;

    using Carpa;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Web.Script.Proxy;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Collections;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaServer.Tray.Proxy;
    using CarpaServer.Base.Proxy;
    using CarpaServer.Proxy;
    using CarpaClient;
    using CarpaClient.Common;
    #endregion

    /// <summary>
    /// 数据还原界面动作器。
    /// </summary>
    public class RestoreDataAction : PageAction<RestoreDataForm, RestoreDataServiceProxy> {
        // Fields

        private string serverpath;

        #region Initialize() - 初始化页面动作器

        /// <summary>
        /// 初始化页面动作器
        /// </summary>
        public override void Initialize() {

            // 请勿删除本行，否则功能点会为系列。
            base.Initialize();

            // Fixed configuration id for this page's form.
            this.Form.ConfigID = 505;

            this.IsWebHostSep();

            // Must be read before InitGrid, which passes it as the folder to list.
            this.serverpath = ((GamlContext)this.ServerContext)["serverpath"].ToString();

            this.InitGrid("");

            // Double-clicking a row copies its file name into the filter box; the grid reloads
            // only when search is run.
            this.Form.Grid.RowDoubleClick += this.DoGridRowDoubleClick;
        }
        #endregion

        private void DoGridRowDoubleClick(object sender, EventArgs e) {
            IHashObject currRow = Form.Grid.SelectedRowData;
            if (currRow == null) {
                return;
            }
            string name = currRow.GetValue<string>("name", string.Empty);
            Form.Filter.Text = name;
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitGrid(string Filter) {
            // Each load asks the server for the folder again with a fresh product key, and the
            // filter is applied to the result when it returns.
            lastListService.GetFolderFiles(GetProductKey(), serverpath, list => {                           
                this.Form.Grid.DataSource = this.CheckList(list, Filter);
            },
            ex => WebServiceProxy.HandleError(ex));
        }

        #region 筛选条件

        /// <summary>
        /// 筛选条件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        private IList CheckList(IList list, string Filter) {
            // A null or empty filter returns the server list itself, unfiltered.
            if (string.IsNullOrEmpty(Filter)) {
                return list;
            }
            var newList = new HashObjectList();
            foreach (IHashObject row in list) {
                string name = row.GetValue<string>("name", string.Empty);
                // The match is a case-sensitive substring test; for example filter "0512" keeps
                // "db_0512.bak" but not "DB_0513.BAK". Rows with no name become an empty string
                // and are dropped by any non-empty filter.
                if (name.IndexOf(Filter) < 0) {
                    continue;
                }
                newList.Add(row);
            }
            return newList;
        }
        #endregion


        private SilverlightServiceProxy lastListService = new SilverlightServiceProxy();

        /// <summary>
        /// 得到服务器通讯码
        /// </summary>
        /// <returns></returns>
        private string GetProductKey() {
            // The current tick count is encrypted with a fixed key, so each call gives a different
            // code.
            string key = DateTime.Now.Ticks.ToString();
            return StringUtils.SimpleEncrypt(key, "PRODUCT_KEY_SECRET");
        }

        /// <summary>
        /// 检查Web服务器与数据库服务器是否分离
        /// </summary>
        private void IsWebHostSep() {
            // If the deployment is split, the message's callback closes the form when it is
            // dismissed.
            if (this.Service.IsWebHostSepre()) {
                Galbenia.Windows.Common.MessageBox.Show("当前系统的布署采用了Web服务器和数据库服务器分离,无法备份！",
                    delegate() {
                        this.Form.Close(true);
                    });
            }
        }

        #region Event handlers

        internal void DoFormLoading(object sender, EventArgs e) {
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("文件名", "name", true, true, HorizontalAlignment.Left));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.DateTimeColumn("备份时间", "lastWriteTime", true, true));
            // The size column is cast to NumberColumn so a display-text handler can be attached.
            var sizeColumn = (NumberColumn)CarpaClient.Common.HHColumn.NumberColumn("大小", "size", true, true);
            sizeColumn.GetDisplayText += this.SizeGetDisplayText;
            Form.Grid.Columns.Add(sizeColumn);
        }

        /// <summary>
        /// 将大小列的原始值转换为文件大小的显示文本。
        /// </summary>
        /// <param name="sender">这是DataGrid的事件参数，表示事件发起者。</param>
        /// <param name="e">这是DataGrid的事件参数，类型是ColumnGetDisplayTextEventArgs。</param>
        private void SizeGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e) {
            // A null value leaves the column's default text in place.
            if (e.Value == null) {
                return;
            }
            // The raw value is read as a byte count, for example 1048576, and passed to
            // FormatFileSize.
            long logSize = Convert.ToInt64(e.Value);
            e.Text = FileUtils.FormatFileSize(logSize);
        }

        internal void DoClose(object sender, EventArgs e) {
            this.Form.Close();
        }

        /// <summary>
        /// Restore flow: message polling stops once the checks pass and is restarted on cancel or
        /// on any failure code; on success the user is logged out, so polling is left stopped.
        /// </summary>
        internal void DoReStore(object sender, EventArgs e) {
            // The selection is checked by index, by row data, and by non-empty name and path, all
            // before polling is stopped.
            UIUtils.CheckError(this.Form.Grid.SelectedRowIndex == -1, "请选择还原的数据文件！");
            UIUtils.CheckError(this.Form.Grid.SelectedRowData == null, "请选择还原的数据文件！");
            string fileName = this.Form.Grid.SelectedRowData.GetValue<string>("name", string.Empty);
            string filePath = this.Form.Grid.SelectedRowData.GetValue<string>("path", string.Empty);
            UIUtils.CheckError(string.IsNullOrEmpty(fileName), "请选择还原的数据文件！");
            UIUtils.CheckError(string.IsNullOrEmpty(filePath), "请选择还原的数据文件！");
            UIUtils.CheckError(UserInfo.DataBase == "", "还原数据库不能为空！");
            // Polling stops only after every check has passed, so a failed check leaves it
            // running.
            AppUtilsClient.Msg.Stop();

            GraspMessageBox.Confirm("数据还原会强制断开连接,执行数据还原前请通知其他用户退出账套，以免引起数据错误！",
            "提示", doOk => {
                if (!doOk) {
                    AppUtilsClient.Msg.Start();
                    return;
                }

                this.Service.ShowWaiting(this.Form, "请稍候数据库正在还原...");
                // The path is trimmed before it is sent; the service reports success as 0 and
                // failure as another code.
                this.Service.RestorDataBaseInfo(filePath.Trim(), result => {
                    if (result == 0) {
                        GraspMessageBox.Show("数据恢复成功，请确定退出！", ()
                           => {
                               // On success, UpdateGraspCwzt runs before logout, and after logout
                               // the unload handler is detached before the top window is
                               // redirected to Default.gspx as a change-user request with the
                               // client MAC.
                               this.Service.UpdateGraspCwzt();
                               MainServiceProxy proxy = new MainServiceProxy();
                               proxy.Logout(() => {
                                   CarpaClient.Common.CurrChildClass.DetachPageBeforeUnload();
                                   HtmlPage.Window.Eval(string.Format("window.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
                               });

                           });
                    }
                    else {
                        string dderesult = string.Empty;
                        // Codes -3, 3241 and 3254 give the same wrong-file message, and any code
                        // not listed gets the generic failure message.
                        switch (result) {
                            case -1:
                                dderesult = "备份文件不存在，请选择正确的文件！";
                                break;
                            case -2:
                                dderesult = "备份文件太大，还原超时！";
                                break;
                            case -3:
                                dderesult = "您选择的备份文件错误，请重新选择！";
                                break;
                            case 3169:
                                dderesult = "您使用的数据库版本过低，不能还原高版本的备份文件！";
                                break;
                            case 3241:
                                dderesult = "您选择的备份文件错误，请重新选择！";
                                break;
                            case 3254:
                                dderesult = "您选择的备份文件错误，请重新选择！";
                                break;
                            case -100:
                                dderesult = "数据库操作失败，请稍候在试！";
                                break;
                            default:
                                dderesult = "恢复失败，请确认文件正确后，重新恢复！";
                                break;
                        }
                        UIUtils.CheckAlert(true, dderesult);
                        // Polling restarts after a failure, because the user stays on the page.
                        AppUtilsClient.Msg.Start();
                    }
                });

            });
        }

        private string AddSuffix(string fileName) {
            var exts = fileName.Split('.');
            return exts[exts.Length - 1].ToUpper().Equals("BAK") ? fileName : (fileName + ".bak");
        }


        internal void DoSerach(object sender, EventArgs e) {
            string seracheTxt = this.Form.Filter.Text;
            // The search box text becomes the filter, and the grid is reloaded from the server.
            this.InitGrid(seracheTxt);
        }
        #endregion

        #region Methods

        public RestoreDataAction(RestoreDataForm form)
            : base(form) {
        }

        public RestoreDataAction() {
        }

        protected override RestoreDataForm CreateForm() {
            // The form layout is loaded from the Base/RestoreData.gaml resource.
            return GamlReader.LoadForm<RestoreDataForm>("Base/RestoreData.gaml");
        }
        #endregion
    }
}
