using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Service;
using Carpa.Data.Structure;
using Carpa.IO;
using Carpa.Security;
using Carpa.Utils;
using Galbenia.Web.Script.Serialization;
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Proxy with no methods of its own; it only binds the base page service class to this endpoint
	/// path.
	/// </summary>
	public class StypeMultiSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StypeMultiSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.StypeMultiSelectorService.ajax")
		{
		}
	}
}
