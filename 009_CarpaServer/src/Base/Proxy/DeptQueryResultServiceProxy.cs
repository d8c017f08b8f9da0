/*
 * Client proxy for department query results, offering asynchronous Save and Delete calls whose
 * bool replies arrive through onSuccess.
 */
namespace CarpaServer.Base.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class DeptQueryResultServiceProxy : PageServiceProxy
    {

        public DeptQueryResultServiceProxy()
            : base("CarpaServer/CarpaServer.Base.DeptQueryResultService.ajax")
        {
        }
        
        public void Save( IHashObject obj ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("Save", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }
        
        /// <summary>
        /// Delete adds pagerId beside obj, so the keys sent are obj and pagerId in that order; Save
        /// sends obj alone.
        /// </summary>
        public void Delete( IHashObject obj ,string pagerId ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("Delete", new HashObject(new string[] { "obj", "pagerId" }, new object[] { obj, pagerId }), onSuccess, null);
        }
    }
}
