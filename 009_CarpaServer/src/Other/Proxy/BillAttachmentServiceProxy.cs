using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BillAttachment page (a bill's attachments).
    /// </summary>
    public class BillAttachmentServiceProxy : PageServiceProxy
    {
        public BillAttachmentServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BillAttachmentService.ajax")
        {
        }

        /// <summary>Deletes the attachment of the row; the number of records deleted comes back.</summary>
        public void DeleteRowData(Carpa.Collections.IHashObject row, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteRowData", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }), onSuccess);
        }
    }
}
