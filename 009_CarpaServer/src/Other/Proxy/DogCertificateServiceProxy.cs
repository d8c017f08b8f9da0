using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's DogCertificate page.
    /// </summary>
    public class DogCertificateServiceProxy : PageServiceProxy
    {
        public DogCertificateServiceProxy()
            : base("CarpaServer/CarpaServer.Other.DogCertificateService.ajax")
        {
        }
    }
}
