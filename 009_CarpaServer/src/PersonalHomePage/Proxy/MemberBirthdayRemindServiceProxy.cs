/*
 * Client proxy for the PersonalHomePage MemberBirthdayRemindService ajax path, with one list
 * query, GetVipBrithdayDataSource, in callback and returning forms.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.PersonalHomePage.Proxy
{
	public class MemberBirthdayRemindServiceProxy : Carpa.Net.PageServiceProxy
	{
		public MemberBirthdayRemindServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.MemberBirthdayRemindService.ajax")
		{
		}

		/// <summary>
		/// Forwards pageParams whole under the key "pageParams"; the proxy does not read its
		/// contents, and the resulting list goes to onSuccess.
		/// </summary>
		public void GetVipBrithdayDataSource(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetVipBrithdayDataSource", new HashObject(new string[]{"pageParams"}, new object[]{pageParams}), onSuccess);
		}

		/// <summary>
		/// Builds the same request as the callback overload and returns the list directly to the
		/// caller.
		/// </summary>
		public IList GetVipBrithdayDataSource(IHashObject pageParams)
		{
			return Invoke<IList>("GetVipBrithdayDataSource", new HashObject(new string[]{"pageParams"}, new object[]{pageParams}));
		}
	}
}
