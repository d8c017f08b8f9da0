/*
 * Extends GoodsBillServiceProxy rather than PageServiceProxy, passing the RepairGoToBillService
 * ajax path to its constructor and adding two operations on top of what it inherits.
 * LoadReceiveReGetBillCode sends a bill map and receives a map, and IfValidateAccount takes no
 * arguments and yields a bool. Both have callback and blocking forms.
 */
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Web.Attr;
using Carpa.Collections;
using System.Data.Common;
using Carpa;
using Carpa.Thinking;
using Carpa.Thinking.Query;
using Carpa.Thinking.Update;
using record;

namespace CarpaServer.Vch.Proxy
{
    public class RepairGoToBillServiceProxy : GoodsBillServiceProxy
    {
        public RepairGoToBillServiceProxy( ) : base("CarpaServer/CarpaServer.Vch.RepairGoToBillService.ajax")
        {
        }
        public void LoadReceiveReGetBillCode( IHashObject bill,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("LoadReceiveReGetBillCode",new HashObject(new string[] { "bill" },new object[] { bill}),onSuccess);
        }
        public IHashObject LoadReceiveReGetBillCode( IHashObject bill )
        {
            return Invoke<IHashObject>("LoadReceiveReGetBillCode",new HashObject(new string[] { "bill" },new object[] { bill}));
        }
        public void IfValidateAccount( WebServiceSucceedEventHandler<bool> onSuccess )
        {
            // The call takes no arguments, so an empty HashObject is sent.
            Invoke("IfValidateAccount",new HashObject(),onSuccess);
        }
        public bool IfValidateAccount( )
        {
            return Invoke<bool>("IfValidateAccount",new HashObject());
        }
    }
}
