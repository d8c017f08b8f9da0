/*
 * Page service that exposes the comment/explanation data source and deletes single entries by id
 * from whichever table the request's "ntype" names.
 */
namespace CarpaServer.QP.Base
{
	using System;

	using Galbenia.Web.Script;
	using Galbenia.Web.Ajax;
	using Galbenia.XiWa.Script;

	[NeedLogin]
	public class ExpAndCommentService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["ExpAndCommentDataSource"] = new ExpAndCommentDataSource(PageParams);
		}

		/// <summary>
		/// 删除信息
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[WebMethod]
		public int DelData(IHashObject data)
		{
			int FieldValue = 0;

			// "exp" in any letter case deletes an explanation; every other value deletes a
			// comment.
			string sql = data["ntype"].ToString().ToLower() == "exp" ? "delete from OftenExplain where id = @id" : "delete from OftenComment where id = @id";

			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				db.AddParameter("@id", data["id"].ToString());
                try
                {
                    db.ExecuteNonQuerySQL(sql);
                }
                catch (Exception)
                {
                    // Any database error reaches the caller only as this generic message, and the
                    // method otherwise always returns 0.
                    throw new Exception("执行删除算法出错！");
                }
			}
			return FieldValue;
		}
	}
}
