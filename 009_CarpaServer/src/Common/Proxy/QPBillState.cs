namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The bill states the QP pages name; the attachment state (附件单据) is BillState's
    /// IncludeFile, the state whose stamp CreatePopupIncludeFile shows after an upload.
    /// </summary>
    public enum QPBillState
    {
        附件单据 = BillState.IncludeFile,
    }
}
