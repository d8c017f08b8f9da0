/*
 * Proxy for SSaleBillService that posts a bill through a callback and reads table data page by
 * page. The row count and the pages are separate calls that both key the table by "tableName".
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.Test.SQLiteDemo.Proxy
{
	using Carpa.Net;


	public class SSaleBillServiceProxy : PageServiceProxy
	{
		public SSaleBillServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SSaleBillService.ajax")
		{
		}

		public void PassBill(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("PassBill", new HashObject(new String[]{"bill"}, new Object[]{bill}), onSuccess, null);
		}

		public void SynData(int pagesize, int pageindex, String tableName, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The keys and values arrays pair up by position, so pagesize 50, pageindex 2 and
			// tableName "t" become pagesize=50, pageindex=2, tableName="t". Reordering only one
			// array would mismatch them.
			Invoke<IList>("SynData", new HashObject(new String[]{"pagesize", "pageindex", "tableName"}, new Object[]{pagesize, pageindex, tableName}), onSuccess, null);
		}

		public IList SynData(int pagesize, int pageindex, String tableName)
		{
			return Invoke<IList>("SynData", new HashObject(new String[]{"pagesize", "pageindex", "tableName"}, new Object[]{pagesize, pageindex, tableName}));
		}

		public void SynDataCount(String tableName, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("SynDataCount", new HashObject(new String[]{"tableName"}, new Object[]{tableName}), onSuccess, null);
		}

		public int SynDataCount(String tableName)
		{
			// Direct-return form of the count request. It sends the same one-key hash as the
			// callback form.
			return Invoke<int>("SynDataCount", new HashObject(new String[]{"tableName"}, new Object[]{tableName}));
		}
	}
}
