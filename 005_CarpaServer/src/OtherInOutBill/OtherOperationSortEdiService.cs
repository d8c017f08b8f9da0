/*
 * Edits the OtherInOutType table from the page. Save renames a row and sets its account by id, Add
 * inserts a row with a bill type, and Exist counts rows that already use a name. Each method opens
 * its own database helper for one parameterized statement.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.OtherInOutBill
{
	/// <summary>
	/// OtherOperationSortEdiService 的摘要说明。
	/// </summary>
	 [NeedLogin]
	public class OtherOperationSortEdiService: PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		[WebMethod]
		public bool Save(HashObject obj)
		{
			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@fullname", Convert.ToString(obj["fullname"]));
				dbHelper.AddParameter("@atypeid", Convert.ToString(obj["atypeid"]));
				dbHelper.AddParameter("@id", Convert.ToString(obj["id"]));
				int result = dbHelper.ExecuteIntSQL("update OtherInOutType set fullname=@fullname,AtypeId=@atypeid where id=@id");
				// Only a negative count is a failure; an update that matches no id returns 0 and
				// still reports true.
				if(result<0)
					return false;
				return true;
			}
		}
		[WebMethod]
		public bool Add(HashObject obj)
		{
			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@fullname", Convert.ToString(obj["fullname"]));
				dbHelper.AddParameter("@atypeid", Convert.ToString(obj["atypeid"]));
				dbHelper.AddParameter("@billtype", Convert.ToString(obj["billtype"]));
				int result = dbHelper.ExecuteIntSQL("insert into OtherInOutType (fullname,AtypeId,BillType) values (@fullname,@atypeid,@billtype)");
				if(result<0)
					return false;
				return true;
			}
		}
		[WebMethod]
		[NeedSyncProxy]
		public int Exist(HashObject obj)
		{
			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@fullname", Convert.ToString(obj["fullname"]));
				dbHelper.AddParameter("@id", Convert.ToString(obj["id"]));
				// The row with the given id is excluded, so a record keeping its own name is not
				// counted; any result above 0 means another row holds the name.
				DataTable table = dbHelper.ExecuteSQL("select fullname from  OtherInOutType where fullname = @fullname AND ID <> @id");
				return table.Rows.Count;
			}
		}
	}
}
