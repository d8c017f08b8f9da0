/*
 * Proxy for the Account ProvisionForImpairmentService page service. Every method forwards a single
 * argument: it wraps the argument in a one-entry HashObject keyed by a string literal and calls
 * the inherited Invoke with the operation name. Most operations come in pairs, one overload
 * passing onSuccess to Invoke and one returning Invoke's typed result. doGetOldInformation,
 * doGetInformation, SaveVoucher and GetDeprePlanPara have only the callback form. The class
 * declares no fields, so its calls share no state of their own.
 */
namespace CarpaServer.Account.Proxy{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;

    public class ProvisionForImpairmentServiceProxy : PageServiceProxy {
        
        public ProvisionForImpairmentServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.ProvisionForImpairmentService.ajax") {
        
        
        }
        
        /// <summary>
        /// Sends para under key "para", and the result handed to onSuccess is an IList rather than
        /// a flag.
        /// </summary>
        public void Save(IHashObject para, WebServiceSucceedEventHandler<IList> onSuccess) {
        base.Invoke<IList>("Save", new HashObject(new string[] {
                            "para"}, new object[] {
                            para}), onSuccess, null);
        }
        
        /// <summary>
        /// Builds the same request as the callback overload but returns Invoke's IList directly.
        /// </summary>
        public IList Save(IHashObject para) {
        return base.Invoke<IList>("Save", new HashObject(new string[] {
                            "para"}, new object[] {
                            para}));
        }
        
        /// <summary>
        /// The key here is "data", not the "para" used by Save, because each key literal is written
        /// separately for its own method.
        /// </summary>
        public void IsJT(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("IsJT", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
        
        public bool IsJT(IHashObject data) {
        return base.Invoke<bool>("IsJT", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}));
        }
        
        /// <summary>
        /// Same "data" key and bool result as IsJT. Only the operation name string differs.
        /// </summary>
        public void IsHaveDepreciationAlteration(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("IsHaveDepreciationAlteration", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
        
        /// <summary>
        /// Direct-return counterpart of the callback overload above, with an identical request.
        /// </summary>
        public bool IsHaveDepreciationAlteration(IHashObject data) {
        return base.Invoke<bool>("IsHaveDepreciationAlteration", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}));
        }
        
        /// <summary>
        /// Callback-only. cardId is sent under the camel-cased key "cardId".
        /// </summary>
        public void doGetOldInformation(string cardId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
        base.Invoke<IHashObject>("doGetOldInformation", new HashObject(new string[] {
                            "cardId"}, new object[] {
                            cardId}), onSuccess, null);
        }
        
        /// <summary>
        /// Same argument and key as doGetOldInformation. Only the operation name string passed to
        /// Invoke differs.
        /// </summary>
        public void doGetInformation(string cardId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
        base.Invoke<IHashObject>("doGetInformation", new HashObject(new string[] {
                            "cardId"}, new object[] {
                            cardId}), onSuccess, null);
        }
        
        /// <summary>
        /// Callback-only, and no overload returns the bool directly.
        /// </summary>
        public void SaveVoucher(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("SaveVoucher", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
        
        public void VerifyBusinessdate(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("VerifyBusinessdate", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the bool from Invoke instead of passing it to a callback.
        /// </summary>
        public bool VerifyBusinessdate(IHashObject data) {
        return base.Invoke<bool>("VerifyBusinessdate", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}));
        }
        
        /// <summary>
        /// The key is spelled "cardid" in lower case, unlike the "cardId" of the two doGet methods.
        /// Keys are literals, so renaming a parameter does not change what is sent.
        /// </summary>
        public void GetDeprePlanPara(string cardid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
        base.Invoke<IHashObject>("GetDeprePlanPara", new HashObject(new string[] {
                            "cardid"}, new object[] {
                            cardid}), onSuccess, null);
        }
        
        /// <summary>
        /// A separate operation from VerifyBusinessdate, sent with the same "data" key.
        /// </summary>
        public void VerifyBusinessdate1(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("VerifyBusinessdate1", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
        
        public bool VerifyBusinessdate1(IHashObject data) {
        return base.Invoke<bool>("VerifyBusinessdate1", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}));
        }
        
        /// <summary>
        /// Takes a plain string rather than an IHashObject and sends it under "stypeid".
        /// </summary>
        public void VerifyStypeid(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("VerifyStypeid", new HashObject(new string[] {
                            "stypeid"}, new object[] {
                            stypeid}), onSuccess, null);
        }
        
        public bool VerifyStypeid(string stypeid) {
        return base.Invoke<bool>("VerifyStypeid", new HashObject(new string[] {
                            "stypeid"}, new object[] {
                            stypeid}));
        }
        
        /// <summary>
        /// Same request shape as VerifyStypeid, but it names a different operation.
        /// </summary>
        public void VerifyStypeid1(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
        base.Invoke<bool>("VerifyStypeid1", new HashObject(new string[] {
                            "stypeid"}, new object[] {
                            stypeid}), onSuccess, null);
        }
        
        public bool VerifyStypeid1(string stypeid) {
        return base.Invoke<bool>("VerifyStypeid1", new HashObject(new string[] {
                            "stypeid"}, new object[] {
                            stypeid}));
        }
        
        /// <summary>
        /// Yields an IHashObject rather than a bool, unlike the other stypeid-based operations.
        /// </summary>
        public void getVerifyID(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
        base.Invoke<IHashObject>("getVerifyID", new HashObject(new string[] {
                            "stypeid"}, new object[] {
                            stypeid}), onSuccess, null);
        }
        
        public IHashObject getVerifyID(string stypeid) {
        return base.Invoke<IHashObject>("getVerifyID", new HashObject(new string[] {
                            "stypeid"}, new object[] {
                            stypeid}));
        }
    }
}
