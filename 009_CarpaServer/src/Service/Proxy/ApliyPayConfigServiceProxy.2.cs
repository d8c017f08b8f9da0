using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Service.ApliyPayConfigService
    /// </summary>
    public class ApliyPayConfigServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public ApliyPayConfigServiceProxy() : base("CarpaServer/CarpaServer.Service.ApliyPayConfigService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public void ClearPosConfigInfo(String paycongfigid)
        /// </summary>
        public void ClearPosConfigInfo(String paycongfigid, WebServiceSucceedEventHandler onSuccess)
        {
			// The key is spelled paycongfigid because it must equal the server parameter name
			// exactly.
			this.Invoke("ClearPosConfigInfo", new HashObject(new String[] { "paycongfigid" }, new Object[] { paycongfigid }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject CheckPosPayRelation(int posid, int paytype)
        /// </summary>
        public void CheckPosPayRelation(int posid, int paytype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// The callback and waiting forms of CheckPosPayRelation must keep the same keys, posid
			// and paytype, in the same order.
			this.Invoke("CheckPosPayRelation", new HashObject(new String[] { "posid", "paytype" }, new Object[] { posid, paytype }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject CheckPosPayRelation(int posid, int paytype)
        /// </summary>
        public IHashObject CheckPosPayRelation(int posid, int paytype)
        {
			// This is the waiting form. It blocks and returns the IHashObject directly.
			return this.Invoke<IHashObject>("CheckPosPayRelation", new HashObject(new String[] { "posid", "paytype" }, new Object[] { posid, paytype }));
        }

        /// <summary>
        /// Web Method 定义：public IHashObject CheckDefaultPay(int paytype)
        /// </summary>
        public void CheckDefaultPay(int paytype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// Only paytype is sent. Unlike CheckPosPayRelation, no posid is involved.
			this.Invoke("CheckDefaultPay", new HashObject(new String[] { "paytype" }, new Object[] { paytype }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject CheckDefaultPay(int paytype)
        /// </summary>
        public IHashObject CheckDefaultPay(int paytype)
        {
			// This is the blocking counterpart of the callback form above.
			return this.Invoke<IHashObject>("CheckDefaultPay", new HashObject(new String[] { "paytype" }, new Object[] { paytype }));
        }

        /// <summary>
        /// Web Method 定义：public void Save(IHashObject config)
        /// </summary>
        public void Save(IHashObject config, WebServiceSucceedEventHandler onSuccess)
        {
			// The whole config object is sent under the key "config".
			this.Invoke("Save", new HashObject(new String[] { "config" }, new Object[] { config }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public String BuildKey()
        /// </summary>
        public void BuildKey(WebServiceSucceedEventHandler<String> onSuccess)
        {
			// BuildKey takes no parameters, so an empty HashObject is sent.
			this.Invoke("BuildKey", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public String BuildKey()
        /// </summary>
        public String BuildKey()
        {
			// This is the waiting form. It returns the String from BuildKey directly.
			return this.Invoke<String>("BuildKey", new HashObject());
        }

        /// <summary>
        /// Web Method 定义：public String BuildKey2048()
        /// </summary>
        public void BuildKey2048(WebServiceSucceedEventHandler<String> onSuccess)
        {
			// BuildKey2048 is a separate server method from BuildKey. Its name must match exactly.
			this.Invoke("BuildKey2048", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public String BuildKey2048()
        /// </summary>
        public String BuildKey2048()
        {
			// This is the blocking counterpart of BuildKey2048, with an empty parameter set.
			return this.Invoke<String>("BuildKey2048", new HashObject());
        }

        /// <summary>
        /// Web Method 定义：public String GetPrivateKey()
        /// </summary>
        public void GetPrivateKey(WebServiceSucceedEventHandler<String> onSuccess)
        {
			// GetPrivateKey takes no parameters, and the String result arrives in onSuccess.
			this.Invoke("GetPrivateKey", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public String GetPrivateKey()
        /// </summary>
        public String GetPrivateKey()
        {
			// This is the waiting form. It returns the String from GetPrivateKey to the caller
			// directly.
			return this.Invoke<String>("GetPrivateKey", new HashObject());
        }

        public void DeleteAlipay(WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("DeleteAlipay", new HashObject(), onSuccess);
        }
        
        public bool DeleteAlipay() {
            return this.Invoke<bool>("DeleteAlipay", new HashObject());
        }
    }
}
