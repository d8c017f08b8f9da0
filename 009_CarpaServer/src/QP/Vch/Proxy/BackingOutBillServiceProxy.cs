/*
 * Forwards calls to the BackingOutBillService ajax address given to the base constructor. Each
 * method packs its arguments into a HashObject keyed by parameter name and passes it to the
 * inherited Invoke along with the server method's name. Several operations come in two forms: one
 * hands the result to an onSuccess callback, and the other returns it directly. Refresh,
 * GetOldBill, IfReGetBillCode, GetNewBillCode, IsRefreshBaseInfo and SaveData exist only in the
 * callback form. The class holds no fields, so nothing here imposes an order between calls.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections.Generic;

namespace CarpaServer.QP.Vch.Proxy
{
    public class BackingOutBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// Every method below is sent to this one address, so changing it redirects all of them.
        /// </summary>
        public BackingOutBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.BackingOutBillService.ajax")
        {
        }

        /// <summary>
        /// In the callback form the IHashObject result reaches onSuccess instead of being returned.
        /// </summary>
        public void GetAutoPrintInfo(string typeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key array and the value array pair up by position, so a new parameter has to go
            // in at the same index in both; the key text is the name the value is sent under.
            this.Invoke<IHashObject>("GetAutoPrintInfo", new HashObject(new string[]{ 
                "typeId"
            }, new object[]{ 
                typeId
            }), onSuccess, null);
        }

        /// <summary>
        /// Builds the same payload as the callback overload above, but the IHashObject comes back
        /// as the return value.
        /// </summary>
        public IHashObject GetAutoPrintInfo(string typeId)
        {
            return this.Invoke<IHashObject>("GetAutoPrintInfo", new HashObject(new string[]{ 
                "typeId"
            }, new object[]{ 
                typeId
            }));
        }

        /// <summary>
        /// Sends the whole bill map under the single key bill; only the callback form exists.
        /// </summary>
        public void Refresh(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("Refresh", new HashObject(new string[]{ 
                "bill"
            }, new object[]{ 
                bill
            }), onSuccess, null);
        }

        /// <summary>
        /// The result type is the non-generic IList, so the caller has to cast its elements.
        /// </summary>
        public void SearchExpOrCom(string filterStr, string ntype, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            this.Invoke<System.Collections.IList>("SearchExpOrCom", new HashObject(new string[]{ 
                "filterStr", 
                "ntype"
            }, new object[]{ 
                filterStr, 
                ntype
            }), onSuccess, null);
        }

        public System.Collections.IList SearchExpOrCom(string filterStr, string ntype)
        {
            return this.Invoke<System.Collections.IList>("SearchExpOrCom", new HashObject(new string[]{ 
                "filterStr", 
                "ntype"
            }, new object[]{ 
                filterStr, 
                ntype
            }));
        }

        /// <summary>
        /// Callback-only lookup that sends billnumberid as its single argument.
        /// </summary>
        public void GetOldBill(string billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetOldBill", new HashObject(new string[]{ 
                "billnumberid"
            }, new object[]{ 
                billnumberid
            }), onSuccess, null);
        }

        public void GetDepartmentAndStype(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetDepartmentAndStype", new HashObject(new string[]{ 
                "etypeid"
            }, new object[]{ 
                etypeid
            }), onSuccess, null);
        }

        public IHashObject GetDepartmentAndStype(string etypeid)
        {
            return this.Invoke<IHashObject>("GetDepartmentAndStype", new HashObject(new string[]{ 
                "etypeid"
            }, new object[]{ 
                etypeid
            }));
        }

        /// <summary>
        /// Both overloads build identical payloads from usercodeOrfullname and dbtype and differ
        /// only in how the result is delivered.
        /// </summary>
        public void Search(string usercodeOrfullname, string dbtype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("Search", new HashObject(new string[]{ 
                "usercodeOrfullname", 
                "dbtype"
            }, new object[]{ 
                usercodeOrfullname, 
                dbtype
            }), onSuccess, null);
        }

        public IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            return this.Invoke<IHashObject>("Search", new HashObject(new string[]{ 
                "usercodeOrfullname", 
                "dbtype"
            }, new object[]{ 
                usercodeOrfullname, 
                dbtype
            }));
        }

        /// <summary>
        /// billtype goes into the payload as an int, and the Invoke&lt;bool&gt; type argument makes
        /// onSuccess receive a bool.
        /// </summary>
        public void IfReGetBillCode(int billtype, string contrlName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IfReGetBillCode", new HashObject(new string[]{ 
                "billtype", 
                "contrlName"
            }, new object[]{ 
                billtype, 
                contrlName
            }), onSuccess, null);
        }

        /// <summary>
        /// Sends the bill map under key bill and returns an IHashObject through the callback; there
        /// is no returning overload.
        /// </summary>
        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[]{ 
                "bill"
            }, new object[]{ 
                bill
            }), onSuccess, null);
        }

        /// <summary>
        /// Takes no arguments, so an empty HashObject is sent, and the reply is typed as int.
        /// </summary>
        public void IsRefreshBaseInfo(WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("IsRefreshBaseInfo", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// Sends the obj map under key obj; the reply arrives as a non-generic IList through
        /// onSuccess.
        /// </summary>
        public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            this.Invoke<System.Collections.IList>("SaveData", new HashObject(new string[]{ 
                "obj"
            }, new object[]{ 
                obj
            }), onSuccess, null);
        }
    }
}
