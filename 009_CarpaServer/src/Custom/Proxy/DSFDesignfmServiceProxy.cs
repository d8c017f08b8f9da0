using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's DSFDesignfm page.
    /// </summary>
    public class DSFDesignfmServiceProxy : PageServiceProxy
    {
        public DSFDesignfmServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.DSFDesignfmService.ajax")
        {
        }

        public IHashObject GetDSFCustomFields(string columnName)
        {
            return base.Invoke<IHashObject>("GetDSFCustomFields", new HashObject(new string[] { "columnName" }, new object[] { columnName }));
        }

        public void IsHasDsfColumnName(string columnName, string showName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsHasDsfColumnName", new HashObject(new string[] { "columnName", "showName" }, new object[] { columnName, showName }), onSuccess);
        }

        public void SaveDSFCustomFields(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveDSFCustomFields", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SetExpression(int vchtype, string columnName, string expression, int classid, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SetExpression", new HashObject(new string[] { "vchtype", "columnName", "expression", "classid" }, new object[] { vchtype, columnName, expression, classid }), onSuccess);
        }

        /// <summary>The expression stored for the bill type's column ("expression"), the read of SetExpression's.</summary>
        public IHashObject GetExpression(int vchtype, string columnName, int classid)
        {
            return base.Invoke<IHashObject>("GetExpression", new HashObject(new string[] { "vchtype", "columnName", "classid" }, new object[] { vchtype, columnName, classid }));
        }

        public void DeleteExpression(string columnName, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteExpression", new HashObject(new string[] { "columnName" }, new object[] { columnName }), onSuccess);
        }

        public System.Collections.IList GetDSFAllCustomFields()
        {
            return base.Invoke<System.Collections.IList>("GetDSFAllCustomFields", new HashObject());
        }

        /// <summary>The custom base-data types that a self-defined field can take (selfbtid, name).</summary>
        public System.Collections.IList GetBaseTypeList()
        {
            return base.Invoke<System.Collections.IList>("GetBaseTypeList", new HashObject());
        }
    }
}
