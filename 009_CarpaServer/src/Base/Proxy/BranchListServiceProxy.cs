/*
 * Client proxy for the CarpaServer.Base.BranchListService ajax address. Each method packs its
 * arguments into a HashObject, pairing a key array with a value array by position. It then hands
 * that object and the remote method name to the inherited Invoke. Overloads that take a handler
 * pass it plus null to Invoke, and only GetBranchLimits also has a form that returns its result.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class BranchListServiceProxy : PageServiceProxy
    {
        public BranchListServiceProxy() : base("CarpaServer/CarpaServer.Base.BranchListService.ajax") { }
        public void FzGetPath(String mode, String typeid, WebServiceSucceedEventHandler<String> onSuccess)
        {
            this.Invoke<String>("FzGetPath", new HashObject(new String[] { "mode", "typeid" }, new Object[] { mode, typeid }), onSuccess, null);
        }
        public void GetBranchLimits(String parid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetBranchLimits", new HashObject(new String[] { "parid" }, new Object[] { parid }), onSuccess, null);
        }

        public IHashObject GetBranchLimits(String parid)
        {
            return this.Invoke<IHashObject>("GetBranchLimits", new HashObject(new String[] { "parid" }, new Object[] { parid }));
        }

        /// <summary>
        /// The whole IHashObject is sent as one value under the key obj, beside pagerId.
        /// </summary>
        public void Delete(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            this.Invoke<Boolean>("Delete", new HashObject(new String[] { "obj", "pagerId" }, new Object[] { obj, pagerId }), onSuccess, null);
        }

        /// <summary>
        /// Uses the untyped Invoke and handler, so no result type is declared.
        /// </summary>
        public void CanDeleteOrCate(String branchid, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("CanDeleteOrCate", new HashObject(new String[] { "branchid" }, new Object[] { branchid }), onSuccess, null);
        }

        public void BranchType(String BaseType, String typeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            this.Invoke<Boolean>("BranchType", new HashObject(new String[] { "BaseType", "typeid" }, new Object[] { BaseType, typeid }), onSuccess, null);
        }
    }
}
