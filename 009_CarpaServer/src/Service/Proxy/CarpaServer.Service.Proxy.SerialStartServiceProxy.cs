/*
 * Wraps the SerialStartService ajax endpoint with four callback-only operations, each returning a
 * map. GetSerial, AddSerial and AddMuiSerial each send one map under the key "obj", and DelSerial
 * also sends a list under "listObj". No blocking overloads exist, so callers must continue inside
 * onSuccess.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Service.Proxy
{
    public class SerialStartServiceProxy : PageServiceProxy
    {
        public SerialStartServiceProxy( ) : base("CarpaServer/CarpaServer.Service.SerialStartService.ajax")
        {
        }
        public void GetSerial( IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("GetSerial",new HashObject(new string[] { "obj" },new object[] { obj}),onSuccess);
        }
        public void DelSerial( IList listObj,IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            // listObj comes first in both arrays, which keeps each key aligned with its value.
            Invoke("DelSerial",new HashObject(new string[] { "listObj","obj" },new object[] { listObj,obj}),onSuccess);
        }
        public void AddSerial( IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("AddSerial",new HashObject(new string[] { "obj" },new object[] { obj}),onSuccess);
        }
        public void AddMuiSerial( IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("AddMuiSerial",new HashObject(new string[] { "obj" },new object[] { obj}),onSuccess);
        }
    }
}
