/*
 * Proxy deriving from OAUtilsClientServiceProxy. ColMoveCatalog sends the source and destination
 * type IDs under keys matching their parameter names and passes the Int32 reply to onSuccess, with
 * no synchronous overload.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.NewOA.Proxy
{
	/// <summary>
	/// 采集目录移动
	/// </summary>
	public class BBS_ColMoveServiceProxy : OAUtilsClientServiceProxy
	{
		
		/// <summary>
		/// 采集目录移动
		/// </summary>
		public BBS_ColMoveServiceProxy()
		:base("CarpaServer/CarpaServer.NewOA.BBS_ColMoveService.ajax")
		{
		}
		
		
		public void ColMoveCatalog(System.String SourceTypeID,System.String DestinationTypeID,WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            Invoke<System.Int32>("ColMoveCatalog",new HashObject(new String[]{"SourceTypeID","DestinationTypeID"},new Object[]{SourceTypeID,DestinationTypeID}),onSuccess,null);
        }
	}
}
