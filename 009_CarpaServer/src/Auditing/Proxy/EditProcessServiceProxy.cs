/*
 * Client proxy for the edit-process service that exposes each remote method twice: a void overload
 * that hands the typed reply to onSuccess, and an overload without a callback that returns
 * Invoke's result directly to the caller.
 */
namespace CarpaServer.Auditing.Proxy{

    using Carpa.Collections;
    using Carpa.Net;
    using System;

    public class EditProcessServiceProxy : PageServiceProxy
    {

        public EditProcessServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.EditProcessService.ajax")
        {
        }
        
        /// <summary>
        /// Both Save overloads send one obj key and expect a DateTime reply; they differ only in
        /// how that reply reaches the caller.
        /// </summary>
        public void Save( IHashObject obj ,WebServiceSucceedEventHandler<DateTime> onSuccess )
        {
            this.Invoke<DateTime>("Save", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }
        
        public DateTime Save( IHashObject obj )
        {
            return this.Invoke<DateTime>("Save", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }
        
        public void GetPriceSetName( int id ,WebServiceSucceedEventHandler<string> onSuccess )
        {
            this.Invoke<string>("GetPriceSetName", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
        }
        
        public string GetPriceSetName( int id )
        {
            return this.Invoke<string>("GetPriceSetName", new HashObject(new string[] { "id" }, new object[] { id }));
        }
    }
}
