/*
 * Client proxy for the DiyBillService ajax path with three callback-only calls. Delete sends a
 * hash and gets an int back, while isDel and isModify each send a diyindexid string and get back a
 * Boolean and a hash respectively.
 */
using System;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Test.DIYsys.Proxy
{
    public class DiyBillServiceProxy : PageServiceProxy
    {
        public DiyBillServiceProxy() : base("CarpaServer/CarpaServer.Test.DIYsys.DiyBillService.ajax") { }

        /// <summary>
        /// The hash is sent under the key "obj", and the int result reaches only the handler.
        /// </summary>
        public void Delete(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("Delete", new HashObject(new string[] { "obj" },
                                   new object[] { obj }), onSuccess);
        }

        public void isDel(System.String diyindexid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
            base.Invoke<System.Boolean>("isDel", new HashObject(new string[] { "diyindexid" },
                                    new object[] { diyindexid }), onSuccess);
        }

        public void isModify(System.String diyindexid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("isModify", new HashObject(new string[] { "diyindexid" },
                                    new object[] { diyindexid }), onSuccess);
        }

    }

}
