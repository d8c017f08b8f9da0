/*
 * Binds the BatchReviseBtypeLineService path to the base proxy. It declares no operations, so
 * callers can use only members inherited from the base type.
 */
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Service;
using Carpa.Data.Structure;
using Carpa.IO;
using Carpa.Security;
using Carpa.Utils;
using Galbenia.Web.Script.Serialization;
namespace CarpaServer.Base.Proxy
{
	public class BatchReviseBtypeLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BatchReviseBtypeLineServiceProxy() : base("CarpaServer/CarpaServer.Base.BatchReviseBtypeLineService.ajax")
		{
		}
	}
}
