/*
 * Proxy for the BalanceConnectionInterFaceSetService ajax endpoint. Each server action has two
 * overloads. One takes a callback and returns void, and the other has no callback and returns the
 * result of base.Invoke directly. Both overloads build the same named-argument HashObject, so the
 * two must stay in step when a parameter changes. No state is shared between the calls.
 */
namespace CarpaServer.Vch.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;
    using System.Collections.Generic;

    public class BalanceConnectionInterFaceSetServiceProxy:PageServiceProxy
    {
        public BalanceConnectionInterFaceSetServiceProxy(): base("CarpaServer/CarpaServer.Vch.BalanceConnectionInterFaceSetService.ajax")
        {
                
        }
    
        /// <summary>
        /// The asynchronous form: the saved bill comes back as an IHashObject through onSuccess.
        /// </summary>
        public void Save(IHashObject bill,WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {

            base.Invoke<IHashObject>("Save",new Carpa.Collections.HashObject(new string[] { "bill" },new object[] { bill}),onSuccess,(WebServiceFailedEventHandler)null);
        }
                
        /// <summary>
        /// The form without a callback returns the server's IHashObject to the caller, so the
        /// caller holds the result only after the request finishes.
        /// </summary>
        public IHashObject Save(IHashObject bill)
        {

            return base.Invoke<IHashObject>("Save",new Carpa.Collections.HashObject(new string[] { "bill" },new object[] { bill}));
        }
    
        /// <summary>
        /// Sends fieldname, fieldvalue and id to the server, which returns an int through
        /// onSuccess.
        /// </summary>
        public void CheckFeildRepeat(string fieldname,string fieldvalue,int id,WebServiceSucceedEventHandler<int> onSuccess)
        {

            // The int id is boxed into the object array alongside the two strings, and all three
            // keys match the parameter names by position.
            base.Invoke<int>("CheckFeildRepeat",new Carpa.Collections.HashObject(new string[] { "fieldname","fieldvalue","id" },new object[] { fieldname,fieldvalue,id}),onSuccess,(WebServiceFailedEventHandler)null);
        }
                
        /// <summary>
        /// Returns the same int as the callback overload, but directly to the caller.
        /// </summary>
        public int CheckFeildRepeat(string fieldname,string fieldvalue,int id)
        {

            return base.Invoke<int>("CheckFeildRepeat",new Carpa.Collections.HashObject(new string[] { "fieldname","fieldvalue","id" },new object[] { fieldname,fieldvalue,id}));
        }
    
        /// <summary>
        /// Sends scaleTypeId and receives a list through the callback. The matching overload below
        /// returns that list directly.
        /// </summary>
        public void GetEntryCodeFormat(int scaleTypeId,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {

            base.Invoke<System.Collections.IList>("GetEntryCodeFormat",new Carpa.Collections.HashObject(new string[] { "scaleTypeId" },new object[] { scaleTypeId}),onSuccess,(WebServiceFailedEventHandler)null);
        }
                
        public System.Collections.IList GetEntryCodeFormat(int scaleTypeId)
        {

            return base.Invoke<System.Collections.IList>("GetEntryCodeFormat",new Carpa.Collections.HashObject(new string[] { "scaleTypeId" },new object[] { scaleTypeId}));
        }
    
        /// <summary>
        /// Same shape as GetEntryCodeFormat, but the server action is keyed by interfaceid instead
        /// of scaleTypeId.
        /// </summary>
        public void GetInteraceEntryCodeFormat(int interfaceid,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {

            base.Invoke<System.Collections.IList>("GetInteraceEntryCodeFormat",new Carpa.Collections.HashObject(new string[] { "interfaceid" },new object[] { interfaceid}),onSuccess,(WebServiceFailedEventHandler)null);
        }
                
        /// <summary>
        /// Returns the list straight from base.Invoke, with no callback.
        /// </summary>
        public System.Collections.IList GetInteraceEntryCodeFormat(int interfaceid)
        {

            return base.Invoke<System.Collections.IList>("GetInteraceEntryCodeFormat",new Carpa.Collections.HashObject(new string[] { "interfaceid" },new object[] { interfaceid}));
        }
    
    }
} 
