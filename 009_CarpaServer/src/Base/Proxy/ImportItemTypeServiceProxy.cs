/*
 * Client proxy for the ImportItemTypeService ajax endpoint given to the base constructor.
 * ImoprtItemType packs the caller's data into a one-entry HashObject and passes it to the base
 * Invoke, with a bool result for onSuccess.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
    public class ImportItemTypeServiceProxy : PageServiceProxy {
        public ImportItemTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ImportItemTypeService.ajax") { }
        /// <summary>
        /// The string "ImoprtItemType" is sent to Invoke exactly as written, so renaming this C#
        /// method leaves the remote call unchanged.
        /// </summary>
        public void ImoprtItemType(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("ImoprtItemType", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "data"
                    },new object []{
                        data
                    }), onSuccess);
        }
    }
}
