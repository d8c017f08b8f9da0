/*
 * Calls one remote method with no arguments in two ways: with a success callback that receives the
 * list, or by a call that returns the list directly.
 */
namespace CarpaServer.PersonalHomePage.Proxy
{
	using System.Collections;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;


	public class ContactInformationWarmServiceProxy : PageServiceProxy
	{
		public ContactInformationWarmServiceProxy()
			: base("CarpaServer/CarpaServer.PersonalHomePage.ContactInformationWarmService.ajax")
		{
		}

		public void GetIntercourseSettingDataSource(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Both overloads send an empty HashObject because the remote method takes no
			// parameters.
			Invoke<IList>("GetIntercourseSettingDataSource", new HashObject(), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public IList GetIntercourseSettingDataSource()
		{
			return Invoke<IList>("GetIntercourseSettingDataSource", new HashObject());
		}
	}
}
