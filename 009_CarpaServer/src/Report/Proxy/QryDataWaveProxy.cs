using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataWave page.
    /// </summary>
    public class QryDataWaveProxy : PageServiceProxy
    {
        public QryDataWaveProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataWave.ajax")
        {
        }
    }
}
