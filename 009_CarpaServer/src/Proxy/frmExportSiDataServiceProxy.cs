using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's store register list (frmExportSiData): the registered
    /// stores are listed and deleted through it; each store is edited through frmRegisterService.
    /// </summary>
    public class frmExportSiDataServiceProxy : PageServiceProxy
    {
        public frmExportSiDataServiceProxy()
            : base("CarpaServer/CarpaServer.frmExportSiDataService.ajax")
        {
        }

        /// <summary>
        /// The registered stores, the grid's rows.
        /// </summary>
        public void GetDataSource(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetDataSource", new HashObject(), onSuccess);
        }

        /// <summary>
        /// Deletes the store menID; onSuccess gets the outcome ("result" 0 when deleted, else "@retmsg").
        /// </summary>
        public void DeleteMenDInfo(string menID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DeleteMenDInfo", new HashObject(new string[] { "menID" }, new object[] { menID }), onSuccess);
        }
    }
}
