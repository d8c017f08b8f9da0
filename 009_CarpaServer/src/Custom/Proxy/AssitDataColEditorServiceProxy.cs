using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's AssitDataColEditor page.
    /// </summary>
    public class AssitDataColEditorServiceProxy : PageServiceProxy
    {
        public AssitDataColEditorServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.AssitDataColEditorService.ajax")
        {
        }

        public IList QueryBusinessColumn(int vchtype, string gridName, string showName)
        {
            return base.Invoke<IList>("QueryBusinessColumn", new HashObject(new string[] { "vchtype", "gridName", "showName" }, new object[] { vchtype, gridName, showName }));
        }

        public void AddBusinessColumn(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("AddBusinessColumn", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void DelBusinessColumn(int configID, string dataField, string gridName, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelBusinessColumn", new HashObject(new string[] { "configID", "dataField", "gridName" }, new object[] { configID, dataField, gridName }), onSuccess);
        }

        public object GetBusinessColumnValue(IHashObject data)
        {
            return base.Invoke<object>("GetBusinessColumnValue", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
