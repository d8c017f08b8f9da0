/*
 * Page service for the operation sort list: it exposes the list source, deletes a sort through a
 * stored procedure, and checks whether a sort id still has dependent data.
 */
namespace CarpaServer.QP.Base
{
	using System;

	using Galbenia.Web.Script;
	using Galbenia.Web.Ajax;
	using Galbenia.XiWa.Script;

	[NeedLogin]
    public class OperationSortListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            Context["OperationSortDataSource"] = new OperationSortListDataSource(PageParams);
		}




		/// <summary>
		/// 删除操作类型信息
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[WebMethod]
		public int DelData(IHashObject data)
		{
			int FieldValue = 0;
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				db.AddParameter("@id", data["id"].ToString());
				// Name and pinyin code go in blank; the id and the caller's ntype are the values
				// passed through to QP_DealOperationSort.
				db.AddParameter("@fullname", "");
				db.AddParameter("@ntype", data["ntype"].ToString());
				db.AddParameter("@pycode", "");
                try
                {
                    // FieldValue receives the procedure's return value, which becomes the method's
                    // result sent back to the client.
                    db.ExecuteProcedureAndReturnValue("QP_DealOperationSort ", ref FieldValue);
                }
                catch (Exception)
                {
                    throw new Exception("执行删除算法出错！");
                }
			}
			return FieldValue;
		}


		/// <summary>
		/// 检查是否有后继数据，有则不允许删除
		/// </summary>
		/// <param name="typeid"></param>
		/// <returns></returns>
		[NeedSyncProxy]
		[WebMethod]
		public bool IfHave(string typeid)
		{
			return BaseUtils.IfHavedata(typeid, "id","QP_OperationSort");
		}
	}
}
