/*
 * Prepares the delay alert settings page by turning delayType and delayValue into either a day
 * count or a date, together with checkbox flags.
 */
using System;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	///<summary>
	///DelayAlertSet.aspx对应的ScriptService
	///</summary>
	[NeedLogin]
	public class DelayAlertSetService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			// delayType "1" means a number of days and "2" a date; any other value leaves both
			// null and unchecked.
			string delayType = PageParams["delayType"].ToString().Trim();
			string delayValue = PageParams["delayValue"].ToString();
			object delayDay = null;
			object delayDate = null;
			if (delayType == "1")
			{
				// A delayValue that does not convert to the expected type throws here.
				delayDay = Convert.ToDecimal(delayValue);
			}
			if (delayType == "2")
			{
				delayDate = Convert.ToDateTime(delayValue);
			}
			HashObject obj = new HashObject();
			obj["delayDay"] = delayDay;
			obj["delayDate"] = delayDate;
			Context["obj"] = obj;
			Context["checkDay"] = delayType == "1";
			Context["checkDate"] = delayType == "2";
		}
	}
}
