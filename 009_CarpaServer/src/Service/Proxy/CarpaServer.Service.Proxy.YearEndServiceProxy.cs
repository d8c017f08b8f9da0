/*
 * Wraps the YearEndService ajax endpoint. DoYearEnd and ClearStartOk have only callback forms,
 * each yielding an int. IsWebHostSepre, backupData and CheckExistUnfinished each also have a
 * blocking overload that returns the result of Invoke<T>. Only DoYearEnd sends arguments, and the
 * rest send an empty HashObject.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Service.Proxy
{
    public class YearEndServiceProxy : PageServiceProxy
    {
        public YearEndServiceProxy( ) : base("CarpaServer/CarpaServer.Service.YearEndService.ajax")
        {
        }
        public void DoYearEnd( IHashObject data,WebServiceSucceedEventHandler<int> onSuccess )
        {
            Invoke("DoYearEnd",new HashObject(new string[] { "data" },new object[] { data}),onSuccess);
        }
        public void ClearStartOk( WebServiceSucceedEventHandler<int> onSuccess )
        {
            Invoke("ClearStartOk",new HashObject(),onSuccess);
        }
        public void IsWebHostSepre( WebServiceSucceedEventHandler<bool> onSuccess )
        {
            Invoke("IsWebHostSepre",new HashObject(),onSuccess);
        }
        public bool IsWebHostSepre( )
        {
            return Invoke<bool>("IsWebHostSepre",new HashObject());
        }
        /// <summary>
        /// The remote name "backupData" keeps its lowercase first letter in the literal.
        /// </summary>
        public void backupData( WebServiceSucceedEventHandler<string> onSuccess )
        {
            Invoke("backupData",new HashObject(),onSuccess);
        }
        /// <summary>
        /// The caller gets the string only once Invoke&lt;string&gt; returns it.
        /// </summary>
        public string backupData( )
        {
            return Invoke<string>("backupData",new HashObject());
        }
        public void CheckExistUnfinished( WebServiceSucceedEventHandler<bool> onSuccess )
        {
            Invoke("CheckExistUnfinished",new HashObject(),onSuccess);
        }
        public bool CheckExistUnfinished( )
        {
            return Invoke<bool>("CheckExistUnfinished",new HashObject());
        }
    }
}
