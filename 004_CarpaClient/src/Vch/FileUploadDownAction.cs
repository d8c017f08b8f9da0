/*
 * Manages a grid of attachment files: uploading through the form's upload control, downloading the
 * selected file in the browser, and deleting rows through the service. Initialize shows the
 * upload, download and delete controls only when the matching permissions are granted. A delete
 * cancels the grid's own removal and drops the row only after the server callback. A finished
 * upload replaces the grid's data with the list it returns.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using System.Windows.Browser;
namespace CarpaClient.Vch
{
    public class FileUploadDownAction : PageAction<FileUploadDownForm, FileUploadDownServiceProxy>
    {
        private IHashObject _GetUpData;
        public override void Initialize()
        {
            base.Initialize();

            //LIMIT_MOREAPP_FILEUPLOAD  上传      LIMIT_MOREAPP_FILEDOWN     下载

            this.Form.btnUpOk.IsVisible = Limit.LIMIT_MOREAPP_FILEUPLOAD;
            this.Form.btnDown.IsVisible = Limit.LIMIT_MOREAPP_FILEDOWN;

            //LIMIT_MOREAPP_FILEDELETE    删除
            RowDeleteColumn Deletecol = (RowDeleteColumn)this.Form.gridAttachFiles.FindColumn("delColumns");
            Deletecol.IsVisible = Limit.LIMIT_MOREAPP_FILEDELETE;
        }

        public IHashObject GetUpData
        {
            get { return _GetUpData; }
            set { _GetUpData = value; }
        }

        internal void DoDeleteRowData(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            // A missing or non-hash row becomes an empty object that fails the Count check below,
            // so neither the permission check nor the server call is reached.
            if (rowData == null)
                rowData = new HashObject();

            if (rowData.Count > 0)
            {
                if (Limit.LIMIT_ANNEX_DELETE)
                {
                    // Cancelling stops the grid from removing the row itself, leaving removal to
                    // the server callback.
                    e.Cancel = true;
                    // The grid is captured here because the callback runs later and needs it to
                    // remove the row.
                    DataGrid grid = (sender as RowDeleteColumn).OwningGrid;
                    this.Service.DeleteRowData(rowData, delegate(int result)
                    {
                        // The grid row is removed only after the server reports at least one
                        // deleted record, and only while it is still the selected row; a zero
                        // result leaves the row in place.
                        if (result > 0 && grid.SelectedRowData != null && object.Equals(grid.SelectedRowData["id"], rowData["id"]))
                        {
                            grid.DeleteSelectedRow();
                        }
                    });
                }
                else
                {
                    // Without the attachment delete permission, a no-permission error is shown and
                    // no server request is made.
                    UIUtils.CheckError(true, "对不起 您没有删除附件的权限！");
                }
            }
        }

        internal void DoUpClick(object sender, EventArgs e)
        {
            lock (this)
            {
                var upload = this.Form.fileUpload;
                // 上传成功后绑定列表
                upload.Submit<System.Collections.IList>(delegate(System.Collections.IList result)
                {
                    // The returned list replaces the grid's data, and the comment and file fields
                    // are then cleared for the next upload.
                    this.Form.gridAttachFiles.DataSource = result;
                    this.Form.annexcomment.Value = null;
                    this.Form.fileUpEdit.Value = null;
                });
            }
        }

        internal void doDown(object sender, EventArgs e)
        {
            BrowserInformation bi = HtmlPage.BrowserInformation;
            System.Version v = bi.BrowserVersion;
            IHashObject rowdata = this.Form.gridAttachFiles.SelectedRowData;
            // Nothing happens unless a row is selected.
            if (rowdata == null) 
                return;
            // A __download flag is set on the top-level window through script before the
            // navigation starts.
            HtmlPage.Window.Eval("window.top.__download = true");
            DebugUtils.Log("浏览器版本：" + bi.ProductVersion);
            // Inside CarpaBrowser the download page opens in the current window, otherwise in a
            // new one, and the request carries the row's id with type=down.
            var target = (CarpaBrowser.IsRunning) ? "_self" : "_blank";
            Galbenia.Windows.Controls.BrowserUtils.Navigate("~/Base/FileDown.gspx?id=" + rowdata["id"] + "&type=down" , target, "");
        }
        public FileUploadDownAction(FileUploadDownForm form) : base(form)
        {
        }
        public FileUploadDownAction() : base()
        {

        }
        protected override FileUploadDownForm CreateForm()
        {
            // The form layout is read from the Vch/FileUploadDown.gaml resource.
            return GamlReader.LoadForm<FileUploadDownForm>("Vch/FileUploadDown.gaml");
        }
    }
}
