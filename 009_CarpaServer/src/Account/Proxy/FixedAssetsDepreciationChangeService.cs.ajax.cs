/*
 * Client proxy that forwards each call to the service path set in its constructor. It names the
 * remote method and packs the arguments into a HashObject under fixed string keys. Most calls
 * exist twice: a form that takes onSuccess, returns nothing and hands the result to that handler,
 * and a form that returns the result of base Invoke directly. Save, doGetOldInformation and
 * doGetInformation have only the handler form. The class declares no fields, so it imposes no call
 * order of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class FixedAssetsDepreciationChangeServiceProxy : PageServiceProxy
    {
        public FixedAssetsDepreciationChangeServiceProxy() : base("CarpaServer/CarpaServer.Account.FixedAssetsDepreciationChangeService.ajax")
        {
        }

        /// <summary>
        /// Save passes the whole para object as one argument and expects a non-generic IList back.
        /// There is no direct-return overload, so callers must supply a handler.
        /// </summary>
        public void Save(IHashObject para, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("Save", new HashObject(new string[] {"para"}, new object[] { para }), onSuccess);
        }

        /// <summary>
        /// doGetOldInformation and doGetInformation send the same single cardId key and differ only
        /// in the remote method name string.
        /// </summary>
        public void doGetOldInformation(string cardId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doGetOldInformation", new HashObject(new string[] {"cardId"}, new object[] { cardId }), onSuccess);
        }

        public void doGetInformation(string cardId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doGetInformation", new HashObject(new string[] {"cardId"}, new object[] { cardId }), onSuccess);
        }

        /// <summary>
        /// The remote method name is repeated as a literal in both overloads; changing it in one
        /// overload only would send the two forms to different remote methods.
        /// </summary>
        public void IsHaveDepreciationAlteration(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsHaveDepreciationAlteration", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess);
        }

        public bool IsHaveDepreciationAlteration(IHashObject data)
        {
            return base.Invoke<bool>("IsHaveDepreciationAlteration", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void VerifyBusinessdate(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VerifyBusinessdate", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess);
        }

        public bool VerifyBusinessdate(IHashObject data)
        {
            return base.Invoke<bool>("VerifyBusinessdate", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>
        /// VerifyBusinessdate1 takes the same data argument as VerifyBusinessdate; only the method
        /// name literal decides which remote method is called.
        /// </summary>
        public void VerifyBusinessdate1(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VerifyBusinessdate1", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess);
        }

        public bool VerifyBusinessdate1(IHashObject data)
        {
            return base.Invoke<bool>("VerifyBusinessdate1", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void IsJT(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsJT", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess);
        }

        public bool IsJT(IHashObject data)
        {
            return base.Invoke<bool>("IsJT", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void VerifyStypeid(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VerifyStypeid", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess);
        }

        public bool VerifyStypeid(string stypeid)
        {
            return base.Invoke<bool>("VerifyStypeid", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }

        /// <summary>
        /// VerifyStypeid1 sends the same stypeid key as VerifyStypeid; only the method name literal
        /// tells the two apart.
        /// </summary>
        public void VerifyStypeid1(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VerifyStypeid1", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess);
        }

        public bool VerifyStypeid1(string stypeid)
        {
            return base.Invoke<bool>("VerifyStypeid1", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }

        /// <summary>
        /// The key here is the lower-case cardid, unlike the cardId key used by the doGet calls.
        /// The spelling sent is exactly this literal.
        /// </summary>
        public void VerifyCardStatus(string cardid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VerifyCardStatus", new HashObject(new string[] {"cardid"}, new object[] { cardid }), onSuccess);
        }

        public bool VerifyCardStatus(string cardid)
        {
            return base.Invoke<bool>("VerifyCardStatus", new HashObject(new string[] { "cardid" }, new object[] { cardid }));
        }

        /// <summary>
        /// getVerifyID returns an IHashObject rather than a bool, so its handler is typed
        /// WebServiceSucceedEventHandler&lt;IHashObject&gt;.
        /// </summary>
        public void getVerifyID(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("getVerifyID", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess);
        }

        public IHashObject getVerifyID(string stypeid)
        {
            return base.Invoke<IHashObject>("getVerifyID", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
    }
}
