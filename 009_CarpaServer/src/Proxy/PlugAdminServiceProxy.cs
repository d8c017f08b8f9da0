/*
 * Client proxy for plug administration calls on the PlugAdminService path. InstallPlug has two
 * forms: one with a handler and one that returns the IHashObject directly. UnistallPlugs,
 * GetInstalledPlugs and SaveXml exist only in the handler form. Every call expects an IHashObject
 * result and builds its arguments the same way: parameter names and values zipped into a
 * HashObject.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Proxy {
    public class PlugAdminServiceProxy : PageServiceProxy  {
        public PlugAdminServiceProxy() : base("CarpaServer/CarpaServer.PlugAdminService.ajax") {
        }
        public void InstallPlug(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string methodName = "InstallPlug";
            string[] argNames = new string[] { "data" };
            object[] argValues = new object[] { data };
            // The result reaches the caller only through onSuccess; this method itself returns
            // nothing.
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        /// <summary>
        /// This form sends the same request as the handler form above but returns the IHashObject
        /// from base.Invoke.
        /// </summary>
        public IHashObject InstallPlug(IHashObject data) {
            string methodName = "InstallPlug";
            string[] argNames = new string[] { "data" };
            object[] argValues = new object[] { data };
            return base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues));
        }
        public void UnistallPlugs(IHashObject pluginfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The string given to Invoke, spelled "UnistallPlugs", is what names the remote call,
            // not the C# method name.
            string methodName = "UnistallPlugs";
            string[] argNames = new string[] { "pluginfo" };
            object[] argValues = new object[] { pluginfo };
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public void GetInstalledPlugs(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // There are no arguments, so an empty HashObject is sent.
            base.Invoke<IHashObject>("GetInstalledPlugs", new HashObject(), onSuccess);
        }
        public void SaveXml(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string methodName = "SaveXml";
            string[] argNames = new string[] { "fileInfo" };
            // fileInfo is sent under the key "fileInfo"; this proxy does not look into its
            // contents.
            object[] argValues = new object[] { fileInfo };
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
