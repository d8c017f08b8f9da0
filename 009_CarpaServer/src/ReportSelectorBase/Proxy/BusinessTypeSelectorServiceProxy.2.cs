/*
 * Binds the BusinessTypeSelectorService path to the base proxy. It declares no operations, so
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
namespace CarpaServer.ReportSelectorBase.Proxy
{
	public class BusinessTypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BusinessTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.BusinessTypeSelectorService.ajax")
		{
		}
	}
}
