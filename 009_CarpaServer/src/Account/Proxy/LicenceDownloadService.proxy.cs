/*
 * Proxy for the CarpaServer.Account.LicenceDownloadService.ajax address that exposes a single
 * remote call, DeleteLicence.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class LicenceDownloadServiceProxy : PageServiceProxy {
        public LicenceDownloadServiceProxy()
			: base("CarpaServer/CarpaServer.Account.LicenceDownloadService.ajax") {
        }

        /// <summary>
        /// Sends id and pagerId under those key names, in that order, to DeleteLicence; the
        /// non-generic handler means no typed result is declared.
        /// </summary>
        public void DeleteLicence(int id, string pagerId, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DeleteLicence", new HashObject(new string[]{"id", "pagerId"}, new object[]{id, pagerId}), onSuccess, null);
        }
    }
}
