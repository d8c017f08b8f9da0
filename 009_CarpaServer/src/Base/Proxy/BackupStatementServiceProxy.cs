using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's BackupStatement page.
    /// </summary>
    public class BackupStatementServiceProxy : PageServiceProxy
    {
        public BackupStatementServiceProxy()
            : base("CarpaServer/CarpaServer.Base.BackupStatementService.ajax")
        {
        }
    }
}
