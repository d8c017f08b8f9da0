using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateOnelyInfo page.
    /// </summary>
    public class UpdateOnelyInfoServiceProxy : PageServiceProxy
    {
        public UpdateOnelyInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UpdateOnelyInfoService.ajax")
        {
        }

        public void GetAllErpConfig()
        {
            base.Invoke("GetAllErpConfig", new Carpa.Collections.HashObject());
        }

        public string GetErpConfig(string name)
        {
            return base.Invoke<string>("GetErpConfig", new Carpa.Collections.HashObject(new string[] { "name" }, new object[] { name }));
        }

        /// <summary>
        /// Whether the account is bound to the e-commerce system (the menus and the base-info pages ask before they use it).
        /// </summary>
        public bool IsERPBind()
        {
            return base.Invoke<bool>("IsERPBind", new Carpa.Collections.HashObject());
        }
    }
}
