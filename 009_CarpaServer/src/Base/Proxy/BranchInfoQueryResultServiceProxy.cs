/*
 * Forwards branch calls to BranchInfoQueryResultService. There are two checks, ValidateStart and
 * ValidateBandingPos, each with a handler overload and a returning overload. There are three
 * actions, Start, Stop and Delete, in handler form only. Every call puts its arguments into a
 * HashObject by key and goes through Invoke with a bool result. The proxy does not run the checks
 * before the actions, so any such order is up to the caller.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class BranchInfoQueryResultServiceProxy : PageServiceProxy {
        
        public BranchInfoQueryResultServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.BranchInfoQueryResultService.ajax") {
            }
        
        /// <summary>
        /// branchid is sent as a string under "branchid"; the bool answer is typed for onSuccess.
        /// </summary>
        public void ValidateStart(string branchid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("ValidateStart", new HashObject(new string[] {
                        "branchid"}, new object[] {
                        branchid}), onSuccess, null);
        }
        
        /// <summary>
        /// Makes the same check, returning the bool directly.
        /// </summary>
        public bool ValidateStart(string branchid) {
            return this.Invoke<bool>("ValidateStart", new HashObject(new string[] {
                        "branchid"}, new object[] {
                        branchid}));
        }
        
        /// <summary>
        /// Start and Stop take a whole IHashObject under "data", unlike the checks, which take only
        /// branchid.
        /// </summary>
        public void Start(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("Start", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
        
        public void ValidateBandingPos(string branchid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("ValidateBandingPos", new HashObject(new string[] {
                        "branchid"}, new object[] {
                        branchid}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the bool from Invoke directly, with the same single "branchid" entry as the
        /// handler form.
        /// </summary>
        public bool ValidateBandingPos(string branchid) {
            return this.Invoke<bool>("ValidateBandingPos", new HashObject(new string[] {
                        "branchid"}, new object[] {
                        branchid}));
        }
        
        public void Stop(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("Stop", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
        
        /// <summary>
        /// Delete sends only the branchid string, not a data object.
        /// </summary>
        public void Delete(string branchid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("Delete", new HashObject(new string[] {
                        "branchid"}, new object[] {
                        branchid}), onSuccess, null);
        }
    }
}
