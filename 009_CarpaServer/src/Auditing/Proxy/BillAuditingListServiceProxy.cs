/*
 * Wraps the BillAuditingListService endpoint with three remote calls, each taking a bill number id
 * and an index type under the keys "billnumberid" and "billindextype". getpostbillcheckeid has a
 * callback form and a returning form and yields a string. GetIsAuditing and WithdrawAudit exist
 * only as callback forms that yield an int.
 */
using Carpa;
using Carpa.Collections;

namespace CarpaServer.Auditing.Proxy
{
	public class BillAuditingListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BillAuditingListServiceProxy() : base("CarpaServer/CarpaServer.Auditing.BillAuditingListService.ajax") {}

		public void getpostbillcheckeid(string billnumberid, string billindextype, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("getpostbillcheckeid",new Carpa.Collections.HashObject(new string[]{"billnumberid","billindextype"}, new object[]{billnumberid,billindextype}), onSuccess);
		}


		public string getpostbillcheckeid(string billnumberid, string billindextype)
		{
			return base.Invoke<string>("getpostbillcheckeid",new Carpa.Collections.HashObject(new string[]{"billnumberid","billindextype"}, new object[]{billnumberid,billindextype}));
		}


		/// <summary>
		/// Here billnumberid is typed int, while getpostbillcheckeid takes it as a string. Callers
		/// holding a string id must convert it before calling this or WithdrawAudit.
		/// </summary>
		public void GetIsAuditing(int billnumberid, string billindextype, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("GetIsAuditing",new Carpa.Collections.HashObject(new string[]{"billnumberid","billindextype"}, new object[]{billnumberid,billindextype}), onSuccess);
		}


		public void WithdrawAudit(int billnumberid, string billindextype, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("WithdrawAudit",new Carpa.Collections.HashObject(new string[]{"billnumberid","billindextype"}, new object[]{billnumberid,billindextype}), onSuccess);
		}

	}
} 
