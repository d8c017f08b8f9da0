/*
 * Page service for VIP card types: it exposes the settings source and a permission flag for the
 * buttons, deletes a type through a stored procedure, and offers two count queries that report
 * whether a type is still in use.
 */
namespace CarpaServer.QP.Nvip
{
	using System;

	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;


	[NeedLogin]
	public class QpVipCardLxSetService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["VipCardLxSetDataSource"] = new QpVipCardLxSetDataSource(PageParams);
			Context["showbtn"] = Limit.LIMIT_VIPCARD_TYPE_SET;
		}

		/// <summary>
		/// 删除会员类型信息
		/// </summary>
		/// <param name="nid"></param>
		/// <returns></returns>
		[WebMethod]
		public int DelLxSet(string nid)
		{
			int fieldValue = 0;
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				db.AddParameter("@nid", nid);
				try
				{
					// fieldValue takes the procedure's return value and is sent back unchanged;
					// DelLxSet does not run either count check itself.
					db.ExecuteProcedureAndReturnValue("QP_Gp_DelVipCardLx", ref fieldValue);
				}
				catch (Exception)
				{
					throw new Exception("执行算法出错！");
				}
			}
			return fieldValue;
		}

		/// <summary>
		/// 检查是否有会员刷卡记录
		/// </summary>
		/// <returns></returns>
		[WebMethod]
		public int CheckVipLxRecord(string nid)
		{
			int haveRecord = 0;
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				db.AddParameter("@nid", nid);
				try
				{
					// Counts only sign records not marked deleted; any count above zero means the
					// type has records.
					haveRecord = db.ExecuteIntSQL("SELECT count(VipCardID) FROM nVipCardSign WHERE VipCardTypeId = @nid and deleted<>'1'");
				}
				catch (Exception)
				{
					throw new Exception("执行算法出错！");
				}
			}
			return haveRecord;
		}

		/// <summary>
		/// 检查会员卡设置中是否使用了该类型
		/// </summary>
		/// <returns></returns>
		[WebMethod]
		public int CheckVipLxIsdelete(string nid)
		{
			int isdetete = 0;

			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				db.AddParameter("@nid", nid);
				// Counts every setting row that uses the type, with no deleted filter.
				isdetete = db.ExecuteIntSQL("SELECT count(vipcardtypeid) FROM nVipCardSet WHERE vipcardtypeid = @nid");
			}
			return isdetete;
		}
	}
}
