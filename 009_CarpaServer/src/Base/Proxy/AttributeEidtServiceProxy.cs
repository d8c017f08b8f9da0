/*
 * Client proxy for the AttributeEidtService .ajax path. Each call wraps its argument in a
 * HashObject keyed by the parameter's name and passes that, with the method name, to the inherited
 * Invoke.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class AttributeEidtServiceProxy : PageServiceProxy
	{
		public AttributeEidtServiceProxy() : base( "CarpaServer/CarpaServer.Base.AttributeEidtService.ajax")
        {}
	    /// <summary>
	    /// Callback form returns at once and hands the IHashObject result to onSuccess; the
	    /// overload below returns it directly instead.
	    /// </summary>
	    public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
	    {
	        base.Invoke( "ExistsUserCode", new HashObject( "obj" ,  obj ) , onSuccess, null);
	    }
	
	    public IHashObject ExistsUserCode(IHashObject obj)
	    {
	        return base.Invoke< IHashObject>( "ExistsUserCode", new HashObject( "obj" ,  obj ) );
	    }
	
	    /// <summary>
	    /// Save has only a callback form, and its int result reaches the caller only through
	    /// onSuccess.
	    /// </summary>
	    public void Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
	    {
	        base.Invoke( "Save", new HashObject( "obj" ,  obj ) , onSuccess, null);
	    }
	
	    /// <summary>
	    /// Same callback and direct pair; the key stays attributeID as spelled here.
	    /// </summary>
	    public void HaveUniquecode(string attributeID, WebServiceSucceedEventHandler<bool> onSuccess)
	    {
	        base.Invoke( "HaveUniquecode", new HashObject( "attributeID" ,  attributeID ) , onSuccess, null);
	    }
	
	    public bool HaveUniquecode(string attributeID)
	    {
	        return base.Invoke< bool>( "HaveUniquecode", new HashObject( "attributeID" ,  attributeID ) );
	    }
	
	
	}
}
