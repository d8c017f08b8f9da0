using System.Collections;
using Carpa.Net;

namespace Galbenia.Web.Script.Proxy
{
    using HashObject = Carpa.Collections.HashObject;

    /// <summary>
    /// The server framework's SilverlightService: the views of the client's pages and the server's
    /// files.
    /// </summary>
    public class SilverlightServiceProxy : PageServiceProxy
    {
        public SilverlightServiceProxy()
            : base("Galbenia.Web/Galbenia.Web.Script.SilverlightService.ajax")
        {
        }

        /// <summary>
        /// The text of a .gaml or .xaml view in the resource folder of the assembly.
        /// </summary>
        public string GetResourceText(string assemblyName, string url)
        {
            return Invoke<string>("GetResourceText", new HashObject(new[] { "assemblyName", "url" }, assemblyName, url));
        }

        /// <summary>
        /// The files of a folder on the server: name, size, lastWriteTime and path of each.
        /// </summary>
        public void GetFolderFiles(string productKey, string folder, WebServiceSucceedEventHandler<IList> onSuccess, WebServiceFailedEventHandler onFailure)
        {
            Invoke("GetFolderFiles", new HashObject(new[] { "productKey", "folder" }, productKey, folder), onSuccess, onFailure);
        }
    }
}
