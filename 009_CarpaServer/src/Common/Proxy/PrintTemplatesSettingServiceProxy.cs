/*
 * Proxy for the PrintTemplatesSettingService endpoint, with four callback-only calls for print
 * styles. GetPrintTemlates sends an empty HashObject and yields a list. LoadReportStyles and
 * DeleteStyle both send an IList under the key styles, and SaveStyle sends one fileInfo map.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
	public class PrintTemplatesSettingServiceProxy : PageServiceProxy
	{
		public PrintTemplatesSettingServiceProxy()
			: base("CarpaServer/CarpaServer.Common.PrintTemplatesSettingService.ajax")
		{
		}

		/// <summary>
		/// This call answers with a string, whereas DeleteStyle sends the same payload and answers
		/// with a HashObject.
		/// </summary>
		public void LoadReportStyles(IList styles, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("LoadReportStyles", new HashObject(new string[1]{"styles"}, new object[1]{styles}), onSuccess);
		}

		public void GetPrintTemlates(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetPrintTemlates", new HashObject(), onSuccess);
		}

		public void DeleteStyle(IList styles, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("DeleteStyle", new HashObject(new string[1]{"styles"}, new object[1]{styles}), onSuccess);
		}

		public void SaveStyle(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("SaveStyle", new HashObject(new string[1]{"fileInfo"}, new object[1]{fileInfo}), onSuccess);
		}

	}
}
