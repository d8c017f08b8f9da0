namespace CarpaServer.NewOA
{
    /// <summary>
    /// NewOA/AttachmentDownLoader.gspx?id=&amp;type=, the address the personal mail opens for its
    /// attachment: the attachment download of BBS_Article (FileDownload) under that name.
    /// </summary>
    public class AttachmentDownLoader : FileDownload
    {
    }
}
