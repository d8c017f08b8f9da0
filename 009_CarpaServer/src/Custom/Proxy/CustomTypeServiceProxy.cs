using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's CustomType page.
    /// </summary>
    public class CustomTypeServiceProxy : PageServiceProxy
    {
        public CustomTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.CustomTypeService.ajax")
        {
        }

        public void IsExistCustomTypeName(string name, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsExistCustomTypeName", new HashObject(new string[] { "name" }, new object[] { name }), onSuccess);
        }

        public void InsertCustomTypeName(string name, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("InsertCustomTypeName", new HashObject(new string[] { "name" }, new object[] { name }), onSuccess);
        }

        public void IsExistSelfData(string basicTypeId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsExistSelfData", new HashObject(new string[] { "basicTypeId" }, new object[] { basicTypeId }), onSuccess);
        }

        public void CheckUserDefinitionInUsed(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CheckUserDefinitionInUsed", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void DeleteType(string basicTypeId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("DeleteType", new HashObject(new string[] { "basicTypeId" }, new object[] { basicTypeId }), onSuccess);
        }

        public void UpdateTypeName(string basicTypeId, string name, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("UpdateTypeName", new HashObject(new string[] { "basicTypeId", "name" }, new object[] { basicTypeId, name }), onSuccess);
        }

        public void CheckDsfDetailsInUsed(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CheckDsfDetailsInUsed", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void DeleteSelfData(int rec, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("DeleteSelfData", new HashObject(new string[] { "rec" }, new object[] { rec }), onSuccess);
        }

        public IHashObject GetSelfData(string typeid)
        {
            return base.Invoke<IHashObject>("GetSelfData", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        public void GetSelfDataSource(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("GetSelfDataSource", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
