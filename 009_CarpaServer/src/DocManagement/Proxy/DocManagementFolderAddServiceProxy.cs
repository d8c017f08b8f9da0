/*
 * Sends a request to the remote DocManagementFolderAddService to add a folder: AddFolder wraps the
 * caller's queryParams under one key and reports back only through onSuccess, with no return
 * value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.DocManagement.Proxy
{
    public class DocManagementFolderAddServiceProxy : PageServiceProxy
    {
    public DocManagementFolderAddServiceProxy() : base("CarpaServer/CarpaServer.DocManagement.DocManagementFolderAddService.ajax"){}
    public void AddFolder(IHashObject queryParams, WebServiceSucceedEventHandler onSuccess)
    {
    // The hash object passed by the caller travels whole as the single value under the key
    // queryParams.
    Invoke("AddFolder", new Carpa.Collections.HashObject(new string[]{"queryParams"}, new object[]{queryParams}),  onSuccess, null);
    }
    }
}
