/*
 * Client-side proxy that sends calls to the FinancialBussinesReconciliationListService endpoint
 * named in its constructor. GetCurrentDate has a callback overload and a returning overload. Both
 * pack the three integers into one HashObject under the keys BeginPeriod, endPeriod and year.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.AC;

namespace CarpaServer.AC.Proxy
{
	public class FinancialBussinesReconciliationListServiceProxy : PageServiceProxy
	{
		public FinancialBussinesReconciliationListServiceProxy()
			: base("CarpaServer/CarpaServer.AC.FinancialBussinesReconciliationListService.ajax")
		{
		}

		public void GetCurrentDate(int BeginPeriod, int endPeriod, int year, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetCurrentDate", new HashObject(new string[3]{"BeginPeriod","endPeriod","year"}, new object[3]{BeginPeriod,endPeriod,year}), onSuccess);
		}

		public IHashObject GetCurrentDate(int BeginPeriod, int endPeriod, int year)
		{
			return Invoke<IHashObject>("GetCurrentDate", new HashObject(new string[3]{"BeginPeriod","endPeriod","year"}, new object[3]{BeginPeriod,endPeriod,year}));
		}

	}
}
