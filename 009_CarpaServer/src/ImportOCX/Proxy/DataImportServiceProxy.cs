/*
 * Client proxy for the DataImportService ajax path, offering GetIsUseVoucher, which takes no
 * arguments and yields an int, in callback and returning forms.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ImportOCX.Proxy
{
	public class DataImportServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DataImportServiceProxy() : base("CarpaServer/CarpaServer.ImportOCX.DataImportService.ajax")
		{
		}

		/// <summary>
		/// Sends an empty argument table; the int result goes to onSuccess.
		/// </summary>
		public void GetIsUseVoucher(WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("GetIsUseVoucher", new HashObject(), onSuccess);
		}

		/// <summary>
		/// Same request as the callback form, but the int comes back directly to the caller.
		/// </summary>
		public int GetIsUseVoucher()
		{
			return Invoke<int>("GetIsUseVoucher", new HashObject());
		}
	}
}
