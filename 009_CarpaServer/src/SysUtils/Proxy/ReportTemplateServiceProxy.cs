/*
 * Concrete report proxy: it passes the ReportTemplateService .ajax path up through
 * ReportServiceBaseProxy, so it carries every inherited report call plus its own lookups. Each
 * lookup comes as a callback form and a direct-return form with identical keys. Several of them,
 * such as GetPrice_RSB, GetMainZT and CheckIsSetted, take no arguments and send an empty
 * HashObject.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SysUtils.Proxy
{
	public class ReportTemplateServiceProxy : ReportServiceBaseProxy
	{
		public ReportTemplateServiceProxy() : base( "CarpaServer/CarpaServer.SysUtils.ReportTemplateService.ajax")
        {}

	    /// <summary>
	    /// An empty HashObject still goes to Invoke, so the call carries only a method name and no
	    /// arguments.
	    /// </summary>
	    public void GetPrice_RSB(WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetPrice_RSB", new HashObject() , onSuccess, null);
	    }

	    public IList GetPrice_RSB()
	    {
	        return base.Invoke< IList>( "GetPrice_RSB", new HashObject() );
	    }

	    public void GetPrice_RS(WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetPrice_RS", new HashObject() , onSuccess, null);
	    }

	    public IList GetPrice_RS()
	    {
	        return base.Invoke< IList>( "GetPrice_RS", new HashObject() );
	    }

	    /// <summary>
	    /// The result is typed only as object, so callers cast whatever GetCacheData yields.
	    /// </summary>
	    public void GetCacheData(string unionKey, WebServiceSucceedEventHandler<object> onSuccess)
	    {
	        base.Invoke( "GetCacheData", new HashObject( "unionKey" ,  unionKey ) , onSuccess, null);
	    }

	    public object GetCacheData(string unionKey)
	    {
	        return base.Invoke< object>( "GetCacheData", new HashObject( "unionKey" ,  unionKey ) );
	    }

	    /// <summary>
	    /// OpId is sent as an int under the key OpId; GetOpListOfBranchId below adds a BranchId
	    /// string pair.
	    /// </summary>
	    public void GetOpList(int OpId, WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetOpList", new HashObject( "OpId" ,  OpId ) , onSuccess, null);
	    }

	    public IList GetOpList(int OpId)
	    {
	        return base.Invoke< IList>( "GetOpList", new HashObject( "OpId" ,  OpId ) );
	    }

	    public void GetOpListOfBranchId(int OpId,string BranchId, WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetOpListOfBranchId", new HashObject( "OpId" ,  OpId ,  "BranchId" ,  BranchId ) , onSuccess, null);
	    }

	    public IList GetOpListOfBranchId(int OpId,string BranchId)
	    {
	        return base.Invoke< IList>( "GetOpListOfBranchId", new HashObject( "OpId" ,  OpId ,  "BranchId" ,  BranchId ) );
	    }

	    /// <summary>
	    /// Takes a branchid and yields an int; GetBranchId below takes an etypeid instead and
	    /// yields a string.
	    /// </summary>
	    public void GetBranchType(string branchid, WebServiceSucceedEventHandler<int> onSuccess)
	    {
	        base.Invoke( "GetBranchType", new HashObject( "branchid" ,  branchid ) , onSuccess, null);
	    }

	    public int GetBranchType(string branchid)
	    {
	        return base.Invoke< int>( "GetBranchType", new HashObject( "branchid" ,  branchid ) );
	    }

	    public void GetBranchId(string etypeid, WebServiceSucceedEventHandler<string> onSuccess)
	    {
	        base.Invoke( "GetBranchId", new HashObject( "etypeid" ,  etypeid ) , onSuccess, null);
	    }

	    public string GetBranchId(string etypeid)
	    {
	        return base.Invoke< string>( "GetBranchId", new HashObject( "etypeid" ,  etypeid ) );
	    }

	    /// <summary>
	    /// Sends no arguments and yields an IList.
	    /// </summary>
	    public void GetMainZT(WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetMainZT", new HashObject() , onSuccess, null);
	    }

	    public IList GetMainZT()
	    {
	        return base.Invoke< IList>( "GetMainZT", new HashObject() );
	    }

	    /// <summary>
	    /// Yields a single IHashObject rather than a list.
	    /// </summary>
	    public void GetPtypeAssists(WebServiceSucceedEventHandler<IHashObject> onSuccess)
	    {
	        base.Invoke( "GetPtypeAssists", new HashObject() , onSuccess, null);
	    }

	    public IHashObject GetPtypeAssists()
	    {
	        return base.Invoke< IHashObject>( "GetPtypeAssists", new HashObject() );
	    }

	    /// <summary>
	    /// Argument-free bool check in both forms.
	    /// </summary>
	    public void CheckIsSetted(WebServiceSucceedEventHandler<bool> onSuccess)
	    {
	        base.Invoke( "CheckIsSetted", new HashObject() , onSuccess, null);
	    }

	    public bool CheckIsSetted()
	    {
	        return base.Invoke< bool>( "CheckIsSetted", new HashObject() );
	    }

	    /// <summary>
	    /// QuerySchemaId is sent as a string here, unlike the int QueryId of the inherited
	    /// GetQuerySchemaDetailData.
	    /// </summary>
	    public void GetSaleTypeCheckStatus(string QuerySchemaId, WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetSaleTypeCheckStatus", new HashObject( "QuerySchemaId" ,  QuerySchemaId ) , onSuccess, null);
	    }

	    public IList GetSaleTypeCheckStatus(string QuerySchemaId)
	    {
	        return base.Invoke< IList>( "GetSaleTypeCheckStatus", new HashObject( "QuerySchemaId" ,  QuerySchemaId ) );
	    }

	
	}
}
