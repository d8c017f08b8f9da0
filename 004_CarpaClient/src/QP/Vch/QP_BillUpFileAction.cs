/*
 * A dialog for listing, uploading, opening, downloading and deleting attachments of an after-sales
 * bill, with each action gated by the annex permissions in Limit. Deletion can start from the row
 * delete column or from the grid's own selected-row delete; both cancel the grid's removal, ask
 * the server first, and remove the row only after a positive result. The shared rowDeleteConfirmed
 * flag marks that follow-up removal, so the selected-row handler does not intercept it. Uploads
 * replace the whole data source with the server's reply. Closing packs the grid rows into
 * GetUpData before confirming the form, so the caller can read the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Vch.Proxy;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 售后单附件上传界面
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class QP_BillUpFileAction : PageAction<QP_BillUpFileForm, QP_BillUpFileServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IniControl();
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void IniControl()
        {
            // Each button and the delete column follows its own permission, so a user may be able
            // to upload but not delete, for example.
            Form.btnDown.IsEnabled = Limit.LIMIT_ANNEX_DOWNLOAD;
            Form.btnOk.IsEnabled = Limit.LIMIT_ANNEX_UPLOAD;
            Form.Grid.FindColumn("delColumns").IsVisible = Limit.LIMIT_ANNEX_DELETE;
            // The configured limit is multiplied by 1024, so a setting of 2048 gives 2,097,152; a
            // non-numeric setting makes Convert.ToInt32 throw FormatException.
            Form.fileUpEdit.MaxFileSize = Convert.ToInt32(ServerContext["fileuplimit"].ToString()) * 1024;
        }
        /// <summary>
        /// 检查不是主管且是维修单录入进入单据删除附件列赋值一个值用来引用
        /// </summary>
        /// <returns></returns>
        private bool NoMasterDelColumns()
        {
            // True only when the user id differs from "00001" and the page was opened with
            // readonly set to "1"; a missing readonly parameter defaults to "0", which gives
            // false.
            return UserInfo.UserID != "00001" && PageParams.GetValue<string>("readonly", "0").Equals("1");
        }

        /// <summary>
        /// Set only while DeleteRowIfSelected removes a row the server has already deleted, so
        /// DoSelectedRowDeleting can let that removal through.
        /// </summary>
        private bool rowDeleteConfirmed;

        /// <summary>
        /// Runs after the server reports a deletion; the row is removed only if it is still
        /// selected and its id matches, so a selection change during the round trip leaves the grid
        /// alone.
        /// </summary>
        private void DeleteRowIfSelected(DataGrid grid, object id)
        {
            var selected = grid.SelectedRowData;
            if (selected == null || !object.Equals(selected["id"], id)) return;
            // If DeleteSelectedRow raises the selected-row-deleting handler, it sees this flag and
            // returns without cancelling or calling the server a second time.
            rowDeleteConfirmed = true;
            // The finally block clears the flag even if the removal throws, so later user
            // deletions are still intercepted.
            try { grid.DeleteSelectedRow(); }
            finally { rowDeleteConfirmed = false; }
        }

        /// <summary>
        /// 删除行数据(删除按钮设置在网格中)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoDeleteRowData(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject item = e.RowData as IHashObject;
            if (item == null)
            { 
                item = new HashObject();
            }
            // An empty or non-hash row becomes an empty HashObject, and Count 0 makes the click do
            // nothing.
            if (item.Count > 0)
            {
                if (Limit.LIMIT_ANNEX_DELETE)
                {
                    // The grid's own removal is cancelled; the row disappears only in the server
                    // callback, and only when the result is greater than 0.
                    e.Cancel = true;
                    // The grid is captured now because the callback runs later, after the sender
                    // may no longer be at hand.
                    var grid = (sender as RowDeleteColumn).OwningGrid;
                    Service.DeleteRowData(item, delegate(int result)
                    {
                        if (result > 0)
                        {
                            DeleteRowIfSelected(grid, item["id"]);
                        }
                    });
                }
                else
                {
                    UIUtils.CheckError(true, "对不起 您没有删除附件的权限！");
                }
            }
        }
        /// <summary>
        /// 数据网格选中删除(也可用工具按钮操作)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A removal started by DeleteRowIfSelected passes through unchanged.
            if (rowDeleteConfirmed) return;
            var grid = sender as DataGrid;
            var item = grid.SelectedRowData;
            if (item == null)
            {
                item = new HashObject();
            }
            if (item.Count > 0)
            {
                if (Limit.LIMIT_ANNEX_DELETE)
                {
                    // As with the delete column, the grid's removal waits for the server; a result
                    // of 0 or less keeps the row.
                    e.Cancel = true;
                    Service.DeleteRowData(item, delegate(int result)
                    {
                        if (result > 0)
                        {
                            DeleteRowIfSelected(grid, item["id"]);
                        }
                    });
                }
                else
                {
                    UIUtils.CheckError(true, "对不起 您没有删除附件的权限！");
                }
            }
        }
        /// <summary>
        /// 上传按钮
        /// </summary>
        public void DoUpClick(object sender, EventArgs e)
        {
            lock (this)
            {
                // The server reply replaces the form's whole data source through its
                // billDataSource entry, then the file editor is cleared so the same file is not
                // sent again.
                Form.fileUpload.Submit<IHashObject>(delegate(IHashObject result)
                {
                    Form.DataSource = (IHashObject)result["billDataSource"];
                    Form.fileUpEdit.Value = null;
                });
            }
        }
        /// <summary>
        /// 下载日志按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpLogClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Repair.BillUpFileLogAction));
            // The log dialog gets a copy of this page's parameters, so it works on the same bill.
            PageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
        }
        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOpen(Object sender, EventArgs e)
        {
            var rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null) return;
            // Opening and downloading use the same page; only the type parameter differs. With no
            // selection nothing happens.
            BrowserUtils.Navigate("~/QP/Repair/Bill_FileOpenDown.gspx?id=" + rowdata["id"] + "&type=open");
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDown(Object sender, EventArgs e)
        {
            BrowserInformation bi = HtmlPage.BrowserInformation;
            Version version = bi.BrowserVersion;
            var rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null) return;
            // Sets a flag on the top browser window before navigating, for script on the host page
            // to read.
            HtmlPage.Window.Eval("window.top.__download = true");
            DebugUtils.Log("浏览器版本：" + bi.ProductVersion);
            // Inside CarpaBrowser the download replaces the current page; in other browsers it
            // opens in a new window.
            string target = CarpaBrowser.IsRunning ? "_self" : "_blank";
            BrowserUtils.Navigate("~/QP/Repair/Bill_FileOpenDown.gspx?id=" + rowdata["id"] + "&type=down", target, "");
        }

        /// <summary>
        /// 关闭上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpclose(object sender, EventArgs e)
        {
            //传出网格数据
            IList list = Form.Grid.SaveData();
            // The result carries the saved rows and their count, for example data with 3 rows and
            // count 3.
            IHashObject data = new HashObject();
            data["data"] = list;
            data["count"] = list.Count;
            // Set before DoOk so that any Ok handler of the caller already finds the data.
            GetUpData = data;
            Form.DoOk();
        }

        /// <summary>
        /// 获取回传数据
        /// </summary>
        public IHashObject GetUpData { get; set; }

        #region 构造函数
        public QP_BillUpFileAction(QP_BillUpFileForm form)
            : base(form)
        {
        }

        public QP_BillUpFileAction() { }

        #endregion

        #region 创建表单

        protected override QP_BillUpFileForm CreateForm()
        {
            return GamlReader.LoadForm<QP_BillUpFileForm>("QP/Vch/QP_BillUpFile.gaml");
        }
        #endregion
    }
}
