/*
 * Gives callers of the AuxiliaryAccountDetailedReportService ajax endpoint typed methods, with a
 * pair for each remote operation that also has a blocking form. Each method builds a HashObject
 * from two parallel arrays, one of key strings and one of values matched by position, and passes
 * it with the operation name to the inherited Invoke. Overloads that take a
 * WebServiceSucceedEventHandler return nothing and hand the result to the callback. The overloads
 * without a callback return the result of Invoke<T> directly. AccontListHelper and GetGridData
 * exist only in the callback form, so their list results arrive only asynchronously.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class AuxiliaryAccountDetailedReportServiceProxy : PageServiceProxy
    {
        public AuxiliaryAccountDetailedReportServiceProxy( ) : base("CarpaServer/CarpaServer.Account.AuxiliaryAccountDetailedReportService.ajax")
        {
        }
        public void Getcurrency( int cid,WebServiceSucceedEventHandler<string> onSuccess )
        {
            // The key "cid" is a literal separate from the C# parameter name, so renaming the
            // parameter leaves the request unchanged.
            Invoke("Getcurrency",new HashObject(new string[] { "cid" },new object[] { cid}),onSuccess);
        }
        public string Getcurrency( int cid )
        {
            return Invoke<string>("Getcurrency",new HashObject(new string[] { "cid" },new object[] { cid}));
        }
        public void GetYear( WebServiceSucceedEventHandler<string> onSuccess )
        {
            // An operation with no arguments still passes an empty HashObject to Invoke.
            Invoke("GetYear",new HashObject(),onSuccess);
        }
        public string GetYear( )
        {
            return Invoke<string>("GetYear",new HashObject());
        }
        public void AccontListHelper( IHashObject queryParams,WebServiceSucceedEventHandler<IList> onSuccess )
        {
            Invoke("AccontListHelper",new HashObject(new string[] { "queryParams" },new object[] { queryParams}),onSuccess);
        }
        public void GetGridData( IHashObject PageParams,WebServiceSucceedEventHandler<IList> onSuccess )
        {
            Invoke("GetGridData",new HashObject(new string[] { "PageParams" },new object[] { PageParams}),onSuccess);
        }
        public void GetVgid( string vgidName,WebServiceSucceedEventHandler<string> onSuccess )
        {
            Invoke("GetVgid",new HashObject(new string[] { "vgidName" },new object[] { vgidName}),onSuccess);
        }
        public string GetVgid( string vgidName )
        {
            return Invoke<string>("GetVgid",new HashObject(new string[] { "vgidName" },new object[] { vgidName}));
        }
        public void GetAtypeId( string stypeid,string paraatypeid,string usercode,WebServiceSucceedEventHandler<string> onSuccess )
        {
            // The three keys and three values are paired by position, so reordering one array
            // without the other would send each value under the wrong name.
            Invoke("GetAtypeId",new HashObject(new string[] { "stypeid","paraatypeid","usercode" },new object[] { stypeid,paraatypeid,usercode}),onSuccess);
        }
        public string GetAtypeId( string stypeid,string paraatypeid,string usercode )
        {
            return Invoke<string>("GetAtypeId",new HashObject(new string[] { "stypeid","paraatypeid","usercode" },new object[] { stypeid,paraatypeid,usercode}));
        }
        public void GetAssistId( string type,string usercode,WebServiceSucceedEventHandler<string> onSuccess )
        {
            Invoke("GetAssistId",new HashObject(new string[] { "type","usercode" },new object[] { type,usercode}),onSuccess);
        }
        public string GetAssistId( string type,string usercode )
        {
            return Invoke<string>("GetAssistId",new HashObject(new string[] { "type","usercode" },new object[] { type,usercode}));
        }
    }
}
