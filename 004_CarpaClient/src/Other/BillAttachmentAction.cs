using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    /// <summary>
    /// 单据附件: the attachments of a bill (GoodsPage.DoAttachment opens it with the bill's vchcode,
    /// vchtype and guid), after the after-sale bill's attachment page (QP_BillUpFileAction): a file
    /// is sent by the form's fileUpload, the server's answer refills the page, a row is deleted on
    /// the server and opened in the browser.
    /// </summary>
    public class BillAttachmentAction : PageAction<BillAttachmentForm, BillAttachmentServiceProxy>
    {
        /// <summary>添加: sends the file chosen as a new attachment of the bill.</summary>
        internal void Add(object sender, EventArgs e)
        {
            Form.AttachmentInfo.Value = null;
            Submit();
        }

        /// <summary>删除: deletes the selected attachment on the server, then its row.</summary>
        internal void Delete(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || row.Count == 0)
                return;
            Service.DeleteRowData(row, delegate(int result)
            {
                if (result > 0)
                    Form.grid.DeleteSelectedRow();
            });
        }

        /// <summary>修改: sends the file chosen in place of the selected attachment (AttachmentInfo names it).</summary>
        internal void Modify(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || row.Count == 0)
                return;
            Form.AttachmentInfo.Value = row;
            Submit();
        }

        /// <summary>打开: opens the selected attachment, as the after-sale bill's attachment page does.</summary>
        internal void Open(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            BrowserUtils.Navigate("~/QP/Repair/Bill_FileOpenDown.gspx?id=" + row["id"] + "&type=open");
        }

        /// <summary>
        /// Sends the file with the form's data; the server's answer ("billDataSource") refills the
        /// page and the file picker is cleared.
        /// </summary>
        private void Submit()
        {
            Form.fileUpload.Submit<IHashObject>(delegate(IHashObject result)
            {
                if (result != null && result["billDataSource"] is IHashObject)
                    Form.DataSource = (IHashObject)result["billDataSource"];
                Form.fileUpload.Value = null;
            });
        }
    }
}
